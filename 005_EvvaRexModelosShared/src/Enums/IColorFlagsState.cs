namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// The possible states a Color Flag object can have.
    /// </summary>
    public enum IColorFlagsState
    {
        /// <summary>
        /// No especial  behaviors
        /// </summary>
        NoState,
        /// <summary>
        /// The colors should be standard, only for informatory purposes.
        /// </summary>
        NormalState,
        /// <summary>
        /// The colors represent a warning
        /// </summary>
        WarningState,
        /// <summary>
        /// The colors represent an error which should avoid an especial behaviour
        /// </summary>
        ErrorState,
        // the names 003's lot screens give the states, by their comments (neutral, informative, warning, error; default colour)
        Light = NoState,
        BackgroundDefault = NoState,
        Info = NormalState,
        Warning = WarningState,
        Yellow = WarningState,
        Error = ErrorState,
        Red = ErrorState,
    }
}
