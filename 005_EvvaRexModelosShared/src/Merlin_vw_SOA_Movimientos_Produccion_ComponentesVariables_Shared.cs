/*
 * Holds one row of transaction, production, IdFichaTecnica, concept, quantity and document values,
 * each written through SetProperty; Merlin_vw_BR_ConceptosFacturacion_Shared holds one of these as
 * a single object.
 */
#nullable disable
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    public class Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables_Shared : BaseModel
    {
        private decimal _numIdTransaccion;
        public decimal NumIdTransaccion
        {
            get => _numIdTransaccion;
            set => SetProperty(ref _numIdTransaccion, value);
        }

        private string _idProduccion;
        public string IdProduccion
        {
            get => _idProduccion;
            set => SetProperty(ref _idProduccion, value);
        }

        /// <summary>
        /// A non-nullable decimal, while IdFichatecnica on
        /// EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion_Shared is decimal?, so here an unset value
        /// reads as 0, not null.
        /// </summary>
        private decimal _idFichaTecnica;
        public decimal IdFichaTecnica
        {
            get => _idFichaTecnica;
            set => SetProperty(ref _idFichaTecnica, value);
        }

        private decimal _numIdConcepto;
        public decimal NumIdConcepto
        {
            get => _numIdConcepto;
            set => SetProperty(ref _numIdConcepto, value);
        }

        /// <summary>
        /// Decimal, so fractional amounts such as 0.25 stay exact.
        /// </summary>
        private decimal _numCantidad;
        public decimal NumCantidad
        {
            get => _numCantidad;
            set => SetProperty(ref _numCantidad, value);
        }

        private string _strIdDocumento;
        public string StrIdDocumento
        {
            get => _strIdDocumento;
            set => SetProperty(ref _strIdDocumento, value);
        }
    }
}
