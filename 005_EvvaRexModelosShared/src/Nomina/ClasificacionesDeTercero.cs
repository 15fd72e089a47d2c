namespace EvvaRex.Modelos.Shared.Nomina
{
    /// <summary>
    /// A classification given to a third party (a row of EvvaRex_Terceros_Clasificaciones) with the
    /// rules of its definition (EvvaRex_Terceros_ClasificacionesDefinicion) and, when the
    /// classification sits in a hierarchy, the node it hangs from.
    /// </summary>
    public class ClasificacionesDeTercero
    {
        public int IdClasificacionTerceroTercero { get; set; }
        public int IdClasificacionTerceroDefinicion { get; set; }
        public int IdClasificacionTerceroEnum { get; set; }
        public decimal NumIdTercero { get; set; }
        public bool Activa { get; set; }
        public bool Obligatoria { get; set; }
        public bool BloquearCodeudores { get; set; }
        public bool ModificarLimitesDeCredito { get; set; }
        /// <summary>
        /// The payroll cycle of the third party restarts with the classification: its access-control
        /// records are grouped from the start of the cycle.
        /// </summary>
        public bool ReiniciarCicloNominaPorClasificacion { get; set; }
        public JerarquiaNodoTercero IdJerarquiaCompuesta { get; set; }
    }

    /// <summary>
    /// Node of a classification hierarchy: the classification, its kind and the third party of the node.
    /// </summary>
    public class JerarquiaNodoTercero
    {
        public int IdJerarquia { get; set; }
        public int IdClasificacion { get; set; }
        public int IdClasificacionEnum { get; set; }
        public decimal NumIdTercero { get; set; }
    }
}
