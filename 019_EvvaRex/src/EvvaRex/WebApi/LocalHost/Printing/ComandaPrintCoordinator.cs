/*
 * Runs one comanda print at a time per tenant and document, and reports progress to GraphQL
 * subscribers. RunPrintAsync claims an in-memory lock keyed by BuildLockKey. A caller that finds
 * the lock taken gets an informational EstadoProceso naming the current printer. Otherwise it
 * publishes a start status and runs ComandaPrintFuncs on a cloned context. It then publishes any
 * alert, and in finally it releases the lock and publishes a stop status. The lock map belongs to
 * the instance, so it only blocks callers that share the same coordinator.
 */
using HotChocolate.Subscriptions;
using EvvaRex.BussinessObjects.ABH;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using System.Collections.Concurrent;

namespace EvvaRex.WebApi.LocalHost.Printing;

public sealed class ComandaPrintCoordinator : IComandaPrintCoordinator
{
    /// <summary>
    /// Maps lock key to the trimmed user holding it; the case-insensitive comparer treats "t1|d7"
    /// and "T1|D7" as the same print.
    /// </summary>
    private readonly ConcurrentDictionary<string, string> _activePrints =
        new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    public async Task<ComandaPrintRunResult> RunPrintAsync(
        ITopicEventSender eventSender,
        UserCredentials credentials,
        string connectionString,
        int idUbicacion,
        string idDocumento,
        PrintVersionOptions printVersion,
        DapperContext context,
        IReadOnlyList<int>? onlyCenIds = null,
        CancellationToken cancellationToken = default)
    {
        var lockKey = BuildLockKey(credentials.CustomerId, idDocumento);
        var user = (credentials.Usuario ?? string.Empty).Trim();

        if (!_activePrints.TryAdd(lockKey, user))
        {
            // The holder may release between TryAdd and this lookup, so the fallback "otro
            // usuario" is used when the key is already gone.
            var printingBy = _activePrints.TryGetValue(lockKey, out var current) ? current ?? "otro usuario" : "otro usuario";
            var estado = new EstadoProceso(idDocumento);
            estado.HandleError(
                true,
                Errors.ABH_ComandaImpresionEnCursoPorOtroUsuario,
                new object[] { printingBy.ToUpperInvariant() },
                TipoInconsistencia.NOTIFICACION_INFORMATIVA);

            // A blocked run leaves Started false and Alert null, and publishes no status, so the
            // holder's own status messages stay unchanged.
            return new ComandaPrintRunResult { BlockedEstado = estado };
        }

        try
        {
            // The start status goes out only after the lock is held and inside the try, so every
            // start is later matched by a stop in finally, and a failed start still frees the lock.
            await PublishStatusAsync(eventSender, idDocumento, true, user, cancellationToken);

            // The clone is disposed when the try block exits, so the caller's context is never
            // used by the print itself.
            using var dpCx = Clone.Invoke(context);
            var alert = await ComandaPrintFuncs.ExecuteComandaPrintAsync(
                idUbicacion,
                idDocumento,
                printVersion,
                dpCx,
                onlyCenIds);

            // The topic string must match the subscription field name OnComandaPrintAlertChanged
            // for clients to receive it.
            if (alert != null)
                await eventSender.SendAsync("OnComandaPrintAlertChanged", alert, cancellationToken);

            return new ComandaPrintRunResult { Alert = alert, Started = true };
        }
        finally
        {
            // The lock is released before the stop status is sent, so a client that reacts to the
            // stop can immediately start another print.
            _activePrints.TryRemove(lockKey, out _);
            await PublishStatusAsync(eventSender, idDocumento, false, string.Empty, cancellationToken);
        }
    }

    private static async Task PublishStatusAsync(
        ITopicEventSender eventSender,
        string idDocumento,
        bool isPrinting,
        string userName,
        CancellationToken cancellationToken)
    {
        var status = new ComandaPrintStatus
        {
            StrIdDocumento = idDocumento,
            IsPrinting = isPrinting,
            StrPrintingBy = userName ?? string.Empty
        };

        await eventSender.SendAsync("OnComandaPrintStatusChanged", status, cancellationToken);
    }

    /// <summary>
    /// For example, tenant " T1 " and document "D7 " give "T1|D7"; a null tenant gives "|D7", and
    /// idDocumento must not be null because it is trimmed directly.
    /// </summary>
    private static string BuildLockKey(string tenantId, string idDocumento)
        => (tenantId?.Trim() ?? string.Empty) + "|" + idDocumento.Trim();
}
