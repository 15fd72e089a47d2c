using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Seguridad
{
    public static partial class SeguFuncs
    {
        /// <summary>
        /// The group membership of the user the context is logged in as, or null when the user is in no group.
        /// </summary>
        public static async Task<segu_usuarios_grupo> GetGrupoActualAsync(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            return await dpCx.Select<segu_usuarios_grupo>().Where(x => x.UgrnombreUsuario == dpCx.UserName).FirstOrDefaultAsync();
        }
    }

    /// <summary>
    /// Texts of the security screens that no resource holds: each key is its own text, as 001's keys without
    /// a text are.
    /// </summary>
    public static class UITexts
    {
        public const string SEGURIDAD_GrupoNvoDesc = nameof(SEGURIDAD_GrupoNvoDesc);
        public const string SEGURIDAD_TooltipRestriccionesIp = nameof(SEGURIDAD_TooltipRestriccionesIp);
    }
}
