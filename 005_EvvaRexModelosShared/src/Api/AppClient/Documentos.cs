/*
 * Exposes eleven document calls of EvvaRexWebApiService behind IDocumentos, and unlike the other
 * groups, most carry their values in the query. Nine are GETs that send every argument, creds
 * included, as a named query pair. TotalizarDocumento and SendDocToCustomer instead POST creds as
 * the body and their other values as query pairs. Each returns the reply typed as string through
 * ApiOperations.
 */
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    /// <summary>
    /// Documentos operations of EvvaRexWebApiService, as DocumentosExtensions calls them.
    /// </summary>
    public interface IDocumentos
    {
        /// <summary>
        /// As in the other groups, the null and default values exist only on the interface. The
        /// Documentos methods must receive headers and token explicitly.
        /// </summary>
        Task<HttpOperationResponse<string>> GetPedidoAsyncWithHttpMessagesAsync(string creds, string idDocumento, double idTransaccion, int idUbicacion, string guid, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> DeleteItemDocumentoWithHttpMessagesAsync(string creds, string idDocumento, double idTransaccion, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> AdminComponentesVariablesProduccionWithHttpMessagesAsync(string creds, string compVariableInfo, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> AnularDocumentoWithHttpMessagesAsync(string creds, string idDocumento, string explicacion, int idUbicacion, string guid, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ImprimirDocumentoWithHttpMessagesAsync(string creds, string idDocumento, int printVersionOption, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> AdminCondicionesPedidoWithHttpMessagesAsync(string creds, string idDocumento, double idTransaccion, int idCondicion, int operation, int idGrupo, string descripcion, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ActualizarComensalesWithHttpMessagesAsync(string creds, int idUbicacion, int cantidadComensales, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ActualizarTiempoItemWithHttpMessagesAsync(string creds, double idTransaccion, int idTiempo, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> LastLogDetailByIdDocAsyncWithHttpMessagesAsync(string creds, string idDocumento, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> TotalizarDocumentoWithHttpMessagesAsync(string creds, int origen, string idDocumento, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> SendDocToCustomerWithHttpMessagesAsync(string creds, string docId, string senderGuid, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Routes, verbs and which value goes in the body are those of DocumentosController in
    /// EvvaRex.WebApi.Service.
    /// </summary>
    public class Documentos : ApiOperations, IDocumentos
    {
        /// <summary>
        /// Holds no state beyond the client kept by ApiOperations.
        /// </summary>
        public Documentos(EvvaRexWebApiService client) : base(client)
        {
        }

        /// <summary>
        /// The first item of each tuple is the query name that is sent. Because it is a literal,
        /// renaming a C# parameter does not change the request, while editing a literal does. The
        /// Async here is part of the route string.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetPedidoAsyncWithHttpMessagesAsync(string creds, string idDocumento, double idTransaccion, int idUbicacion, string guid, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetPedidoAsync", customHeaders, cancellationToken, ("creds", creds), ("idDocumento", idDocumento), ("idTransaccion", idTransaccion), ("idUbicacion", idUbicacion), ("guid", guid));

        /// <summary>
        /// Although named for a delete, this call goes as a GET. It has no body, only creds,
        /// idDocumento and idTransaccion in the query.
        /// </summary>
        public Task<HttpOperationResponse<string>> DeleteItemDocumentoWithHttpMessagesAsync(string creds, string idDocumento, double idTransaccion, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("DeleteItemDocumento", customHeaders, cancellationToken, ("creds", creds), ("idDocumento", idDocumento), ("idTransaccion", idTransaccion));

        /// <summary>
        /// compVariableInfo travels as a single query value, so whatever structure it holds goes in
        /// the query string rather than a body.
        /// </summary>
        public Task<HttpOperationResponse<string>> AdminComponentesVariablesProduccionWithHttpMessagesAsync(string creds, string compVariableInfo, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("AdminComponentesVariablesProduccion", customHeaders, cancellationToken, ("creds", creds), ("compVariableInfo", compVariableInfo));

        /// <summary>
        /// Sends five query pairs in parameter order, with explicacion, a string, carried as a
        /// query value. Compare CancelDoc in Docs, which posts a body instead.
        /// </summary>
        public Task<HttpOperationResponse<string>> AnularDocumentoWithHttpMessagesAsync(string creds, string idDocumento, string explicacion, int idUbicacion, string guid, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("AnularDocumento", customHeaders, cancellationToken, ("creds", creds), ("idDocumento", idDocumento), ("explicacion", explicacion), ("idUbicacion", idUbicacion), ("guid", guid));

        public Task<HttpOperationResponse<string>> ImprimirDocumentoWithHttpMessagesAsync(string creds, string idDocumento, int printVersionOption, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("ImprimirDocumento", customHeaders, cancellationToken, ("creds", creds), ("idDocumento", idDocumento), ("printVersionOption", printVersionOption));

        /// <summary>
        /// The longest query, with seven pairs, operation and idGrupo among them. All are passed
        /// through as given, with no range check here.
        /// </summary>
        public Task<HttpOperationResponse<string>> AdminCondicionesPedidoWithHttpMessagesAsync(string creds, string idDocumento, double idTransaccion, int idCondicion, int operation, int idGrupo, string descripcion, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("AdminCondicionesPedido", customHeaders, cancellationToken, ("creds", creds), ("idDocumento", idDocumento), ("idTransaccion", idTransaccion), ("idCondicion", idCondicion), ("operation", operation), ("idGrupo", idGrupo), ("descripcion", descripcion));

        /// <summary>
        /// Does not send idDocumento: only creds, idUbicacion and cantidadComensales make up the
        /// request.
        /// </summary>
        public Task<HttpOperationResponse<string>> ActualizarComensalesWithHttpMessagesAsync(string creds, int idUbicacion, int cantidadComensales, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("ActualizarComensales", customHeaders, cancellationToken, ("creds", creds), ("idUbicacion", idUbicacion), ("cantidadComensales", cantidadComensales));

        /// <summary>
        /// Identifies the line only by idTransaccion, without the idDocumento that
        /// DeleteItemDocumento also sends.
        /// </summary>
        public Task<HttpOperationResponse<string>> ActualizarTiempoItemWithHttpMessagesAsync(string creds, double idTransaccion, int idTiempo, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("ActualizarTiempoItem", customHeaders, cancellationToken, ("creds", creds), ("idTransaccion", idTransaccion), ("idTiempo", idTiempo));

        /// <summary>
        /// As with GetPedidoAsync, the Async belongs to the route literal and has to stay in the
        /// string.
        /// </summary>
        public Task<HttpOperationResponse<string>> LastLogDetailByIdDocAsyncWithHttpMessagesAsync(string creds, string idDocumento, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("LastLogDetailByIdDocAsync", customHeaders, cancellationToken, ("creds", creds), ("idDocumento", idDocumento));

        /// <summary>
        /// Mixed form: creds is the POST body, while origen and idDocumento go as query pairs
        /// through the params list of Post.
        /// </summary>
        public Task<HttpOperationResponse<string>> TotalizarDocumentoWithHttpMessagesAsync(string creds, int origen, string idDocumento, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("TotalizarDocumento", creds, customHeaders, cancellationToken, ("origen", origen), ("idDocumento", idDocumento));

        /// <summary>
        /// Same mixed form as TotalizarDocumento. The query names here are docId and senderGuid,
        /// which differ from the idDocumento and guid names used by the GET calls.
        /// </summary>
        public Task<HttpOperationResponse<string>> SendDocToCustomerWithHttpMessagesAsync(string creds, string docId, string senderGuid, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("SendDocToCustomer", creds, customHeaders, cancellationToken, ("docId", docId), ("senderGuid", senderGuid));
    }
}
