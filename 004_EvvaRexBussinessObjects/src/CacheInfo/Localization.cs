using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.CacheInfo
{
    /// <summary>
    /// The ids the company gives the states of tracked transactions (shipping guides).
    /// </summary>
    public static class Localization
    {
        /// <summary>
        /// The id of the state, from the company setting NumIdEstado&lt;state&gt; (for example
        /// NumIdEstadoGuiaRemitida), read through the cache; null when the company sets none.
        /// </summary>
        public static async Task<decimal?> GetEstadoIdAndTransaccionAsync(EstadoTransacciones estado, DapperContext context)
        {
            decimal id = await Cache.GetParmAsync<decimal>($"NumIdEstado{estado}", context, noFallBack: true);
            return id == 0 ? null : id;
        }
    }
}
