/*
 * Message box outcomes; None, the first member, is the default zero value.
 */
namespace EvvaRex.Modelos.Shared.CrossPlatform
{
    public enum CrosPlatformMessageBoxResult
    {
        None,
        OK,
        Cancel,
        Yes,
        No
    }
}
