using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// One variable component of a kitchen order line from production movements. It is keyed by
    /// transaction, document and production id.
    /// </summary>
    public class Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariablesComanda : BaseModel
    {
        private decimal _NumIdTransaccion;
        public decimal NumIdTransaccion
        {
            get { return _NumIdTransaccion; }
            set { SetProperty(ref _NumIdTransaccion, value, "NumIdTransaccion"); }
        }
        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value, "StrIdDocumento"); }
        }
        /// <summary>
        /// This production id is a string, while IdFichaTecnica is a decimal. Comparisons must
        /// therefore use the matching types.
        /// </summary>
        private string _IdProduccion;
        public string IdProduccion
        {
            get { return _IdProduccion; }
            set { SetProperty(ref _IdProduccion, value, "IdProduccion"); }
        }
        private decimal _IdFichaTecnica;
        public decimal IdFichaTecnica
        {
            get { return _IdFichaTecnica; }
            set { SetProperty(ref _IdFichaTecnica, value, "IdFichaTecnica"); }
        }
        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value, "NumIdConcepto"); }
        }
        private decimal _NumCantidad;
        public decimal NumCantidad
        {
            get { return _NumCantidad; }
            set { SetProperty(ref _NumCantidad, value, "NumCantidad"); }
        }
        private string _StrDescripcionConcepto;
        public string StrDescripcionConcepto
        {
            get { return _StrDescripcionConcepto; }
            set { SetProperty(ref _StrDescripcionConcepto, value, "StrDescripcionConcepto"); }
        }
        /// <summary>
        /// This field is a short, but EvvaRex_ABH_Comanda.IdCen is an int. Copying from the int
        /// into the short needs an explicit cast, which can overflow above 32767.
        /// </summary>
        private short _IntIdCEN;
        public short IntIdCEN
        {
            get { return _IntIdCEN; }
            set { SetProperty(ref _IntIdCEN, value, "IntIdCEN"); }
        }

        /// <summary>
        /// The component leaves the kitchen order by an update that takes its quantity to zero,
        /// not by a delete (its row stays for the order's history).
        /// </summary>
        public void MarcarSoloUpdate() => NumCantidad = decimal.Zero;
    }
}
