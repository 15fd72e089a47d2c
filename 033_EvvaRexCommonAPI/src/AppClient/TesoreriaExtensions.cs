namespace EvvaRex.Common.API.AppClient
{
    using Microsoft.Rest;
    using EvvaRex.Modelos.Shared;
    using EvvaRex.Modelos.Shared.Contabilidad;
    using System;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Web;

    /// <summary>
    /// Extension methods for Tesoreria.
    /// </summary>
    public static class TesoreriaExtensions
    {
        /// <summary>
        /// Obtiene la caja asociada
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static string GetCajaAsociada(this ITesoreria operations, string creds)
        {
            // Blocks the calling thread until the request finishes. Because the async form never
            // resumes on the captured context, waiting here does not deadlock a UI or classic
            // ASP.NET thread. Exceptions are rethrown unwrapped, not inside an AggregateException.
            return operations.GetCajaAsociadaAsync(creds).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Obtiene la caja asociada
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<string> GetCajaAsociadaAsync(this ITesoreria operations, string creds, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Passes null for the custom headers, so the request carries only what the
            // WithHttpMessages call adds itself. The using block disposes the HTTP response once
            // Body has been read, and ConfigureAwait(false) keeps the continuation off the
            // caller's synchronization context.
            using (var _result = await operations.GetCajaAsociadaWithHttpMessagesAsync(creds, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Traslada un documento de pos a cuentas x cobrar
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static string TrasladarDocumentoPosACxc(this ITesoreria operations, string creds, string idDocumento, double idTercero, int diasVencimiento)
        {
            // Blocking form with no cancellation token, so the call cannot be cancelled.
            return operations.TrasladarDocumentoPosACxcAsync(creds, idDocumento, idTercero, diasVencimiento).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Traslada un documento de pos a cuentas x cobrar
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<string> TrasladarDocumentoPosACxcAsync(this ITesoreria operations, string creds, string idDocumento, double idTercero, int diasVencimiento, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The customer id travels as a double and the due period as whole days. Both are
            // passed through unchanged, with no range check here.
            using (var _result = await operations.TrasladarDocumentoPosACxcWithHttpMessagesAsync(creds, idDocumento, idTercero, diasVencimiento, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
    }
}
