/*
 * Contract queries for third parties. GetNewContratNumberAsync proposes the next contract number
 * and GetMovByTercAsync lists movement information; both run on a cloned connection disposed after
 * the query.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

namespace EvvaRex.BussinessObjects.DataRepository
{
    public static class TercerosRepository
    {
        /// <summary>
        /// Next number is one above the highest NumContratoNumero, for example 41 gives 42, and 1
        /// when the lookup yields null; nothing reserves the number, so it is only a proposal until
        /// a contract is saved.
        /// </summary>
        public static async Task<decimal> GetNewContratNumberAsync(Tools.Dapper.DapperContext context)
        {
            using (var dpCx = Tools.Dapper.Cx.Clone(context))
            {
                 
                decimal? maxNumber = await dpCx.SelectMax<Merlin_Contratos>(s=>s.NumContratoNumero).FirstOrDefaultAsync<decimal>();
                var newNumber = maxNumber == null ? 1 : ++maxNumber;
                return newNumber.Value;
            }
        }
        
        /// <summary>
        /// idTercero is compared with NumIdContrato, and rows come back oldest document first.
        /// </summary>
        public static async Task<List<EvvaRex_vw_InfoContratoMovimiento>> GetMovByTercAsync(decimal idTercero, Tools.Dapper.DapperContext context)
        {
            using (var dpCx = Tools.Dapper.Cx.Clone(context))
            {
                return (await dpCx.Select<EvvaRex_vw_InfoContratoMovimiento>()
                    .Where(x => x.NumIdContrato == idTercero)
                    .OrderBy(o => o.DatFechaDocumento).ToListAsync<EvvaRex_vw_InfoContratoMovimiento>());
            }
        }

  
    }

    public class TerceroInfoBasica
    {
        public decimal NumIdContrato { get; set; }
        public decimal NumContratoNumero { get; set; }
        public string StrNitUsuario { get; set; }

    }
}
