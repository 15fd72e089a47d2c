namespace EvvaRex.Modelos.Shared.Auth
{
    /// <summary>
    /// Defaults y constantes relacionadas con el terminal de operación.
    /// </summary>
    public static class OperatorTerminalDefaults
    {
        /// <summary>
        /// Nombre que se asigna a la estación de trabajo cuando no se ha configurado ninguna.
        /// </summary>
        public const string UnknownStationName = "UNKNOWN";
    }
}
