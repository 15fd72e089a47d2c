/*
 * Holds the search parameters for the BusqCaja and BusqMedioPago lookups of a cash movement
 * detail; both setters go through BaseModel.SetProperty with separate backing fields, so each can
 * be set independently.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Search;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class DetalleMovimientoCajaAuxiliar : BaseModel
    {
        private IEasySearchParms _BusqCaja;

        public IEasySearchParms BusqCaja
        {
            get
            {
                return _BusqCaja;
            }
            set
            {
                SetProperty(ref _BusqCaja, value);
            }
        }

        private IEasySearchParms _BusqMedioPago;

        public IEasySearchParms BusqMedioPago
        {
            get
            {
                return _BusqMedioPago;
            }
            set
            {
                SetProperty(ref _BusqMedioPago, value);
            }
        }
    }
}
