namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// States of a settlement (Merlin_LiquidacionesListadoResult.IntIdestado). No file numbers
    /// them: Exportada takes the first free number.
    /// </summary>
    public enum EstadoLiquidacion
    {
        Exportada = 0,
    }
}
