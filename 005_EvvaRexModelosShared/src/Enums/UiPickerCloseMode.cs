/*
 * Picker stays open (0) or returns after each pick (1); Stay and Return alias these.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum UiPickerCloseMode
    {
        StayOpen = 0,
        ReturnAfterEach = 1,
        Return = ReturnAfterEach,
        Stay = StayOpen,
    }
}
