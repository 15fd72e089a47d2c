namespace EvvaRex.Common.API.AppClient
{
    using Models;
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Threading;
    using System.Threading.Tasks;

    public static partial class UbicacionesExtensions
    {
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string GetGruposByType(this IUbicaciones operations, string creds, string type)
            {
                // Blocks the calling thread until the request completes by waiting on the async
                // version. On a thread with a single-threaded synchronization context, the
                // ConfigureAwait(false) inside the async method is what keeps this wait from
                // deadlocking. Any failure surfaces as the original exception rather than an
                // AggregateException, because GetAwaiter().GetResult() unwraps it.
                return operations.GetGruposByTypeAsync(creds, type).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetGruposByTypeAsync(this IUbicaciones operations, string creds, string type, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Passes null for the custom headers, so only the headers the underlying operation
                // adds itself are sent. ConfigureAwait(false) lets the continuation run off the
                // caller's context, which the synchronous wrapper depends on. The using block
                // disposes the response wrapper and its HTTP request and response once the body
                // has been read.
                using (var _result = await operations.GetGruposByTypeWithHttpMessagesAsync(creds, type, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the raw response body as a string, not a deserialized model, so
                    // callers must parse it themselves. The body is read before the using block
                    // disposes the response, and a string stays valid after disposal.
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string GetMesaById(this IUbicaciones operations, string creds, int id)
            {
                // Synchronous form of GetMesaByIdAsync. Like every wrapper in this class, it
                // blocks the calling thread until the response arrives and rethrows the request's
                // exception unwrapped.
                return operations.GetMesaByIdAsync(creds, id).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetMesaByIdAsync(this IUbicaciones operations, string creds, int id, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The id is forwarded unchanged. No range check is made on the client, so zero or
                // negative values are left to the service to handle.
                using (var _result = await operations.GetMesaByIdWithHttpMessagesAsync(creds, id, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string GetMesasByType(this IUbicaciones operations, string creds, string type)
            {
                return operations.GetMesasByTypeAsync(creds, type).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetMesasByTypeAsync(this IUbicaciones operations, string creds, string type, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.GetMesasByTypeWithHttpMessagesAsync(creds, type, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string GetMesasByTypeGroup(this IUbicaciones operations, string creds, string type, int idUbicacion)
            {
                // Takes both a type string and a location id, narrowing the result compared with
                // GetMesasByType.
                return operations.GetMesasByTypeGroupAsync(creds, type, idUbicacion).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetMesasByTypeGroupAsync(this IUbicaciones operations, string creds, string type, int idUbicacion, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.GetMesasByTypeGroupWithHttpMessagesAsync(creds, type, idUbicacion, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string GetDetalleMesaAsync(this IUbicaciones operations, string creds, int idMesa)
            {
                // The name ends in "Async" yet this method is synchronous and returns a string,
                // while the awaitable form is GetDetalleMesaAsyncAsync. Callers should not await
                // this one.
                return operations.GetDetalleMesaAsyncAsync(creds, idMesa).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetDetalleMesaAsyncAsync(this IUbicaciones operations, string creds, int idMesa, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The underlying operation keeps the "Async" suffix as part of its base name,
                // which is why the suffix appears twice here.
                using (var _result = await operations.GetDetalleMesaAsyncWithHttpMessagesAsync(creds, idMesa, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string ReleaseLock(this IUbicaciones operations, string creds, int idUbicacion, string guid, bool forzar)
            {
                // When forzar is true, the flag goes to the service together with the guid. What
                // the service does with it is decided there and not in this client.
                return operations.ReleaseLockAsync(creds, idUbicacion, guid, forzar).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> ReleaseLockAsync(this IUbicaciones operations, string creds, int idUbicacion, string guid, bool forzar, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The guid identifies the lock holder, and it should be the same value that was
                // passed to GetLock for this idUbicacion.
                using (var _result = await operations.ReleaseLockWithHttpMessagesAsync(creds, idUbicacion, guid, forzar, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string ReleaseLocksByUser(this IUbicaciones operations, string creds)
            {
                // Takes only the credentials and no location or guid, so the service picks which
                // locks to release from creds alone.
                return operations.ReleaseLocksByUserAsync(creds).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> ReleaseLocksByUserAsync(this IUbicaciones operations, string creds, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.ReleaseLocksByUserWithHttpMessagesAsync(creds, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string GetLock(this IUbicaciones operations, string creds, int idUbicacion, string guid)
            {
                // The guid chosen here is the token that ReleaseLock must later send back for the
                // same idUbicacion.
                return operations.GetLockAsync(creds, idUbicacion, guid).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetLockAsync(this IUbicaciones operations, string creds, int idUbicacion, string guid, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.GetLockWithHttpMessagesAsync(creds, idUbicacion, guid, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string InfoPrefactura(this IUbicaciones operations, string creds, int idUbicacion)
            {
                return operations.InfoPrefacturaAsync(creds, idUbicacion).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> InfoPrefacturaAsync(this IUbicaciones operations, string creds, int idUbicacion, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.InfoPrefacturaWithHttpMessagesAsync(creds, idUbicacion, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string FacturarUbicacion(this IUbicaciones operations, string creds, int idUbicacion, double idTercero, double valorPropina)
            {
                // idTercero is passed as a double, not an int, so very large ids keep the same
                // type the service signature declares. valorPropina is also a double, which means
                // binary rounding can apply to the tip amount.
                return operations.FacturarUbicacionAsync(creds, idUbicacion, idTercero, valorPropina).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> FacturarUbicacionAsync(this IUbicaciones operations, string creds, int idUbicacion, double idTercero, double valorPropina, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.FacturarUbicacionWithHttpMessagesAsync(creds, idUbicacion, idTercero, valorPropina, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string RecaudarUbicacion(this IUbicaciones operations, string creds, int idUbicacion, string movCaja)
            {
                // movCaja is sent as an opaque string, and this client does not inspect its
                // format.
                return operations.RecaudarUbicacionAsync(creds, idUbicacion, movCaja).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> RecaudarUbicacionAsync(this IUbicaciones operations, string creds, int idUbicacion, string movCaja, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.RecaudarUbicacionWithHttpMessagesAsync(creds, idUbicacion, movCaja, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string TrasladarAutoServicioCxC(this IUbicaciones operations, string creds, int idAutoservicio, double idTerceroCxC, int diasVencimiento, decimal propina)
            {
                // The tip is a decimal here, while FacturarUbicacion takes it as a double, so the
                // two operations can disagree on how an amount is rounded. diasVencimiento is sent
                // as given, with no check on the client.
                return operations.TrasladarAutoServicioCxCAsync(creds, idAutoservicio, idTerceroCxC, diasVencimiento, propina).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> TrasladarAutoServicioCxCAsync(this IUbicaciones operations, string creds, int idAutoservicio, double idTerceroCxC, int diasVencimiento, decimal propina, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.TrasladarAutoServicioCxCWithHttpMessagesAsync(creds, idAutoservicio, idTerceroCxC, diasVencimiento, propina, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string TrasladarCxC(this IUbicaciones operations, string creds, int idUbicacion, string idDocumento, double idTercero, int diasVencimiento, decimal propina)
            {
                // Differs from TrasladarAutoServicioCxC by needing both a location and a document
                // id, and it also sends propina as a decimal.
                return operations.TrasladarCxCAsync(creds, idUbicacion, idDocumento, idTercero, diasVencimiento, propina).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> TrasladarCxCAsync(this IUbicaciones operations, string creds, int idUbicacion, string idDocumento, double idTercero, int diasVencimiento, decimal propina, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.TrasladarCxCWithHttpMessagesAsync(creds, idUbicacion, idDocumento, idTercero, diasVencimiento, propina, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string AnularFacturaUbicacion(this IUbicaciones operations, string creds, int idUbicacion, string motivo)
            {
                // The motivo text is forwarded unchanged, so whether an empty or null reason is
                // accepted depends on the service.
                return operations.AnularFacturaUbicacionAsync(creds, idUbicacion, motivo).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> AnularFacturaUbicacionAsync(this IUbicaciones operations, string creds, int idUbicacion, string motivo, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.AnularFacturaUbicacionWithHttpMessagesAsync(creds, idUbicacion, motivo, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string GetTransicionesEstado(this IUbicaciones operations, string creds, int idUbicacion)
            {
                return operations.GetTransicionesEstadoAsync(creds, idUbicacion).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetTransicionesEstadoAsync(this IUbicaciones operations, string creds, int idUbicacion, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.GetTransicionesEstadoWithHttpMessagesAsync(creds, idUbicacion, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string UpdateEstado(this IUbicaciones operations, string creds, int idUbicacion, int idTagNuevoestado)
            {
                // idTagNuevoestado is sent as given. GetTransicionesEstado returns the states the
                // location can move to, and callers can consult it first.
                return operations.UpdateEstadoAsync(creds, idUbicacion, idTagNuevoestado).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> UpdateEstadoAsync(this IUbicaciones operations, string creds, int idUbicacion, int idTagNuevoestado, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.UpdateEstadoWithHttpMessagesAsync(creds, idUbicacion, idTagNuevoestado, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string TrasladarUbicacionAsync(this IUbicaciones operations, string creds, int idUbicacionOrigen, int idUbicacionDestino, string nuevoUsuario)
            {
                // Synchronous despite the "Async" suffix, and its awaitable form is
                // TrasladarUbicacionAsyncAsync. It moves from idUbicacionOrigen to
                // idUbicacionDestino on behalf of nuevoUsuario.
                return operations.TrasladarUbicacionAsyncAsync(creds, idUbicacionOrigen, idUbicacionDestino, nuevoUsuario).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> TrasladarUbicacionAsyncAsync(this IUbicaciones operations, string creds, int idUbicacionOrigen, int idUbicacionDestino, string nuevoUsuario, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The argument order is origin first, then destination, then user. Swapping the
                // two int ids would compile without error but would move the location in the
                // opposite direction.
                using (var _result = await operations.TrasladarUbicacionAsyncWithHttpMessagesAsync(creds, idUbicacionOrigen, idUbicacionDestino, nuevoUsuario, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string RepararUbicacion(this IUbicaciones operations, string creds, int idUbicacion)
            {
                return operations.RepararUbicacionAsync(creds, idUbicacion).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> RepararUbicacionAsync(this IUbicaciones operations, string creds, int idUbicacion, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.RepararUbicacionWithHttpMessagesAsync(creds, idUbicacion, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string SolicitarTurnoAutoservicio(this IUbicaciones operations, string creds)
            {
                // Takes only credentials, so each call asks the service for a new turn and no
                // client-side id ties repeated calls together.
                return operations.SolicitarTurnoAutoservicioAsync(creds).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> SolicitarTurnoAutoservicioAsync(this IUbicaciones operations, string creds, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.SolicitarTurnoAutoservicioWithHttpMessagesAsync(creds, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string SolicitarDomicilio(this IUbicaciones operations, string creds, double idTercero)
            {
                // idTercero is a double here as well, matching the other operations that take a
                // third-party id.
                return operations.SolicitarDomicilioAsync(creds, idTercero).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> SolicitarDomicilioAsync(this IUbicaciones operations, string creds, double idTercero, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.SolicitarDomicilioWithHttpMessagesAsync(creds, idTercero, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

    }
}
