using Dapper;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Seguridad;

public static partial class SeguFuncs
{
    public static partial class Login
    {
        /// <summary>
        /// Dropping a login takes sysadmin membership or ALTER ANY LOGIN.
        /// </summary>
        public static Task<bool> CanDeleteLogin(DapperContext context) => HasServerPermissionAsync("ALTER ANY LOGIN", context);

        /// <summary>
        /// Changing a login's password takes sysadmin membership or ALTER ANY LOGIN.
        /// </summary>
        public static Task<bool> CanChangePassword(DapperContext context) => HasServerPermissionAsync("ALTER ANY LOGIN", context);

        /// <summary>
        /// Whether the connection's login is a sysadmin or holds the server permission; false when
        /// the check itself fails.
        /// </summary>
        static async Task<bool> HasServerPermissionAsync(string permission, DapperContext context)
        {
            const string cmd = "SELECT CASE WHEN IS_SRVROLEMEMBER('sysadmin') = 1 OR HAS_PERMS_BY_NAME(null, null, @Permission) = 1 THEN 1 ELSE 0 END";
            using DapperContext dpCx = Cx.Clone(context);
            try
            {
                return (await dpCx.QueryAsync<int>(cmd, new { Permission = permission })).FirstOrDefault() == 1;
            }
            catch
            {
                return false;
            }
        }
    }
}
