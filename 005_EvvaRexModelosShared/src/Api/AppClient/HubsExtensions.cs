/*
 * Wraps three IHubs operations so callers can fire each request without handling its response.
 * Each operation has a blocking form that waits on its async form, and an async form that awaits
 * the matching WithHttpMessages call and disposes the returned object, so no result reaches the
 * caller.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    public static class HubsExtensions
    {
        public static void TestPrintHubServices(this IHubs operations)
        {
            // Blocks the calling thread until the async call finishes, and rethrows its exception
            // unwrapped through GetAwaiter().GetResult().
            operations.TestPrintHubServicesAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Passes null as the argument before the token; ConfigureAwait(false) keeps the
        /// continuation off the caller's context, which matters because the blocking wrappers wait
        /// on it.
        /// </summary>
        public static async Task TestPrintHubServicesAsync(this IHubs operations, CancellationToken cancellationToken = default)
        {
            (await operations.TestPrintHubServicesWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false)).Dispose();
        }

        public static void TestPrintHubServicesNotificaciones(this IHubs operations)
        {
            operations.TestPrintHubServicesNotificacionesAsync().GetAwaiter().GetResult();
        }

        public static async Task TestPrintHubServicesNotificacionesAsync(this IHubs operations, CancellationToken cancellationToken = default)
        {
            (await operations.TestPrintHubServicesNotificacionesWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false)).Dispose();
        }

        public static void TestPrintDocumentFromService(this IHubs operations, string creds, string docId)
        {
            operations.TestPrintDocumentFromServiceAsync(creds, docId).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Forwards creds and docId unchanged, so any null or empty values reach the underlying
        /// call as given.
        /// </summary>
        public static async Task TestPrintDocumentFromServiceAsync(this IHubs operations, string creds, string docId, CancellationToken cancellationToken = default)
        {
            (await operations.TestPrintDocumentFromServiceWithHttpMessagesAsync(creds, docId, null, cancellationToken).ConfigureAwait(false)).Dispose();
        }
    }
}
