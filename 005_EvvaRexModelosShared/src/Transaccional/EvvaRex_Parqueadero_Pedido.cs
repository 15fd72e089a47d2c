/*
 * Models a parking order keyed by a string document id. It holds a plate, a photo file id and two
 * flags. A single billing-header object is kept in memory only and excluded from sqlite-net
 * mapping. All values pass through SetProperty as given.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Parqueadero_Pedido : Base.BaseModel
    {

        /// <summary>
        /// Unlike most models here, the identifier is a string rather than a numeric Id.
        /// </summary>
        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set
            {
                SetProperty(ref _StrIdDocumento, value);
            }
        }

        private string _StrPlaca;
        public string StrPlaca
        {
            get { return _StrPlaca; }
            set
            {
                SetProperty(ref _StrPlaca, value);
            }
        }

        private string _StrIdArchivoFoto;
        public string StrIdArchivoFoto
        {
            get { return _StrIdArchivoFoto; }
            set
            {
                SetProperty(ref _StrIdArchivoFoto, value);
            }
        }

        /// <summary>
        /// Both flags default to false on a new instance. No setter makes one depend on the other.
        /// </summary>
        private bool _BitCortesiaAplicada;
        public bool BitCortesiaAplicada
        {
            get { return _BitCortesiaAplicada; }
            set
            {
                SetProperty(ref _BitCortesiaAplicada, value);
            }
        }

        private bool _BitSesionAbierta;
        public bool BitSesionAbierta
        {
            get { return _BitSesionAbierta; }
            set
            {
                SetProperty(ref _BitSesionAbierta, value);
            }
        }

        /// <summary>
        /// Null until a caller assigns it. It is not linked to StrIdDocumento by any code here.
        /// </summary>
        private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
        [SQLite.Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get { return _Merlin_MovimientoDocumentosFacturacion_Enc; }
            set
            {
                SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value);
            }
        }

    }
}
