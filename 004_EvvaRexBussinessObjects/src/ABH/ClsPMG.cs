namespace EvvaRex.BussinessObjects.ABH
{
    /// <summary>
    /// Names of the company parameters the lodging functions read through Cache.GetParmAsync.
    /// </summary>
    public static class ClsPMG
    {
        /// <summary>Item billed per unit of time exceeded at check-out.</summary>
        public const string ConfigArticuloUnidadDeTiempo = nameof(ConfigArticuloUnidadDeTiempo);
        /// <summary>Item that bills the lodging of owners.</summary>
        public const string ItemHospedajePropietarios = nameof(ItemHospedajePropietarios);
    }
}
