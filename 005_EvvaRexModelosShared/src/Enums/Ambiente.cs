namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Explicit values; NaN stands apart from production and testing.
    /// </summary>
    public enum Ambiente
    {
        Produccion = 1,
        Pruebas = 2,
        NaN = 3,
        HabilitacionEnEmpresa = Pruebas,
    }
}
