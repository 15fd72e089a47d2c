using Microsoft.Rest;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    /// <summary>
    /// Extension methods for Config.
    /// </summary>
    public static class ConfigExtensions
    {
        /// <param name="operations">
        /// The operations group for this extension method.
        /// </param>
        public static string GetPosConfig(this IConfig operations, string genericModel)
        {
            // Blocks the calling thread until the request finishes. GetResult rethrows the
            // original exception rather than wrapping it in an AggregateException.
            return operations.GetPosConfigAsync(genericModel).GetAwaiter().GetResult();
        }

        /// <param name="operations">
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<string> GetPosConfigAsync(this IConfig operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
        {
            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context, so the blocking wrapper above can wait on this task without deadlocking a
            // UI or request thread. The null passes no custom headers.
            using (var _result = await operations.GetPosConfigWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
            {
                // The body is already read into a string, so it stays valid after the using block
                // disposes the response and its HTTP messages.
                return _result.Body;
            }
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static string UpdatePosConfig(this IConfig operations, string genericModel)
        {
            // Blocks like GetPosConfig; only the asynchronous form accepts a cancellation token.
            return operations.UpdatePosConfigAsync(genericModel).GetAwaiter().GetResult();
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<string> UpdatePosConfigAsync(this IConfig operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Disposing the result releases the underlying HTTP request and response once the body
            // is taken.
            using (var _result = await operations.UpdatePosConfigWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static string GetPosPrintingInfo(this IConfig operations, string genericModel)
        {
            // Blocks until the printing settings arrive, and surfaces failures as their original
            // exception.
            return operations.GetPosPrintingInfoAsync(genericModel).GetAwaiter().GetResult();
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<string> GetPosPrintingInfoAsync(this IConfig operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
        {
            // No custom headers are sent; the caller's token can cancel the request.
            using (var _result = await operations.GetPosPrintingInfoWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static string CleanCache(this IConfig operations, string genericModel)
        {
            // Blocks until the server confirms the cache clear and returns its text reply.
            return operations.CleanCacheAsync(genericModel).GetAwaiter().GetResult();
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<string> CleanCacheAsync(this IConfig operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The response is disposed after the body is read, as in the other calls.
            using (var _result = await operations.CleanCacheWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
    }
}
