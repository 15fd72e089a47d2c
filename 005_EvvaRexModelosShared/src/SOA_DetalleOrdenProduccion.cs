/*
 * Holds one production order detail row as plain properties, each setter routed through
 * BaseModel.SetProperty. The order detail model keeps a collection of these rows, but this type
 * holds no reference back to it, so any link between the two rests on matching field values.
 */
namespace EvvaRex.Modelos.Shared {
    public class 
        EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion :
        EvvaRex.Modelos.Shared.Base.BaseModel 
    {

        /// <summary>
        /// The constructor sets nothing, so strings start null and numeric members start at zero
        /// until a caller or loader assigns them.
        /// </summary>
        public EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion()
        {
        }
        private decimal _numIdTransaccion;
        public decimal NumIdTransaccion {
            get { return _numIdTransaccion; }
            set { SetProperty(ref _numIdTransaccion, value); }
        }
        private decimal _numIdConcepto;
        public decimal NumIdConcepto {
            get { return _numIdConcepto; }
            set { SetProperty(ref _numIdConcepto, value); }
        }
        private decimal _numCantidadConcepto;
        public decimal NumCantidadConcepto {
            get { return _numCantidadConcepto; }
            set { SetProperty(ref _numCantidadConcepto, value); }
        }
        private decimal _numIdConceptoMaterial;
        public decimal NumIdConceptoMaterial {
            get { return _numIdConceptoMaterial; }
            set { SetProperty(ref _numIdConceptoMaterial, value); }
        }
        private string _strDescripcionConcepto;
        public string StrDescripcionConcepto {
            get { return _strDescripcionConcepto; }
            set { SetProperty(ref _strDescripcionConcepto, value); }
        }
        private int _intIdUmConsumoEstandar;
        public int IntIdUmConsumoEstandar {
            get { return _intIdUmConsumoEstandar; }
            set { SetProperty(ref _intIdUmConsumoEstandar, value); }
        }
        /// <summary>
        /// Unlike the decimal identifiers above, IdProduccion is a string.
        /// </summary>
        private string _idProduccion;
        public string IdProduccion {
            get { return _idProduccion; }
            set { SetProperty(ref _idProduccion, value); }
        }
        private int _intIdBodega;
        public int IntIdBodega {
            get { return _intIdBodega; }
            set { SetProperty(ref _intIdBodega, value); }
        }
        private string _strIdDocumento;
        public string StrIdDocumento {
            get { return _strIdDocumento; }
            set { SetProperty(ref _strIdDocumento, value); }
        }
        /// <summary>
        /// This is the only nullable member, so a row can carry no value here, whereas every other
        /// numeric member falls back to zero.
        /// </summary>
        private decimal? _idFichatecnica;
        public decimal? IdFichatecnica
        {
            get { return _idFichatecnica; }
            set { SetProperty(ref _idFichatecnica, value); }
        }
    }

}
