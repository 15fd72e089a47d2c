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
    /// Extension methods for Hotel.
    /// </summary>
    public static partial class HotelExtensions
    {
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='jRegistro'>
            /// </param>
            /// <param name='guid'>
            /// </param>
            public static string GetCheckIn(this IHotel operations, string creds, string jRegistro, string guid)
            {
                // Blocking wrapper with no cancellation. Exceptions from the HTTP layer surface
                // unwrapped through GetResult().
                return operations.GetCheckInAsync(creds, jRegistro, guid).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='jRegistro'>
            /// </param>
            /// <param name='guid'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetCheckInAsync(this IHotel operations, string creds, string jRegistro, string guid, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // All three strings are forwarded unchanged, and no validation happens here. Null
                // selects no custom headers. ConfigureAwait(false) lets the blocking wrapper above
                // resume without the caller's context.
                using (var _result = await operations.GetCheckInWithHttpMessagesAsync(creds, jRegistro, guid, null, cancellationToken).ConfigureAwait(false))
                {
                    // The body string is read before the using block disposes the response, and it
                    // stays valid afterwards.
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idUbicacion'>
            /// </param>
            /// <param name='cancelarSolicitud'>
            /// </param>
            public static string SolicitarChekOut(this IHotel operations, string creds, int idUbicacion, bool? cancelarSolicitud = default(bool?))
            {
                // cancelarSolicitud defaults to null and is passed through as is. Whether null
                // differs from false is decided by the underlying operation, not here.
                return operations.SolicitarChekOutAsync(creds, idUbicacion, cancelarSolicitud).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idUbicacion'>
            /// </param>
            /// <param name='cancelarSolicitud'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> SolicitarChekOutAsync(this IHotel operations, string creds, int idUbicacion, bool? cancelarSolicitud = default(bool?), System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The nullable flag goes through unchanged, so this one method serves both a
                // check-out request and its cancellation. Null means no custom headers.
                using (var _result = await operations.SolicitarChekOutWithHttpMessagesAsync(creds, idUbicacion, cancelarSolicitud, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the deserialized body. Disposing the response afterwards does not
                    // affect the returned string.
                    return _result.Body;
                }
            }


            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// </param>
            public static string CheckOut(this IHotel operations, string genericModel)
            {
                // genericModel is one opaque string and the only input. No separate credentials
                // are passed, unlike the other operations.
                return operations.CheckOutAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> CheckOutAsync(this IHotel operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Forwards genericModel untouched with no custom headers. ConfigureAwait(false)
                // lets the blocking CheckOut wrapper complete without the caller's context.
                using (var _result = await operations.CheckOutWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    // Body is read before disposal. A null body returns null.
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            public static string CheckOutVencidos(this IHotel operations, string creds)
            {
                // Blocks the caller for the full duration of the service call, with no way to
                // cancel it.
                return operations.CheckOutVencidosAsync(creds).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> CheckOutVencidosAsync(this IHotel operations, string creds, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Only the credentials are sent. Cancelling the token aborts the wait on the HTTP
                // request with an OperationCanceledException.
                using (var _result = await operations.CheckOutVencidosWithHttpMessagesAsync(creds, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns whatever string the service produced. Disposing the response after
                    // this does not affect the value.
                    return _result.Body;
                }
            }
    }
}
