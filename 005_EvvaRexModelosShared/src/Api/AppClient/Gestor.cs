/*
 * Wraps the Gestor operation group. Two methods POST the creds string as the body and return a
 * string, and one uses GET and returns a nullable integer. Each method forwards the route string,
 * headers and token to a helper inherited from ApiOperations.
 */
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    /// <summary>
    /// Gestor operations of EvvaRexWebApiService, as GestorExtensions calls them.
    /// </summary>
    public interface IGestor
    {
        Task<HttpOperationResponse<string>> WellComeWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> WellCome2WithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<int?>> TestServiceWithHttpMessagesAsync(int number, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Routes, verbs and which value goes in the body are those of GestorController in
    /// EvvaRex.WebApi.Service.
    /// </summary>
    public class Gestor : ApiOperations, IGestor
    {
        public Gestor(EvvaRexWebApiService client) : base(client)
        {
        }

        /// <summary>
        /// WellCome and WellCome2 differ only in the route string they pass.
        /// </summary>
        public Task<HttpOperationResponse<string>> WellComeWithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("WellCome", creds, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> WellCome2WithHttpMessagesAsync(string creds, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("WellCome2", creds, customHeaders, cancellationToken);

        /// <summary>
        /// This is the only GET and the only non-string result in the group. number goes as a named
        /// value and the response is typed int?, so callers must handle a null body.
        /// </summary>
        public Task<HttpOperationResponse<int?>> TestServiceWithHttpMessagesAsync(int number, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<int?>("TestService", customHeaders, cancellationToken, ("number", number));
    }
}
