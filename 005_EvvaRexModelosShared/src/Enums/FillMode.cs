namespace EvvaRex.Modelos.Shared.Enums
{

    /// <summary>
    /// Defines text fill modes
    /// </summary>
    public enum FillMode
    {
        /// <summary>
        /// No fill is necesssary
        /// </summary>
        None,
        NoFill = None,
        /// <summary>
        /// Fill to the Left
        /// </summary>
        Left,
        /// <summary>
        /// Fil to the right
        /// </summary>
        Right
    }
}
