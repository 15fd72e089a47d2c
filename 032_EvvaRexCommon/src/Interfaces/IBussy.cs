namespace EvvaRex.Common.Interfaces
{
    /// <summary>
    /// The Bussy interface.
    /// </summary>
    public interface IBussy
    {
        /// <summary>
        /// Gets or sets a value indicating whether busy.
        /// </summary>
        bool Ocupado { get; set; }
    }
}
