/*
 * Wraps two IFACEHelper HTTP operations so callers get only the response body string. Each async
 * method awaits its matching WithHttpMessages call, disposes the returned response wrapper and
 * returns its Body. Each synchronous method blocks on its async twin.
 */
namespace EvvaRex.Common.API.CustomerCareClient
{
    using System;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;
    using Microsoft.Rest;
    using Microsoft.Rest.Serialization;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using EvvaRex.Common.API.CustomerCareClient;

    public static class FACEHelperExtensions
    {
            public static string DocGenerated(this IFACEHelper operations, string creds, double id, string acuseInfo)
            {
                // Blocks the calling thread until the request finishes. Exceptions surface
                // directly rather than wrapped in an AggregateException.
                return operations.DocGeneratedAsync(creds, id, acuseInfo).GetAwaiter().GetResult();
            }

            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> DocGeneratedAsync(this IFACEHelper operations, string creds, double id, string acuseInfo, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // ConfigureAwait(false) keeps the continuation off the caller's context, so the
                // blocking wrapper does not deadlock on a single-threaded context. Null fills the
                // argument before the token.
                using (var _result = await operations.DocGeneratedWithHttpMessagesAsync(creds, id, acuseInfo, null, cancellationToken).ConfigureAwait(false))
                {
                    // Body is read before the using block disposes the wrapper.
                    return _result.Body;
                }
            }

            public static string DocAcused(this IFACEHelper operations, string creds, string uuid, bool accepted, bool rejected, string comments)
            {
                // Uses the same blocking pattern as DocGenerated.
                return operations.DocAcusedAsync(creds, uuid, accepted, rejected, comments).GetAwaiter().GetResult();
            }

            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> DocAcusedAsync(this IFACEHelper operations, string creds, string uuid, bool accepted, bool rejected, string comments, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Both flags are forwarded as given; nothing here checks that only one of them is
                // true.
                using (var _result = await operations.DocAcusedWithHttpMessagesAsync(creds, uuid, accepted, rejected, comments, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }
    }
}
