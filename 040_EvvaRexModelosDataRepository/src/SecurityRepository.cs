/*
 * Looks up a user's permission on an object, identified by a parent name and a SecurityFlags
 * value, through the groups the user belongs to.
 */
using Dapper;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using System;
using EvvaRex.Modelos.Shared.Security;
using System.Linq;
using System.Threading.Tasks;
namespace EvvaRex.Modelos.DataRepository
{
    public static class SecurityRepository
    {
        public static async Task<Permission> GetPermissionAsync(string parent, SecurityFlags flag, string user, EvvaRexEntities context)
        {
            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                string cmd = @"SELECT        P.oGrAllowed, P.Supervised, U.UgrNombreUsuarioSupervisor
   FROM segu_usuarios_grupo AS U INNER JOIN
       segu_vw_permisos_net AS P ON U.UgrIdGrupo = P.oGrIdGrupo
   WHERE(P.ObpNombre = @ObpNombre ) AND(P.ObjNombre = @ObjNombre)
       and UgrnombreUsuario = @UgrnombreUsuario ";
                // The flag is matched by its enum name text; if several group rows match, the
                // first returned row is used, since the query sets no order.
                var permission = (await dpCx.QueryAsync<Permission>(cmd, new { ObpNombre = parent, ObjNombre = flag.ToString(), UgrnombreUsuario = user })).FirstOrDefault();
                // No matching row means the permission is denied.
                if (permission == null)
                    permission = new Permission { oGrAllowed = false };

                return permission;
            }
        }
    }
}
