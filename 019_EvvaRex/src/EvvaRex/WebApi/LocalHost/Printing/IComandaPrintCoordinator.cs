/*
 * Declares the contract for an asynchronous print run of one document at one location, which
 * yields a ComandaPrintRunResult.
 */
using HotChocolate.Subscriptions;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.WebApi.LocalHost.Printing;

public interface IComandaPrintCoordinator
{
    /// <summary>
    /// The caller supplies the event sender, connection string and Dapper context; onlyCenIds and
    /// cancellationToken are optional.
    /// </summary>
    Task<ComandaPrintRunResult> RunPrintAsync(
        ITopicEventSender eventSender,
        UserCredentials credentials,
        string connectionString,
        int idUbicacion,
        string idDocumento,
        PrintVersionOptions printVersion,
        DapperContext context,
        IReadOnlyList<int>? onlyCenIds = null,
        CancellationToken cancellationToken = default);
}
