using Microsoft.Rest;
using EvvaRex.Common.API.CustomerCareClient.Models;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Common.API.CustomerCareClient
{
    /// <summary>
    /// Extension methods for Updates.
    /// </summary>
    public static class UpdatesExtensions
    {
            /// <summary>
            /// Realiza la comprobación de actualizaciones en caso de tenerlas disponibles
            /// Retorna null en caso de no tenerlas disponibles, o el nombre de la última actualización
            /// a partir de la última versión del usuario.
            /// </summary>
            /// <remarks>
            /// Versiona la aplicación que se desea actualizar en la siguiente forma
            /// {Major}-{Minor}-{Build}-{Revision}
            /// Por ejemplo si la versión es 3.0.0.0 el nombre de la versión sería:
            /// "3-0-0-0"
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='userId'>
            /// Número de usuario que está realizando la comprobación.
            /// </param>
            public static string CheckForUpdate(this IUpdates operations, string userId)
            {
                // Blocks the calling thread until the request completes; GetAwaiter().GetResult()
                // rethrows the original exception instead of wrapping it in an AggregateException.
                return operations.CheckForUpdateAsync(userId).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Realiza la comprobación de actualizaciones en caso de tenerlas disponibles
            /// Retorna null en caso de no tenerlas disponibles, o el nombre de la última actualización
            /// a partir de la última versión del usuario.
            /// </summary>
            /// <remarks>
            /// Versiona la aplicación que se desea actualizar en la siguiente forma
            /// {Major}-{Minor}-{Build}-{Revision}
            /// Por ejemplo si la versión es 3.0.0.0 el nombre de la versión sería:
            /// "3-0-0-0"
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='userId'>
            /// Número de usuario que está realizando la comprobación.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> CheckForUpdateAsync(this IUpdates operations, string userId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Passing null for custom headers sends only the default headers; the using block
                // disposes the HTTP response once the body has been read.
                using (var _result = await operations.CheckForUpdateWithHttpMessagesAsync(userId, null, cancellationToken).ConfigureAwait(false))
                {
                    // The body is copied out before disposal, so callers never hold the response
                    // object; a null body means no update is available.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Establece si una actualización está o no activa
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='updateInfo'>
            /// Información de la actualización que se desea actualizar.
            /// </param>
            public static string DeleteUpdate(this IUpdates operations, string updateInfo)
            {
                // Synchronous wrapper over DeleteUpdateAsync; it blocks the caller and surfaces
                // any HTTP or deserialization failure as the original exception.
                return operations.DeleteUpdateAsync(updateInfo).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Establece si una actualización está o no activa
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='updateInfo'>
            /// Información de la actualización que se desea actualizar.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> DeleteUpdateAsync(this IUpdates operations, string updateInfo, CancellationToken cancellationToken = default(CancellationToken))
            {
                // No custom headers are sent, and the response wrapper is disposed as soon as the
                // body string has been taken from it.
                using (var _result = await operations.DeleteUpdateWithHttpMessagesAsync(updateInfo, null, cancellationToken).ConfigureAwait(false))
                {
                    // The service's reply is returned as a raw string, and no parsing happens
                    // here.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Obtiene la actualización específica para un número de usuario.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='updateId'>
            /// id de la actualización que se quiere recuperar.
            /// </param>
            public static string GetUpdate(this IUpdates operations, string updateId)
            {
                // Blocks until GetUpdateAsync finishes; avoid calling this on a thread with a
                // single-threaded synchronization context, even though ConfigureAwait(false) is
                // used below.
                return operations.GetUpdateAsync(updateId).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Obtiene la actualización específica para un número de usuario.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='updateId'>
            /// id de la actualización que se quiere recuperar.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetUpdateAsync(this IUpdates operations, string updateId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // ConfigureAwait(false) resumes without the caller's context, which is what lets
                // the synchronous wrappers block without waiting on that context.
                using (var _result = await operations.GetUpdateWithHttpMessagesAsync(updateId, null, cancellationToken).ConfigureAwait(false))
                {
                    // Only the body is kept; status code and headers are dropped when the response
                    // is disposed.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Publica una actualización en caso de no existir o la actualiza en caso de ya existir la misma
            /// versión.
            /// 
            /// El id de la actualización es generado por el método y es devuelto en el resultado de la ejecución.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='updateInfo'>
            /// Toda la información de la actualización.
            /// </param>
            /// <exception cref="Microsoft.Rest.HttpOperationException">
            /// Thrown when the operation returned an invalid status code
            /// </exception>
            /// <exception cref="Microsoft.Rest.SerializationException">
            /// Thrown when unable to deserialize the response
            /// </exception>
            public static string PushUpdate(this IUpdates operations, string updateInfo)
            {
                // Blocks until the publish completes; HttpOperationException and
                // SerializationException reach the caller unwrapped.
                return operations.PushUpdateAsync(updateInfo).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Publica una actualización en caso de no existir o la actualiza en caso de ya existir la misma
            /// versión.
            /// 
            /// El id de la actualización es generado por el método y es devuelto en el resultado de la ejecución.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='updateInfo'>
            /// Toda la información de la actualización.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            /// <exception cref="Microsoft.Rest.HttpOperationException">
            /// Thrown when the operation returned an invalid status code
            /// </exception>
            /// <exception cref="Microsoft.Rest.SerializationException">
            /// Thrown when unable to deserialize the response
            /// </exception>
            public static async Task<string> PushUpdateAsync(this IUpdates operations, string updateInfo, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The same call covers both creating and overwriting an update of the same
                // version, so retrying it should not produce a second entry.
                using (var _result = await operations.PushUpdateWithHttpMessagesAsync(updateInfo, null, cancellationToken).ConfigureAwait(false))
                {
                    // The body carries the update id generated by the service, which the caller
                    // needs for later GetUpdate or GetNexStage calls.
                    return _result.Body;
                }
            }
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static int? GetNexStage(this IUpdates operations, string updateId, int actualStage)
            {
                // Blocking wrapper over GetNexStageAsync; the result is nullable, so callers must
                // handle a missing next stage.
                return operations.GetNexStageAsync(updateId, actualStage).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<int?> GetNexStageAsync(this IUpdates operations, string updateId, int actualStage, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Both updateId and actualStage go to the service; no headers are added and the
                // response is disposed after reading.
                using (var _result = await operations.GetNexStageWithHttpMessagesAsync(updateId, actualStage, null, cancellationToken).ConfigureAwait(false))
                {
                    // A null result means the service returned no stage value, so it should not be
                    // read as stage zero.
                    return _result.Body;
                }
            }

    }
}
