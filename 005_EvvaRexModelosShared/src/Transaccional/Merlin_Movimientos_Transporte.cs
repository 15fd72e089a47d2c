using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// A line of a document carried by a transport of goods (GeneralEnums.TipoTransporteMercancia),
    /// tied to the line it was given with (its parent transaction).
    /// </summary>
    public class Merlin_Movimientos_Transporte : BaseModel
    {
        private decimal _NumIdTransporte;
        public decimal NumIdTransporte { get => _NumIdTransporte; set => SetProperty(ref _NumIdTransporte, value); }

        private decimal _NumIdTransaccion;
        public decimal NumIdTransaccion { get => _NumIdTransaccion; set => SetProperty(ref _NumIdTransaccion, value); }

        private decimal _NumIdTransaccionPadre;
        public decimal NumIdTransaccionPadre { get => _NumIdTransaccionPadre; set => SetProperty(ref _NumIdTransaccionPadre, value); }

        private int _IntIdTipoTransporte;
        public int IntIdTipoTransporte { get => _IntIdTipoTransporte; set => SetProperty(ref _IntIdTipoTransporte, value); }
    }
}
