/*
 * Keeps one process-wide login in static fields: user, password, server, database names and the
 * connection strings built from them. It hands out new entity-model contexts, a files-database
 * context and Dapper connections over those strings. A login enters through
 * PerformTrustedConnection, SetCredentialsAsync, CheckCredentials or DbFactory with reload. Each
 * stores the values first, then builds the main connection string by filling masks in a template,
 * builds the files string by concatenation, and loads the user's permission rows. The
 * connectionString and DapperConString getters rebuild from the stored fields while still null, so
 * the credentials must be stored before first use. Failures inside SetCredentialsAsync land in
 * ExceptionStatus instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using EvvaRex.Common.Proccess;
using EvvaRex.Modelos.Archivos;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Tests;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using ConfiguracionApp = EvvaRex.Modelos.Shared.Base.PConfiguracionApp;

namespace EvvaRex.Modelos.Transaccional
{
    public static class Credentials
    {
        /// <summary>
        /// Holds the default Guid until MessengerGuid is first read or set.
        /// </summary>
        private static Guid _MessengerGuid;
        private static Dispatcher _MainDispatcher;
        private static string _usuario;
        private static string _password;
        private static string _ServerName;
        private static string _DbName;
        private static string _DbNameArchivos;
        public static string _DapperConString;
        private static string _connectionString;
        private static string _connectionStringArchivos;
        /// <summary>
        /// Cached permission rows of the current user. Null means not loaded yet, or the last load
        /// failed. An empty list comes from trusted or SA logins, and it makes IsAllowed answer
        /// false for every object.
        /// </summary>
        private static List<segu_vw_permisos_net> _PermissionsList = null;
        /// <summary>
        /// Replaced by each context build; the Db property does not read it but creates a fresh
        /// context on every access.
        /// </summary>
        private static EvvaRexEntities _Db;
        /// <summary>
        /// Supervisor user name taken from the user's first group row; set to empty for trusted or
        /// SA logins.
        /// </summary>
        private static string _supervisor;
        public static bool LogReads { get; set; }
        public static bool DebugMode { get; set; }
        /// <summary>
        /// Cleared at the start of SetCredentialsAsync and set when the context build fails, or in
        /// CheckCredentials when a test connection cannot be opened; CheckCredentials reports it as
        /// an inconsistency.
        /// </summary>
        public static System.Exception ExceptionStatus = null;
        public static Guid MessengerGuid
        {
            get
            {
                // While the field still holds the default Guid, a new one is generated and stored,
                // so every later read returns that same value until the setter replaces it.
                if (_MessengerGuid.ToString() == "00000000-0000-0000-0000-000000000000")
                {
                    _MessengerGuid = System.Guid.NewGuid();
                }
                return _MessengerGuid;
            }
            set
            {
                _MessengerGuid = value;
            }
        }

        public static Dispatcher MainDispatcher
        {

            get
            {
                // The first read captures the dispatcher of the calling thread; later reads from
                // any thread return that same instance.
                if (_MainDispatcher == null) _MainDispatcher = Dispatcher.CurrentDispatcher;
                return _MainDispatcher;
            }
            set
            {
                _MainDispatcher = value;
            }

        }

        #region accessors
        public static string usuario
        {
            get
            {
                return _usuario;
            }
            set
            {
                _usuario = value;
            }
        }

        public static string password
        {
            get
            {
                // The value is stored through SetCredentialsAsync or, under design time and unit
                // tests, from the debug connection in SetNoTrustedConnection.
                return _password;
            }

            set
            {


            }
        }

        public static string ServerName
        {
            get
            {
                return _ServerName;
            }
            set
            {
                _ServerName = value;
            }
        }

        public static string DbName
        {
            get
            {
                return _DbName;
            }
            set
            {
                _DbName = value;
            }
        }

        public static string DbNameArchivos
        {
            get
            {
                return _DbNameArchivos;
            }
            set
            {
                _DbNameArchivos = value;
            }
        }

        public static string DapperConString
        {
            get
            {
                // A null value triggers the full context build for the stored credentials, which
                // also reloads permissions; both the trusted and the SQL-login path fill this
                // field.
                if (_DapperConString == null) SetContextAsync();
                return _DapperConString;
            }
            set
            {
                _DapperConString = value;
            }
        }

        public static string connectionString
        {
            get
            {
                // A null value triggers the same build from the stored user, password, server and
                // database fields.
                if (_connectionString == null) SetContextAsync();
                return _connectionString;
            }
            set
            {
                _connectionString = value;
            }
        }

        public static string connectionStringArchivos
        {
            get
            {
                return _connectionStringArchivos;
            }
            set
            {
                _connectionStringArchivos = value;
            }
        }

        /// <summary>
        /// Each read creates a new context over connectionString and passes LogReads; callers own
        /// it and must dispose it, as FechaServidor does with using.
        /// </summary>
        public static EvvaRexEntities Db => new EvvaRexEntities(connectionString, LogReads);

        /// <summary>
        /// Like Db, but changes are not detected automatically; for reads and bulk work.
        /// </summary>
        public static EvvaRexEntities DbNoDetectChanges
        {
            get
            {
                var db = Db;
                // With automatic detection off, edits to tracked entities are only noticed after
                // an explicit DetectChanges or a state change on the entry.
                db.Configuration.AutoDetectChangesEnabled = false;
                return db;
            }
        }

        /// <summary>
        /// Like Db, with the command timeout in seconds; 0 waits without limit.
        /// </summary>
        public static EvvaRexEntities DbTimeout(int seconds = 0) => TimeOut(Db, seconds);

        /// <summary>
        /// Sets the timeout on the given context and returns that same instance, so it chains with
        /// Db or DbNoDetectChanges.
        /// </summary>
        public static EvvaRexEntities TimeOut(EvvaRexEntities context, int seconds)
        {
            context.Database.CommandTimeout = seconds;
            return context;
        }

        /// <summary>
        /// A new context over the same database as the given one.
        /// </summary>
        public static EvvaRexEntities CloneDb(EvvaRexEntities context) => DbFactory(context.Database.Connection.ConnectionString);

        /// <summary>
        /// A new context for a connection string, plain or already in the entity-model form.
        /// </summary>
        public static EvvaRexEntities DbFactory(string connString) => new EvvaRexEntities(Cx.ValidateEfConnString(connString), LogReads);

        /// <summary>
        /// A context for the given login; with reload the login, its connection string and its
        /// permissions become the current ones first.
        /// </summary>
        public static EvvaRexEntities DbFactory(string connString, UserCredentials creds, bool reload)
        {
            // With reload, the cached permissions are dropped and connString becomes
            // connectionString before SetCredentialsAsync runs. Because connString is passed on,
            // SetContextAsync(string) reads that new value and fills its masks with creds. If
            // connString is null, the property becomes null and the template path builds the
            // string instead.
            if (reload)
            {
                _PermissionsList = null;
                connectionString = connString;
                SetCredentialsAsync(creds.Usuario, creds.Password, _ServerName, _DbName, _DbNameArchivos, connString);
            }
            // Without reload, connString is ignored and the context uses the current
            // connectionString.
            return Db;
        }

        /// <summary>
        /// A new context of the files database; callers dispose it.
        /// </summary>
        public static EvvaRexArchivosEntities DbArchivos => new EvvaRexArchivosEntities(connectionStringArchivos);

        /// <summary>
        /// A new Dapper connection over DapperConString; replaceable like DapperCxFromEfFactory.
        /// </summary>
        public static Func<DbConnection> DapperConnectionFactory = () => new SqlConnection(DapperConString);

        /// <summary>
        /// Date and time of the database server.
        /// </summary>
        public static DateTime FechaServidor
        {
            get
            {
                // The first row's value is returned; an empty result makes First throw, and a null
                // value makes Value throw.
                using (var db = Db)
                    return db.Sp_FechaServidor(null).First().Value;
            }
        }

        /// <summary>
        /// Folder the desktop application was started from.
        /// </summary>
        public static string StartupPath { get; set; }

        /// <summary>
        /// Logs in as user on the current server and database and opens a connection with that
        /// login; a failure comes back as an inconsistency.
        /// </summary>
        public static Task<EstadoProceso> CheckCredentials(string user, string password)
        {
            // The login runs on a thread-pool thread, so the static fields are written from there,
            // not from the caller's thread.
            return Task.Run(() =>
            {
                var estado = new EstadoProceso();
                // No connection string is passed, so the template path builds the context and
                // loads permissions for the new user.
                SetCredentialsAsync(user, password, _ServerName, _DbName, _DbNameArchivos);
                if (ExceptionStatus == null)
                {
                    try
                    {
                        // Opening and disposing a connection proves the login reaches the server;
                        // this runs only when the context build raised nothing.
                        using (var cx = DapperConnectionFactory()) cx.Open();
                    }
                    catch (System.Exception e)
                    {
                        ExceptionStatus = new EvvaRexException("", e);
                    }
                }
                // Either failure is reported; on success the returned state carries no
                // inconsistency.
                if (ExceptionStatus != null) estado.AddInconsistencia(ExceptionStatus);
                return estado;
            });
        }

        public static bool TrustedConnection { get; set; }
        public static string TrustedStringConnection { get; set; }

        /// <summary>
        /// A null asPassword selects Windows integrated security. Any other value, even an empty
        /// string, selects a SQL login with that password.
        /// </summary>
        public static void PerformTrustedConnection(string trustedServer, string dbName, string dbArchivos, string asUserName, string asPassword)
        {
            if (asPassword == null)
            {
                TrustedConnection = true;
                // The string is kept in TrustedStringConnection so that SetTrustedConnection can
                // build contexts from it later.
                TrustedStringConnection = @"metadata=res://*/Seguridad.csdl|res://*/Seguridad.ssdl|res://*/Seguridad.msl;provider=System.Data.SqlClient;provider connection string=""data source=" + trustedServer + ";initial catalog=" + dbName + ";Integrated Security=True;persist security info=True;user id=" + asUserName + @";MultipleActiveResultSets=True;TrustServerCertificate=True;App=EntityFramework""";
                connectionString = TrustedStringConnection;
                // Passing string.Empty rather than null makes SetCredentialsAsync use
                // SetContextAsync(string) on the string just assigned. Because TrustedConnection
                // is already true, the permission load returns an empty list and does not throw.
                // That path leaves _DapperConString unset; its getter fills it later through
                // SetTrustedConnection.
                SetCredentialsAsync(asUserName, string.Empty, trustedServer, dbName, dbArchivos, string.Empty);
                // This must run after SetCredentialsAsync, which built the files string as a SQL
                // login with an empty password; passing null here replaces it with integrated
                // security.
                SetContextArchivos(trustedServer, dbArchivos, asUserName, null);
            }
            else
            {
                // SQL authentication clears TrustedConnection, so getUserPermissions queries the
                // user's permissions after this call.
                TrustedConnection = false;
                connectionString = $@"metadata=res://*/Seguridad.csdl|res://*/Seguridad.ssdl|res://*/Seguridad.msl;provider=System.Data.SqlClient;provider connection string=""data source={trustedServer};initial catalog={dbName};Integrated Security=False;persist security info=True;user id={asUserName};password={asPassword};MultipleActiveResultSets=True;TrustServerCertificate=True;App=EntityFramework""";
                SetCredentialsAsync(asUserName, asPassword, trustedServer, dbName, dbArchivos, connectionString);
                SetContextArchivos(trustedServer, dbArchivos, asUserName, asPassword);
            }

        }

        /// <summary>
        /// Stores all five values before building anything, so the mask replacement reads the new
        /// ones. The connString argument only chooses the path: null uses the template, and any
        /// other value uses the connectionString property, not the argument itself.
        /// </summary>
        public static void SetCredentialsAsync(string actualUser, string actualPassword, string actualServer, string actualDbName, string actualDbNameArchivos, string connString = null)
        {
            ExceptionStatus = null;
            _usuario = actualUser;
            _password = actualPassword;
            _ServerName = actualServer;
            _DbName = actualDbName;
            _DbNameArchivos = actualDbNameArchivos;
            try
            {
                if (connString == null) SetContextAsync();
                else SetContextAsync(connectionString);
                // The files string is built only after the main context succeeds; a failure above
                // leaves the previous files string in place.
                SetContextArchivos(_ServerName, _DbNameArchivos, actualUser, actualPassword);
            }
            catch (System.Exception e)
            {
                // Any failure is kept with an empty message instead of being thrown; callers check
                // ExceptionStatus.
                ExceptionStatus = new EvvaRexException("", e);
            }
        }

      


        #endregion

        /// <summary>
        /// True only while the code runs inside a designer; SetNoTrustedConnection then takes
        /// credentials from the debug connections.
        /// </summary>
        public static bool DesignMode => LicenseManager.UsageMode == LicenseUsageMode.Designtime;

        private static void SetContextAsync(string connection)
        {
            // A null string throws; SetCredentialsAsync catches it into ExceptionStatus.
            if (connection == null) throw new System.Exception(Errores.SegNoExisteLanretixEntities);
            string tmpConnectionString = null;

            tmpConnectionString = connection;
            // Each ConfiguracionApp mask is replaced by the stored field, in the order user,
            // password, server, database; a null field removes its mask, because string.Replace
            // treats a null new value as empty.
            tmpConnectionString = tmpConnectionString.Replace(ConfiguracionApp.UserIdMask, _usuario);
            tmpConnectionString = tmpConnectionString.Replace(ConfiguracionApp.PwdMask, _password);
            tmpConnectionString = tmpConnectionString.Replace(ConfiguracionApp.ServerName, _ServerName);
            tmpConnectionString = tmpConnectionString.Replace(ConfiguracionApp.DbName, _DbName);
            _connectionString = tmpConnectionString;
            var context = new EvvaRexEntities(tmpConnectionString, false);
            _Db = context;

            // Permissions are reloaded with reset. A null result, meaning the load failed, becomes
            // an exception here, while an empty list from trusted or SA logins passes.
            getUserPermissions(_usuario, true);
            if (_PermissionsList == null) throw new EvvaRexException(Errores.SegNoSePudoConsultarPermisos, null);
        }

        /// <summary>
        /// Fills the same masks from a DebugConnection and returns the string; no static state
        /// changes.
        /// </summary>
        public static string BuildConnectionString(DebugConnection connection)
        {
            string cs = @"metadata=res://*/Seguridad.csdl|res://*/Seguridad.ssdl|res://*/Seguridad.msl;provider=System.Data.SqlClient;provider connection string=""data source=****ServerName****;initial catalog=****DbName****;persist security info=True;user id=****user****;password=****pwd****;MultipleActiveResultSets=True;TrustServerCertificate=True;App=EntityFramework""";

            cs = cs.Replace(ConfiguracionApp.UserIdMask, connection.Usuario);
            cs = cs.Replace(ConfiguracionApp.PwdMask, connection.Password);
            cs = cs.Replace(ConfiguracionApp.ServerName, connection.Server);
            cs = cs.Replace(ConfiguracionApp.DbName, connection.Db);

            return cs;
        }


        private static void SetContextAsync()
        {
            // TrustedConnection is set by PerformTrustedConnection and decides which builder runs.
            if (TrustedConnection)
                SetTrustedConnection();
            else
                SetNoTrustedConnection();
        }

        private static void SetTrustedConnection()
        {
            var context = new EvvaRexEntities(TrustedStringConnection, false);
            _Db = context;
            // EF exposes the inner provider string of the entity-model string, which is what a
            // plain SqlConnection for Dapper needs.
            _DapperConString = context.Database.Connection.ConnectionString;
            // TrustedConnection is true on this path, so the permission list always becomes empty
            // without a database query.
            getUserPermissions(null, false);
        }

        private static void SetNoTrustedConnection()
        {
            ConnectionStringSettings cstring = null;
            string tmpConnectionString = null;
            // Under a designer or a unit-test run, the fixed template is used and the stored
            // credentials are overwritten by the debug connection.
            if (DesignMode || UnitTestDetector.IsInUnitTest)
            {
                cstring = new ConnectionStringSettings() { ConnectionString = @"metadata=res://*/Seguridad.csdl|res://*/Seguridad.ssdl|res://*/Seguridad.msl;provider=System.Data.SqlClient;provider connection string=""data source=****ServerName****;initial catalog=****DbName****;persist security info=True;user id=****user****;password=****pwd****;MultipleActiveResultSets=True;TrustServerCertificate=True;App=EntityFramework""" };

                // GetConnection(UnitTest) resolves the connection named by the DevConexionActiva
                // registry value; a missing entry makes the field reads below throw.
                DebugConnection conn = DebugModeConnections.GetConnection(DebugModeConnections.UnitTest);
                if (UnitTestDetector.IsInUnitTest)
                    conn = DebugModeConnections.GetConnection(DebugModeConnections.UnitTest);

                // These overwrite the fields, so later rebuilds through the getters use the debug
                // connection too.
                _usuario = conn.Usuario;
                _password = conn.Password;
                _ServerName = conn.Server;
                _DbName = conn.Db;
            }
            else
            {
                // ConfiguracionApp.EvvaRexEntities is expected to hold the same masks, filled
                // from the fields set by SetCredentialsAsync.
                cstring = new ConnectionStringSettings() { ConnectionString = ConfiguracionApp.EvvaRexEntities };
            }

            if (cstring == null)
                throw new System.Exception(Errores.SegNoExisteLanretixEntities);
            tmpConnectionString = cstring.ConnectionString;
            // Same mask filling as SetContextAsync(string); a null field removes its mask.
            tmpConnectionString = tmpConnectionString.Replace(ConfiguracionApp.UserIdMask, _usuario);
            tmpConnectionString = tmpConnectionString.Replace(ConfiguracionApp.PwdMask, _password);
            tmpConnectionString = tmpConnectionString.Replace(ConfiguracionApp.ServerName, _ServerName);
            tmpConnectionString = tmpConnectionString.Replace(ConfiguracionApp.DbName, _DbName);
            _connectionString = tmpConnectionString;
            var context = new EvvaRexEntities(tmpConnectionString, false);
            _Db = context;
            // The Dapper string is the inner provider string extracted by EF, as in
            // SetTrustedConnection.
            _DapperConString = context.Database.Connection.ConnectionString;
            // Unlike SetContextAsync(string), a failed load is not turned into an exception here;
            // the list stays null and IsAllowed tries to load it again.
            getUserPermissions(_usuario, true);
        }

        /// <summary>
        /// Builds a SqlConnection from an existing EF context's connection string; the field can be
        /// replaced, like DapperConnectionFactory.
        /// </summary>
        public static Func<System.Data.Entity.DbContext, System.Data.Common.DbConnection> DapperCxFromEfFactory = cx => new SqlConnection(cx.Database.Connection.ConnectionString);

        public static void SetContextArchivos(string trustedServer, string dbArchivos, string asUserName, string password)
        {
            // A null password gives an integrated-security string; any other value gives a SQL
            // login with that password.
            if (password == null)
                _connectionStringArchivos = @"metadata=res://*/Archivos.csdl|res://*/Archivos.ssdl|res://*/Archivos.msl;provider=System.Data.SqlClient;provider connection string=""data source=" + trustedServer + ";initial catalog=" + dbArchivos + ";Integrated Security=True;persist security info=True;user id=" + asUserName + @";MultipleActiveResultSets=True;App=EntityFramework""";
            else
                _connectionStringArchivos = @"metadata=res://*/Archivos.csdl|res://*/Archivos.ssdl|res://*/Archivos.msl;provider=System.Data.SqlClient;provider connection string=""data source=" + trustedServer + ";initial catalog=" + dbArchivos + ";Integrated Security=False;persist security info=True;user id=" + asUserName + @";password=" + password + @";MultipleActiveResultSets=True;App=EntityFramework""";
        }

        /// <summary>  
        ///   Carga los permisos del usuario  
        /// </summary>  
        /// <param name="userName">Nombre del usuario en la Base de Datos</param>  
        public static void getUserPermissions(bool Reset) => getUserPermissions(_usuario, Reset);

        /// <summary>
        /// True when the user's permissions, loaded first if needed, allow objName under parent; no
        /// matching row means not allowed.
        /// </summary>
        public static bool IsAllowed(string parent, string objName)
        {
            // The list is loaded without reset only when it is null; if loading fails again, the
            // null check below gives false.
            if (_PermissionsList == null) getUserPermissions(_usuario);
            // Names are compared ignoring case, and a row must also have oGrAllowed set. For
            // example, a row with ObpNombre "VENTAS", ObjNombre "facturas" and oGrAllowed true
            // matches IsAllowed("Ventas", "Facturas").
            return _PermissionsList?.Any(p => string.Equals(p.ObpNombre, parent, StringComparison.OrdinalIgnoreCase)
                && string.Equals(p.ObjNombre, objName, StringComparison.OrdinalIgnoreCase) && p.oGrAllowed) == true;
        }

        public static void getUserPermissions(string userName, bool Reset = false)
        {
            // Reset forces a fresh query; without it, a loaded list is kept.
            if (Reset) _PermissionsList = null;
            // Because && binds tighter than ||, a trusted connection alone or a user named SA in
            // any case gets an empty list without a query.
            if (TrustedConnection || !userName.IsNullOrEmptyOrWhiteSpace() && userName.ToUpper() == "SA")
            {
                _PermissionsList = new List<segu_vw_permisos_net>();
                _supervisor = string.Empty;
            }
            else if (_PermissionsList == null)
            {
                try
                {
                    using (var context = Cx.Default())
                    {
                        // Groups are matched on the context's own UserName, not on the userName
                        // argument.
                        var grupos = context.Select<segu_usuarios_grupo>().Where(g => g.UgrnombreUsuario == context.UserName).ToList();
                        if (grupos.Count() == 0 && TrustedConnection)
                        {
                            _PermissionsList = new List<segu_vw_permisos_net>();
                            _supervisor = string.Empty;
                        }
                        else
                        {
                            // With no group rows, First throws and the catch leaves the list null.
                            // Only the first group row counts, so its supervisor and its group's
                            // permissions are the ones kept.
                            var idGrupo = grupos.First().UgrIdGrupo;
                            _supervisor = grupos.First().UgrNombreUsuarioSupervisor;
                            _PermissionsList = context.Select<segu_vw_permisos_net>().WithNoLock().Where(p => p.oGrIdGrupo == idGrupo).ToList();

                        }
                    }
                }
                catch (System.Exception)
                {
                    // Any failure leaves the list null: IsAllowed then returns false and retries
                    // on its next call, and SetContextAsync(string) turns it into an exception.
                    _PermissionsList = null;
                }
            }
        }
    }
}
