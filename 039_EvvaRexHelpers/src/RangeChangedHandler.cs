/*
 * Signature for handlers that receive a RangeChangedEventArgs with the sender.
 */
namespace EvvaRex.Helpers
{
    public delegate void RangeChangedHandler(object sender, RangeChangedEventArgs e);
}
