/*
 * Holds server, user, Clave and database names for a source and a target, plus Origen, as static
 * properties. Values set here are shared by the whole process until overwritten.
 */
namespace EvvaRex.DbTools
{
    public static class DbToolsCredentials
    {
        public static string ServidorOrigen { get; set; }
        public static string UsuarioOrigen { get; set; }
        public static string ClaveOrigen { get; set; }
        public static string BaseDeDatosOrigen { get; set; }
        public static string ServidorDestino { get; set; }
        public static string UsuarioDestino { get; set; }
        public static string ClaveDestino { get; set; }
        public static string BaseDeDatosDestino { get; set; }
        public static OrigenSolicitud Origen { get; set; }
        /// <summary>
        /// True only when all eight strings are non-empty. Origen is not checked, and
        /// whitespace-only values pass.
        /// </summary>
        public static bool IsValid()
        {
            return !string.IsNullOrEmpty(ServidorOrigen) &&
                !string.IsNullOrEmpty(UsuarioOrigen) &&
                !string.IsNullOrEmpty(ClaveOrigen) &&
                !string.IsNullOrEmpty(BaseDeDatosOrigen) &&
                !string.IsNullOrEmpty(UsuarioDestino) &&
                !string.IsNullOrEmpty(ClaveDestino) &&
                !string.IsNullOrEmpty(BaseDeDatosDestino) &&
                !string.IsNullOrEmpty(ServidorDestino);
        }
    }
}
