namespace EvvaRex.LocalServices
{
    /// <summary>
    /// Tipo de control del servicio.
    /// </summary>
    public enum HandleServiceMode
    {
        /// <summary>
        /// Iniciar el servicio.
        /// </summary>
        Start,
        /// <summary>
        /// Detener el servicio.
        /// </summary>
        Stop
    }
}
