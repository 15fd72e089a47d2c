using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Technical sheet row of an order line's transaction: a component item and its quantity per unit ordered.
    /// </summary>
    public class EvvaRex_vw_JALSALIA_SOA_FichatecnicaProduccion : BaseModel
    {
        private decimal _NumIdTransaccion;
        public decimal NumIdTransaccion { get => _NumIdTransaccion; set => SetProperty(ref _NumIdTransaccion, value); }
        private decimal _NumIdConcepto;
        public decimal NumIdConcepto { get => _NumIdConcepto; set => SetProperty(ref _NumIdConcepto, value); }
        private string _StrDescripcionConcepto;
        public string StrDescripcionConcepto { get => _StrDescripcionConcepto; set => SetProperty(ref _StrDescripcionConcepto, value); }
        private decimal _NumCantidad;
        public decimal NumCantidad { get => _NumCantidad; set => SetProperty(ref _NumCantidad, value); }
    }
}
