/*
 * Sends security requests to the web API by POST: each public method names a route, passes its
 * model as the body and one value as a query parameter, and returns the response body through
 * PostAsync.
 */
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Security;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.AppServices
{
    /// <summary>
    /// Security operations of EvvaRex.WebApi.Service used by AppServicesWebApiClient: the routes, and
    /// which value goes in the body or in the query, are those of its SecurityController.
    /// </summary>
    public class SecurityClient
    {
        private readonly HttpClient _HttpClient;

        public SecurityClient(HttpClient httpClient)
        {
            _HttpClient = httpClient;
        }

        /// <summary>
        /// The constructor leaves this unset, so it must hold an absolute URL before any call;
        /// PostAsync builds a new Uri from it on every request.
        /// </summary>
        public string BaseUrl { get; set; }

        public Task<AppServicesResponse> GetTicketForDocumentAsync(DocModel docModel, SecurityFlags flag, CancellationToken cancellationToken = default)
            => PostAsync<AppServicesResponse>("GetTicketForDocument", docModel, ("flag", flag), cancellationToken);

        public Task<string> SuperviseTicketAsync(AuthorizeRequest request, string creds, CancellationToken cancellationToken = default)
            => PostAsync<string>("SuperviseTicket", request, ("creds", creds), cancellationToken);

        private async Task<T> PostAsync<T>(string route, object body, (string, object) query, CancellationToken cancellationToken)
        {
            // The response wrapper is disposed as soon as its Body is read, so only the Body
            // outlives the call.
            using (var result = await RestCall.SendAsync<T>(_HttpClient, new System.Uri(BaseUrl), null, null, HttpMethod.Post, route, body, new[] { query }, null, cancellationToken).ConfigureAwait(false))
                return result.Body;
        }
    }
}
