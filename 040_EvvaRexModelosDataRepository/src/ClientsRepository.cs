/*
 * Finds the station record whose name matches a client id. The public method opens a context from
 * Credentials.DbNoDetectChanges, hands it to the private overload for the query, and disposes it
 * once the result is back.
 */
using EvvaRex.Modelos.Transaccional;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.DataRepository
{
    public static class ClientsRepository
    {
        public static async Task<Merlin_ParametrosEmpresa_Estaciones> GetClientInfoByIdAsync(string clientId)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {                
                return await GetClientInfoByIdAsync(clientId, context);
            }
        }

        private static async Task<Merlin_ParametrosEmpresa_Estaciones> GetClientInfoByIdAsync(string clientId, EvvaRexEntities context)
        {
            // Both sides are trimmed and lowercased, so " Caja1 " matches "caja1"; with no match
            // the result is null, and with several matches only the first is returned.
            var estacion = await context.Merlin_ParametrosEmpresa_Estaciones
                .Where(x => x.StrNombreEstacion.ToLower().Trim() == clientId.Trim().ToLower())
                .FirstOrDefaultAsync();

            return estacion;
        }
    }
}
