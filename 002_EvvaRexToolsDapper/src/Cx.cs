using Microsoft.Data.SqlClient;
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using System;
using System.Data.Common;

namespace EvvaRex.Tools.Dapper
{
    /// <summary>
    /// Makes a context from another; callers name its argument (context:) or leave it out (null).
    /// </summary>
    public delegate DapperContext ContextFactory(DapperContext context = null);

    public static class Cx
    {
        private static string DbContextCxStringTemplate = "metadata=res://*/Seguridad.csdl|res://*/Seguridad.ssdl|res://*/Seguridad.msl;provider=System.Data.SqlClient;provider connection string=\"*****CxString*****\"";
        /// <summary>
        /// A partir de una connection string retorna una conexion con esa cnn
        /// </summary>
        public static Func<string, DbConnection> DapperCxFromEfFactory
            = cx => new SqlConnection(cx);

        /// <summary>
        /// Converte una conexion a una dapper context
        /// </summary>
        public static Func<System.Data.IDbConnection, DapperContext> DapperContextFromIdBConnection
            = cx => new DapperContext { ConnectionString = cx.ConnectionString, Cx = new SqlConnection(cx.ConnectionString) };

        /// <summary>
        /// A partir de una connection string retorna un context de dapper con esa cnn
        /// </summary>
        public static Func<string, DapperContext> DapperContextFromEfFactory
            = cx => new DapperContext() { ConnectionString = cx, Cx = new SqlConnection(cx), Credentials = new UserCredentials { Usuario = null, Password = null } };

        /// <summary>
        /// A partir de una connection string retorna un context de dapper con la cnn y un model
        /// </summary>
        public static Func<string, IDapperModel, DapperContext> DapperContextFromEfWithModel
            = (cx, model) => new DapperContext() { ConnectionString = cx, Cx = new SqlConnection(cx), Model = model, Credentials = new UserCredentials { Usuario = null, Password = null } };

        /// <summary>
        /// A partir de un context de dapper clona al context pasado
        /// </summary>
        public static Func<DapperContext, DapperContext> CloneCx =
            cx => GetConnStringFromCredentials(cx.Credentials, cx.ConnectionString);

        /// <summary>
        /// A partir de un context de dapper clona al context pasado
        /// </summary>
        public static ContextFactory Clone =
            context => CloneConnection(context);

        /// <summary>
        /// A partir de un context de dapper clona al context pasado con nuevas credenciales
        /// </summary>
        public static Func<DapperContext, UserCredentials, DapperContext> CloneWithNewCreds =
            (cx, supervCreds) => GetConnStringWithNewCreds(cx, supervCreds);

        /// <summary>
        /// A partir de un context de dapper clona al context pasado o retorna el context por defecto
        /// </summary>
        public static ContextFactory CloneOrDefault =
            (context) => GetConnStringFromCredentials(context);

        /// <summary>
        /// A partir de nada retorna el context por defecto
        /// </summary>
        public static Func<DapperContext> Default =
            () => GetConnStringFromCredentials(null);

        /// <summary>
        /// Retorna un context a partir de una connectionn string
        /// </summary>
        public static Func<string, DapperContext> DapperContextFromCxString =
            (connString) => new DapperContext { ConnectionString = connString, Cx = new SqlConnection(connString), Credentials = null };

        /// <summary>
        /// Retorna un context a partir del servidor, la base de datos, el usuario y el password
        /// </summary>
        public static Func<string, string, string, string, DapperContext> GetFromServerData =
            (srv, db, usr, pwd) => GetContextWithParms(srv, db, usr, pwd, false);

        public static EvvaRex.Modelos.Shared.SettingsModel Settings { get; set; }

        /// <summary>
        /// Retorna un context de dapper a partir de las credenciales y una connection string
        /// </summary>
        public static Func<UserCredentials, string, DapperContext> DapperCxFromUserCreds
            = (cred, connString) => GetConnStringFromCredentials(cred, connString);

        /// <summary>
        /// Retorna un context de dapper a partir de las credenciales serializadas
        /// </summary>
        public static Func<string, DapperContext> DapperCxFromUserCred
            = credS => GetConnStringFromCredentials(credS, ConnectionModel, null);

        /// <summary>
        /// Retorna un context de dapper a partir de las credenciales serializadas y una database
        /// </summary>
        public static Func<string, string, DapperContext> DapperCxToDatabase
            = (credS, dataBase) => GetConnStringFromCredentials(credS, ConnectionModel, dataBase);

        private static string ConnectionModel { get; set; }
            = "data source=" + PConfiguracionApp.ServerName + ";initial catalog=" + PConfiguracionApp.DbName + ";Integrated Security=false;persist security info=True;user id=" + PConfiguracionApp.UserIdMask + ";password=" + PConfiguracionApp.PwdMask + ";MultipleActiveResultSets=True;App=EntityFramework;TrustServerCertificate=True";

        private static string IntegratedConnectionModel { get; set; }
            = "data source=" + PConfiguracionApp.ServerName + ";initial catalog=" + PConfiguracionApp.DbName + ";Integrated Security=True;persist security info=True;user id=" + PConfiguracionApp.UserIdMask + ";MultipleActiveResultSets=True;App=EntityFramework;TrustServerCertificate=True";

        private static UserCredentials DefaultUserCredentials { get; set; }

        public static void SetDefaultUserCredentials(UserCredentials credentials, bool force = false)
            => DefaultUserCredentials = force ? credentials : DefaultUserCredentials ?? credentials;

        public static DapperContext GetContextWithParms(string server, string database, string userId, string password, bool integrated = false, IDapperModel model = null)
        {
            // In integrated mode the user id mask is replaced before the shared chain; the
            // password replace below then finds no mask, since the integrated template has none.
            var cx = integrated ? IntegratedConnectionModel.Replace(PConfiguracionApp.UserIdMask, userId?.Trim()) : ConnectionModel;
            // Replacement order matters if a supplied value contains another mask text: a user id
            // holding the password mask would get the password inserted. A null password, server
            // or database throws here; a null user id removes the mask.
            cx = cx.Replace(PConfiguracionApp.UserIdMask, userId?.Trim())
                .Replace(PConfiguracionApp.PwdMask, password.Trim())
                .Replace(PConfiguracionApp.ServerName, server.Trim())
                .Replace(PConfiguracionApp.DbName, database.Trim());
            // Strips any entity-model wrapper and all double quotes, so a password containing a
            // quote is altered.
            cx = CleanStringConnection(cx);
            return new DapperContext
            {
                ConnectionString = cx,
                Cx = new SqlConnection(cx),
                Credentials = new UserCredentials { Usuario = userId, Password = password, ServiceToken = DefaultUserCredentials?.ServiceToken, CustomerId = DefaultUserCredentials?.CustomerId, MachineName = Environment.MachineName },
                Model = model
            };
        }

        public static string GetDbContextCxStringFromDapperContext(this DapperContext context)
        {
            // Wraps a plain connection string in the Seguridad entity-model metadata; the inverse
            // of CleanStringConnection for that model.
            return DbContextCxStringTemplate.Replace("*****CxString*****", context.ConnectionString);
        }

        private static DapperContext CloneConnection(DapperContext cx)
        {
            if (cx == null)
            {
                // Throws a bare Exception with no message on a null context.
                throw new Exception();
            }
            // The stored connection string has its masks already replaced, so this mostly rebuilds
            // a new SqlConnection over the same string.
            var newCx = GetConnStringFromCredentials(cx.Credentials, cx.ConnectionString);
            newCx.Model = cx.Model;
            // Keeps the original credentials reference, so the clone and the source share one
            // UserCredentials object.
            newCx.Credentials = cx.Credentials;
            return newCx;
        }

        public static DapperContext GetTestContext(this DapperContext context, string user, string password)
        {
            var newCx = Clone(context);
            // Uses ConnectionModel and the global Settings server and database, ignoring the
            // source context's server; Settings must be set or this throws.
            var cx = ConnectionModel.Replace(PConfiguracionApp.UserIdMask, user.Trim()).Replace(PConfiguracionApp.PwdMask, password.Trim()).Replace(PConfiguracionApp.ServerName, Settings.LocalServer.Trim()).Replace(PConfiguracionApp.DbName, Settings.DatabaseName.Trim());
            // The connection is rebuilt over this string.
            newCx.ConnectionString = cx;
            newCx.Cx = new SqlConnection(cx);
            return newCx;
        }

        internal static string UserIdPart(string uid)
            => ";user id=" + uid + ";";

        internal static string PasswordPart(string pwd)
            => ";password=" + pwd + ";";

        private static DapperContext GetConnStringWithNewCreds(DapperContext cx, UserCredentials supervCreds)
        {
            var context = GetConnStringFromCredentials(cx.Credentials, cx.ConnectionString);
            // The swap only matches when the user id is written exactly as ";user id=X;" with X
            // equal to cx.UserName; otherwise the string keeps the old login while Credentials
            // report the new one.
            context.ConnectionString = context.ConnectionString.Replace(UserIdPart(cx.UserName), UserIdPart(supervCreds.Usuario));
            // Same exact-match rule for ";password=X;"; a password at the end of the string with
            // no trailing semicolon is not replaced.
            context.ConnectionString = context.ConnectionString.Replace(PasswordPart(cx.Password), PasswordPart(supervCreds.Password));
            context.Credentials = supervCreds;
            // A new SqlConnection is needed because the one built above still uses the old
            // credentials.
            context.Cx = new SqlConnection(context.ConnectionString);

            return context;
        }

        private static DapperContext GetConnStringFromCredentials(DapperContext cx)
        {
            DapperContext context;
            if (cx == null)
                context = GetConnStringFromCredentials(DefaultUserCredentials.Crypt("", false),
                                                       ConnectionModel, null);
            else context = GetConnStringFromCredentials(cx.Credentials, cx.ConnectionString);
            context.Model = null != cx ? cx.Model : context.Model;
            // Falls back to the default credentials when the context carries none, even though the
            // connection string was built from the context's own, possibly null, credentials.
            context.Credentials = null != cx ? (cx.Credentials ?? DefaultUserCredentials) : DefaultUserCredentials;

            return context;
        }

        private static DapperContext GetConnStringFromCredentials(string credS, string connString, string dataBase)
        {
            // Blank database names fall back to Settings; if Settings is null, database is null
            // and the later ToString throws.
            var database = !dataBase.IsNullOrEmptyOrWhiteSpace() ? dataBase : Settings?.DatabaseName;

            // Settings is dereferenced without a null check, so this overload needs Settings set
            // before use.
            connString = connString.Replace(PConfiguracionApp.ServerName, Settings.LocalServer.Trim());
            connString = connString.Replace(PConfiguracionApp.DbName, database.ToString());

            var context = GetConnStringFromCredentials(GetCredentials(credS), connString);

            return context;
        }

        private static DapperContext GetConnStringFromCredentials(UserCredentials cred, string connString)
        {
            // A null credential or user replaces the mask with nothing, which leaves "user id=;"
            // in the string.
            connString = connString.Replace(PConfiguracionApp.UserIdMask, cred?.Usuario?.Trim());
            connString = connString.Replace(PConfiguracionApp.PwdMask, cred?.Password?.Trim());
            connString = CleanStringConnection(connString);
            var context = new DapperContext { ConnectionString = connString, Cx = new SqlConnection(connString), Credentials = cred };
            return context;
        }

        public static string ValidateEfConnString(string connString)
        {
            // Only the Seguridad prefix is detected; a string already wrapped for another model
            // gets wrapped a second time.
            if (!connString.Contains("metadata=res://*/Seguridad.csdl|res://*/Seguridad.ssdl|res://*/Seguridad.msl;provider=System.Data.SqlClient;provider connection string=\""))
            {
                connString = "metadata=res://*/Seguridad.csdl|res://*/Seguridad.ssdl|res://*/Seguridad.msl;provider=System.Data.SqlClient;provider connection string=\"" + connString + "\"";
            }
            return connString;
        }

        public static string CleanStringConnection(string connString)
        {
            connString = connString.Replace("metadata=res://*/Seguridad.csdl|res://*/Seguridad.ssdl|res://*/Seguridad.msl;provider=System.Data.SqlClient;provider connection string=\"", "");
            connString = connString.Replace("metadata=res://*/SoaServerModel.csdl|res://*/SoaServerModel.ssdl|res://*/SoaServerModel.msl;provider=System.Data.SqlClient;provider connection string=\"", "");
            // Removes every double quote, including any inside values, not just the wrapper's
            // closing quote.
            connString = connString.Replace("\"", "");
            return connString;
        }

        public static UserCredentials GetCredentials(string creds)
        {
            // A null argument falls back to the static serialised credentials; the input is
            // expected as zipped Base64 JSON, and a malformed value throws during unzip or
            // deserialisation.
            var credentials = JsonConvert.DeserializeObject<UserCredentials>(Zipper.UnzipBase64String(creds ?? UserCredentials.Serialized));
            return credentials;
        }

        public static UserCredentials GetCredentials()
        {
            // Returns null rather than throwing when nothing has been serialised yet.
            if (!UserCredentials.Serialized.IsNullOrEmptyOrWhiteSpace())
                return GetCredentials(UserCredentials.Serialized);
            else
                return null;
        }

    }
}
