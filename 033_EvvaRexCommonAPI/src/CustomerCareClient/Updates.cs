/*
 * Update client operations. CheckForUpdate, GetUpdate and GetNexStage go through the shared Get
 * helper, with their arguments as named pairs for the query. DeleteUpdate and PushUpdate post the
 * updateInfo text as the body through Post. Each method returns the HTTP response with its typed
 * body. The defaults for headers and token exist only on IUpdates, so a caller holding an Updates
 * must pass all arguments.
 */
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Common.API.CustomerCareClient
{
    /// <summary>
    /// Updates operations of the customer care service, as UpdatesExtensions calls them.
    /// </summary>
    public interface IUpdates
    {
        Task<HttpOperationResponse<string>> CheckForUpdateWithHttpMessagesAsync(string userId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> DeleteUpdateWithHttpMessagesAsync(string updateInfo, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> GetUpdateWithHttpMessagesAsync(string updateId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> PushUpdateWithHttpMessagesAsync(string updateInfo, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// The result is typed int?, so the response can carry no stage as null instead of a
        /// number.
        /// </summary>
        Task<HttpOperationResponse<int?>> GetNexStageWithHttpMessagesAsync(string updateId, int actualStage, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Route = operation name. The serialized updateInfo goes by POST as the body; the others by GET,
    /// every argument in the query.
    /// </summary>
    public class Updates : CustomerCareOperations, IUpdates
    {
        public Updates(EvvaRexCustomerCare client) : base(client)
        {
        }

        /// <summary>
        /// The user id is the only query pair, and it is passed on as given.
        /// </summary>
        public Task<HttpOperationResponse<string>> CheckForUpdateWithHttpMessagesAsync(string userId, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("CheckForUpdate", customHeaders, cancellationToken, ("userId", userId));

        /// <summary>
        /// Deleting sends the whole updateInfo as a POST body, like PushUpdate, rather than an id
        /// in the query as GetUpdate does.
        /// </summary>
        public Task<HttpOperationResponse<string>> DeleteUpdateWithHttpMessagesAsync(string updateInfo, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("DeleteUpdate", updateInfo, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<string>> GetUpdateWithHttpMessagesAsync(string updateId, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<string>("GetUpdate", customHeaders, cancellationToken, ("updateId", updateId));

        public Task<HttpOperationResponse<string>> PushUpdateWithHttpMessagesAsync(string updateInfo, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("PushUpdate", updateInfo, customHeaders, cancellationToken);

        /// <summary>
        /// Passes two named pairs for the query: the update id as text and the current stage as an
        /// int. For example, updateId "u1" and actualStage 2 give the pairs ("updateId", "u1") and
        /// ("actualStage", 2).
        /// </summary>
        public Task<HttpOperationResponse<int?>> GetNexStageWithHttpMessagesAsync(string updateId, int actualStage, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Get<int?>("GetNexStage", customHeaders, cancellationToken, ("updateId", updateId), ("actualStage", actualStage));
    }
}
