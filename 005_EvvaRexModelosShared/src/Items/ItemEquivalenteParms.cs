namespace EvvaRex.Modelos.Shared.Items
{

    /// <summary>
    /// Parameters for matching a supplier's item code to an internal item.
    /// </summary>
    public class ItemEquivalenteParms
    {
        public decimal IdProveedor { get; set; }

        public string CodigoEan { get; set; }

        public string CodigoInterno { get; set; }

        public string Descripcion { get; set; }

        public string FoundKey { get; set; }

        public decimal NumIdConcepto { get; set; }

        /// <summary>
        /// Internal units equal to one supplier unit.
        /// </summary>
        public decimal CantidadInterna { get; set; }

        /// <summary>
        /// Warnings of the match (no exact or no equivalent item found), for the line that asked.
        /// </summary>
        public EvvaRex.Modelos.Shared.Base.EstadoProceso vld { get; set; } = new EvvaRex.Modelos.Shared.Base.EstadoProceso();
    }
}
