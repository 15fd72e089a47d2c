using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Seguridad
{
    public static partial class SeguFuncs
    {
        /// <summary>
        /// The security module (Segu_FlagModule) with that id, or null when there is none.
        /// </summary>
        public static async Task<Segu_FlagModule> GetModuloAsync(int idModulo, DapperContext context)
        {
            using (var dpCx = context.Clone())
                return await dpCx.Select<Segu_FlagModule>().WithNoLock().Where(x => x.Id == idModulo).FirstOrDefaultAsync<Segu_FlagModule>();
        }
    }
}
