namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Which registers (Merlin_cajas) a treasury query lists: all, cash registers only
    /// (BitEsCaja), banks only, or those of this workstation. The members after CAJAYBANCOPROPIA
    /// are the names other callers give the same choices; the cash-control and branch screens
    /// (Caja, Tesoreria) fill lists of registers and banks.
    /// </summary>
    public enum TipoCajaTesoreria
    {
        TODAS,
        CAJAS,
        BANCOS,
        CAJAYBANCOPROPIA,
        Todas = TODAS,
        SoloCajas = CAJAS,
        SoloBancos = BANCOS,
        CajasEstacionActual = CAJAYBANCOPROPIA,
        Caja = TODAS,
        Tesoreria = TODAS
    }
}
