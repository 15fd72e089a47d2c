/*
 * Links one serial (NumIdSerial) to a document transaction and, optionally, an inventory movement
 * as a sqlite-net row. It is the element type of the Merlin_Serie collection on the production
 * movement. The first five properties go through SetProperty, but the four auto-properties at the
 * end bypass it; having no Ignore attribute, those four are still mapped as columns.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{

    public class Merlin_Movimientos_Seriales : BaseModel
    {
        private decimal _NumIdSerial;
        private decimal _NumIdTransaccion;
        private string _StrIdDocumento;
        /// <summary>
        /// Nullable, so a serial row can exist with no inventory movement id, apart from
        /// NumIdMovimiento below, which reads 0 in that case.
        /// </summary>
        private int? _IntIdMovimientoInv;
        private decimal _Id;
        private Merlin_ConceptosFacturacion_Seriales _Merlin_ConceptosFacturacion_Seriales;
        private Merlin_INV_TipoMovimiento _Merlin_INV_TipoMovimiento;
        private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;


        public decimal NumIdSerial { get => _NumIdSerial; set => SetProperty(ref _NumIdSerial, value); }
        public decimal NumIdTransaccion { get => _NumIdTransaccion; set => SetProperty(ref _NumIdTransaccion, value); }
        public string StrIdDocumento { get => _StrIdDocumento; set => SetProperty(ref _StrIdDocumento, value); }
        public int? IntIdMovimientoInv { get => _IntIdMovimientoInv; set => SetProperty(ref _IntIdMovimientoInv, value); }
        public decimal Id { get => _Id; set => SetProperty(ref _Id, value); }

        /// <summary>
        /// The serial, movement type and header entities are not columns and stay null until some
        /// other code assigns them.
        /// </summary>
        [Ignore]
        public virtual Merlin_ConceptosFacturacion_Seriales Merlin_ConceptosFacturacion_Seriales { get => _Merlin_ConceptosFacturacion_Seriales; set => SetProperty(ref _Merlin_ConceptosFacturacion_Seriales, value); }
        [Ignore]
        public virtual Merlin_INV_TipoMovimiento Merlin_INV_TipoMovimiento { get => _Merlin_INV_TipoMovimiento; set => SetProperty(ref _Merlin_INV_TipoMovimiento, value); }
        [Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc { get => _Merlin_MovimientoDocumentosFacturacion_Enc; set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }


        /// <summary>
        /// Ids copied from the document line the serial belongs to (system transaction, line id and
        /// item) and of the inventory movement that took the serial, 0 while it has none.
        /// </summary>
        public decimal NumIdTransaccionSistema { get; set; }
        /// <summary>
        /// Plain auto-properties: assigning them does not pass through SetProperty like the members
        /// above.
        /// </summary>
        public decimal NumId { get; set; }
        public decimal NumIdConcepto { get; set; }
        public decimal NumIdMovimiento { get; set; }
    }

}
