namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    using Microsoft.Rest;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Extension methods for Ubicaciones.
    /// </summary>
    public static class UbicacionesExtensions
    {
            /// <summary>
            /// aparentemente este método solo devuelve mesas a nivel 3 (Sede)
            /// </summary>
            /// <remarks>
            /// este Web Api método está deprecated (2016-11-07)
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='type'>
            /// </param>
            public static string GetGruposByType(this IUbicaciones operations, string creds, string type)
            {
                // Blocks the calling thread until the request finishes; GetAwaiter().GetResult()
                // rethrows the original exception rather than wrapping it in an
                // AggregateException.
                return operations.GetGruposByTypeAsync(creds, type).GetAwaiter().GetResult();
            }

            /// <summary>
            /// aparentemente este método solo devuelve mesas a nivel 3 (Sede)
            /// </summary>
            /// <remarks>
            /// este Web Api método está deprecated (2016-11-07)
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='type'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetGruposByTypeAsync(this IUbicaciones operations, string creds, string type, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The using block disposes the response wrapper, and with it the HTTP request and
                // response, once the body has been read; only the body string leaves this method.
                using (var _result = await operations.GetGruposByTypeWithHttpMessagesAsync(creds, type, null, cancellationToken).ConfigureAwait(false))
                {
                    // The raw response body is returned as a string, so the caller deserializes it
                    // and decides what counts as an error.
                    return _result.Body;
                }
            }

            /// <summary>
            /// devuelve una mesa por el id de la mesa
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='id'>
            /// </param>
            public static string GetMesaById(this IUbicaciones operations, string creds, int id)
            {
                // Synchronous wrapper over GetMesaByIdAsync; blocking on a thread with a
                // single-threaded synchronization context is avoided only because the async path
                // uses ConfigureAwait(false).
                return operations.GetMesaByIdAsync(creds, id).GetAwaiter().GetResult();
            }

            /// <summary>
            /// devuelve una mesa por el id de la mesa
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='id'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetMesaByIdAsync(this IUbicaciones operations, string creds, int id, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // ConfigureAwait(false) keeps the continuation off the caller's context, which is
                // what lets the synchronous wrapper block without deadlocking.
                using (var _result = await operations.GetMesaByIdWithHttpMessagesAsync(creds, id, null, cancellationToken).ConfigureAwait(false))
                {
                    // The body is read before the using block disposes the response.
                    return _result.Body;
                }
            }

            /// <summary>
            /// aparentemente este método solo devuelve mesas a nivel 3 (Sede)
            /// </summary>
            /// <remarks>
            /// este Web Api método está deprecated (2016-11-07)
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='type'>
            /// </param>
            public static string GetMesasByType(this IUbicaciones operations, string creds, string type)
            {
                // Synchronous wrapper; exceptions from the service call surface unwrapped here.
                return operations.GetMesasByTypeAsync(creds, type).GetAwaiter().GetResult();
            }

            /// <summary>
            /// aparentemente este método solo devuelve mesas a nivel 3 (Sede)
            /// </summary>
            /// <remarks>
            /// este Web Api método está deprecated (2016-11-07)
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='type'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetMesasByTypeAsync(this IUbicaciones operations, string creds, string type, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The null argument passes no custom headers; only creds and type go to the
                // service.
                using (var _result = await operations.GetMesasByTypeWithHttpMessagesAsync(creds, type, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// aparentemente este método solo devuelve mesas a nivel 3 (Sede)
            /// </summary>
            /// <remarks>
            /// este Web Api método está deprecated (2016-11-07)
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='type'>
            /// </param>
            /// <param name='idUbicacion'>
            /// </param>
            public static string GetMesasByTypeGroup(this IUbicaciones operations, string creds, string type, int idUbicacion)
            {
                // Synchronous wrapper over GetMesasByTypeGroupAsync; idUbicacion narrows the query
                // to one location group.
                return operations.GetMesasByTypeGroupAsync(creds, type, idUbicacion).GetAwaiter().GetResult();
            }

            /// <summary>
            /// aparentemente este método solo devuelve mesas a nivel 3 (Sede)
            /// </summary>
            /// <remarks>
            /// este Web Api método está deprecated (2016-11-07)
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='type'>
            /// </param>
            /// <param name='idUbicacion'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetMesasByTypeGroupAsync(this IUbicaciones operations, string creds, string type, int idUbicacion, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // No custom headers are sent; the cancellation token passes straight through to
                // the HTTP call.
                using (var _result = await operations.GetMesasByTypeGroupWithHttpMessagesAsync(creds, type, idUbicacion, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Si hay uno o más subtipos de mesa para el idMesa, devuelva el listado, si no
            /// devuelva un array vacío.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idMesa'>
            /// Mesa/Bodega a la que se quiere averiguar el/los Subtipos
            /// </param>
            public static string GetDetalleMesaAsync(this IUbicaciones operations, string creds, int idMesa)
            {
                // The method name already ends in Async even though it blocks, so its asynchronous
                // twin is GetDetalleMesaAsyncAsync; renaming either one changes the public
                // surface.
                return operations.GetDetalleMesaAsyncAsync(creds, idMesa).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Si hay uno o más subtipos de mesa para el idMesa, devuelva el listado, si no
            /// devuelva un array vacío.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idMesa'>
            /// Mesa/Bodega a la que se quiere averiguar el/los Subtipos
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetDetalleMesaAsyncAsync(this IUbicaciones operations, string creds, int idMesa, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The underlying operation keeps the doubled name
                // GetDetalleMesaAsyncWithHttpMessagesAsync, which is how the two wrappers above
                // are paired.
                using (var _result = await operations.GetDetalleMesaAsyncWithHttpMessagesAsync(creds, idMesa, null, cancellationToken).ConfigureAwait(false))
                {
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
            /// <param name='guid'>
            /// </param>
            /// <param name='forzar'>
            /// </param>
            public static string ReleaseLock(this IUbicaciones operations, string creds, int idUbicacion, string guid, bool forzar)
            {
                // forzar is passed unchanged to the service; guid is the caller's lock identifier,
                // as in GetLock.
                return operations.ReleaseLockAsync(creds, idUbicacion, guid, forzar).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idUbicacion'>
            /// </param>
            /// <param name='guid'>
            /// </param>
            /// <param name='forzar'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> ReleaseLockAsync(this IUbicaciones operations, string creds, int idUbicacion, string guid, bool forzar, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The lock release result comes back as a raw string, so the caller has to parse
                // it to know whether the lock was released.
                using (var _result = await operations.ReleaseLockWithHttpMessagesAsync(creds, idUbicacion, guid, forzar, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Liberar los Locks de todas las ubicaciones del usuario activo
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            public static string ReleaseLocksByUser(this IUbicaciones operations, string creds)
            {
                // Takes no location id; the service picks the locks to release from the user
                // carried in creds.
                return operations.ReleaseLocksByUserAsync(creds).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Liberar los Locks de todas las ubicaciones del usuario activo
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> ReleaseLocksByUserAsync(this IUbicaciones operations, string creds, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Only creds is sent; the user whose locks are released is the one the service
                // derives from it.
                using (var _result = await operations.ReleaseLocksByUserWithHttpMessagesAsync(creds, null, cancellationToken).ConfigureAwait(false))
                {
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
            /// <param name='guid'>
            /// </param>
            public static string GetLock(this IUbicaciones operations, string creds, int idUbicacion, string guid)
            {
                // The same guid should later be passed to ReleaseLock for this idUbicacion, so the
                // caller keeps it.
                return operations.GetLockAsync(creds, idUbicacion, guid).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idUbicacion'>
            /// </param>
            /// <param name='guid'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetLockAsync(this IUbicaciones operations, string creds, int idUbicacion, string guid, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Returns the raw lock response body; LockInfo is the model that describes a lock
                // record.
                using (var _result = await operations.GetLockWithHttpMessagesAsync(creds, idUbicacion, guid, null, cancellationToken).ConfigureAwait(false))
                {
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
            public static string InfoPrefactura(this IUbicaciones operations, string creds, int idUbicacion)
            {
                // Synchronous wrapper over InfoPrefacturaAsync.
                return operations.InfoPrefacturaAsync(creds, idUbicacion).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idUbicacion'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> InfoPrefacturaAsync(this IUbicaciones operations, string creds, int idUbicacion, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The pre-invoice information is returned as a raw string body.
                using (var _result = await operations.InfoPrefacturaWithHttpMessagesAsync(creds, idUbicacion, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='apiModel'>
            /// </param>
            public static string FacturarUbicacion(this IUbicaciones operations, string apiModel)
            {
                // Takes a single serialized apiModel string and no separate creds, so any
                // credentials must travel inside that string.
                return operations.FacturarUbicacionAsync(apiModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='apiModel'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> FacturarUbicacionAsync(this IUbicaciones operations, string apiModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // apiModel is forwarded as given; this wrapper neither validates nor serializes
                // it.
                using (var _result = await operations.FacturarUbicacionWithHttpMessagesAsync(apiModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// </param>
            public static string RecaudarUbicacion(this IUbicaciones operations, string genericModel)
            {
                // genericModel is an already-serialized payload; like FacturarUbicacion, it has no
                // separate creds argument.
                return operations.RecaudarUbicacionAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> RecaudarUbicacionAsync(this IUbicaciones operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The payment-collection result comes back as a raw string.
                using (var _result = await operations.RecaudarUbicacionWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idAutoservicio'>
            /// </param>
            /// <param name='idTerceroCxC'>
            /// </param>
            /// <param name='diasVencimiento'>
            /// </param>
            /// <param name='propina'>
            /// </param>
            public static string TrasladarAutoServicioCxC(this IUbicaciones operations, string creds, int idAutoservicio, double idTerceroCxC, int diasVencimiento, double propina)
            {
                // idTerceroCxC is a double, not an int, and must stay one to match the service
                // signature.
                return operations.TrasladarAutoServicioCxCAsync(creds, idAutoservicio, idTerceroCxC, diasVencimiento, propina).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idAutoservicio'>
            /// </param>
            /// <param name='idTerceroCxC'>
            /// </param>
            /// <param name='diasVencimiento'>
            /// </param>
            /// <param name='propina'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> TrasladarAutoServicioCxCAsync(this IUbicaciones operations, string creds, int idAutoservicio, double idTerceroCxC, int diasVencimiento, double propina, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Every argument, propina included, is forwarded unchanged to the service.
                using (var _result = await operations.TrasladarAutoServicioCxCWithHttpMessagesAsync(creds, idAutoservicio, idTerceroCxC, diasVencimiento, propina, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// para ser invocado desde el cliente PdvApp
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idUbicacion'>
            /// </param>
            /// <param name='idDocumento'>
            /// </param>
            /// <param name='idTercero'>
            /// </param>
            /// <param name='diasVencimiento'>
            /// </param>
            /// <param name='propina'>
            /// </param>
            public static string TrasladarCxC(this IUbicaciones operations, string creds, int idUbicacion, string idDocumento, double idTercero, int diasVencimiento, double propina)
            {
                // idDocumento is a string here while idUbicacion is an int; idTercero is a double,
                // as in the other third-party parameters.
                return operations.TrasladarCxCAsync(creds, idUbicacion, idDocumento, idTercero, diasVencimiento, propina).GetAwaiter().GetResult();
            }

            /// <summary>
            /// para ser invocado desde el cliente PdvApp
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idUbicacion'>
            /// </param>
            /// <param name='idDocumento'>
            /// </param>
            /// <param name='idTercero'>
            /// </param>
            /// <param name='diasVencimiento'>
            /// </param>
            /// <param name='propina'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> TrasladarCxCAsync(this IUbicaciones operations, string creds, int idUbicacion, string idDocumento, double idTercero, int diasVencimiento, double propina, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Synchronous and asynchronous versions share this single call path.
                using (var _result = await operations.TrasladarCxCWithHttpMessagesAsync(creds, idUbicacion, idDocumento, idTercero, diasVencimiento, propina, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }
            /// <summary>
            /// deja la ubicación por facturar SIN LA TER NI ANTICIPOS!
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idUbicacion'>
            /// </param>
            /// <param name='motivo'>
            /// </param>
            public static string AnularFacturaUbicacion(this IUbicaciones operations, string creds, int idUbicacion, string motivo)
            {
                // motivo is sent as given; the summary says the location is left pending billing
                // without the TER or advances.
                return operations.AnularFacturaUbicacionAsync(creds, idUbicacion, motivo).GetAwaiter().GetResult();
            }

            /// <summary>
            /// deja la ubicación por facturar SIN LA TER NI ANTICIPOS!
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idUbicacion'>
            /// </param>
            /// <param name='motivo'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> AnularFacturaUbicacionAsync(this IUbicaciones operations, string creds, int idUbicacion, string motivo, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The result of the cancellation is returned as the raw body string.
                using (var _result = await operations.AnularFacturaUbicacionWithHttpMessagesAsync(creds, idUbicacion, motivo, null, cancellationToken).ConfigureAwait(false))
                {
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
            public static string GetTransicionesEstado(this IUbicaciones operations, string creds, int idUbicacion)
            {
                // Synchronous wrapper over GetTransicionesEstadoAsync.
                return operations.GetTransicionesEstadoAsync(creds, idUbicacion).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idUbicacion'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetTransicionesEstadoAsync(this IUbicaciones operations, string creds, int idUbicacion, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The list of state transitions for the location comes back as an unparsed string.
                using (var _result = await operations.GetTransicionesEstadoWithHttpMessagesAsync(creds, idUbicacion, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }
            /// <remarks>
            /// En pilas para Cambio de Estado de Ubicación porque impacta la mesa
            /// CambiarMesaxMesaProxima(UbiER)
            /// Cuando se trate de un estado que debe modificar la mesa asociada se recalcula mesa
            /// asignada y se notifica al manager que recibe una InfoEstado c/WL y su respectivo
            /// Request
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idUbicacion'>
            /// </param>
            /// <param name='idTagNuevoestado'>
            /// </param>
            public static string UpdateEstado(this IUbicaciones operations, string creds, int idUbicacion, int idTagNuevoestado)
            {
                // idTagNuevoestado is the tag id of the target state; per the remarks, some states
                // also recalculate the assigned table.
                return operations.UpdateEstadoAsync(creds, idUbicacion, idTagNuevoestado).GetAwaiter().GetResult();
            }

            /// <remarks>
            /// En pilas para Cambio de Estado de Ubicación porque impacta la mesa
            /// CambiarMesaxMesaProxima(UbiER)
            /// Cuando se trate de un estado que debe modificar la mesa asociada se recalcula mesa
            /// asignada y se notifica al manager que recibe una InfoEstado c/WL y su respectivo
            /// Request
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idUbicacion'>
            /// </param>
            /// <param name='idTagNuevoestado'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> UpdateEstadoAsync(this IUbicaciones operations, string creds, int idUbicacion, int idTagNuevoestado, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Any table recalculation and notification described in the remarks runs on the
                // service, not in this client.
                using (var _result = await operations.UpdateEstadoWithHttpMessagesAsync(creds, idUbicacion, idTagNuevoestado, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idUbicacionOrigen'>
            /// </param>
            /// <param name='idUbicacionDestino'>
            /// </param>
            /// <param name='nuevoUsuario'>
            /// </param>
            public static string TrasladarUbicacionAsync(this IUbicaciones operations, string creds, int idUbicacionOrigen, int idUbicacionDestino, string nuevoUsuario)
            {
                // This name also ends in Async while blocking, so its asynchronous twin is
                // TrasladarUbicacionAsyncAsync.
                return operations.TrasladarUbicacionAsyncAsync(creds, idUbicacionOrigen, idUbicacionDestino, nuevoUsuario).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idUbicacionOrigen'>
            /// </param>
            /// <param name='idUbicacionDestino'>
            /// </param>
            /// <param name='nuevoUsuario'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> TrasladarUbicacionAsyncAsync(this IUbicaciones operations, string creds, int idUbicacionOrigen, int idUbicacionDestino, string nuevoUsuario, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Moves a location from origin to destination and passes nuevoUsuario to the
                // service unchanged.
                using (var _result = await operations.TrasladarUbicacionAsyncWithHttpMessagesAsync(creds, idUbicacionOrigen, idUbicacionDestino, nuevoUsuario, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }
            /// <summary>
            /// Este servicio se encarga de reparar la ubicación si esta quedo con un estado no
            /// correspondiente
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idUbicacion'>
            /// Id de la ubicación a reparar
            /// </param>
            public static string RepararUbicacion(this IUbicaciones operations, string creds, int idUbicacion)
            {
                // Synchronous wrapper for the repair service described above.
                return operations.RepararUbicacionAsync(creds, idUbicacion).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Este servicio se encarga de reparar la ubicación si esta quedo con un estado no
            /// correspondiente
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idUbicacion'>
            /// Id de la ubicación a reparar
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> RepararUbicacionAsync(this IUbicaciones operations, string creds, int idUbicacion, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The repair result comes back as a raw string.
                using (var _result = await operations.RepararUbicacionWithHttpMessagesAsync(creds, idUbicacion, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            public static string SolicitarTurnoAutoservicio(this IUbicaciones operations, string creds)
            {
                // Only creds is sent; there is no location id because the service assigns the
                // self-service turn.
                return operations.SolicitarTurnoAutoservicioAsync(creds).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> SolicitarTurnoAutoservicioAsync(this IUbicaciones operations, string creds, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The body carries the turn the service assigned, still as a raw string.
                using (var _result = await operations.SolicitarTurnoAutoservicioWithHttpMessagesAsync(creds, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idTercero'>
            /// </param>
            /// <param name='tipoUbicacion'>
            /// </param>
            public static string SolicitarUbicacionPersonal(this IUbicaciones operations, string creds, double idTercero, int tipoUbicacion)
            {
                // tipoUbicacion selects the kind of location requested for the third party given
                // by idTercero.
                return operations.SolicitarUbicacionPersonalAsync(creds, idTercero, tipoUbicacion).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idTercero'>
            /// </param>
            /// <param name='tipoUbicacion'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> SolicitarUbicacionPersonalAsync(this IUbicaciones operations, string creds, double idTercero, int tipoUbicacion, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // idTercero and tipoUbicacion are forwarded without checking.
                using (var _result = await operations.SolicitarUbicacionPersonalWithHttpMessagesAsync(creds, idTercero, tipoUbicacion, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idTercero'>
            /// </param>
            public static string SolicitarDomicilio(this IUbicaciones operations, string creds, double idTercero)
            {
                // Requests a delivery for the third party given by idTercero.
                return operations.SolicitarDomicilioAsync(creds, idTercero).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// </param>
            /// <param name='idTercero'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> SolicitarDomicilioAsync(this IUbicaciones operations, string creds, double idTercero, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The delivery request result comes back as a raw string.
                using (var _result = await operations.SolicitarDomicilioWithHttpMessagesAsync(creds, idTercero, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='parms'>
            /// </param>
            public static string ActivarReserva(this IUbicaciones operations, string parms)
            {
                // parms is a single serialized string with no separate creds argument.
                return operations.ActivarReservaAsync(parms).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='parms'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> ActivarReservaAsync(this IUbicaciones operations, string parms, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The reservation activation result comes back as a raw string.
                using (var _result = await operations.ActivarReservaWithHttpMessagesAsync(parms, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='parms'>
            /// </param>
            public static string DesactivarReserva(this IUbicaciones operations, string parms)
            {
                // Takes the same single-string parms form as ActivarReserva.
                return operations.DesactivarReservaAsync(parms).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='parms'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> DesactivarReservaAsync(this IUbicaciones operations, string parms, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The reservation deactivation result comes back as a raw string.
                using (var _result = await operations.DesactivarReservaWithHttpMessagesAsync(parms, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }
    }
}
