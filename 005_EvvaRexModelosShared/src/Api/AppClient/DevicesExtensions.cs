namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    using Microsoft.Rest;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Extensions for Devices.
    /// </summary>
    public static class DevicesExtensions
    {
        /// <summary>
        /// Get the list of printers in the node
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static string GetPrinters(this IDevices operations, string creds)
        {
            // Blocks the calling thread until the asynchronous call completes.
            // GetAwaiter().GetResult() rethrows the original exception rather than wrapping it in
            // an AggregateException.
            return operations.GetPrintersAsync(creds).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Get the list of printers in the node
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<string> GetPrintersAsync(this IDevices operations, string creds, CancellationToken cancellationToken = default)
        {
            // Passes null for custom headers, so only the client's default headers are sent.
            // ConfigureAwait(false) avoids resuming on the captured context, which keeps the
            // blocking wrapper from deadlocking on a single-threaded context.
            using (var _result = await operations.GetPrintersWithHttpMessagesAsync(creds, null, cancellationToken).ConfigureAwait(false))
            {
                // Only the body is returned. Disposing the result releases the underlying HTTP
                // request and response, so the status code and headers are not available to the
                // caller.
                return _result.Body;
            }
        }

        /// <summary>
        /// recupera la url para consultar el datafono
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// Object with ids
        /// </param>
        public static string GetDatafonoById(this IDevices operations, string genericModel)
        {
            // Blocks like GetPrinters and rethrows the original exception unwrapped.
            return operations.GetDatafonoByIdAsync(genericModel).GetAwaiter().GetResult();
        }

        /// <summary>
        /// recupera la url para consultar el datafono
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// Object with ids
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<string> GetDatafonoByIdAsync(this IDevices operations, string genericModel, CancellationToken cancellationToken = default)
        {
            using (var _result = await operations.GetDatafonoByIdWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
    }
}
