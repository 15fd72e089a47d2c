/*
 * Wraps an IDocumentos client in pairs of extension methods: a blocking method and an awaitable
 * method per operation. Each async method forwards its arguments in the same order to the matching
 * WithHttpMessagesAsync call, awaits it, disposes the returned response wrapper and hands back
 * only its Body. Each blocking method simply waits on its async twin, so both paths share one
 * request route and one result. The class holds no state, so calls are independent and need no set
 * order. Most operations return a string; CrearDocumento returns object and
 * VerificarDatosPorDefecto returns nothing.
 */
using Microsoft.Rest;
using System.Threading;
using System.Threading.Tasks;
using EvvaRex.Common.API.AppClient.Models;

namespace EvvaRex.Common.API.AppClient
{
    /// <summary>
    /// Static and field-free, so nothing is shared between calls; every member takes the
    /// IDocumentos instance as its first parameter, which lets callers write
    /// client.CrearDocumento(...) while the instance does the real work.
    /// </summary>
    public static class DocumentosExtensions
    {
        /// <summary>
        /// Blocks the calling thread until CrearDocumentoAsync finishes; GetAwaiter().GetResult()
        /// rethrows the original exception rather than an AggregateException, so callers catch the
        /// same types on both paths. The blocking variants take no token, so they always run with
        /// the default, non-cancelable one.
        /// </summary>
        public static object CrearDocumento(this IDocumentos operations, string creds, double idTercero, int module, int idUbicacion, string guid)
        {
            return operations.CrearDocumentoAsync(creds, idTercero, module, idUbicacion, guid).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Unlike most members here the result is typed object, so callers must check or cast it
        /// themselves before use.
        /// </summary>
        public static async Task<object> CrearDocumentoAsync(this IDocumentos operations, string creds, double idTercero, int module, int idUbicacion, string guid, CancellationToken cancellationToken = default(CancellationToken))
        {
            // ConfigureAwait(false) keeps the continuation off the captured synchronization
            // context, which lets the blocking wrapper above wait without deadlocking a UI or
            // classic ASP.NET thread. The null fills the argument slot just before the token, and
            // the using block disposes the response wrapper once Body has been read.
            using (var _result = await operations.CrearDocumentoWithHttpMessagesAsync(creds, idTercero, module, idUbicacion, guid, null, cancellationToken).ConfigureAwait(false))
            {
                // Body is returned with no status or null check here, so whatever the wrapper
                // holds, null included, reaches the caller unchanged.
                return _result.Body;
            }
        }
        /// <summary>
        /// Arguments are forwarded strictly by position; idTransaccion, idItem and cantidad are all
        /// double, so swapping two of them still compiles and silently sends the wrong values.
        /// </summary>
        public static string AddItemDocumento(this IDocumentos operations, string creds, string idDocumento, double idTransaccion, double idItem, double cantidad, int idListaPrecios, bool producido, bool generarOpAlVender)
        {
            return operations.AddItemDocumentoAsync(creds, idDocumento, idTransaccion, idItem, cantidad, idListaPrecios, producido, generarOpAlVender).GetAwaiter().GetResult();
        }

        public static async Task<string> AddItemDocumentoAsync(this IDocumentos operations, string creds, string idDocumento, double idTransaccion, double idItem, double cantidad, int idListaPrecios, bool producido, bool generarOpAlVender, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Same pattern as CrearDocumentoAsync: await off the captured context, read Body,
            // dispose the wrapper on leaving the using block.
            using (var _result = await operations.AddItemDocumentoWithHttpMessagesAsync(creds, idDocumento, idTransaccion, idItem, cantidad, idListaPrecios, producido, generarOpAlVender, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
        /// <summary>
        /// Despite its name this member blocks; its awaitable twin is GetPedidoAsyncAsync, and the
        /// call it makes is GetPedidoAsyncWithHttpMessagesAsync.
        /// </summary>
        public static string GetPedidoAsync(this IDocumentos operations, string creds, string idDocumento, double idTransaccion, int idUbicacion, string guid)
        {
            return operations.GetPedidoAsyncAsync(creds, idDocumento, idTransaccion, idUbicacion, guid).GetAwaiter().GetResult();
        }

        public static async Task<string> GetPedidoAsyncAsync(this IDocumentos operations, string creds, string idDocumento, double idTransaccion, int idUbicacion, string guid, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetPedidoAsyncWithHttpMessagesAsync(creds, idDocumento, idTransaccion, idUbicacion, guid, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
        /// <summary>
        /// Takes only the document and transaction identifiers besides creds; nothing is validated
        /// locally, so an empty idDocumento goes to the operation as is.
        /// </summary>
        public static string DeleteItemDocumento(this IDocumentos operations, string creds, string idDocumento, double idTransaccion)
        {
            return operations.DeleteItemDocumentoAsync(creds, idDocumento, idTransaccion).GetAwaiter().GetResult();
        }

        public static async Task<string> DeleteItemDocumentoAsync(this IDocumentos operations, string creds, string idDocumento, double idTransaccion, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.DeleteItemDocumentoWithHttpMessagesAsync(creds, idDocumento, idTransaccion, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
        /// <summary>
        /// compVariableInfo is passed through as an opaque string; any formatting it needs must be
        /// done by the caller.
        /// </summary>
        public static string AdminComponentesVariablesProduccion(this IDocumentos operations, string creds, string compVariableInfo)
        {
            return operations.AdminComponentesVariablesProduccionAsync(creds, compVariableInfo).GetAwaiter().GetResult();
        }

        public static async Task<string> AdminComponentesVariablesProduccionAsync(this IDocumentos operations, string creds, string compVariableInfo, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.AdminComponentesVariablesProduccionWithHttpMessagesAsync(creds, compVariableInfo, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
        /// <summary>
        /// The only operation here that takes a model object instead of a creds string plus scalar
        /// arguments; the model reference is forwarded untouched.
        /// </summary>
        public static string ConfirmarDocumento(this IDocumentos operations, ConfirmarDocumentoModel model)
        {
            return operations.ConfirmarDocumentoAsync(model).GetAwaiter().GetResult();
        }

        public static async Task<string> ConfirmarDocumentoAsync(this IDocumentos operations, ConfirmarDocumentoModel model, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.ConfirmarDocumentoWithHttpMessagesAsync(model, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
        /// <summary>
        /// idUbicacion and guid follow the same order as in CrearDocumento and GetPedidoAsync,
        /// which keeps the trailing arguments consistent across these three calls.
        /// </summary>
        public static string AnularDocumento(this IDocumentos operations, string creds, string idDocumento, string explicacion, int idUbicacion, string guid)
        {
            return operations.AnularDocumentoAsync(creds, idDocumento, explicacion, idUbicacion, guid).GetAwaiter().GetResult();
        }

        public static async Task<string> AnularDocumentoAsync(this IDocumentos operations, string creds, string idDocumento, string explicacion, int idUbicacion, string guid, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.AnularDocumentoWithHttpMessagesAsync(creds, idDocumento, explicacion, idUbicacion, guid, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
        /// <summary>
        /// printVersionOption is an int forwarded without a range check, so any value reaches the
        /// operation.
        /// </summary>
        public static string ImprimirDocumento(this IDocumentos operations, string creds, string idDocumento, int printVersionOption)
        {
            return operations.ImprimirDocumentoAsync(creds, idDocumento, printVersionOption).GetAwaiter().GetResult();
        }

        public static async Task<string> ImprimirDocumentoAsync(this IDocumentos operations, string creds, string idDocumento, int printVersionOption, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.ImprimirDocumentoWithHttpMessagesAsync(creds, idDocumento, printVersionOption, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
        /// <summary>
        /// idCondicion, operation and idGrupo are all int and sit next to each other, so their
        /// order must match the WithHttpMessagesAsync signature exactly.
        /// </summary>
        public static string AdminCondicionesPedido(this IDocumentos operations, string creds, string idDocumento, double idTransaccion, int idCondicion, int operation, int idGrupo, string descripcion)
        {
            return operations.AdminCondicionesPedidoAsync(creds, idDocumento, idTransaccion, idCondicion, operation, idGrupo, descripcion).GetAwaiter().GetResult();
        }

        public static async Task<string> AdminCondicionesPedidoAsync(this IDocumentos operations, string creds, string idDocumento, double idTransaccion, int idCondicion, int operation, int idGrupo, string descripcion, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.AdminCondicionesPedidoWithHttpMessagesAsync(creds, idDocumento, idTransaccion, idCondicion, operation, idGrupo, descripcion, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
        /// <summary>
        /// Takes no document id, only the location and the count, both passed straight through.
        /// </summary>
        public static string ActualizarComensales(this IDocumentos operations, string creds, int idUbicacion, int cantidadComensales)
        {
            return operations.ActualizarComensalesAsync(creds, idUbicacion, cantidadComensales).GetAwaiter().GetResult();
        }

        public static async Task<string> ActualizarComensalesAsync(this IDocumentos operations, string creds, int idUbicacion, int cantidadComensales, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.ActualizarComensalesWithHttpMessagesAsync(creds, idUbicacion, cantidadComensales, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
        /// <summary>
        /// idTransaccion is double and idTiempo is int, forwarded in that order with no conversion.
        /// </summary>
        public static string ActualizarTiempoItem(this IDocumentos operations, string creds, double idTransaccion, int idTiempo)
        {
            return operations.ActualizarTiempoItemAsync(creds, idTransaccion, idTiempo).GetAwaiter().GetResult();
        }

        public static async Task<string> ActualizarTiempoItemAsync(this IDocumentos operations, string creds, double idTransaccion, int idTiempo, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.ActualizarTiempoItemWithHttpMessagesAsync(creds, idTransaccion, idTiempo, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
        /// <summary>
        /// Another blocking member whose name ends in Async; its awaitable twin is
        /// LastLogDetailByIdDocAsyncAsync.
        /// </summary>
        public static string LastLogDetailByIdDocAsync(this IDocumentos operations, string creds, string idDocumento)
        {
            return operations.LastLogDetailByIdDocAsyncAsync(creds, idDocumento).GetAwaiter().GetResult();
        }

        public static async Task<string> LastLogDetailByIdDocAsyncAsync(this IDocumentos operations, string creds, string idDocumento, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.LastLogDetailByIdDocAsyncWithHttpMessagesAsync(creds, idDocumento, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
        /// <summary>
        /// cantidad is a double passed unchanged, so fractional or negative values are not rejected
        /// here.
        /// </summary>
        public static string AplicarObsequio(this IDocumentos operations, string creds, int origen, double idTransaccion, double cantidad)
        {
            return operations.AplicarObsequioAsync(creds, origen, idTransaccion, cantidad).GetAwaiter().GetResult();
        }

        public static async Task<string> AplicarObsequioAsync(this IDocumentos operations, string creds, int origen, double idTransaccion, double cantidad, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.AplicarObsequioWithHttpMessagesAsync(creds, origen, idTransaccion, cantidad, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
        /// <summary>
        /// porcentaje is forwarded as given with no range clamp; for example 15.0 and 0.15 both
        /// pass through as they are. The preview flag is forwarded as well, so the same call serves
        /// both of its settings.
        /// </summary>
        public static string AplicarDescuentoEnPorcentaje(this IDocumentos operations, string creds, double idTercero, int origen, string registros, double porcentaje, int modo, bool preview)
        {
            return operations.AplicarDescuentoEnPorcentajeAsync(creds, idTercero, origen, registros, porcentaje, modo, preview).GetAwaiter().GetResult();
        }

        public static async Task<string> AplicarDescuentoEnPorcentajeAsync(this IDocumentos operations, string creds, double idTercero, int origen, string registros, double porcentaje, int modo, bool preview, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.AplicarDescuentoEnPorcentajeWithHttpMessagesAsync(creds, idTercero, origen, registros, porcentaje, modo, preview, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
        /// <summary>
        /// origen comes before idDocumento here, the reverse of the order used in most other
        /// members, which is easy to swap when editing.
        /// </summary>
        public static string TotalizarDocumento(this IDocumentos operations, string creds, int origen, string idDocumento)
        {
            return operations.TotalizarDocumentoAsync(creds, origen, idDocumento).GetAwaiter().GetResult();
        }

        public static async Task<string> TotalizarDocumentoAsync(this IDocumentos operations, string creds, int origen, string idDocumento, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.TotalizarDocumentoWithHttpMessagesAsync(creds, origen, idDocumento, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
        /// <summary>
        /// Takes docId and senderGuid rather than idDocumento and guid; the values are forwarded
        /// positionally just the same.
        /// </summary>
        public static string SendDocToCustomer(this IDocumentos operations, string creds, string docId, string senderGuid)
        {
            return operations.SendDocToCustomerAsync(creds, docId, senderGuid).GetAwaiter().GetResult();
        }

        public static async Task<string> SendDocToCustomerAsync(this IDocumentos operations, string creds, string docId, string senderGuid, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.SendDocToCustomerWithHttpMessagesAsync(creds, docId, senderGuid, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
        /// <summary>
        /// Returns nothing, so the blocking call only waits for completion and surfaces any
        /// exception thrown by the async twin.
        /// </summary>
        public static void VerificarDatosPorDefecto(this IDocumentos operations, string creds)
        {
            operations.VerificarDatosPorDefectoAsync(creds).GetAwaiter().GetResult();
        }

        /// <summary>
        /// No Body is read, so the awaited response wrapper is disposed at once instead of inside a
        /// using block.
        /// </summary>
        public static async Task VerificarDatosPorDefectoAsync(this IDocumentos operations, string creds, CancellationToken cancellationToken = default(CancellationToken))
        {
            (await operations.VerificarDatosPorDefectoWithHttpMessagesAsync(creds, null, cancellationToken).ConfigureAwait(false)).Dispose();
        }

    }
}
