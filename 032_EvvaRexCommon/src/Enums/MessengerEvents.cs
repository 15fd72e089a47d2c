namespace EvvaRex.Common.Enums
{
    /// <summary>
    /// The messenger Events
    /// </summary>
    public enum MessengerEvents
    {
        /// <summary>
        /// The local tasks
        /// </summary>
        LocalTasks
    }
}
