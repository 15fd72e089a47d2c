using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// The serials of an item still held in a warehouse (net of their movements in and out of it,
        /// as InvFuncs.SerialDisponibleAsync counts them), each as a serial movement of the inventory
        /// movement type that consumes them. The year of the movement type does not bound the stock.
        /// </summary>
        static async Task<List<Merlin_Movimientos_Seriales>> GetSeries(decimal idItem, int? idBodega, int? idMovimientoInv, DapperContext context, int? ano)
        {
            using (var dpCx = Cx.Clone(context))
            {
                const string cmd = @"select s.NumIdSerial
    from (select m.NumIdSerial, dbo.fn_FactorSentidoInvSeriales(tm.StrSentido) as Factor
            from Merlin_Movimientos_Seriales as m
                inner join Merlin_INV_TipoMovimiento as tm on m.IntIdMovimientoInv = tm.IntIdMovimientoInv
                inner join Merlin_Movimientos as mov on m.StrIdDocumento = mov.StrIdDocumento and m.NumIdTransaccion = mov.NumIdTransaccion
            where mov.NumIdConcepto = @idItem and mov.IntIdBodega = @idBodega
          union all
          select m.NumIdSerial, dbo.fn_FactorSentidoInvSeriales(tm.StrSentido) as Factor
            from Merlin_Movimientos_Seriales as m
                inner join Merlin_INV_TipoMovimiento as tm on m.IntIdMovimientoInv = tm.IntIdMovimientoInv
                inner join Merlin_Movimientos_Novedades as mov on m.StrIdDocumento = mov.StrIdDocumento and m.NumIdTransaccion = mov.NumIdTransaccion
            where mov.NumIdConcepto = @idItem and mov.IntIdBodega = @idBodega) as s
    group by s.NumIdSerial
    having sum(s.Factor) > 0";
                var seriales = await dpCx.QueryAsync<decimal>(cmd, new { idItem, idBodega });
                return seriales.Select(idSerial => new Merlin_Movimientos_Seriales { NumIdSerial = idSerial, IntIdMovimientoInv = idMovimientoInv }).ToList();
            }
        }
    }
}
