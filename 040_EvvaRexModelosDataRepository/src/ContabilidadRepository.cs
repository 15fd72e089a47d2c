/*
 * Reads posted accounting batches and voids a batch. Each public method opens its own context and
 * disposes it after the query. The read uses Credentials.DbNoDetectChanges, while the void call
 * uses Credentials.DbTimeout(0) and runs a stored procedure.
 */
using EvvaRex.Modelos.Transaccional;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.DataRepository
{
    public static class ContabilidadRepository
    {
        public static async Task<List<Merlin_vw_LotesContabilizados>> GetLotesContabilizadosAsync()
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                return await GetLotesContabilizadosAsync(context);
            }
        }

        private static async Task<List<Merlin_vw_LotesContabilizados>> GetLotesContabilizadosAsync(EvvaRexEntities context)
        {
            // The whole view is loaded into memory with no filter or ordering, so the list grows
            // with every posted batch.
            var lista = await context.Merlin_vw_LotesContabilizados.ToListAsync();
            return lista;
        }

        public static async Task<int> AnularLoteContable(decimal idLote)
        {
            using (var Context = Credentials.DbTimeout(0))
            {
                var parms = new SqlParameter[]
                {
                    new SqlParameter("@p_NumIdLote", idLote)
                };
                // The batch id is bound as a SQL parameter rather than concatenated into the
                // command text. The returned integer is the row count that ExecuteSqlCommandAsync
                // reports for the procedure call.
                var resultado = await Context.Database.ExecuteSqlCommandAsync("exec Merlin_sp_AnularLoteContable @p_NumIdLote ",
                    parms);

                return resultado;
            }
        }
    }
}
