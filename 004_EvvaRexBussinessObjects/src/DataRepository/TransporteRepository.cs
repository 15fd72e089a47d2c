using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DataRepository
{
    /// <summary>
    /// The lines carried by transports of goods (Merlin_Movimientos_Transporte).
    /// </summary>
    public static class TransporteRepository
    {
        /// <summary>
        /// The lines of the transport that carry goods of the given type.
        /// </summary>
        public static async Task<List<Merlin_Movimientos_Transporte>> GetTransporteDocumentoByIdAsync(decimal idTransporte, int idTipoTransporte, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
                return (await dpCx.QueryAsync<Merlin_Movimientos_Transporte>(
                    "select * from Merlin_Movimientos_Transporte where NumIdTransporte = @idTransporte and IntIdTipoTransporte = @idTipoTransporte",
                    new { idTransporte, idTipoTransporte })).ToList();
        }
    }
}
