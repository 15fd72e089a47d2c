namespace EvvaRex.Common.API.CustomerCareClient
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Static extension class; every sync/async pair forwards to the matching IReports
    /// ...WithHttpMessagesAsync call with no custom headers (null) and returns only the reply body
    /// as text.
    /// </summary>
    public static class ReportsExtensions
    {
                /// <param name='operations'>
                /// The operations group for this extension method.
                /// </param>
                public static string UpdateReport(this IReports operations, string model)
        {
            // Blocks the calling thread until the async call completes; GetAwaiter().GetResult()
            // rethrows the original exception rather than wrapping it in an AggregateException.
            return operations.UpdateReportAsync(model).GetAwaiter().GetResult();
        }

                /// <param name='operations'>
                /// The operations group for this extension method.
                /// </param>
                /// <param name='cancellationToken'>
                /// The cancellation token.
                /// </param>
                public static async Task<string> UpdateReportAsync(this IReports operations, string model, CancellationToken cancellationToken = default(CancellationToken))
        {
            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context, so the blocking wrappers do not deadlock on a UI or request context.
            using (var _result = await operations.UpdateReportWithHttpMessagesAsync(model, null, cancellationToken).ConfigureAwait(false))
            {
                // The using block disposes the response wrapper once the body string has been
                // read, so only the string outlives this call.
                return _result.Body;
            }
        }

                /// <param name='operations'>
                /// The operations group for this extension method.
                /// </param>
                public static string GetReport(this IReports operations, string model)
        {
            // Same blocking pattern as UpdateReport; no cancellation token can be passed here, so
            // the call runs until the service answers or fails.
            return operations.GetReportAsync(model).GetAwaiter().GetResult();
        }

                /// <param name='operations'>
                /// The operations group for this extension method.
                /// </param>
                /// <param name='cancellationToken'>
                /// The cancellation token.
                /// </param>
                public static async Task<string> GetReportAsync(this IReports operations, string model, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetReportWithHttpMessagesAsync(model, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

                /// <summary>
                /// Gets Updates.
                /// </summary>
                /// <remarks>
                /// Gets Updates.
                /// </remarks>
                /// <param name='operations'>
                /// The operations group for this extension method.
                /// </param>
                public static string GetUpdatedReports(this IReports operations, string model)
        {
            // Blocking form of GetUpdatedReportsAsync; exceptions surface unwrapped.
            return operations.GetUpdatedReportsAsync(model).GetAwaiter().GetResult();
        }

                /// <summary>
                /// Gets Updates.
                /// </summary>
                /// <remarks>
                /// Gets Updates.
                /// </remarks>
                /// <param name='operations'>
                /// The operations group for this extension method.
                /// </param>
                /// <param name='cancellationToken'>
                /// The cancellation token.
                /// </param>
                public static async Task<string> GetUpdatedReportsAsync(this IReports operations, string model, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetUpdatedReportsWithHttpMessagesAsync(model, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

    }
}
