/*
 * Declares the handler signature for column-mapping change events: a sender plus
 * ColumnsToMapChangedEventArgs.
 */
namespace EvvaRex.Administrativo.BO
{
    public delegate void ColumnsToMapChangedHandler(object sender, ColumnsToMapChangedEventArgs e);
}
