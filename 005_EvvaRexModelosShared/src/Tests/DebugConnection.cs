/*
 * Describes one SQL Server test connection and turns it into either a connection string or a
 * UserCredentials object. The short constructor derives the user, server and file database from
 * the class constants, while the long one takes every value from the caller. GetDapperStringCx and
 * GetCreds read the properties at call time, so later property changes show up in their output.
 */
using System;
using EvvaRex.Modelos.Shared;

namespace EvvaRex.Modelos.Shared.Tests
{
    /// <summary>
    /// Lleva la información necesaria para que un test de assembly muestral construya una cadena de conexión
    /// </summary>
    public class DebugConnection
    {
        public const string DesarrolloServer = @"devsql.example\SqlDev";
        public const string DesarrolloServer2017 = @"DEVSQL.EXAMPLE\SQLDEV2017";
        public const string DesarrolloBdArch = "EvvaRexMerlin_Archivos_2008";

        /// <summary>
        /// Leaves every string null and CreateLogin false, so callers must set the properties
        /// before building a string.
        /// </summary>
        public DebugConnection()
        {
        }
        /// <summary>
        /// Uses the name as both Nombre and Usuario. V2008R2 picks DesarrolloServer and any other
        /// SqlVersion picks DesarrolloServer2017. LocalServicesUrl stays null.
        /// </summary>
        public DebugConnection(string nme, string db, SqlVersion version = SqlVersion.V2008R2, bool createLogin = true)
        {
            Nombre = nme;
            Usuario = nme;
            Password = "<password>";
            Server = version == SqlVersion.V2008R2 ? DesarrolloServer : DesarrolloServer2017;
            Db = db;
            DbArchivos = DesarrolloBdArch;
            CreateLogin = createLogin;
        }

        public DebugConnection(string nme, string uid, string pwd, string srv, string db, string dba, bool createLogin = true, string localServicesUrl = null)
        {
            Nombre = nme;
            Usuario = uid;
            Password = pwd;
            Server = srv;
            Db = db;
            DbArchivos = dba;
            CreateLogin = createLogin;
            LocalServicesUrl = localServicesUrl;
        }

        public string Nombre { get; set; }
        public string Usuario { get; set; }
        public string Password { get; set; }
        public string Server { get; set; }
        public string Db { get; set; }
        public string DbArchivos { get; set; }
        public string LocalServicesUrl { get; set; }

        /// <summary>
        /// Null arguments fall back to Usuario and Password, but an empty string is used as given
        /// rather than replaced.
        /// </summary>
        public string GetDapperStringCx(string uid = null, string pwd = null)
        {
            if (uid == null) uid = Usuario;
            if (pwd == null) pwd = Password;
            
            string cx = $"data source={Server};initial catalog={Db};persist security info=True;user id={uid};password={pwd};MultipleActiveResultSets=True;App=EntityFramework;TrustServerCertificate=True";

            return cx;
        }

        public bool CreateLogin { get; set; }

        public UserCredentials GetCreds()
        {
            return new UserCredentials { Usuario = Usuario, Password = Password, MachineName = Environment.MachineName };
        }

    }
}
