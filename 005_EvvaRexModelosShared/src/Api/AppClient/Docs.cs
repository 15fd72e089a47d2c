/*
 * Exposes document operations of EvvaRexWebApiService behind IDocs. Every one of the 26 methods
 * makes a POST through ApiOperations.Post with its single string argument as the whole body and no
 * query pairs. The route is the method name without WithHttpMessagesAsync, and the reply comes
 * back typed as string. What the model strings contain is built and read by the callers and the
 * server, never inspected here.
 */
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    /// <summary>
    /// Docs operations of EvvaRexWebApiService, as DocsExtensions calls them.
    /// </summary>
    public interface IDocs
    {
        /// <summary>
        /// customHeaders and cancellationToken default only on this interface. Code holding a Docs
        /// reference rather than IDocs must pass both, since the class methods declare no defaults.
        /// </summary>
        Task<HttpOperationResponse<string>> NewDocumentoPOSWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> NewPedidoUbicacionWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> NewDocAsyncWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> LoadDocumentWithHttpMessagesAsync(string svcModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> AddItemToPedidoAbhDocumentWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> AddItemToDocumentWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> AlterItemQuantityFromDocWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> AlterItemFromDocWithHttpMessagesAsync(string itemModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> AlterDocHeaderFieldWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> DeleteItemFromDocWithHttpMessagesAsync(string itemModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> DeleteItemFromDocTotalsWithHttpMessagesAsync(string itemModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ConfirmarPedidoAbhWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ConfirmarDocPosWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ConfirmDocWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> CancelDocWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ProcesarDetalleReservaWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ActualizarEncabezadoAuxiliarWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ConfirmarReservaWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetReservasNoFacturadasByTerceroWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> AplicarObsequioWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> AplicarDescuentoWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetDummiesWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetDocumentosPosSinRecaudarWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetIdPagoElectronicoWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetStatsWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> AjustarTerceroPOSWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Routes, verbs and which value goes in the body are those of DocsController in EvvaRex.WebApi.Service.
    /// </summary>
    public class Docs : ApiOperations, IDocs
    {
        /// <summary>
        /// Keeps no state of its own. Everything a call needs besides its arguments is read from
        /// the client on each call through ApiOperations.
        /// </summary>
        public Docs(EvvaRexWebApiService client) : base(client)
        {
        }

        /// <summary>
        /// genericModel is handed over unchanged as the body. With no query pairs, the route
        /// literal alone selects the endpoint.
        /// </summary>
        public Task<HttpOperationResponse<string>> NewDocumentoPOSWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("NewDocumentoPOS", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> NewPedidoUbicacionWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("NewPedidoUbicacion", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// The Async in NewDocAsync is part of the route literal, not the C# method suffix.
        /// Removing it from the string would address a different route.
        /// </summary>
        public Task<HttpOperationResponse<string>> NewDocAsyncWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("NewDocAsync", model, customHeaders, cancellationToken);

        /// <summary>
        /// The parameter is named svcModel but travels exactly like genericModel does elsewhere: as
        /// the whole POST body.
        /// </summary>
        public Task<HttpOperationResponse<string>> LoadDocumentWithHttpMessagesAsync(string svcModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("LoadDocument", svcModel, customHeaders, cancellationToken);

        /// <summary>
        /// AddItemToPedidoAbhDocument and AddItemToDocument are separate routes with an identical
        /// request shape. Picking the wrong one is not caught at compile time.
        /// </summary>
        public Task<HttpOperationResponse<string>> AddItemToPedidoAbhDocumentWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("AddItemToPedidoAbhDocument", model, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> AddItemToDocumentWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("AddItemToDocument", model, customHeaders, cancellationToken);

        /// <summary>
        /// Only the route tells AlterItemQuantityFromDoc apart from AlterItemFromDoc; both send one
        /// string body and nothing else.
        /// </summary>
        public Task<HttpOperationResponse<string>> AlterItemQuantityFromDocWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("AlterItemQuantityFromDoc", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> AlterItemFromDocWithHttpMessagesAsync(string itemModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("AlterItemFromDoc", itemModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> AlterDocHeaderFieldWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("AlterDocHeaderField", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// DeleteItemFromDoc and DeleteItemFromDocTotals differ only by their route literal;
        /// itemModel is the body of each.
        /// </summary>
        public Task<HttpOperationResponse<string>> DeleteItemFromDocWithHttpMessagesAsync(string itemModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("DeleteItemFromDoc", itemModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> DeleteItemFromDocTotalsWithHttpMessagesAsync(string itemModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("DeleteItemFromDocTotals", itemModel, customHeaders, cancellationToken);

        /// <summary>
        /// Three confirm routes exist in this class: ConfirmarPedidoAbh, ConfirmarDocPos and
        /// ConfirmDoc. Each takes its model as the sole body with nothing in the query.
        /// </summary>
        public Task<HttpOperationResponse<string>> ConfirmarPedidoAbhWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("ConfirmarPedidoAbh", model, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> ConfirmarDocPosWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("ConfirmarDocPos", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> ConfirmDocWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("ConfirmDoc", model, customHeaders, cancellationToken);

        /// <summary>
        /// CancelDoc has no reason or location parameters of its own, so anything beyond the route
        /// must be inside model. AnularDocumento in Documentos, by contrast, sends its values as
        /// GET query pairs.
        /// </summary>
        public Task<HttpOperationResponse<string>> CancelDocWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("CancelDoc", model, customHeaders, cancellationToken);

        /// <summary>
        /// ProcesarDetalleReserva, ActualizarEncabezadoAuxiliar and ConfirmarReserva are
        /// independent POSTs. This class enforces no order between them, so any sequence the server
        /// expects is the caller's to keep.
        /// </summary>
        public Task<HttpOperationResponse<string>> ProcesarDetalleReservaWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("ProcesarDetalleReserva", model, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> ActualizarEncabezadoAuxiliarWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("ActualizarEncabezadoAuxiliar", model, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> ConfirmarReservaWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("ConfirmarReserva", model, customHeaders, cancellationToken);

        /// <summary>
        /// Despite the Get prefix, this read is a POST with model in the body, like every call in
        /// this class.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetReservasNoFacturadasByTerceroWithHttpMessagesAsync(string model, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetReservasNoFacturadasByTercero", model, customHeaders, cancellationToken);

        /// <summary>
        /// AplicarObsequio and AplicarDescuento send genericModel as is. Nothing in these methods
        /// checks a permission before the request is sent.
        /// </summary>
        public Task<HttpOperationResponse<string>> AplicarObsequioWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("AplicarObsequio", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> AplicarDescuentoWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("AplicarDescuento", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// The reply is typed as string, so any further parsing of what GetDummies returns is left
        /// to the caller.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetDummiesWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetDummies", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetDocumentosPosSinRecaudarWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetDocumentosPosSinRecaudar", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// Returns the Task from RestCall directly, with no await or try here. Cancellation and
        /// HTTP errors therefore reach the caller as RestCall reports them.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetIdPagoElectronicoWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetIdPagoElectronico", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// GetStats adds no query pairs, so any selection of what to count has to be carried inside
        /// genericModel.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetStatsWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetStats", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// Adding a route means declaring the member on IDocs and implementing it here, keeping the
        /// same literal route string as its name.
        /// </summary>
        public Task<HttpOperationResponse<string>> AjustarTerceroPOSWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("AjustarTerceroPOS", genericModel, customHeaders, cancellationToken);
    }
}
