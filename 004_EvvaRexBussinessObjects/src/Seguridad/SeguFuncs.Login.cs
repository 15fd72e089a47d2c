/*
 * Checks whether the current session may create SQL Server users, and runs the steps that create
 * or drop users in the main database and, when the gep flag BitBdArchivosExiste is 1, in a
 * separate files database. Creation goes through the stored procedure Segu_CreateOrUpdateUser,
 * either on a raw SqlClient connection or through Dapper. Both paths report failure as false plus
 * a local notification instead of throwing. TryToCreateFilesAsync takes that result and recreates
 * the files login only when it is true. Deletion removes the application's security rows and hands
 * owned schemas to dbo before dropping users and logins.
 */
using Dapper;
using EvvaRex.Common.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Linq;
using EvvaRex.BussinessObjects.Notifications;

namespace EvvaRex.BussinessObjects.Seguridad;
#nullable enable
public static partial class SeguFuncs
{
    public static partial class Login
    {
        /// <summary>
        /// Returns false when the current user has no segu_usuarios_grupo row. Otherwise it first
        /// requests a FullAccess authorization on that row, keyed by its MyGuid and group id, and
        /// HasValidTicket then reads the answer from the same object, so the request must come
        /// before the check.
        /// </summary>
        public static async Task<Boolean> HasPermissionToCreateUsersAsync(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                segu_usuarios_grupo? hasPermission = await dpCx.Select<segu_usuarios_grupo>().Where(s => s.UgrnombreUsuario == dpCx.UserName).FirstOrDefaultAsync();
                if (hasPermission != null)
                {
                    await SeguFuncs.GetAuthorizeRequestAsync(hasPermission, Modelos.Shared.Security.SecurityFlags.FullAccess, hasPermission.MyGuid, hasPermission.UgrIdGrupo, null, dpCx);
                    return HasValidTicket(hasPermission, Modelos.Shared.Security.SecurityFlags.FullAccess);
                }
                else
                {
                    return false;
                }
            }
        }

        private static async Task CreateUserInFilesAsync(String userName, String password, DapperContext context)
        {
            using (var dpCxArch = Cx.Clone(context))
            {
                // The user and password travel as parameters, but the two database names are
                // written into the text because USE cannot take a variable. Any existing user and
                // login with that name are dropped first, so a second call resets the password
                // instead of failing. QUOTENAME brackets the name, and REPLACE doubles single
                // quotes in the password, so ab'c becomes ab''c inside N'...'. The final USE
                // returns the batch to the main database.
                String cmd = $@" declare @m_Existe char(128) --Crear el usuario en segu_Back_sysusers 
IF cast(dbo.gep('BitBdArchivosExiste') as Bit) = 1 begin 
   declare @sql nvarchar(max) 
   SET @m_Existe = null 
   USE {dpCxArch.Files.DatabaseName} 
   IF EXISTS (SELECT 1 FROM sys.database_principals WHERE name = @UserName) 
   BEGIN 
       SET @sql = N'DROP USER ' + QUOTENAME(@UserName) 
       EXEC sp_executesql @sql 
   END 
   IF EXISTS (SELECT 1 FROM sys.server_principals WHERE name = @UserName) 
   BEGIN 
       SET @sql = N'DROP LOGIN ' + QUOTENAME(@UserName) 
       EXEC sp_executesql @sql 
   END 
   SET @sql = N'CREATE LOGIN ' + QUOTENAME(@UserName) + N' WITH PASSWORD = N''' + REPLACE(@Password, N'''', N'''''') + N'''' 
   EXEC sp_executesql @sql 
   SET @sql = N'CREATE USER ' + QUOTENAME(@UserName) + N' FOR LOGIN ' + QUOTENAME(@UserName) + N' WITH DEFAULT_SCHEMA = dbo' 
   EXEC sp_executesql @sql 
   SET @sql = N'ALTER ROLE db_owner ADD MEMBER ' + QUOTENAME(@UserName) 
   EXEC sp_executesql @sql 
   USE {dpCxArch.DatabaseName} 
end 
";
                await dpCxArch.ExecuteAsync(cmd, new { UserName = userName, Password = password });
            }
        }

        /// <summary>
        /// Returns true only when opening the connection and running Segu_CreateOrUpdateUser raise
        /// no exception; the returned scalar is not inspected. A failure is not rethrown but saved
        /// as a loginerrorCreatingUser notification keyed "ErrorCreatingUser" plus the name, so for
        /// user1 the key is ErrorCreatingUseruser1.
        /// </summary>
        private static async Task<Boolean> CreateOrUpdateUserAsync(String userName, String password, DapperContext dpCx)
        {
            Boolean createdUser = false;
            String cmd = $@"Segu_CreateOrUpdateUser";
            Console.WriteLine("Executing stored procedure: " + cmd);
            // Create a new SqlConnection object
            using (var connection = new Microsoft.Data.SqlClient.SqlConnection(dpCx.ConnectionString))
            {
                // With this flag off, errors of low severity raise exceptions instead of info
                // messages, so they reach the catch below and the user does not count as
                // created.
                connection.FireInfoMessageEventOnUserErrors = false;
                // Open the connection
                try
                {
                    // Opening sits inside the try, so an unreachable server or a bad connection
                    // string also ends as false with a notification.
                    await connection.OpenAsync();
                    // Create a new SqlCommand object
                    using (var command = new Microsoft.Data.SqlClient.SqlCommand(cmd, connection))
                    {
                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        // Add parameters to the stored procedure
                        command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@LoginName", userName));
                        command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@Password", password));
                        // The procedure gets the main database name from the context, not from the
                        // open connection.
                        command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@DatabaseName", dpCx.DatabaseName));
                        // Execute the stored procedure and retrieve the result
                        var result = await command.ExecuteScalarAsync();
                    }
                    createdUser = true;
                }
                catch (Exception ex)
                {
                    await Notifications.LocalNotificationFuncs.Get(Modelos.Shared.CentroDeNotificaciones.Notification.loginerrorCreatingUser, "ErrorCreatingUser" + userName, dpCx)
                       .ChangeDescriptionTo("Error executing Segu_CreateOrUpdateUser")
                       .AddInconsistences(ex)
                       .MarkToDelete(10000)
                       .AddManualCloseCommand()
                       .SaveChangesAsync();
                    createdUser = false;
                }
                finally
                {
                    // Close the connection
                    if (connection.State == System.Data.ConnectionState.Open) connection.Close();
                }
            }
            return createdUser;
        }

        /// <summary>
        /// Runs the same procedure through the context's Dapper execution, passing LoginName,
        /// Password and DatabaseName positionally in that order. Success and failure are reported
        /// as in CreateOrUpdateUserAsync, with the same notification key.
        /// </summary>
        private static async Task<Boolean> ManualCreateOrUpdateUserAsync(String userName, String password, DapperContext dpCx)
        {
            Boolean userCreated = false;
            String cmd = @"exec Segu_CreateOrUpdateUser @LoginName, @Password, @DatabaseName;";
            try
            {
                await dpCx.ExecuteAsync(cmd, new { LoginName = userName, Password = password, DatabaseName = dpCx.DatabaseName });
                userCreated = true;
            }
            catch (Exception ex)
            {
                await Notifications.LocalNotificationFuncs.Get(Modelos.Shared.CentroDeNotificaciones.Notification.loginerrorCreatingUser, "ErrorCreatingUser" + userName, dpCx)
                   .ChangeDescriptionTo("Error executing Segu_CreateOrUpdateUser")
                   .AddInconsistences(ex)
                   .MarkToDelete(10000)
                   .AddManualCloseCommand()
                   .SaveChangesAsync();
                userCreated = false;
            }
            return userCreated;
        }

        /// <summary>
        /// Both sides are compared upper-cased, because the parameter is upper-cased here, so user1
        /// matches USER1. When there is no match, it copies every sysusers row whose name is
        /// missing from segu_Back_sysusers, not only this user's row, so other missing users are
        /// filled in by the same call.
        /// </summary>
        private static async Task AddUserToSegu_BackSysUsersAsync(String userName, DapperContext dpCx)
        {
            String cmd = @" declare @m_Existe char(128) --Crear el usuario en segu_Back_sysusers 
SELECT @m_Existe = name FROM segu_Back_sysusers --Verificar si el login existe 
      WHERE UPPER(name) = @UserName 
IF @m_Existe is null  begin 
    insert into segu_Back_sysusers 
              (name , altuid , islogin , issqluser , issqlrole , isntuser , hasdbaccess , Password) 
        select name , altuid , islogin , issqluser , issqlrole , isntuser , hasdbaccess , Password  
          from sysusers  
          where name not in (select name from segu_Back_sysusers) 
END 
";
            await dpCx.ExecuteAsync(cmd, new { UserName = userName.ToUpper() });
        }

        /// <summary>
        /// A false created becomes an exception inside this method's own try. The files step is
        /// then skipped, and the failure still reaches the notification path, keyed ErrorCreando
        /// plus the name. The result is true only when CreateUserInFilesAsync finished without
        /// throwing.
        /// </summary>
        private async static Task<Boolean> TryToCreateFilesAsync(String userName, String password, DapperContext dpCx, Boolean created)
        {
            Boolean archivosCreated = false;
            try
            {
                if (created)
                    await CreateUserInFilesAsync(userName, password, dpCx);
                else
                    throw new Exception("Error al crear el usuario en la base de datos, ya que no se ha creado el usuario en la base de datos principal");
                archivosCreated = true;
            }
            catch (Exception ex)
            {
                await Notifications.LocalNotificationFuncs.Get(Modelos.Shared.CentroDeNotificaciones.Notification.loginerrorCreatingUser, "ErrorCreando" + userName, dpCx)
                   .ChangeDescriptionTo("Error al crear el usuario en archivos")
                   .AddInconsistences(ex)
                   .MarkToDelete(10000)
                   .AddManualCloseCommand()
                   .SaveChangesAsync();
            }
            return archivosCreated;
        }

        private static async Task AssingUserToGroupAsync(String userName, DapperContext dpCx)
        {
            String? cmd = @" declare @mGrupoAsignado char(128) 
select @mGrupoAsignado = UgrnombreUsuario 
    from segu_usuarios_grupo 
    where UgrnombreUsuario = @UserName 
if (@mGrupoAsignado is null) begin 
    declare @mIntGrupo int 
    select @mIntGrupo = GrpId from segu_Grupos order by GrpId 
    insert into segu_usuarios_grupo 
         select @UserName, @mIntGrupo ,1 ,'' 
end 
";
            await dpCx.ExecuteAsync(cmd, new { UserName = userName });
        }

        /// <summary>
        /// Acts only when sysusers holds the name, compared upper-cased. Each schema the user owns
        /// is handed to dbo first, since SQL Server will not drop a user that owns a schema. The
        /// extended properties, group row and segu_Back_SysUsers row are then removed before DROP
        /// USER, and the server login is left in place.
        /// </summary>
        private static async Task DeleteUserFromDatabaseAsync(String userName, DapperContext dpCx)
        {
            String cmd = @"DECLARE @m_Existe char(128); 
SELECT @m_Existe = name FROM sysusers WHERE UPPER(name) = @UserNameUpper; 
IF @m_Existe IS NOT NULL 
BEGIN 
    DECLARE @schemaName nvarchar(128); 
    DECLARE @dropUser nvarchar(300); 
    DECLARE schemaCursor CURSOR FOR 
    SELECT name FROM sys.schemas WHERE principal_id = USER_ID(@UserName); 
    OPEN schemaCursor; 
    FETCH NEXT FROM schemaCursor INTO @schemaName; 
    WHILE @@FETCH_STATUS = 0 
    BEGIN 
        EXEC('ALTER AUTHORIZATION ON SCHEMA::' + @schemaName + ' TO dbo'); 
        FETCH NEXT FROM schemaCursor INTO @schemaName; 
    END; 
    CLOSE schemaCursor; 
    DEALLOCATE schemaCursor; 
    DELETE FROM Segu_Usuarios_PropiedadesExtendidas WHERE StrUsuario = @UserName; 
    DELETE FROM segu_usuarios_grupo WHERE UgrnombreUsuario = @UserName; 
    DELETE FROM segu_Back_SysUsers WHERE name = @UserName; 
    SET @dropUser = N'DROP USER ' + QUOTENAME(@UserName); 
    EXEC sp_executesql @dropUser; 
END;";
            await dpCx.ExecuteAsync(cmd, new { UserName = userName, UserNameUpper = userName.ToUpper() });
        }

        /// <summary>
        /// When the BitBdArchivosExiste flag is 1, it switches to the files database, hands the
        /// user's schemas to dbo, drops that user, and switches back. Then, in the main database,
        /// it drops the user and the server login if they still exist, so the login goes last,
        /// after the users mapped to it.
        /// </summary>
        private static async Task DeleteFileUserFileBase(String userName, DapperContext dpCx)
        {
            String cmd = $@"DECLARE @sql nvarchar(300); 
IF cast(dbo.gep('BitBdArchivosExiste') as BIT) = 1 BEGIN 
    DECLARE @m_Existe char(128); 
    USE {dpCx.Files.DatabaseName}; 
    SELECT @m_Existe = name FROM sysusers WHERE UPPER(name) = @UserNameUpper; 
    IF @m_Existe IS NOT NULL 
    BEGIN 
        DECLARE @schemaName nvarchar(128); 
        DECLARE schemaCursor CURSOR FOR 
        SELECT name FROM sys.schemas WHERE principal_id = USER_ID(@UserName); 
        OPEN schemaCursor; 
        FETCH NEXT FROM schemaCursor INTO @schemaName; 
        WHILE @@FETCH_STATUS = 0 
        BEGIN 
            EXEC('ALTER AUTHORIZATION ON SCHEMA::' + @schemaName + ' TO dbo'); 
            FETCH NEXT FROM schemaCursor INTO @schemaName; 
        END; 
        CLOSE schemaCursor; 
        DEALLOCATE schemaCursor; 
        SET @sql = N'DROP USER ' + QUOTENAME(@UserName); 
        EXEC sp_executesql @sql; 
    END; 
    USE {dpCx.DatabaseName}; 
END; 
IF EXISTS (SELECT 1 FROM sys.database_principals WHERE name = @UserName) 
BEGIN 
    SET @sql = N'DROP USER ' + QUOTENAME(@UserName); 
    EXEC sp_executesql @sql; 
END; 
IF EXISTS (SELECT 1 FROM sys.server_principals WHERE name = @UserName) 
BEGIN 
    SET @sql = N'DROP LOGIN ' + QUOTENAME(@UserName); 
    EXEC sp_executesql @sql; 
END;";
            await dpCx.ExecuteAsync(cmd, new { UserName = userName, UserNameUpper = userName.ToUpper() });
        }

        /// <summary>
        /// Yields true for a sysadmin or a holder of ALTER ANY LOGIN. An empty result reads as 0
        /// through FirstOrDefault, and any error also yields false instead of propagating.
        /// </summary>
        private static async Task<Boolean> HasPermissionToCreateUsersCoreAsync(DapperContext dpCx)
        {
            var cmd = @"IF IS_SRVROLEMEMBER('sysadmin') = 1 BEGIN
    SELECT 1
END
ELSE IF HAS_PERMS_BY_NAME(null, null, 'ALTER ANY LOGIN') = 1 BEGIN
    SELECT 1
END ELSE BEGIN
    SELECT 0
END";
            try
            {
                var result = await dpCx.QueryAsync<int>(cmd);
                return result.FirstOrDefault() == 1;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Adds a third test to the check above: ALTER LOGIN on the one named login. If that login
        /// does not exist, HAS_PERMS_BY_NAME gives NULL, the comparison with 1 fails, and the query
        /// returns 0.
        /// </summary>
        private static async Task<Boolean 
            > HasPermissionToCreateUsersCoreAndUserAsync(String userName, DapperContext dpCx)
        {
            var cmd =
@"IF IS_SRVROLEMEMBER('sysadmin') = 1 BEGIN
    SELECT 1
END ELSE IF HAS_PERMS_BY_NAME(null, null, 'ALTER ANY LOGIN') = 1 BEGIN
    SELECT 1
END ELSE IF HAS_PERMS_BY_NAME(null, null, 'ALTER LOGIN', 'LOGIN::' + QUOTENAME(@UserName)) = 1 BEGIN
    SELECT 1
END ELSE BEGIN
    SELECT 0
END";
            try
            {
                var result = await dpCx.QueryAsync<int>(cmd, new { UserName = userName });
                return result.FirstOrDefault() == 1;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Tests only membership in the sysadmin server role. Any value other than 1, and any
        /// error, yields false.
        /// </summary>
        private static async Task<Boolean> IsDbOwnerAsync(DapperContext dpCx)
        {
            var cmd =
@"SELECT IS_SRVROLEMEMBER('sysadmin')";
            try
            {
                var result = await dpCx.QueryAsync<int>(cmd);
                return result.FirstOrDefault() == 1;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
