/*
 * Delegate for progress-change events, receiving the sender and a ProgresoChangedEventArgs.
 */
namespace EvvaRex.Modelos.Transaccional
{
    public delegate void ProgresoChangedHandler(object sender, ProgresoChangedEventArgs e);
}
