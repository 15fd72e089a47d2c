/*
 * Lock status: NotLocked is 0, LockedByMe is 1 and LockedByOther is 2.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum LockedStatus
    {
        NotLocked,
        LockedByMe,
        LockedByOther,
    }
}
