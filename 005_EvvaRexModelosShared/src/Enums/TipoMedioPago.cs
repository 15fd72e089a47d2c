namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Which payment methods a treasury query lists: POS only those with a POS order above zero,
    /// Activos the active ones in POS order; Caja (and any other) the whole list.
    /// </summary>
    public enum TipoMedioPago
    {
        Caja,
        POS,
        Activos,
        Pos = POS
    }
}
