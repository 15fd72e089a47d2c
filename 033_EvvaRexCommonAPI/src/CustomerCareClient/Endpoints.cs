/*
 * Declares and implements the two endpoint operations of the customer care service; both go
 * through the inherited Post helper with the same argument layout, so they differ solely in their
 * route string.
 */
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Common.API.CustomerCareClient
{
    /// <summary>
    /// Endpoints operations of the customer care service, as EndpointsExtensions calls them.
    /// </summary>
    public interface IEndpoints
    {
        /// <summary>
        /// Defaults for customHeaders and cancellationToken apply only when calling through
        /// IEndpoints.
        /// </summary>
        Task<HttpOperationResponse<string>> ReleaseLicenceWithHttpMessagesAsync(string endPointId, string endPointInfo, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
        Task<HttpOperationResponse<string>> ChangeEndPointNameWithHttpMessagesAsync(string endPointId, string endPointInfo, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Route = operation name; the serialized endPointInfo goes by POST as the body, endPointId in the query.
    /// </summary>
    public class Endpoints : CustomerCareOperations, IEndpoints
    {
        /// <summary>
        /// The client goes to CustomerCareOperations, which keeps it.
        /// </summary>
        public Endpoints(EvvaRexCustomerCare client) : base(client)
        {
        }

        /// <summary>
        /// ReleaseLicence and ChangeEndPointName take the same argument types in the same order,
        /// and both ids are strings, so passing endPointId and endPointInfo swapped still compiles.
        /// </summary>
        public Task<HttpOperationResponse<string>> ReleaseLicenceWithHttpMessagesAsync(string endPointId, string endPointInfo, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("ReleaseLicence", endPointInfo, customHeaders, cancellationToken, ("endPointId", endPointId));

        public Task<HttpOperationResponse<string>> ChangeEndPointNameWithHttpMessagesAsync(string endPointId, string endPointInfo, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
            => Post<string>("ChangeEndPointName", endPointInfo, customHeaders, cancellationToken, ("endPointId", endPointId));
    }
}
