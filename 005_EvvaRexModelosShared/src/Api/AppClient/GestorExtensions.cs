namespace EvvaRex.Modelos.Shared.Api.AppClient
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

    /// <summary>
    /// Extension methods for Gestor.
    /// </summary>
    public static partial class GestorExtensions
    {
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            public static string WellCome(this IGestor operations, string creds)
            {
                // Blocks the calling thread until the call completes. GetAwaiter().GetResult()
                // rethrows the original exception rather than wrapping it in an
                // AggregateException, as Wait() or Result would.
                return operations.WellComeAsync(creds).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> WellComeAsync(this IGestor operations, string creds, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // ConfigureAwait(false) keeps the continuation off the caller's synchronization
                // context, which the blocking wrapper depends on. Null means no custom headers are
                // sent.
                using (var _result = await operations.WellComeWithHttpMessagesAsync(creds, null, cancellationToken).ConfigureAwait(false))
                {
                    // Body is already deserialized, so returning it is unaffected when the using
                    // block disposes the response and its HTTP messages.
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            public static string WellCome2(this IGestor operations, string creds)
            {
                // Same blocking pattern as WellCome. No cancellation token is passed, so this call
                // cannot be cancelled.
                return operations.WellCome2Async(creds).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> WellCome2Async(this IGestor operations, string creds, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Passes no custom headers. The response wrapper is disposed once Body has been
                // read.
                using (var _result = await operations.WellCome2WithHttpMessagesAsync(creds, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='number'>
            /// </param>
            public static int? TestService(this IGestor operations, int number)
            {
                // Blocks until the asynchronous call finishes. The result can be null, because the
                // service body is typed as int?.
                return operations.TestServiceAsync(number).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='number'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<int?> TestServiceAsync(this IGestor operations, int number, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Null means no custom headers. Cancellation is forwarded, so a cancelled token
                // ends the request with an OperationCanceledException.
                using (var _result = await operations.TestServiceWithHttpMessagesAsync(number, null, cancellationToken).ConfigureAwait(false))
                {
                    // Body may be null when the response carries no value. Callers must handle a
                    // null int?.
                    return _result.Body;
                }
            }
    }
}
