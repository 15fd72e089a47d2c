namespace EvvaRex.BussinessObjects.Domilink
{
    /// <summary>
    /// NetworkError lets callers tell "not found" apart from "could not check".
    /// </summary>
    public enum ECommerceProductFound
    {
        Yes,
        No,
        NetworkError,
    }

    /// <summary>
    /// Local synchronization state of a product against the store.
    /// </summary>
    public enum ECommerceSyncStatus
    {
        NoSincronizado,
        Sincronizado,
        Eliminado,
        /// <summary>The state of a product that no synchronization has set yet (NoSincronizado, the default).</summary>
        Unknown = NoSincronizado,
    }

}
