using EvvaRex.Tools.Dapper;

namespace EvvaRex.CmdTools
{
    /// <summary>
    /// Connection settings of the command tools, from the command line (user, password, server, database, files
    /// database, then a file id or the test mode) or from the DataBaseConnection section of Config.xml.
    /// </summary>
    public static class ParmsInfo
    {
        public static string User { get; set; }
        public static string Password { get; set; }
        public static string Server { get; set; }
        public static string DbName { get; set; }
        public static string DbNameArchivos { get; set; }
        public static string FileId { get; set; }
        public static bool TestMode { get; set; }

        /// <summary>
        /// SQL Server connection string of the main database, or of the files database when archivos is set. A missing
        /// server, database or password throws, so the menu option that asked for it prints the error.
        /// </summary>
        public static string GetConnection(bool archivos)
            => Cx.GetContextWithParms(Server, archivos ? DbNameArchivos : DbName, User, Password).ConnectionString;
    }
}
