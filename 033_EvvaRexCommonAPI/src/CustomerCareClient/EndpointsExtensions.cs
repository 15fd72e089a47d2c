using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;

namespace EvvaRex.Common.API.CustomerCareClient
{
    /// <summary>
    /// Extension methods for Endpoints.
    /// </summary>
    public static class EndpointsExtensions
    {
            /// <summary>
            /// Release Licence
            /// </summary>
            /// <remarks>
            /// This API call was created  Release Licence
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='endPointId'>
            /// Update update unique identification
            /// </param>
            /// <param name='endPointInfo'>
            /// Endpoint information
            /// </param>
            public static string ReleaseLicence(this IEndpoints operations, string endPointId, string endPointInfo)
            {
                // GetAwaiter().GetResult() blocks the thread and rethrows failures unwrapped, not
                // as an AggregateException.
                return operations.ReleaseLicenceAsync(endPointId, endPointInfo).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Release Licence
            /// </summary>
            /// <remarks>
            /// This API call was created  Release Licence
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='endPointId'>
            /// Update update unique identification
            /// </param>
            /// <param name='endPointInfo'>
            /// Endpoint information
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> ReleaseLicenceAsync(this IEndpoints operations, string endPointId, string endPointInfo, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Unlike the IAdminUpdates calls, this one takes no authorization token: only the
                // endpoint id and the info string are sent. ConfigureAwait(false) lets the
                // blocking ReleaseLicence wrapper wait on this task without deadlocking on a
                // captured context. The body is read before the response is disposed.
                using (var _result = await operations.ReleaseLicenceWithHttpMessagesAsync(endPointId, endPointInfo, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Change endpoin name
            /// </summary>
            /// <remarks>
            /// This API call was created  Change endpoin name
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='endPointId'>
            /// Update update unique endpointId
            /// </param>
            /// <param name='endPointInfo'>
            /// Endpoint info
            /// </param>
            public static string ChangeEndPointName(this IEndpoints operations, string endPointId, string endPointInfo)
            {
                // Blocking wrapper; the argument order must match ChangeEndPointNameAsync.
                return operations.ChangeEndPointNameAsync(endPointId, endPointInfo).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Change endpoin name
            /// </summary>
            /// <remarks>
            /// This API call was created  Change endpoin name
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='endPointId'>
            /// Update update unique endpointId
            /// </param>
            /// <param name='endPointInfo'>
            /// Endpoint info
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> ChangeEndPointNameAsync(this IEndpoints operations, string endPointId, string endPointInfo, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Same shape as ReleaseLicenceAsync: the endpoint id comes first, then the info
                // string. Both are strings, so swapping them still compiles. The response is
                // disposed after its body has been read.
                using (var _result = await operations.ChangeEndPointNameWithHttpMessagesAsync(endPointId, endPointInfo, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }
    }
}
