/*
 * Delegate signature for handlers of header changes, receiving HeaderChangedEventArgs.
 */
namespace EvvaRex.Administrativo.Controls
{
    public delegate void HeaderChangedHandler(object sender, HeaderChangedEventArgs e);
}
