namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Which payment methods a treasury query lists: POS those with a POS order above zero (040's
    /// TesoreriaRepository), Activos the active ones in POS order (004's TesoreriaFuncs); any other
    /// member, such as Caja, every method (004: every active one).
    /// </summary>
    public enum TipoMedioPago
    {
        Caja,
        POS,
        Activos,
        Pos = POS
    }
}
