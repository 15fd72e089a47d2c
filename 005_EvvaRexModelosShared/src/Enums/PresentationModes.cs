/*
 * Two presentation choices: CenteredInScreen (0, so also the type's default) and FullScreen (1).
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum PresentationModes
    {
        CenteredInScreen=0,
        FullScreen=1
    }
}
