/*
 * Registers security modules in the segu_objetos_principales and segu_objetos tables, loads and
 * caches the signing certificate, and manages SQL Server logins. The two GetIdObjetoPrincipal
 * variants look up a principal object by module name and group description. When it is absent,
 * they insert it together with a root segu_objetos row in one transaction, taking each id as the
 * current maximum plus one. FirmaDigital keeps loaded certificates in a static dictionary keyed by
 * the configured path: Get509Certificate2Async fills it, and ValidarFirmaAsync evicts an expired
 * entry and clears the cache. Login guards server-level statements with permission queries and
 * mostly turns failures into notifications or a false result.
 */
using Dapper;
using Microsoft.Data.SqlClient;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using EvvaRex.Recursos;
using static EvvaRex.BussinessObjects.CacheInfo.Cache;
using static EvvaRex.BussinessObjects.Notifications.LocalNotificationFuncs;
namespace EvvaRex.BussinessObjects.Seguridad;

public static partial class SeguFuncs
{
    /// <summary>
    /// Returns the principal object id for the group's module, creating the principal row and its
    /// root object on first use; all work runs on the context returned by Cx.CloneOrDefault, which
    /// is disposed on exit.
    /// </summary>
    static decimal GetIdObjetoPrincipal(SecurityFlagGroupAttribute grupo, DapperContext context)
    {
        using DapperContext dpCx = Cx.CloneOrDefault(context);
        string obpName = grupo.Modulo.ToString();
        // The lookup matches both the module name and the group description; when no row matches,
        // the result is null, which sends control into the creation branch.
        int? _oobjId = dpCx.Select<segu_objetos_principales>()
            .Where(x => x.ObpNombre == obpName && x.ObpModulo == grupo.GrupoDescripcion)
            .FirstOrDefault<int?>();

        decimal? oobj_id = _oobjId.HasValue ? _oobjId.Value : null;
        if (!oobj_id.HasValue)
        {
            // The new id is the current maximum ObpId plus one, so with a maximum of 7 the new
            // principal gets 8.
            oobj_id = dpCx.SelectMax<segu_objetos_principales>("ObpId").FirstOrDefault<decimal>() + 1;
            var newOpb = new segu_objetos_principales
            {
                ObpId = oobj_id.Value,
                ObpNombre = obpName,
                ObpModulo = grupo.GrupoDescripcion,
                ObpUsuarioCrea = context.UserName,
                ObpFechaCrea = DateTime.Now,
                StrModoOperacion = "Estandar",
                BitVolveraCargar=false,
                BitMessengerListener=false,
            };
            // Both inserts share one transaction, so the principal row and its root object are
            // committed together or not at all.
            dpCx.BeginTransaction();
            try
            {
                dpCx.Insert(newOpb);
                int idObj = dpCx.SelectMax<segu_objetos>("ObjId").FirstOrDefault<int>() + 1;
                // Root object for the module: level 0, sequence 1, with parent, full path and name
                // all set to the module name, linked to the new principal id.
                var obj = new segu_objetos
                {
                    ObjIdAplicacion = 1,
                    ObjIdObjetoPrincipal =oobj_id.Value,
                    ObjId = idObj,
                    ObjObjetoParent = grupo.Modulo.ToString(),
                    ObjFullPath = grupo.Modulo.ToString(),
                    ObjNombre = grupo.Modulo.ToString(),
                    ObjObjetoClaseBase = "EvvaRexBase",
                    ObjParentClaseBase = "EvvaRexBase",
                    ObjToolTipText = "",
                    ObjComment = string.Format("{0}*", grupo.Modulo),
                    ObjNivel = 0,
                    ObjSecuencia = 1,
                    ObjUsuarioCrea = "EvvaRex",
                    ObjFechaCrea = DateTime.Now,
                    BitSecuritySchema = true,
                    BitPermiteArgot=false,
                    hlp_link="",
                    Supervised=false
                };
                dpCx.Insert(obj);
                dpCx.Commit();
            }
            catch (Exception)
            {
                // The rollback also undoes the principal insert; rethrowing lets the caller see
                // the failure instead of an id that was never stored.
                dpCx.Rollback();
                throw;
            }
        }
        // The value is set on every path that reaches this line: either it was found, or it was
        // created and committed.
        return oobj_id.Value;
    }
    /// <summary>
    /// Asynchronous twin of GetIdObjetoPrincipal with the same lookup, id numbering and
    /// transactional creation; the root object takes its parent id from newOpb.ObpId.
    /// </summary>
    static async Task<decimal> GetIdObjetoPrincipalAsync(SecurityFlagGroupAttribute grupo, DapperContext context)
    {
        using DapperContext dpCx = Cx.CloneOrDefault(context);
        string obpName = grupo.Modulo.ToString();
        int? _obpId = await dpCx.Select<segu_objetos_principales>()
            .Where(x => x.ObpNombre == obpName && x.ObpModulo == grupo.GrupoDescripcion)
            .FirstOrDefaultAsync<int?>();

        decimal? obpId = _obpId.HasValue ? _obpId.Value : null;
        if (!obpId.HasValue)
        {
            var maxId =await dpCx.SelectMax<segu_objetos_principales>("ObpId").FirstOrDefaultAsync<decimal>();
            obpId = maxId + 1;
            var newOpb = new segu_objetos_principales
            {
                ObpId = obpId.Value,
                ObpNombre = obpName,
                ObpModulo = grupo.GrupoDescripcion,
                ObpUsuarioCrea = context.UserName,
                ObpFechaCrea = DateTime.Now,
                StrModoOperacion = "Estandar",
                BitVolveraCargar = false,
                BitMessengerListener = false,
            };
            dpCx.BeginTransaction();
            try
            {
                await dpCx.InsertAsync(newOpb);
                int idObj = await dpCx.SelectMax<segu_objetos>("ObjId").FirstOrDefaultAsync<int>() + 1;
                var obj = new segu_objetos
                {
                    ObjIdAplicacion = 1,
                    ObjIdObjetoPrincipal = newOpb.ObpId,
                    ObjId = idObj,
                    ObjObjetoParent = grupo.Modulo.ToString(),
                    ObjFullPath = grupo.Modulo.ToString(),
                    ObjNombre = grupo.Modulo.ToString(),
                    ObjObjetoClaseBase = "EvvaRexBase",
                    ObjParentClaseBase = "EvvaRexBase",
                    ObjToolTipText = "",
                    ObjComment = string.Format("{0}*", grupo.Modulo),
                    ObjNivel = 0,
                    ObjSecuencia = 1,
                    ObjUsuarioCrea = "EvvaRex",
                    ObjFechaCrea = DateTime.Now,
                    BitSecuritySchema = true,
                    BitPermiteArgot = false,
                    hlp_link = "",
                    Supervised = false
                };
                await dpCx.InsertAsync(obj);
                dpCx.Commit();
            }
            catch (Exception)
            {
                dpCx.Rollback();
                throw;
            }
        }
        return obpId.Value;
    }

    /// <summary>
    /// Certificate handling for the FACE_ parameters; certificates loaded here stay in a
    /// process-wide cache until ValidarFirmaAsync removes them.
    /// </summary>
    public static class FirmaDigital
    {
        /// <summary>
        /// Keyed by the certificate path parameter; every access locks on the dictionary itself.
        /// </summary>
        static Dictionary<string, X509Certificate2> LoadedCerts { get; set; } = new();
        /// <summary>
        /// Reads the path and password parameters, then returns a cached certificate or validates
        /// the settings and files, loads the certificate and caches it; problems are recorded in
        /// estado, and null is returned when the settings or files are missing.
        /// </summary>
        public static async Task<X509Certificate2> Get509Certificate2Async(EstadoProceso estado, DapperContext context)
        {
            X509Certificate2 cert = null;

            // 3) obtenemos cert path, pwd y estado
            var certPath = await GetParmAsync<string>("FACE_RutaCertificado", context);
            var certPwd = await GetParmAsync<string>("FACE_ClaveCertificado", context);
            lock (LoadedCerts)
            {
                // A cache hit returns before any check runs, so an entry stays in use until
                // ValidarFirmaAsync removes it.
                if (certPath != null && LoadedCerts.ContainsKey(certPath))
                {
                    return LoadedCerts[certPath];
                }
                // All three checks run before the early return, so every missing setting is
                // reported at once; File.Exists returns false for a null path, so a missing path
                // also records the not-found error.
                estado.HandleError(certPath == null, Errors.FACE_CertificadoNoConfigurado);
                estado.HandleError(certPwd == null, Errors.FACE_CertificadoClaveNoConfigurada);
                estado.HandleError(!File.Exists(certPath), Errors.FACE_CertificadoNoencontrado);
                if (estado.TieneInconsistencias) return null;
                // Exportable allows the private key to be exported, MachineKeySet places the key
                // in the machine store, and PersistKeySet keeps the key after the object is
                // released.
                cert = new X509Certificate2(certPath, certPwd, X509KeyStorageFlags.Exportable | X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet);
                // An expired certificate records an error in estado but is still checked further
                // and cached.
                estado.HandleError(cert.NotAfter <= DateTime.Now, Errors.FACE_CertificadoExpirado, [cert.NotAfter]);
                // For a .pfx path the companion file is the same name with a .p12 extension
                // (firma.pfx gives firma.p12); for any other extension the certificate file itself
                // is checked again.
                var pem = certPath;
                var ext = Path.GetExtension(certPath);
                // 6) si .pfx -> .p12 segun patron
                if (ext.ToLower() == ".pfx")
                    pem = Path.ChangeExtension(certPath, "p12");
                // A missing companion file both records an error and returns null without caching
                // the certificate.
                estado.HandleError(!File.Exists(pem), Errors.FACE_NoExisteP12FirmaDigital);
                if (!File.Exists(pem)) return null;
                // The guard keeps Dictionary.Add from throwing on a duplicate key.
                if(!LoadedCerts.ContainsKey(certPath))
                {
                    LoadedCerts.Add(certPath, cert);
                }
                return cert;
            }

        }

        /// <summary>
        /// Convenience overload: it loads the certificate into a fresh EstadoProceso and answers
        /// with estado.IsValid, not with the inner call's return value.
        /// </summary>
        public static async Task<bool> ValidarFirmaAsync(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            EstadoProceso estado = new();
            // 3) obtenemos cert path, pwd y estado
            var cert = await Get509Certificate2Async(estado, dpCx);
            await ValidarFirmaAsync(cert, dpCx, estado);
            return estado.IsValid;

        }
        /// <summary>
        /// Raises expiry notifications and records expiry in estado; the outcome is carried in
        /// estado, and the returned value is false on every path.
        /// </summary>
        public static async Task<bool> ValidarFirmaAsync( X509Certificate2 tmpCert, DapperContext context, EstadoProceso estado)
        {
            var certPath = await GetParmAsync<string>("FACE_RutaCertificado", context);
            try
            {
                // A null certificate, as returned when loading failed, is announced to the user as
                // expired.
                if (tmpCert == null)
                {
                    await LocalNotificationFuncs.Get(Notification.AlertaConDialogo, "Firma digital", context)
                            .ChangeDescriptionTo(string.Format("La firma digital ya expiró."))
                            .AddManualCloseCommand()
                            .SaveChangesAsync();
                }
                else
                {
                    double days = DateTime.Now.DaysBetweenDates(tmpCert.NotAfter, true);

                    // A value of 10 or less but above 0 warns ahead of expiry; for example, 4.37
                    // days is shown rounded as 4.4.
                    if (days <= 10 && days > 0)
                    {
                        await LocalNotificationFuncs.Get(Notification.AlertaConDialogo, "Firma digital", context)
                                .ChangeDescriptionTo(string.Format("La firma digital expira en menos de  {0} dias. es hora de renovar.", Math.Round(days, 1)))
                                .AddManualCloseCommand()
                                .SaveChangesAsync();
                    }
                    // The ranges overlap: a value such as 0.5 triggers both the upcoming-expiry
                    // notice and the expired notice.
                    if (days < 1)
                    {
                        await LocalNotificationFuncs.Get(Notification.AlertaConDialogo, "Firma digital", context)
                                .ChangeDescriptionTo(string.Format("La firma digital ya expiró."))
                                .AddManualCloseCommand()
                                .SaveChangesAsync();
                        // Evicting the entry makes the next Get509Certificate2Async reload the
                        // file from disk and run its checks again.
                        lock (LoadedCerts)
                            if (LoadedCerts.ContainsKey(certPath)) LoadedCerts.Remove(certPath);
                        CleanCache(context);
                        estado.HandleError(true, Errors.FACE_CertificadoExpirado);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failure while saving a notification, becomes an
                // inconsistency in estado instead of propagating.
                estado.AddInconsistencia(ex);
            }
            return false;
        }
    }

    public static partial class Login
    {
        /// <summary>
        /// Checks permission, creates or updates the login, then optionally builds the user's file
        /// structure; the result is true once the login step succeeds, even if file creation fails.
        /// </summary>
        public static async Task<bool> CreateAsync(string userName, string password, DapperContext context)
        {
            bool created = false;
            bool archivosCreated = false;
            using var dpCx = Cx.Clone(context);

            // Verificar si el usuario actual tiene los privilegios necesarios
            if (!await CanCreateLogin(dpCx)) return false;

            try
            {
                // A false return from login creation ends here; its own notification tells the error.
                if (!await CreateOrUpdateUserAsync(userName, password, dpCx)) return false;
                // A missing or non-boolean DocMan_CrearCarpeta value counts as true, and file
                // creation is attempted only when the setting is true.
                if ((await GetParm("DocMan_CrearCarpeta", dpCx) as bool? ?? true) && !await TryToCreateFilesAsync(userName, password, dpCx, true))
                {
                    await Cx.Clone(context)
                        .GlobalLocalNotifications().Warning("Usuario creado ero no se han creado la estructura de archivos")
                        .SaveChangesAsync();
                }

                await Cx.Clone(context)
                    .GlobalLocalNotifications().Information("Usuario Creado")
                    .SaveChangesAsync();
                // A file-creation failure was only reported as a warning, so both flags are set
                // and the method reports success.
                created = true;
                archivosCreated = true;
                return created & archivosCreated;

            }
            catch (Exception ex)
            {
                // The error notification is marked for deletion with 10000, and the method falls
                // through to return false.
                await Cx.Clone(context)
                    .GlobalLocalNotifications()
                    .Error("Error al crear el usuario", ex)
                    .MarkToDelete(10000)
                    .SaveChangesAsync();
            }

            return created;
        }

        /// <summary>
        /// Disables the login, then drops its database user and the login inside one transaction;
        /// on failure it rolls back and notifies instead of throwing.
        /// </summary>
        public static async Task<bool> DeleteAsync(string userName, DapperContext context)
        {
            bool removed = false;
            using DapperContext dpCx = Cx.Clone(context);
            // Verificar si el usuario actual tiene los privilegios necesarios
            if (!await CanDeleteLogin(dpCx)) return false;

            // Doubling closing brackets keeps the name a single bracketed identifier; for example,
            // a]b becomes [a]]b].
            string loginName = userName?.Replace("]", "]]");
            dpCx.BeginTransaction();
            try
            {
                // The database user is dropped before the login it maps to.
                await dpCx.ExecuteAsync("ALTER LOGIN [" + loginName + "] DISABLE");
                await dpCx.ExecuteAsync("DROP USER [" + loginName + "]");
                await dpCx.ExecuteAsync("DROP LOGIN [" + loginName + "]");
                dpCx.Commit();
                removed = true;
            }
            catch (Exception ex)
            {
                dpCx.Rollback();
                await LocalNotificationFuncs.Get(Notification.AlertaConDialogo, "ErrorEliminar" + userName, dpCx)
                    .ChangeDescriptionTo("Error al eliminar el usuario")
                    .AddInconsistences(ex)
                    .MarkToDelete(10000)
                    .AddManualCloseCommand()
                    .SaveChangesAsync();

            }
            return removed;
        }

        /// <summary>
        /// Missing permission throws UnauthorizedAccessException, a login absent from
        /// sys.sql_logins makes the batch do nothing, and SQL errors become a notification rather
        /// than an exception.
        /// </summary>
        public static async Task ChangePassword(string userName, string oldPassword, string newPassword, DapperContext context)
        {
            using DapperContext dpCx = Cx.Clone(context);

            string cmd = string.Empty;
            if (!await CanChangePassword(dpCx)) throw new UnauthorizedAccessException("Insufficient permissions to change the password.");
            // ALTER LOGIN takes no variables, so the statement is built on the server from the
            // parameters: QUOTENAME escapes the login name and the doubled quotes keep each password
            // one literal.
            cmd = "IF EXISTS (SELECT 1 FROM sys.sql_logins WHERE name = @UserName) " +
                "BEGIN " +
                "    DECLARE @sql nvarchar(max) = N'ALTER LOGIN ' + QUOTENAME(@UserName) + N' WITH PASSWORD = N''' + REPLACE(@NewPassword, N'''', N'''''') + N''' OLD_PASSWORD = N''' + REPLACE(@OldPassword, N'''', N'''''') + N''''; " +
                "    EXEC sp_executesql @sql " +
                "END";
            try
            {
                await dpCx.ExecuteAsync(cmd, new { NewPassword = newPassword, OldPassword = oldPassword, UserName = userName });
            }
            catch (Exception ex)
            {
                await LocalNotificationFuncs.Get(Notification.AlertaConDialogo, "ErrorCambiarPwd" + userName, dpCx)
                    .ChangeDescriptionTo("Error al cambiar la contraseña del usuario")
                    .AddInconsistences(ex)
                    .MarkToDelete(10000)
                    .AddManualCloseCommand()
                    .SaveChangesAsync();
            }
        }

        /// <summary>
        /// Runs directly on the caller's context: it adds the login to sysadmin and grants login
        /// and backup permissions in a single batch with no transaction; errors are notified, not
        /// thrown.
        /// </summary>
        public static async Task AddSAPrivileges(string userName, DapperContext dpCx)
        {
            string cmd = string.Empty;
            // Verificar si el usuario actual tiene los privilegios necesarios
            if (!await CanCreateLogin(dpCx)) throw new UnauthorizedAccessException("Only sysadmin users can grant SA privileges.");
            // Same bracket escaping as in DeleteAsync.
            string loginName = userName?.Replace("]", "]]");
            cmd = "ALTER SERVER ROLE sysadmin ADD MEMBER [" + loginName + "]; " +
                  "GRANT ALTER ANY LOGIN TO [" + loginName + "]; " +
                  "GRANT BACKUP DATABASE TO [" + loginName + "]; " +
                  "GRANT BACKUP LOG TO [" + loginName + "];";
            try
            {
                await dpCx.ExecuteAsync(cmd);
            }
            catch (Exception ex)
            {
                await LocalNotificationFuncs.Get(Notification.AlertaConDialogo, "ErrorAgregarSAPriv" + userName, dpCx)
                    .ChangeDescriptionTo("Error al agregar privilegios de SA al usuario")
                    .AddInconsistences(ex)
                    .MarkToDelete(10000)
                    .AddManualCloseCommand()
                    .SaveChangesAsync();
            }
        }

        /// <summary>
        /// Tests the given credentials by opening a context with them and running a trivial query;
        /// any exception, such as a rejected login, yields false.
        /// </summary>
        public static async Task<bool> CanLogin(string user, string pwd, DapperContext context)
        {
            using DapperContext dpCx = Cx.Clone(context);
            bool authorized = false;
            var newCreds = new UserCredentials { Usuario = user, Password = pwd };
            using DapperContext dpCxTest = Cx.CloneWithNewCreds(dpCx, newCreds);
            try
            {
                string cmd = "select getdate() as fecha";
                var dbo = await dpCxTest.QueryAsync<DateTime?>(cmd);
                var date = dbo.FirstOrDefault();
                // A returned date proves the connection and query succeeded.
                authorized = date.HasValue;
            }
            catch (Exception)
            {
                authorized = false;
            }
            return authorized;
        }

        /// <summary>
        /// Same probe as the overload above, using the credentials already in the context.
        /// </summary>
        public static async Task<bool> CanLogin(DapperContext context)
        {
            using DapperContext dpCx = Cx.Clone(context);
            bool authorized = false;
            try
            {
                string cmd = "select getdate() as fecha";
                var dbo = await dpCx.QueryAsync<DateTime?>(cmd);
                var date = dbo.FirstOrDefault();
                authorized = date.HasValue;
            }
            catch (Exception)
            {
                authorized = false;
            }
            return authorized;
        }
        /// <summary>
        /// Checks a password against the server's password policy by creating a throwaway login
        /// with CHECK_POLICY = ON and dropping it again.
        /// </summary>
        public static async Task<bool> ValidatePasswordAsync(string password, DapperContext context)
        {
            string connectionString = context.ConnectionString;
            // The N format gives 32 hex digits with no hyphens, so each call uses a distinct login
            // name.
            string tempLogin = "TempLogin_" + Guid.NewGuid().ToString("N");
            // Single quotes are doubled to keep the password one literal, so O'Hara becomes
            // O''Hara; a null password interpolates as an empty string.
            string createLoginQuery = $@"CREATE LOGIN [{tempLogin}] WITH PASSWORD = '{password?.Replace("'", "''")}', CHECK_POLICY = ON;";
            string dropLoginQuery = $@"DROP LOGIN [{tempLogin}];";

            // Uses its own SqlConnection built from the context's connection string rather than
            // the DapperContext.
            using (var connection = new SqlConnection(connectionString))
            {
                await connection.OpenAsync();

                try
                {
                    // Intenta crear el login temporal
                    using (var createCommand = new SqlCommand(createLoginQuery, connection))
                    {
                        await createCommand.ExecuteNonQueryAsync();
                    }

                    // Si se crea, el password es válido, ahora bórralo
                    using (var dropCommand = new SqlCommand(dropLoginQuery, connection))
                    {
                        await dropCommand.ExecuteNonQueryAsync();
                    }

                    return true;
                }
                catch (SqlException ex)
                {
                    // Si el error es 15118 o 15247, entonces el password no cumple con la política.
                    if (ex.Number == 15118 || ex.Number == 15247)
                    {
                        return false;
                    }
                    // Any other SqlException is shown to the user and then falls through to return
                    // false; exceptions that are not SqlException propagate.
                    await LocalNotificationFuncs.Get(Notification.AlertaConDialogo, "ErrorValidatingPassword", context)
                        .ChangeDescriptionTo($"SQL Error {ex.Number}: {ex.Message}")
                        .AddInconsistences(ex)
                        .MarkToDelete(10000)
                        .AddManualCloseCommand()
                        .SaveChangesAsync();
                }
                return false;
            }
        }

        /// <summary>
        /// Returns true when the current login is a sysadmin or holds CREATE ANY LOGIN; a failing
        /// query counts as false.
        /// </summary>
        public static async Task<bool> CanCreateLogin(DapperContext context)
        {
            string cmd= "IF IS_SRVROLEMEMBER('sysadmin') = 1 " +
               "BEGIN " +
               "    SELECT 1 " +
               "END " +
               "ELSE IF HAS_PERMS_BY_NAME(null, null, 'CREATE ANY LOGIN') = 1 " +
               "BEGIN " +
               "    SELECT 1 " +
               "END " +
               "ELSE " +
               "BEGIN " +
               "    SELECT 0 " +
               "END";
            using DapperContext dpCx = Cx.Clone(context);
            try
            {
                var result = await dpCx.QueryAsync<int>(cmd);
                return result.FirstOrDefault() == 1;
            }
            catch
            {
                return false;
            }
        }
    }

}
