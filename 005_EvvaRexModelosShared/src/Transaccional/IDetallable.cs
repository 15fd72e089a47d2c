/*
 * Gives a type a Detalle collection of movement lines, held in an AsyncObservableCollection.
 */
using EvvaRex.Modelos.Shared.Base;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    public interface IDetallable
    {                
        AsyncObservableCollection<IDetalleMovimiento> Detalle { get; set; }               
    }
}
