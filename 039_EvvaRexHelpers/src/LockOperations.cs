namespace EvvaRex.Helpers
{
    /// <summary>
    /// Operations performed on a lock that stops concurrent edits of one record.
    /// </summary>
    public enum LockOperations
    {
        GetLock,
        ReleaseLock,
        /// <summary>
        /// Renews the lock before it expires.
        /// </summary>
        Renewlock,
        // The names LockState uses for the three operations above.
        Lock = GetLock,
        Release = ReleaseLock,
        Renew = Renewlock
    }
}
