namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Source of an accounting-interface export file, cast from the IdOrigen of its driver source row: 1 holds
    /// the third parties (nits), 2 the accounting movement (accounts).
    /// </summary>
    public enum OrigenesExportarArchivos
    {
        Nit = 1,
        Cuentas = 2,
        Movimiento = 3,
        Terceros = 4,
    }
}
