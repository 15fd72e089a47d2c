/*
 * Maps each document operation of the web service onto a call of the ApiOperations helpers. Every
 * method passes its route string and its arguments, as name/value tuples, to Get, or to Post when
 * a body is sent, and returns the helper's task as it is. The class keeps no state of its own; the
 * client given to the constructor goes to the base. The interface declares null headers and a
 * default token as optional arguments, while the class methods declare none, so those defaults
 * apply only when a caller holds an IDocumentos.
 */
using EvvaRex.Common.API.AppClient.Models;
using EvvaRex.Modelos.Shared.Api.AppClient;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Common.API.AppClient
{
    /// <summary>
    /// Documentos operations of the older EvvaRex.WebApi.Service, as DocumentosExtensions calls them.
    /// </summary>
    public interface IDocumentos
    {
        /// <summary>
        /// The response is typed object, unlike the string responses of the other operations, so
        /// callers must cast its Body themselves.
        /// </summary>
        Task<HttpOperationResponse<object>> CrearDocumentoWithHttpMessagesAsync(string creds, double idTercero, int module, int idUbicacion, string guid, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> AddItemDocumentoWithHttpMessagesAsync(string creds, string idDocumento, double idTransaccion, double idItem, double cantidad, int idListaPrecios, bool producido, bool generarOpAlVender, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetPedidoAsyncWithHttpMessagesAsync(string creds, string idDocumento, double idTransaccion, int idUbicacion, string guid, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> DeleteItemDocumentoWithHttpMessagesAsync(string creds, string idDocumento, double idTransaccion, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> AdminComponentesVariablesProduccionWithHttpMessagesAsync(string creds, string compVariableInfo, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// The model is the only data argument here; there is no separate creds parameter as in the
        /// other members.
        /// </summary>
        Task<HttpOperationResponse<string>> ConfirmarDocumentoWithHttpMessagesAsync(ConfirmarDocumentoModel model, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> AnularDocumentoWithHttpMessagesAsync(string creds, string idDocumento, string explicacion, int idUbicacion, string guid, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ImprimirDocumentoWithHttpMessagesAsync(string creds, string idDocumento, int printVersionOption, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> AdminCondicionesPedidoWithHttpMessagesAsync(string creds, string idDocumento, double idTransaccion, int idCondicion, int operation, int idGrupo, string descripcion, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ActualizarComensalesWithHttpMessagesAsync(string creds, int idUbicacion, int cantidadComensales, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ActualizarTiempoItemWithHttpMessagesAsync(string creds, double idTransaccion, int idTiempo, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> LastLogDetailByIdDocAsyncWithHttpMessagesAsync(string creds, string idDocumento, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> AplicarObsequioWithHttpMessagesAsync(string creds, int origen, double idTransaccion, double cantidad, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> AplicarDescuentoEnPorcentajeWithHttpMessagesAsync(string creds, double idTercero, int origen, string registros, double porcentaje, int modo, bool preview, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> TotalizarDocumentoWithHttpMessagesAsync(string creds, int origen, string idDocumento, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> SendDocToCustomerWithHttpMessagesAsync(string creds, string docId, string senderGuid, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Returns the non-generic HttpOperationResponse, so callers get the request and response
        /// messages but no typed Body.
        /// </summary>
        Task<HttpOperationResponse> VerificarDatosPorDefectoWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Sent through the client of ServicesFactory.GetAPIService; route = operation name. Operations that
    /// DocumentosController of EvvaRex.WebApi.Service still serves with the same arguments keep its verb
    /// (creds in the body of TotalizarDocumento and SendDocToCustomer); the model of ConfirmarDocumento
    /// goes by POST as the body; the others by GET in the query.
    /// </summary>
    public class Documentos : ApiOperations, IDocumentos
    {
        /// <summary>
        /// Hands the client to ApiOperations, whose Get and Post helpers every method below uses to
        /// send its request.
        /// </summary>
        public Documentos(EvvaRexWebApiService client) : base(client)
        {
        }

        /// <summary>
        /// The route literal and each tuple label are what Get receives, so they must match the
        /// service's names exactly; the C# parameter names never reach the request.
        /// </summary>
        public Task<HttpOperationResponse<object>> CrearDocumentoWithHttpMessagesAsync(string creds, double idTercero, int module, int idUbicacion, string guid, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<object>("CrearDocumento", customHeaders, cancellationToken, ("creds", creds), ("idTercero", idTercero), ("module", module), ("idUbicacion", idUbicacion), ("guid", guid));

        /// <summary>
        /// Eight values follow the route, in this order; the doubles and booleans go in as they
        /// are, and their text form is left to Get.
        /// </summary>
        public Task<HttpOperationResponse<string>> AddItemDocumentoWithHttpMessagesAsync(string creds, string idDocumento, double idTransaccion, double idItem, double cantidad, int idListaPrecios, bool producido, bool generarOpAlVender, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("AddItemDocumento", customHeaders, cancellationToken, ("creds", creds), ("idDocumento", idDocumento), ("idTransaccion", idTransaccion), ("idItem", idItem), ("cantidad", cantidad), ("idListaPrecios", idListaPrecios), ("producido", producido), ("generarOpAlVender", generarOpAlVender));

        /// <summary>
        /// The route literal keeps its Async suffix; dropping it would name a different route.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetPedidoAsyncWithHttpMessagesAsync(string creds, string idDocumento, double idTransaccion, int idUbicacion, string guid, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetPedidoAsync", customHeaders, cancellationToken, ("creds", creds), ("idDocumento", idDocumento), ("idTransaccion", idTransaccion), ("idUbicacion", idUbicacion), ("guid", guid));

        public Task<HttpOperationResponse<string>> DeleteItemDocumentoWithHttpMessagesAsync(string creds, string idDocumento, double idTransaccion, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("DeleteItemDocumento", customHeaders, cancellationToken, ("creds", creds), ("idDocumento", idDocumento), ("idTransaccion", idTransaccion));

        /// <summary>
        /// compVariableInfo is one string, so any structure it carries must be encoded by the
        /// caller before the call.
        /// </summary>
        public Task<HttpOperationResponse<string>> AdminComponentesVariablesProduccionWithHttpMessagesAsync(string creds, string compVariableInfo, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("AdminComponentesVariablesProduccion", customHeaders, cancellationToken, ("creds", creds), ("compVariableInfo", compVariableInfo));

        /// <summary>
        /// The model is the Post body and no name/value tuples follow it, unlike TotalizarDocumento
        /// and SendDocToCustomer.
        /// </summary>
        public Task<HttpOperationResponse<string>> ConfirmarDocumentoWithHttpMessagesAsync(ConfirmarDocumentoModel model, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("ConfirmarDocumento", model, customHeaders, cancellationToken);

        /// <summary>
        /// explicacion is free text sent as a tuple value like the ids, so how it is escaped in the
        /// request is up to Get.
        /// </summary>
        public Task<HttpOperationResponse<string>> AnularDocumentoWithHttpMessagesAsync(string creds, string idDocumento, string explicacion, int idUbicacion, string guid, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("AnularDocumento", customHeaders, cancellationToken, ("creds", creds), ("idDocumento", idDocumento), ("explicacion", explicacion), ("idUbicacion", idUbicacion), ("guid", guid));

        /// <summary>
        /// printVersionOption is an int chosen by the caller and passed through with no check here.
        /// </summary>
        public Task<HttpOperationResponse<string>> ImprimirDocumentoWithHttpMessagesAsync(string creds, string idDocumento, int printVersionOption, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("ImprimirDocumento", customHeaders, cancellationToken, ("creds", creds), ("idDocumento", idDocumento), ("printVersionOption", printVersionOption));

        /// <summary>
        /// Seven values follow the route, among them the int operation and the descripcion text;
        /// this method does not interpret operation.
        /// </summary>
        public Task<HttpOperationResponse<string>> AdminCondicionesPedidoWithHttpMessagesAsync(string creds, string idDocumento, double idTransaccion, int idCondicion, int operation, int idGrupo, string descripcion, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("AdminCondicionesPedido", customHeaders, cancellationToken, ("creds", creds), ("idDocumento", idDocumento), ("idTransaccion", idTransaccion), ("idCondicion", idCondicion), ("operation", operation), ("idGrupo", idGrupo), ("descripcion", descripcion));

        /// <summary>
        /// Both the location and the count are ints, and no check on the count happens before the
        /// call.
        /// </summary>
        public Task<HttpOperationResponse<string>> ActualizarComensalesWithHttpMessagesAsync(string creds, int idUbicacion, int cantidadComensales, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("ActualizarComensales", customHeaders, cancellationToken, ("creds", creds), ("idUbicacion", idUbicacion), ("cantidadComensales", cantidadComensales));

        /// <summary>
        /// idTransaccion stays a double, as in every other route here that takes it.
        /// </summary>
        public Task<HttpOperationResponse<string>> ActualizarTiempoItemWithHttpMessagesAsync(string creds, double idTransaccion, int idTiempo, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("ActualizarTiempoItem", customHeaders, cancellationToken, ("creds", creds), ("idTransaccion", idTransaccion), ("idTiempo", idTiempo));

        /// <summary>
        /// Like GetPedidoAsync, the route literal keeps its Async suffix.
        /// </summary>
        public Task<HttpOperationResponse<string>> LastLogDetailByIdDocAsyncWithHttpMessagesAsync(string creds, string idDocumento, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("LastLogDetailByIdDocAsync", customHeaders, cancellationToken, ("creds", creds), ("idDocumento", idDocumento));

        /// <summary>
        /// origen is an int and cantidad a double, both passed unchanged; no range check happens
        /// here.
        /// </summary>
        public Task<HttpOperationResponse<string>> AplicarObsequioWithHttpMessagesAsync(string creds, int origen, double idTransaccion, double cantidad, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("AplicarObsequio", customHeaders, cancellationToken, ("creds", creds), ("origen", origen), ("idTransaccion", idTransaccion), ("cantidad", cantidad));

        /// <summary>
        /// preview is sent as one more value beside porcentaje and modo; this method does not
        /// branch on it, so a preview and a real call differ here only in that value.
        /// </summary>
        public Task<HttpOperationResponse<string>> AplicarDescuentoEnPorcentajeWithHttpMessagesAsync(string creds, double idTercero, int origen, string registros, double porcentaje, int modo, bool preview, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("AplicarDescuentoEnPorcentaje", customHeaders, cancellationToken, ("creds", creds), ("idTercero", idTercero), ("origen", origen), ("registros", registros), ("porcentaje", porcentaje), ("modo", modo), ("preview", preview));

        /// <summary>
        /// creds is the Post body while origen and idDocumento follow as name/value tuples; in this
        /// class only SendDocToCustomer shares this body-plus-tuples shape.
        /// </summary>
        public Task<HttpOperationResponse<string>> TotalizarDocumentoWithHttpMessagesAsync(string creds, int origen, string idDocumento, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("TotalizarDocumento", creds, customHeaders, cancellationToken, ("origen", origen), ("idDocumento", idDocumento));

        /// <summary>
        /// docId and senderGuid go as tuples beside the creds body; the label here is docId, not
        /// idDocumento as in the other routes, and must stay so.
        /// </summary>
        public Task<HttpOperationResponse<string>> SendDocToCustomerWithHttpMessagesAsync(string creds, string docId, string senderGuid, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("SendDocToCustomer", creds, customHeaders, cancellationToken, ("docId", docId), ("senderGuid", senderGuid));

        /// <summary>
        /// Declared async so that it can await the typed Get&lt;object&gt; result and return it as
        /// the non-generic base type, since HttpOperationResponse&lt;T&gt; derives from
        /// HttpOperationResponse; the body is requested as object and then hidden from the caller.
        /// </summary>
        public async Task<HttpOperationResponse> VerificarDatosPorDefectoWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => await Get<object>("VerificarDatosPorDefecto", customHeaders, cancellationToken, ("creds", creds));
    }
}
