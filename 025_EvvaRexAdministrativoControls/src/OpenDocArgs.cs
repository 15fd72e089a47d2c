/*
 * Enum of which party property changed, plus the tab-created handler delegate.
 */
namespace EvvaRex.Administrativo.Controls
{
    public enum PropiedadQueCambia
    {
        Tercero,
        Vendendor,
    }

    public delegate void TabCreatedHandler(object sender, TabCreatedEventArgs e);
}
