/*
 * Holds one detail line with transaction and concept ids, a concept quantity, a material concept
 * id, a description, a unit id, production and document ids, an IntIdBodega value and an optional
 * IdFichatecnica. Its NumIdTransaccion, IdProduccion, NumIdConcepto and StrIdDocumento match by
 * name and type the same properties on
 * Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables_Shared. All values are written through
 * SetProperty.
 */
#nullable disable
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    public class EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion_Shared : BaseModel
    {
        private decimal _numIdTransaccion;
        public decimal NumIdTransaccion
        {
            get => _numIdTransaccion;
            set => SetProperty(ref _numIdTransaccion, value);
        }

        private decimal _numIdConcepto;
        public decimal NumIdConcepto
        {
            get => _numIdConcepto;
            set => SetProperty(ref _numIdConcepto, value);
        }

        private decimal _numCantidadConcepto;
        public decimal NumCantidadConcepto
        {
            get => _numCantidadConcepto;
            set => SetProperty(ref _numCantidadConcepto, value);
        }

        private decimal _numIdConceptoMaterial;
        public decimal NumIdConceptoMaterial
        {
            get => _numIdConceptoMaterial;
            set => SetProperty(ref _numIdConceptoMaterial, value);
        }

        private string _strDescripcionConcepto;
        public string StrDescripcionConcepto
        {
            get => _strDescripcionConcepto;
            set => SetProperty(ref _strDescripcionConcepto, value);
        }

        private int _intIdUmConsumoEstandar;
        public int IntIdUmConsumoEstandar
        {
            get => _intIdUmConsumoEstandar;
            set => SetProperty(ref _intIdUmConsumoEstandar, value);
        }

        /// <summary>
        /// A string, not a decimal like the other ids, so == comparisons are ordinal text matches:
        /// "01" and "1" differ.
        /// </summary>
        private string _idProduccion;
        public string IdProduccion
        {
            get => _idProduccion;
            set => SetProperty(ref _idProduccion, value);
        }

        private int _intIdBodega;
        public int IntIdBodega
        {
            get => _intIdBodega;
            set => SetProperty(ref _intIdBodega, value);
        }

        private string _strIdDocumento;
        public string StrIdDocumento
        {
            get => _strIdDocumento;
            set => SetProperty(ref _strIdDocumento, value);
        }

        /// <summary>
        /// Nullable, unlike IdFichaTecnica on
        /// Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables_Shared, so a row can carry no
        /// value here; comparing a null with that decimal yields false.
        /// </summary>
        private decimal? _idFichatecnica;
        public decimal? IdFichatecnica
        {
            get => _idFichatecnica;
            set => SetProperty(ref _idFichatecnica, value);
        }
    }
}
