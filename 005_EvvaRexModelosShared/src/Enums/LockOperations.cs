/*
 * Lock actions: GetLock is 0, ReleaseLock is 1 and Renewlock is 2.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum LockOperations
    {
        GetLock,
        ReleaseLock,
        Renewlock,
    }
}
