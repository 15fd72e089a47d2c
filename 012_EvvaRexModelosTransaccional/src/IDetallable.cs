/*
 * Exposes a replaceable AsyncObservableCollection of movement detail lines for implementing types.
 */
namespace EvvaRex.Modelos.Transaccional
{
    using EvvaRex.Modelos.Shared.Base;

    public interface IDetallable
    {
        AsyncObservableCollection<IDetalleMovimiento> Detalle { get; set; }
    }
}
