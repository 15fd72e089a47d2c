/*
 * Mutable data holder with only auto-properties and no logic, grouping the date, document,
 * warehouse, quantity, cost, ordering and origin values of one inventory movement.
 */
using System;

namespace EvvaRex.BussinessObjects.Inventory
{
    public class ReprocesarInventarioMovimiento
    {
        public DateTime DatFechaDocumento { get; set; }
        public string StrIdDocumento { get; set; }
        public bool BitAfectaInventario { get; set; }
        public decimal NumIdConcepto { get; set; }
        public bool BitControlInventario { get; set; }
        public decimal NumCantidad { get; set; }
        /// <summary>
        /// Nullable, so a movement may carry no id at all; read HasValue before Value, which throws
        /// when empty.
        /// </summary>
        public int? IntIdMovimientoInv { get; set; }
        public string StrSentido { get; set; }
        /// <summary>
        /// Both warehouse ids are non-nullable ints, so an unset one reads as 0 rather than null.
        /// </summary>
        public int IntIdBodega { get; set; }
        public int IntIdBodegaPara { get; set; }
        public decimal NumIdTransaccion { get; set; }
        public string IdProduccion { get; set; }
        public string Origen { get; set; }
        /// <summary>
        /// Decimal, so an unset cost reads as 0.
        /// </summary>
        public decimal NumCostoUnitaro { get; set; }
        public int IntOrden { get; set; }
        public TipoReproceso TipoReproceso { get; set; }
        public decimal TransReferenciaDesCorche { get; set; }
        public string IdProduccionComanda { get; set; }
        public int IntIdModulo { get; set; }
        public string StrIdDocumentoBaseNota { get; set; }
    }
}
