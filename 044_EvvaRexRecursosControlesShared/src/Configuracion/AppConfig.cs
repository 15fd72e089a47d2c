namespace EvvaRex.Recursos.Controles.Shared.Configuracion
{
    /// <summary>
    /// How the application was built.
    /// </summary>
    public static class AppConfig
    {
        /// <summary>
        /// True in a debug build.
        /// </summary>
#if DEBUG
        public static bool IsDebug => true;
#else
        public static bool IsDebug => false;
#endif
    }
}
