/*
 * Page orientation; Portrait is the default zero value.
 */
namespace EvvaRex.Modelos.Shared.CrossPlatform
{
    public enum PaperOrientation
    {
        Portrait,
        Landscape
    }
}
