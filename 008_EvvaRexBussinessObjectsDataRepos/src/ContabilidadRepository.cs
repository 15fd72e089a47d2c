/*
 * Loads the rows of the Merlin_vw_LotesContabilizados view as a list and annuls one accounting
 * batch through the Merlin_sp_AnularLoteContable stored procedure. The public loader opens its own
 * context from Cx.Default and hands it to the private overload, which runs the query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DataRepository
{
    public static class ContabilidadRepository
    {
        #region ResumenLote

        public static async Task<List<Merlin_vw_LotesContabilizados>> GetLotesContabilizadosAsync()
        {
            // The await sits inside the using block, so the context is disposed only after the
            // list is fully built.
            using (DapperContext context = Cx.Default.Invoke())
            {
                return await GetLotesContabilizadosAsync(context);
            }
        }

        private static async Task<List<Merlin_vw_LotesContabilizados>> GetLotesContabilizadosAsync(DapperContext context)
        {
            return await context.Select<Merlin_vw_LotesContabilizados>().ToListAsync();
        }

        public static async Task<int> AnularLoteContable(decimal idLote, DapperContext context)
        {
            // The procedure runs on a clone of the caller's context, and only the clone is
            // disposed here.
            using (DapperContext dpCx = Cx.Clone(context))
            {
                int resultado = await dpCx.ExecuteAsync(
                      "exec Merlin_sp_AnularLoteContable @p_NumIdLote "
                    , new w<decimal>(_val: idLote), 0);

                return resultado;
            }
        }
        #endregion
    }
}
