using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Saved sales lines: they stand in Merlin_Movimientos, one row per transaction id.
    /// </summary>
    internal static class Base_DetallesVentasRepository
    {
        public static async Task<MovimientoBase> GetById(decimal idTransaccion, DapperContext context)
        {
            using (DapperContext dpCx = Cx.CloneOrDefault(context))
                return (await dpCx.QueryAsync<MovimientoBase>("select * from Merlin_Movimientos where NumIdTransaccion = @idTransaccion",
                    new { idTransaccion })).FirstOrDefault();
        }
    }

    /// <summary>
    /// Saved purchase lines: the same Merlin_Movimientos table as sales lines.
    /// </summary>
    internal static class Base_DetallesComprasRepository
    {
        public static Task<MovimientoBase> GetById(decimal idTransaccion, DapperContext context)
            => Base_DetallesVentasRepository.GetById(idTransaccion, context);
    }
}
