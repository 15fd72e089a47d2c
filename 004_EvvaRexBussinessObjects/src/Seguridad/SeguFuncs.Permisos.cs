/*
 * Loads security groups and users without a group, and validates a group before it is saved.
 * GetGruposAsync and GetUsuariosSinGrupoAsync read rows with raw SQL and join them into object
 * graphs, in memory or through Dapper multi-mapping. ValidarGrupoUsuariosAsync passes the rule
 * list from ObtenerValidacionesGrupo to VldFuncs.ValidateObject together with a local routine that
 * runs the description, duplicate and permission checks. Each check records its outcome on the
 * group through HandleError.
 */
using Dapper;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Collections.ObjectModel;
using System.Linq;

namespace EvvaRex.BussinessObjects.Seguridad;

#nullable enable

public static partial class SeguFuncs
{
    public static partial class Permisos
    {
        /// <summary>
        /// Returns each extended-properties user whose StrUsuario has no segu_usuarios_grupo row.
        /// The user's Merlin_Contratos is attached when NumIdTercero matches a contract id. The
        /// literal _SplitPoint_ column marks where the user columns end and the contract columns
        /// begin.
        /// </summary>
        public static async Task<List< Segu_Usuarios_PropiedadesExtendidas >> GetUsuariosSinGrupoAsync(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                String cmd = @"select 
    usr.* , '_SplitPoint_' as _SplitPoint_, 
    ter.* 
from Segu_Usuarios_PropiedadesExtendidas as usr 
    left outer join Merlin_Contratos as ter on usr.NumIdTercero = ter.NumIdContrato 
where StrUsuario not in (select UgrnombreUsuario from segu_usuarios_grupo) 
";

                // The last argument makes Dapper split each row at _SplitPoint_, so obs[0] is the
                // user and obs[1] the contract.
                List<Segu_Usuarios_PropiedadesExtendidas> usuarios = (await dpCx.QueryAsync<Segu_Usuarios_PropiedadesExtendidas>(cmd, new[] { typeof(Segu_Usuarios_PropiedadesExtendidas), typeof(Merlin_Contratos) }, (obs) =>
                {
                    Segu_Usuarios_PropiedadesExtendidas usr = (Segu_Usuarios_PropiedadesExtendidas)obs[0];
                    // Dapper builds a contract even when the left join found none, because the
                    // split column maps to no contract member; such a user gets null.
                    var ter = (Merlin_Contratos)obs[1];
                    usr.Merlin_Contratos = ter != null && ter.NumIdContrato == usr.NumIdTercero ? ter : null;
                    return usr;
                }, null, null, true, "_SplitPoint_")).ToList();
                return usuarios;
            }
        }

        public static async Task<List<segu_Grupos>> GetGruposAsync(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // One batch returns three result sets, read in the order the SELECTs appear, so
                // the three reads below must keep that order.
                var cmd = @"select * from segu_Grupos 
select * from segu_usuarios_grupo 
select * from Segu_Usuarios_PropiedadesExtendidas 
";
                var reader = await dpCx.QueryMultipleAsync(cmd);
                var grupos = (await reader.ReadAsync<segu_Grupos>(true)).ToList();
                var usuariosGrupo = (await reader.ReadAsync<segu_usuarios_grupo>(true)).ToList();
                var propiedades = (await reader.ReadAsync<Segu_Usuarios_PropiedadesExtendidas>(true)).ToList();
                // Joins in memory. Each group gets the membership rows whose UgrIdGrupo equals its
                // GrpId, and each membership gets the first properties row with the same user
                // name, or null. Membership rows whose group is not loaded do not appear in the
                // result.
                foreach (var grupo in grupos)
                {
                    grupo.segu_usuarios_grupo = new ObservableCollection<segu_usuarios_grupo>(usuariosGrupo.Where(w => w.UgrIdGrupo == grupo.GrpId));
                    foreach (var usrGrp in grupo.segu_usuarios_grupo)
                    {
                        usrGrp.Segu_Usuarios_PropiedadesExtendidas = propiedades.FirstOrDefault(f => f.StrUsuario == usrGrp.UgrnombreUsuario);
                    }
                }
                return grupos;
            }
        }


        /// <summary>
        /// fieldName is passed to ValidateObject with the rule list. The local routine checks the
        /// description, checks for duplicates only when trySave is true, and then checks Create and
        /// Update rights.
        /// </summary>
        public static async Task ValidarGrupoUsuariosAsync(segu_Grupos grupo, String fieldName, DapperContext context, Boolean trySave = true)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var validationSet = ObtenerValidacionesGrupo();
                await VldFuncs.ValidateObject(grupo, validationSet, dpCx, fieldName, ValidarDescripcionAsync);

                async Task ValidarDescripcionAsync()
                {
                    ValidarDescripcion(grupo, dpCx);
                    if (trySave)
                    {
                        await ValidarNombreAsync(grupo, dpCx);
                    }
                    ValidarPermisoEdicionGrupo(grupo, dpCx);
                }
            }
        }

        /// <summary>
        /// Flags the group when another group with a different GrpId already uses the same
        /// GrpDescripcion. The lookup reads WithNoLock.
        /// </summary>
        private static async Task ValidarNombreAsync(segu_Grupos grupo, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // Any other existing group with the same description counts as a duplicate; the
                // group being edited is excluded.
                var query = dpCx.Select<segu_Grupos>().Where(w => w.GrpDescripcion == grupo.GrpDescripcion && w.GrpId != grupo.GrpId).WithNoLock();
                var existingGroup = await query.FirstOrDefaultAsync();
                grupo.HandleError(existingGroup != null, Modelos.Shared.Base.Errors.SEGURIDAD_NombreGrupoNoValida);
            }
        }

        /// <summary>
        /// The rules of a group by field, as SaveAsync applies them: its name and its description.
        /// </summary>
        private static List<ValidationItem<segu_Grupos>> ObtenerValidacionesGrupo()
        {
            // The blank instance serves only GetMemberNames, which gives the field name each rule
            // is tied to.
            var grupo = new segu_Grupos();
            return new List<ValidationItem<segu_Grupos>>
            {
                new ValidationItem<segu_Grupos>(1, ValidarNombreAsync, grupo.GetMemberNames(g => new { g.GrpNombre })),
                new ValidationItem<segu_Grupos>(2, ValidarDescripcion, grupo.GetMemberNames(g => new { g.GrpDescripcion })),
            };
        }

        private static void ValidarDescripcion(segu_Grupos grupo, DapperContext context)
        {
            // A null, empty or whitespace-only description raises
            // SEGURIDAD_DescripcionGrupoNoValida.
            grupo.HandleError(grupo.GrpDescripcion.IsNullOrEmptyOrWhiteSpace(), Modelos.Shared.Base.Errors.SEGURIDAD_DescripcionGrupoNoValida);

        }

        /// <summary>
        /// Requests both an Update and a Create authorization before reading the tickets. It
        /// reports MODULOS_SinPermisoGrupoSeguridad unless both tickets are valid.
        /// </summary>
        private static async Task ValidarPermisoEdicionGrupo(segu_Grupos grupo, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                await SeguFuncs.GetAuthorizeRequestAsync(grupo, Modelos.Shared.Security.SecurityFlags.Update, grupo.MyGuid, grupo.GrpId, null, dpCx);
                await SeguFuncs.GetAuthorizeRequestAsync(grupo, Modelos.Shared.Security.SecurityFlags.Create, grupo.MyGuid, grupo.GrpId, null, dpCx);
                grupo.HandleError(!
                    (SeguFuncs.HasValidTicket(grupo, Modelos.Shared.Security.SecurityFlags.Create) &&
                    SeguFuncs.HasValidTicket(grupo, Modelos.Shared.Security.SecurityFlags.Update)),
                    Modelos.Shared.Base.Errors.MODULOS_SinPermisoGrupoSeguridad);
            }
        }

        /// <summary>
        /// Returns only modules not marked Deprecated, read without locks.
        /// </summary>
        public static async Task<List<Segu_FlagModule>> GetAllModulosAsync(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                return await dpCx.Select<Segu_FlagModule>().WithNoLock().Where(x => x.Deprecated == false).ToListAsync();
            }
        }
    }
}
