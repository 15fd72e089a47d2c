namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// DePagoCiclico is the implicit 0 default.
    /// </summary>
    public enum ItemsCBC_AplicablesAlContrato
    {
        DePagoCiclico,
        DePagoUnico,
        Ciclico = DePagoCiclico,
        _PagoUnico = DePagoUnico,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        All = 2,
        PagoMensual = DePagoCiclico,
        PagoUnico = DePagoUnico,
    }
}
