/*
 * Document processing states, numbered by position from Nothing = 0 to WorkingRemotely = 6.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum DocProcessState
    {
        Nothing,
        Saving,
        Saved,
        ValidatingItem,
        Ready,
        Working,
        WorkingRemotely
    }
}
