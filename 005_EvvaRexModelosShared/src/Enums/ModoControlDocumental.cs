namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Los modos de control documental determinar la manera mediante la cual se 
    /// es necesario generar data documental
    /// </summary>
    public enum ModoControlDocumental
    {
        /// <summary>
        /// Members take 0 to 7 by position; Fac is the default.
        /// </summary>
        Fac,
        Rbo,
        Bco,
        Rem, 
        Inv,
        Ped,        
        Acp,
        Srv,
        // members the document engine (EngineFuncs) uses
        SinControlDocumental,
        EgresosRecibos,
        CajasBancos,
        CausarRemision = 11,
    }
}
