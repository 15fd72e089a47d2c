using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Engine
{
    /// <summary>
    /// What an order line deleted from a restaurant order takes with it: the plate line of its
    /// kitchen-order component and the transport that carries it; and the header written back.
    /// </summary>
    public partial class EngineDocument
    {
        /// <summary>
        /// The other line of the document with the item of the kitchen-order component, or null.
        /// </summary>
        public Task<MovimientoBase> GetDetallePlacaFromComandaAsync(Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariablesComanda comanda)
            => Task.FromResult(Detail?.FirstOrDefault(x => x.NumIdTransaccion != comanda.NumIdTransaccion && x.NumIdConcepto == comanda.NumIdConcepto));

        /// <summary>
        /// The transport that carries what was given with the line (its parent transaction), or
        /// null when none does.
        /// </summary>
        public async Task<decimal?> GetTransporteIdDesdePadre(decimal idTransaccion)
        {
            using (DapperContext dpCx = Cx.Clone(Context))
                return await dpCx.ExecuteScalarAsync<decimal?>(
                    "select top 1 NumIdTransporte from Merlin_Movimientos_Transporte where NumIdTransaccionPadre = @idTransaccion",
                    new { idTransaccion });
        }

        /// <summary>
        /// Writes the header back at once; a failed write stands on the header's validation.
        /// </summary>
        public async Task RecordarUpdateAndSaveAsync()
            => Header.EstadoValidar.JoinSimple(await RecordarUpdateAsync(Header));
    }
}
