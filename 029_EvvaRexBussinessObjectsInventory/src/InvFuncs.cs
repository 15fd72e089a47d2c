using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Inventory
{
    /// <summary>
    /// Inventory helpers shared by sales returns and purchases; every method reads through the
    /// given DapperContext or a clone of it.
    /// </summary>
    public static class InvFuncs
    {
        /// <summary>
        ///     Metodo que retorna el costo de un item en un documento de venta
        /// </summary>
        /// <param name="striddocumentoBase">Id del documento de venta</param>
        /// <param name="idItem">Id del item del documento de venta</param>
        /// <param name="context">Conexion a la bd</param>
        /// <returns></returns>
        public static async Task<decimal> GetCostoUnitDevVentasAsync(string striddocumentoBase, decimal idItem, DapperContext context)
        {
            // The clone is disposed at the end of the block, so the caller's context is left as it
            // was.
            using (DapperContext dpCx = ConnectionHelper.CloneOrDefault(context))
            {
                // Takes the first movement matching document and concept; if several match, which
                // one wins depends on the query's order.
                var mov = (await
                          dpCx.Select<Merlin_Movimientos>()
                                                 .Where(striddocumentoBase, "StrIdDocumento")
                                                 .Where(idItem, "NumIdConcepto")
                                .QueryAsync<Merlin_Movimientos>()).FirstOrDefault();
                // With no matching movement the cost is 0, so a return of an item never moved is
                // valued at zero rather than failing.
                return mov == null ? 0 : mov.NumCostoUnitaro;
            }

        }

        /// <summary>
        ///     Metodo que retorna el costo de un item en un documento de venta
        /// </summary>
        /// <param name="striddocumentoBase">Id del documento de venta</param>
        /// <param name="idItem">Id del item del documento de venta</param>
        /// <param name="context">Conexion a la bd</param>
        /// <returns></returns>
        public static decimal GetCostoUnitDevVentas(string striddocumentoBase, decimal idItem, DapperContext context)
        {
            // Synchronous twin of GetCostoUnitDevVentasAsync; keep both filters and the zero
            // default in step.
            using (DapperContext dpCx = ConnectionHelper.CloneOrDefault(context))
            {
                var mov = dpCx.Select<Merlin_Movimientos>()
                                                   .Where(striddocumentoBase, "StrIdDocumento")
                                                   .Where(idItem, "NumIdConcepto")
                                  .Query<Merlin_Movimientos>().FirstOrDefault();
                return mov == null ? 0 : mov.NumCostoUnitaro;
            }

        }

        /// <summary>
        /// Sets purchase cost in local currency from invoice values times trm, and flags a zero
        /// unit cost as an error.
        /// </summary>
        public static async Task CalcularCostoCompra(IDetalleMovimiento detalle, decimal trm, DapperContext context)
        {
            // The zero-cost error is cleared first so a detail that no longer qualifies, or now
            // has a cost, keeps no stale flag.
            detalle.EstadoValidar.RemoveError(Errors.INVENTARIOS_CostoNoPuedeSerCero);
            var tipoMov = await CacheHelper.Get<Merlin_INV_TipoMovimiento>(detalle.IntIdMovimientoInv, context);
            var modulo = await CacheHelper.Get<Merlin_Modulos>(detalle.IntIdModulo, context);
            // Loads the billing concept only when the detail does not already carry one.
            detalle.Merlin_ConceptosFacturacion = detalle.Merlin_ConceptosFacturacion ??
                                                  await CacheHelper.Get<Merlin_ConceptosFacturacion>(detalle.NumIdConcepto, context);
            // Only inbound ("I") movements in a module that affects inventory and handles
            // purchases or purchase remissions, for concepts under stock control, get a cost.
            if (tipoMov.StrSentido == "I" && modulo.BitAfectaInventario && (modulo.BitAplicaCompras || modulo.BitRemisionesCompras) && detalle.Merlin_ConceptosFacturacion.BitControlInventario)
            {
                // Example: invoice value 10 with trm 4000 gives a unit cost of 40000.
                detalle.NumCostoUnitaro = detalle.NumValorFacturacion * trm;
                detalle.NumCostoTotal = detalle.NumValor * trm;
                detalle.EstadoValidar.HandleError(detalle.NumCostoUnitaro == 0, Errors.INVENTARIOS_CostoNoPuedeSerCero);
            }
        }
    }

}
