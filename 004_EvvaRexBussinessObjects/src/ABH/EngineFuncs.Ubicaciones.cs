using EvvaRex.Tools.Dapper;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Number of order lines (Merlin_Movimientos_Pedidos) of the document; a location's dummy
        /// document with lines still holds orders that were not confirmed.
        /// </summary>
        public static async Task<int> ContarRegistrosAsync(string idDocumento, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                return (await dpCx.QueryAsync<int>("select count(*) from Merlin_Movimientos_Pedidos where StrIdDocumento = @idDocumento", new { idDocumento })).FirstOrDefault();
            }
        }
    }
}
