using System;
using Microsoft.Rest;

namespace EvvaRex.Common.API.AppClient
{
    /// <summary>
    /// Extension wrappers over IDevices; each operation has a blocking form and a cancellable async
    /// form that returns the body string.
    /// </summary>
    public static class DevicesExtensions
    {
            /// <summary>
            /// Metodo para obtener las impresoras disponibles en el dispositivo
            /// </summary>
            public static string GetPrinters(this IDevices operations, string creds)
            {
                // Blocks until the async call completes; exceptions surface unwrapped through
                // GetResult.
                return GetPrintersAsync(operations, creds).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Metodo para obtener las impresoras disponibles en el dispositivo
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetPrintersAsync(this IDevices operations, string creds, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The response is disposed when the using block exits, so only the body string may
                // escape it. Custom headers are always null.
                using (var _result = await operations.GetPrintersWithHttpMessagesAsync(creds, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='creds'>
            /// Credenciales
            /// </param>
            public static string OpenCashDrawer(this IDevices operations, string creds)
            {
                // Blocking form; the sync call is not cancellable and waits as long as the HTTP
                // request does.
                return OpenCashDrawerAsync(operations, creds).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// Credenciales
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> OpenCashDrawerAsync(this IDevices operations, string creds, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // ConfigureAwait(false) lets the blocking wrapper run without deadlocking on a
                // captured synchronization context.
                using (var _result = await operations.OpenCashDrawerWithHttpMessagesAsync(creds, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

    }
}
