/*
 * Message box button sets; OK, the first member, is the default zero value.
 */
namespace EvvaRex.Modelos.Shared.CrossPlatform
{
    public enum CrossPlatfromMessageBoxButton
    {
        OK,
        OKCancel,
        YesNo,
        YesNoCancel

    }
}
