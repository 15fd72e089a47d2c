/*
 * Keyboard choice: on-screen (0, the default) or the device's own (1).
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum UiKeyboardMode
    {
        OnScreen = 0,
        Device = 1
    }
}
