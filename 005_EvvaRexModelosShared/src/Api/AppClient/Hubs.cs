/*
 * Wraps the Hubs test operations. Each one is a POST through the inherited Post helper with a null
 * body and a response that carries no typed content.
 */
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    /// <summary>
    /// Hubs operations of EvvaRexWebApiService, as HubsExtensions calls them.
    /// </summary>
    public interface IHubs
    {
        /// <summary>
        /// All three operations return the non-generic HttpOperationResponse, so callers can
        /// inspect only the status and headers.
        /// </summary>
        Task<HttpOperationResponse> TestPrintHubServicesWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse> TestPrintHubServicesNotificacionesWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse> TestPrintDocumentFromServiceWithHttpMessagesAsync(string creds, string docId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Routes, verbs and which value goes in the body are those of HubsController in EvvaRex.WebApi.Service.
    /// </summary>
    public class Hubs : ApiOperations, IHubs
    {
        public Hubs(EvvaRexWebApiService client) : base(client)
        {
        }

        /// <summary>
        /// Awaiting lets the HttpOperationResponse&lt;object&gt; produced by Post&lt;object&gt;
        /// convert to its base type. Task&lt;T&gt; is not covariant, so a direct return would not
        /// compile.
        /// </summary>
        public async Task<HttpOperationResponse> TestPrintHubServicesWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => await Post<object>("TestPrintHubServices", null, customHeaders, cancellationToken);

        public async Task<HttpOperationResponse> TestPrintHubServicesNotificacionesWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => await Post<object>("TestPrintHubServicesNotificaciones", null, customHeaders, cancellationToken);

        /// <summary>
        /// creds and docId go as named values, and the body stays null even though the call is a
        /// POST.
        /// </summary>
        public async Task<HttpOperationResponse> TestPrintDocumentFromServiceWithHttpMessagesAsync(string creds, string docId, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => await Post<object>("TestPrintDocumentFromService", null, customHeaders, cancellationToken, ("creds", creds), ("docId", docId));
    }
}
