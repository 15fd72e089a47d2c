namespace EvvaRex.Common.Enums
{
    /// <summary>
    /// The print version options.
    /// </summary>
    public enum PrintVersionOptions
    {
        /// <summary>
        /// The last version
        /// </summary>
        LastVersion,

        /// <summary>
        /// The everything
        /// </summary>
        Everything
    }
}
