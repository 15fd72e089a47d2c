using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Inventario
{
    /// <summary>
    /// Lookups of the physical count (Merlin_Inv_InventarioFisico_*) used while counting.
    /// </summary>
    public static partial class InvFuncs
    {
        /// <summary>
        /// Cost the item already carries in another count of this inventory: the cost of its line
        /// with the smallest quantity among those with a cost; 0 when there is none.
        /// </summary>
        static async Task<decimal> GetCostoMenorCantidadTotalSiEsPosibleAsync(EngineInventarioFisico inv, Merlin_Inv_InventarioFisico_Detalle det, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                var cmd = @"select top 1 NumCosto from Merlin_Inv_InventarioFisico_Detalle
    where NumIdInventarioFisico = @NumIdInventarioFisico and NumIdConcepto = @NumIdConcepto and IntIdConteo <> @IntIdConteo and NumCosto > 0
    order by NumCantidad";
                return (await dpCx.QueryAsync<decimal>(cmd, new { inv.Header.NumIdInventarioFisico, det.NumIdConcepto, det.IntIdConteo })).FirstOrDefault();
            }
        }

        /// <summary>
        /// The line of the item in the count being captured, or null when it has none yet.
        /// </summary>
        static Task<Merlin_Inv_InventarioFisico_Detalle> GetDetalleConteoByIdItemAsync(EngineInventarioFisico inv, decimal idItem)
        {
            return Task.FromResult(inv.Detail?.FirstOrDefault(x => x.NumIdConcepto == idItem && x.IntIdConteo == inv.ConteoActual));
        }

        /// <summary>
        /// A new count header, dated now on the server and created by the current user, with no
        /// counts taken and not adjusted.
        /// </summary>
        static async Task<Merlin_Inv_InventarioFisico_Enc> PrepararNuevoHeaderFisico(DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                var ahora = await dpCx.NowOnServerAsync();
                return new Merlin_Inv_InventarioFisico_Enc
                {
                    DatFechaInventario = ahora,
                    DatFechaCrea = ahora,
                    StrUsuariocrea = dpCx.UserName,
                    IntNumeroConteos = 0,
                    BitEstadoAjustado = false,
                };
            }
        }

        /// <summary>
        /// True when any count line has been recorded for the inventory.
        /// </summary>
        static async Task<bool> InventarioTieneConteos(EngineInventarioFisico inv, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                return (await dpCx.QueryAsync<int>("select count(*) from Merlin_Inv_InventarioFisico_Detalle where NumIdInventarioFisico = @NumIdInventarioFisico",
                    new { inv.Header.NumIdInventarioFisico })).FirstOrDefault() > 0;
            }
        }
    }
}
