using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    /// <summary>
    /// Extension methods for Tesoreria.
    /// </summary>
    public static class TesoreriaExtensions
    {
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string GetCajaAsociada(this ITesoreria operations, string creds)
            {
                // Blocks the calling thread until the asynchronous call finishes; GetResult
                // rethrows the original exception rather than wrapping it in an
                // AggregateException, so callers catch the same exception types as with the async
                // form.
                return operations.GetCajaAsociadaAsync(creds).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetCajaAsociadaAsync(this ITesoreria operations, string creds, CancellationToken cancellationToken = default(CancellationToken))
            {
                // ConfigureAwait(false) keeps the continuation off the caller's synchronization
                // context, which is what lets the blocking wrappers above wait on this task
                // without deadlocking a UI or request thread. Passing null for the custom headers
                // sends only the headers the client itself adds.
                using (var _result = await operations.GetCajaAsociadaWithHttpMessagesAsync(creds, null, cancellationToken).ConfigureAwait(false))
                {
                    // The body is read before the using block disposes the response wrapper, so
                    // the returned string stays valid afterward; the headers and status code are
                    // not available to callers of this method.
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string TrasladarDocumentoPosACxc(this ITesoreria operations, string creds, string idDocumento, double idTercero, int diasVencimiento)
            {
                // Sync-over-async like the other blocking forms: the thread waits for the full
                // round trip, and no cancellation token can be given here.
                return operations.TrasladarDocumentoPosACxcAsync(creds, idDocumento, idTercero, diasVencimiento).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> TrasladarDocumentoPosACxcAsync(this ITesoreria operations, string creds, string idDocumento, double idTercero, int diasVencimiento, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The document id travels as a string while the third-party id is a double and the
                // due days an int, exactly as passed; no range check is made here, so zero or
                // negative day counts reach the service unchanged.
                using (var _result = await operations.TrasladarDocumentoPosACxcWithHttpMessagesAsync(creds, idDocumento, idTercero, diasVencimiento, null, cancellationToken).ConfigureAwait(false))
                {
                    // Only the string body is returned, so any result of the transfer has to be
                    // read from that text.
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string GetMediosPagoPOS(this ITesoreria operations, string genericModel)
            {
                // Waits on the asynchronous call and returns the same string body.
                return operations.GetMediosPagoPOSAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetMediosPagoPOSAsync(this ITesoreria operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
            {
                // genericModel is handed through as an already serialized string; its format is
                // whatever the service expects, and this method neither builds nor validates it.
                using (var _result = await operations.GetMediosPagoPOSWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string CreateCorteX(this ITesoreria operations, string genericModel)
            {
                // Blocking form of creating an interim closing report; if the wait is abandoned,
                // the request may already have reached the service.
                return operations.CreateCorteXAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> CreateCorteXAsync(this ITesoreria operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Same pattern as every call in this class: send, await without capturing the
                // context, return the body, dispose the response.
                using (var _result = await operations.CreateCorteXWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string ProcessCorteXDetail(this ITesoreria operations, string genericModel)
            {
                // Waits on the asynchronous call and returns the same string body.
                return operations.ProcessCorteXDetailAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> ProcessCorteXDetailAsync(this ITesoreria operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Passes genericModel unchanged; processing a closing report detail is done
                // entirely by the service.
                using (var _result = await operations.ProcessCorteXDetailWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string GetLast10CorteX(this ITesoreria operations, string genericModel)
            {
                // Waits on the asynchronous call; the number of reports returned is up to the
                // service, not enforced here.
                return operations.GetLast10CorteXAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetLast10CorteXAsync(this ITesoreria operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Returns the raw body string; callers must parse the list themselves.
                using (var _result = await operations.GetLast10CorteXWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string GetCorteXDetail(this ITesoreria operations, string genericModel)
            {
                // Waits on the asynchronous call and returns the same string body.
                return operations.GetCorteXDetailAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetCorteXDetailAsync(this ITesoreria operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.GetCorteXDetailWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string ImprimirCorteX(this ITesoreria operations, string genericModel)
            {
                // Waits on the asynchronous call; printing output comes back only as the string
                // body.
                return operations.ImprimirCorteXAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> ImprimirCorteXAsync(this ITesoreria operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.ImprimirCorteXWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string EditarCorteX(this ITesoreria operations, string genericModel)
            {
                // Blocking form of editing a closing report; exceptions from the service surface
                // unwrapped, as in the async form.
                return operations.EditarCorteXAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> EditarCorteXAsync(this ITesoreria operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.EditarCorteXWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

    }
}
