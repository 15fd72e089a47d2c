/*
 * Sends the security requests of the service client, and all eight operations have the same shape.
 * Each posts one caller-built genericModel string in the body, under a route equal to the method
 * name without the WithHttpMessagesAsync suffix, and adds no key-value pairs. Because all inputs
 * travel inside that string, any change to what a request carries happens in the caller's model,
 * not here. The class keeps no state, so each call is an independent request whose Post task is
 * returned unchanged.
 */
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    /// <summary>
    /// Security operations of EvvaRexWebApiService, as SecurityExtensions calls them.
    /// </summary>
    public interface ISecurity
    {
        /// <summary>
        /// The null-headers and default-token defaults exist only on this interface, so calls
        /// through a Security reference must supply both.
        /// </summary>
        Task<HttpOperationResponse<string>> TestServicesWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetAuthorizeRequestWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetTicketStatusWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> SuperviseAuthorizeRequestWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> CloseAuthorizeRequestWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> UpdateActivitiesLogWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetSecurityContextWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> TryAuthorizeWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Routes, verbs and which value goes in the body are those of SecurityController in
    /// EvvaRex.WebApi.Service.
    /// </summary>
    public class Security : ApiOperations, ISecurity
    {
        /// <summary>
        /// Hands the client to ApiOperations and stores nothing else.
        /// </summary>
        public Security(EvvaRexWebApiService client) : base(client)
        {
        }

        /// <summary>
        /// The Post task is returned without await, so a synchronous throw in Post surfaces at the
        /// call itself rather than inside the task.
        /// </summary>
        public Task<HttpOperationResponse<string>> TestServicesWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("TestServices", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// GetAuthorizeRequest, GetTicketStatus, SuperviseAuthorizeRequest and
        /// CloseAuthorizeRequest differ here only by route. Nothing in this class links them or
        /// enforces an order among them.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetAuthorizeRequestWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetAuthorizeRequest", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetTicketStatusWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetTicketStatus", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> SuperviseAuthorizeRequestWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("SuperviseAuthorizeRequest", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> CloseAuthorizeRequestWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("CloseAuthorizeRequest", genericModel, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> UpdateActivitiesLogWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("UpdateActivitiesLog", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// Like every method here, it yields the reply as the string body of the
        /// HttpOperationResponse, and reading that string is left to the caller.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetSecurityContextWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("GetSecurityContext", genericModel, customHeaders, cancellationToken);

        /// <summary>
        /// TryAuthorize posts under its own route, separate from GetAuthorizeRequest. The two share
        /// nothing beyond the inherited Post.
        /// </summary>
        public Task<HttpOperationResponse<string>> TryAuthorizeWithHttpMessagesAsync(string genericModel, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("TryAuthorize", genericModel, customHeaders, cancellationToken);
    }
}
