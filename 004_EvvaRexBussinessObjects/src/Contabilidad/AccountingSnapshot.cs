using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.BussinessObjects.Contabilidad
{
    /// <summary>
    /// Snapshot de un comprobante para contabilizar: encabezado, tipo,
    /// detalle de items, movimientos de caja y de producción.
    /// </summary>
    internal sealed class AccountingSnapshot
    {
        /// <summary>
        /// Header and DocumentType have no initializer and stay null until assigned.
        /// </summary>
        public Merlin_MovimientoDocumentosFacturacion_Enc Header { get; set; }
        public Merlin_TiposDocumentos DocumentType { get; set; }
        /// <summary>
        /// Starts as an empty list, so a snapshot with no item lines can be iterated without a null
        /// check; a setter can still assign null.
        /// </summary>
        public List<Merlin_Movimientos> Detail { get; set; } = new List<Merlin_Movimientos>();
        public List<Merlin_Movimientos_Caja> Caja { get; set; } = new List<Merlin_Movimientos_Caja>();
        public List<Merlin_Movimientos_Produccion> Produccion { get; set; } = new List<Merlin_Movimientos_Produccion>();
    }
}
