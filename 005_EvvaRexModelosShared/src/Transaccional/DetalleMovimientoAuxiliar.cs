/*
 * Holds search parameters for a movement detail's item, Bodega and CCosto lookups, each stored
 * through BaseModel.SetProperty with its own backing field, plus a flag for an applied automatic
 * discount.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Search;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class DetalleMovimientoAuxiliar : BaseModel
    {
        private IEasySearchParms _BusqItem;
        private IEasySearchParms _BusqBodega;
        private IEasySearchParms _BusqCCosto;

        public IEasySearchParms BusqItem
        {
            get
            {
                return _BusqItem;
            }
            set
            {
                SetProperty(ref _BusqItem, value);
            }
        }

        public IEasySearchParms BusqBodega
        {
            get
            {
                return _BusqBodega;
            }
            set
            {
                SetProperty(ref _BusqBodega, value);
            }
        }

        public IEasySearchParms BusqCCosto
        {
            get
            {
                return _BusqCCosto;
            }
            set
            {
                SetProperty(ref _BusqCCosto, value);
            }
        }

        /// <summary>
        /// Plain auto-property: unlike the three search properties it does not call SetProperty, so
        /// whatever SetProperty does on a change does not happen here.
        /// </summary>
        public bool DescuentoAutomaticoAplicado { get; set; }
    }
}
