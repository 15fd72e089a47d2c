using System;
using Microsoft.Rest;

namespace EvvaRex.Common.API.AppClient
{
    /// <summary>
    /// Synchronous and asynchronous wrappers over IConfigValidations that return only the response
    /// body and dispose the HTTP response.
    /// </summary>
    public static class ConfigValidationsExtensions
    {
            /// <summary>
            /// Metodo de validacion de Face
            /// </summary>
            public static string ValidateFace(this IConfigValidations operations, string creds)
            {
                // Blocks the calling thread until the call finishes; GetResult rethrows the
                // original exception rather than an AggregateException.
                return ValidateFaceAsync(operations, creds).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Metodo de validacion de Face
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> ValidateFaceAsync(this IConfigValidations operations, string creds, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // ConfigureAwait(false) keeps the continuation off the caller's context, so the
                // blocking wrapper above does not deadlock on a UI thread. No custom headers are
                // sent.
                using (var _result = await operations.ValidateFaceWithHttpMessagesAsync(creds, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

    }
}
