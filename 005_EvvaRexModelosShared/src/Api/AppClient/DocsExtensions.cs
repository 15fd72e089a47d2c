namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Extension methods for Docs.
    /// </summary>
    public static class DocsExtensions
    {
            /// <summary>
            /// Va a construir un nuevo modelo (un documento)
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string NewDocumentoPOS(this IDocs operations, string genericModel)
            {
                // Blocks the calling thread until the request completes. GetAwaiter().GetResult()
                // rethrows the original exception rather than wrapping it in an
                // AggregateException, so callers catch the same exception types as with the async
                // form.
                return operations.NewDocumentoPOSAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Va a construir un nuevo modelo (un documento)
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> NewDocumentoPOSAsync(this IDocs operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // ConfigureAwait(false) resumes without the caller's synchronization context. The
                // blocking wrappers in this class depend on this: if it were removed, a sync call
                // made from a UI thread or a classic ASP.NET request could deadlock waiting for a
                // continuation that needs that same thread.
                using (var _result = await operations.NewDocumentoPOSWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    // Body is read before the using block disposes the response. Only the string
                    // survives disposal, so the status code and headers are not available to
                    // callers of this method.
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string NewPedidoUbicacion(this IDocs operations, string genericModel)
            {
                // Same blocking pattern as NewDocumentoPOS. It must not be called from a thread
                // that the awaited work needs in order to finish.
                return operations.NewPedidoUbicacionAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> NewPedidoUbicacionAsync(this IDocs operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The response wrapper is disposed on every exit, including when reading Body
                // throws. Without the using block, the underlying HTTP response would stay open
                // until finalization.
                using (var _result = await operations.NewPedidoUbicacionWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    // The string is returned exactly as received. Any JSON inside it is left for
                    // the caller to deserialize.
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string NewDocAsync(this IDocs operations, string model)
            {
                // Despite the Async suffix in its name, this method is synchronous and blocks. Its
                // awaitable counterpart is NewDocAsyncAsync, so the suffix cannot be used to tell
                // the two apart here.
                return operations.NewDocAsyncAsync(model).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> NewDocAsyncAsync(this IDocs operations, string model, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The extra Async suffix comes from the operation name NewDocAsync. It does not
                // mean the work is scheduled twice.
                using (var _result = await operations.NewDocAsyncWithHttpMessagesAsync(model, null, cancellationToken).ConfigureAwait(false))
                {
                    // Body may be null if the response carried no content. Callers should check
                    // for that before parsing.
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string LoadDocument(this IDocs operations, string svcModel)
            {
                // Blocking wrapper. A cancellation token cannot be passed through this overload,
                // so the request runs until it completes or the client's own timeout ends it.
                return operations.LoadDocumentAsync(svcModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> LoadDocumentAsync(this IDocs operations, string svcModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The cancellation token is forwarded unchanged. Cancelling it aborts the HTTP
                // call, and the await surfaces that as an OperationCanceledException.
                using (var _result = await operations.LoadDocumentWithHttpMessagesAsync(svcModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string AddItemToPedidoAbhDocument(this IDocs operations, string model)
            {
                // Blocking wrapper for adding an item to a Abh order, separate from
                // AddItemToDocument. The two go to different operations and are not
                // interchangeable.
                return operations.AddItemToPedidoAbhDocumentAsync(model).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> AddItemToPedidoAbhDocumentAsync(this IDocs operations, string model, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Exceptions raised by the HTTP layer propagate unchanged. Nothing is caught or
                // translated in this class.
                using (var _result = await operations.AddItemToPedidoAbhDocumentWithHttpMessagesAsync(model, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string AddItemToDocument(this IDocs operations, string model)
            {
                // Blocking wrapper. Every call makes one round trip, so adding many items this way
                // costs one request per item.
                return operations.AddItemToDocumentAsync(model).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> AddItemToDocumentAsync(this IDocs operations, string model, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Default cancellation token means the call cannot be cancelled from this side
                // unless a token is supplied.
                using (var _result = await operations.AddItemToDocumentWithHttpMessagesAsync(model, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string AlterItemQuantityFromDoc(this IDocs operations, string genericModel)
            {
                // Sync form of the quantity change. It blocks for the full round trip.
                return operations.AlterItemQuantityFromDocAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> AlterItemQuantityFromDocAsync(this IDocs operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // genericModel is sent as a string. No validation or serialization is done here,
                // so the caller must supply whatever format the operation expects.
                using (var _result = await operations.AlterItemQuantityFromDocWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string AlterItemFromDoc(this IDocs operations, string itemModel)
            {
                // Blocking wrapper for editing an item. The quantity-only change has its own
                // method, AlterItemQuantityFromDoc.
                return operations.AlterItemFromDocAsync(itemModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> AlterItemFromDocAsync(this IDocs operations, string itemModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Headers are null here too. The result is reduced to the body string.
                using (var _result = await operations.AlterItemFromDocWithHttpMessagesAsync(itemModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string AlterDocHeaderField(this IDocs operations, string genericModel)
            {
                // Blocking wrapper for changing a header field of a document.
                return operations.AlterDocHeaderFieldAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> AlterDocHeaderFieldAsync(this IDocs operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Same pass-through as the other async wrappers. The response is disposed once its
                // body has been taken.
                using (var _result = await operations.AlterDocHeaderFieldWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string DeleteItemFromDoc(this IDocs operations, string itemModel)
            {
                // Blocking wrapper. DeleteItemFromDocTotals is a separate operation with its own
                // endpoint, and neither method calls the other.
                return operations.DeleteItemFromDocAsync(itemModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> DeleteItemFromDocAsync(this IDocs operations, string itemModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The result of the delete comes back only as the body string. Whether the item
                // existed can only be told from that content.
                using (var _result = await operations.DeleteItemFromDocWithHttpMessagesAsync(itemModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string DeleteItemFromDocTotals(this IDocs operations, string itemModel)
            {
                // Blocking wrapper for the totals variant of deletion.
                return operations.DeleteItemFromDocTotalsAsync(itemModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> DeleteItemFromDocTotalsAsync(this IDocs operations, string itemModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Forwards itemModel unchanged to the totals-deletion operation.
                using (var _result = await operations.DeleteItemFromDocTotalsWithHttpMessagesAsync(itemModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string ConfirmarPedidoAbh(this IDocs operations, string model)
            {
                // Blocking wrapper for confirming an Abh order. ConfirmarDocPos and ConfirmDoc are
                // distinct operations.
                return operations.ConfirmarPedidoAbhAsync(model).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> ConfirmarPedidoAbhAsync(this IDocs operations, string model, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Confirmation is a single request. If the call throws after the server has acted,
                // this method cannot tell whether the confirmation was applied.
                using (var _result = await operations.ConfirmarPedidoAbhWithHttpMessagesAsync(model, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string ConfirmarDocPos(this IDocs operations, string genericModel)
            {
                // Blocking wrapper for confirming a POS document.
                return operations.ConfirmarDocPosAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> ConfirmarDocPosAsync(this IDocs operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Pass-through to the POS confirmation operation. It returns only the body.
                using (var _result = await operations.ConfirmarDocPosWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string ConfirmDoc(this IDocs operations, string model)
            {
                // Blocking wrapper for the general document confirmation.
                return operations.ConfirmDocAsync(model).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> ConfirmDocAsync(this IDocs operations, string model, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Same dispose-after-read rule as the other wrappers. Callers get no access to the
                // response status.
                using (var _result = await operations.ConfirmDocWithHttpMessagesAsync(model, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string CancelDoc(this IDocs operations, string model)
            {
                // Blocking wrapper for cancelling a document. Here "cancel" means the document
                // operation, not the CancellationToken.
                return operations.CancelDocAsync(model).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> CancelDocAsync(this IDocs operations, string model, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The CancellationToken only stops the HTTP call. A cancelled token does not undo
                // a document cancellation the server may already have processed.
                using (var _result = await operations.CancelDocWithHttpMessagesAsync(model, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string ProcesarDetalleReserva(this IDocs operations, string model)
            {
                // Blocking wrapper for processing reservation detail.
                return operations.ProcesarDetalleReservaAsync(model).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> ProcesarDetalleReservaAsync(this IDocs operations, string model, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Forwards the model unchanged and returns the body string.
                using (var _result = await operations.ProcesarDetalleReservaWithHttpMessagesAsync(model, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string ActualizarEncabezadoAuxiliar(this IDocs operations, string model)
            {
                // Blocking wrapper for updating the auxiliary header.
                return operations.ActualizarEncabezadoAuxiliarAsync(model).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> ActualizarEncabezadoAuxiliarAsync(this IDocs operations, string model, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Pass-through. No headers are added and the response is disposed after reading.
                using (var _result = await operations.ActualizarEncabezadoAuxiliarWithHttpMessagesAsync(model, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string ConfirmarReserva(this IDocs operations, string model)
            {
                // Blocking wrapper for confirming a reservation.
                return operations.ConfirmarReservaAsync(model).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> ConfirmarReservaAsync(this IDocs operations, string model, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Returns only the body. Any status information is discarded when the response is
                // disposed.
                using (var _result = await operations.ConfirmarReservaWithHttpMessagesAsync(model, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string GetReservasNoFacturadasByTercero(this IDocs operations, string model)
            {
                // Blocking wrapper that lists the uninvoiced reservations for a third party.
                return operations.GetReservasNoFacturadasByTerceroAsync(model).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetReservasNoFacturadasByTerceroAsync(this IDocs operations, string model, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // An empty list arrives as whatever body the server sends. It is not turned into
                // null or an exception here.
                using (var _result = await operations.GetReservasNoFacturadasByTerceroWithHttpMessagesAsync(model, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string AplicarObsequio(this IDocs operations, string genericModel)
            {
                // Blocking wrapper for applying a gift to a document.
                return operations.AplicarObsequioAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> AplicarObsequioAsync(this IDocs operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Pass-through for the gift operation.
                using (var _result = await operations.AplicarObsequioWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string AplicarDescuento(this IDocs operations, string genericModel)
            {
                // Blocking wrapper for applying a discount.
                return operations.AplicarDescuentoAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> AplicarDescuentoAsync(this IDocs operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Pass-through for the discount operation. Discount values are not checked on this
                // side.
                using (var _result = await operations.AplicarDescuentoWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string GetDummies(this IDocs operations, string genericModel)
            {
                // Blocking wrapper around GetDummies.
                return operations.GetDummiesAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetDummiesAsync(this IDocs operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Pass-through. The body is returned as received.
                using (var _result = await operations.GetDummiesWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string GetDocumentosPosSinRecaudar(this IDocs operations, string genericModel)
            {
                // Blocking wrapper that lists POS documents not yet collected.
                return operations.GetDocumentosPosSinRecaudarAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetDocumentosPosSinRecaudarAsync(this IDocs operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Pass-through for the uncollected-documents query.
                using (var _result = await operations.GetDocumentosPosSinRecaudarWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string GetIdPagoElectronico(this IDocs operations, string genericModel)
            {
                // Blocking wrapper for fetching an electronic payment id.
                return operations.GetIdPagoElectronicoAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetIdPagoElectronicoAsync(this IDocs operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Each call is a new request. No id is cached here, so repeated calls may return
                // different values.
                using (var _result = await operations.GetIdPagoElectronicoWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string GetStats(this IDocs operations, string genericModel)
            {
                // Blocking wrapper for the statistics query.
                return operations.GetStatsAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetStatsAsync(this IDocs operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Pass-through for statistics. The response is disposed once the body has been
                // read.
                using (var _result = await operations.GetStatsWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string AjustarTerceroPOS(this IDocs operations, string genericModel)
            {
                // Blocking wrapper for adjusting the third party on a POS document.
                return operations.AjustarTerceroPOSAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> AjustarTerceroPOSAsync(this IDocs operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Pass-through for the third-party adjustment.
                using (var _result = await operations.AjustarTerceroPOSWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    // Last wrapper in the class. All of them share the same contract: a string in,
                    // the body string out, and exceptions propagated unchanged.
                    return _result.Body;
                }
            }
    }
}
