/*
 * Carries a document's identifiers, description, module and number plus two flags, as plain
 * properties whose setters go through BaseModel.SetProperty.
 */
namespace EvvaRex.Modelos.Shared {
    public class 
        EvvaRex_vw_Documento_ConfirmarArgs :
        EvvaRex.Modelos.Shared.Base.BaseModel 
    {

        public EvvaRex_vw_Documento_ConfirmarArgs()
        {
        }
        private string _strIdDocumento;
        public string StrIdDocumento {
            get { return _strIdDocumento; }
            set { SetProperty(ref _strIdDocumento, value); }
        }
        private string _strDescripcion;
        public string StrDescripcion {
            get { return _strDescripcion; }
            set { SetProperty(ref _strDescripcion, value); }
        }
        private int _intIdDocumento;
        public int IntIdDocumento {
            get { return _intIdDocumento; }
            set { SetProperty(ref _intIdDocumento, value); }
        }
        /// <summary>
        /// This is a plain flag with no logic attached here, and it defaults to false when it is
        /// never assigned.
        /// </summary>
        private bool _bitDocMgr_CalcRetenciones;
        public bool BitDocMgr_CalcRetenciones {
            get { return _bitDocMgr_CalcRetenciones; }
            set { SetProperty(ref _bitDocMgr_CalcRetenciones, value); }
        }
        private int _intIdModulo;
        public int IntIdModulo {
            get { return _intIdModulo; }
            set { SetProperty(ref _intIdModulo, value); }
        }
        /// <summary>
        /// The document number is a decimal, unlike the int identifiers, and it starts at zero.
        /// </summary>
        private decimal _numDocumentonumero;
        public decimal NumDocumentonumero {
            get { return _numDocumentonumero; }
            set { SetProperty(ref _numDocumentonumero, value); }
        }
        /// <summary>
        /// This identifier is nullable, so a document may have no value here, while IntIdModulo
        /// always holds a value and defaults to zero.
        /// </summary>
        private int? _intIdDocumentoModulo;
        public int? IntIdDocumentoModulo {
            get { return _intIdDocumentoModulo; }
            set { SetProperty(ref _intIdDocumentoModulo, value); }
        }
        /// <summary>
        /// A nullable bool has three states: true, false, and null when never assigned. Callers
        /// must decide how to treat null.
        /// </summary>
        private bool? _esDummie;
        public bool? EsDummie {
            get { return _esDummie; }
            set { SetProperty(ref _esDummie, value); }
        }

	}

}
