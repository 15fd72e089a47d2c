/*
 * Adds ABH query fields to the EvvaRexQueries GraphQL type, and each field requires an
 * authenticated user. Most fields pass their arguments and the injected DapperContext straight to
 * a static *Funcs helper and return its result unchanged. GetOrderById is the exception: it works
 * on a cloned context, first tries to lock the location through AbhLockHelper, and returns the
 * order only if the lock succeeds.
 */
using HotChocolate;
using HotChocolate.Authorization;
using HotChocolate.Subscriptions;
using HotChocolate.Types;
using EvvaRex.BussinessObjects.ABH;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects;
using static EvvaRex.Tools.Dapper.Cx;
using EvvaRex.WebApi.LocalHost.Resolvers.EvvaRex;

namespace EvvaRex.WebApi.LocalHost.Resolvers.Abh
{
    [ExtendObjectType(typeof(EvvaRexQueries))]
    public class AbhQueryExtensions
    {
        /// <summary>
        /// GraphQLName fixes the schema field name exactly, so clients must use this casing rather
        /// than a name derived from the method.
        /// </summary>
        [GraphQLName("getGruposUbicaciones")]
        [Authorize]
        public async Task<List<Merlin_BR_Ubicaciones>> GetGruposUbicaciones(string tipo, [Service] DapperContext context)
        {
            var list = await GrupoUbicacionFuncs.GetGruposUbicacionesByTypeAsync<Merlin_BR_Ubicaciones>(tipo, context);
            return list;
        }

        [GraphQLName("getUbicacionesByType")]
        [Authorize]
        public async Task<List<Merlin_BR_Mesas>> GetUbicacionesByType(string tipo, [Service] DapperContext context)
        {
            var list = await GrupoUbicacionFuncs.GetUbicacionesBytTypeAsync(tipo, context);
            return list;
        }

        [GraphQLName("getDetalleUbicacion")]
        [Authorize]
        public async Task<DetalleUbicacion> GetDetalleUbicacion(int id, [Service] DapperContext context)
        {
            var list = await UbicacionFuncs.GetDetalleUbicacionSummaryAsync(id, context);
            return list;
        }

        [GraphQLName("getOrderById")]
        [Authorize]
        public async Task<DocModel> GetOrderById(string idDoc, int idUbicacion, [Service] DapperContext context, [Service] ITopicEventSender eventSender)
        {
            // A clone is used so the lock and the order read share one connection that this method
            // owns and closes, apart from the injected context.
            var dpCx = Clone.Invoke(context);
            try
            {
                var ubicacion = await UbicacionFuncs.GetUbicacionBasicInfoAsync(idUbicacion, dpCx);
                var result = new DocModel();
                // On success the order from GetPedidoABHAsync is returned. Otherwise the caller
                // gets the DocModel instance that was handed to the lock helper, not an order.
                if (await AbhLockHelper.BloquearUbicacionAsync(ubicacion, eventSender, dpCx, result))
                {
                    var order = await global::EvvaRex.BussinessObjects.DocEngine.Validations.EngineFuncs.GetPedidoABHAsync(idDoc, idUbicacion, dpCx);
                    return order;
                }
                else
                    return result;
            }
            finally
            {
                dpCx?.Dispose(); // cerrar la conexión clonada
            }
        }

        [GraphQLName("getCatalogoItems")]
        [Authorize]
        public async Task<EvvaRex_InMemoryCatalogAux> GetCatalogoItems([Service] DapperContext context)
        {
            var result = await ItemFuncs.GetAbhInMemoryCatalog(context);
            return result;
        }

     

        /// <summary>
        /// Returns whatever alerts GetPendingPrintAlertsAsync reports as pending, so clients can
        /// catch up on alerts sent before they subscribed.
        /// </summary>
        [GraphQLName("getComandaPrintAlerts")]
        [Authorize]
        public async Task<List<ComandaPrintAlert>> GetComandaPrintAlerts(
            [Service] DapperContext context)
        {
            var result = await ComandaPrintFuncs.GetPendingPrintAlertsAsync(context);
            return result;
        }


    }


}
