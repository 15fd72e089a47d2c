namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// States of a settlement (Merlin_LiquidacionesListadoResult.IntIdestado).
    /// </summary>
    public enum EstadoLiquidacion
    {
        Exportada = 0,
    }
}
