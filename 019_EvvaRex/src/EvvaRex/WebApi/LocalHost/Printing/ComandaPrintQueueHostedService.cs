/*
 * Serializes comanda printing through an unbounded channel that many writers fill through
 * EnqueueAsync and a single background loop drains. Each job gets its own DI scope and a
 * DapperContext built from the job's credentials. It is then passed to
 * IComandaPrintCoordinator.RunPrintAsync. Failures and lock-blocked jobs are logged rather than
 * rethrown, so the loop keeps going.
 */
using HotChocolate.Subscriptions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using System.Threading.Channels;

namespace EvvaRex.WebApi.LocalHost.Printing;

/// <summary>
/// Ordered single-reader queue: prints jobs one at a time in enqueue order.
/// </summary>
public sealed class ComandaPrintQueueHostedService : BackgroundService, IComandaPrintQueue
{
    private readonly IServiceScopeFactory _scopeFactory;
    private readonly ILogger<ComandaPrintQueueHostedService> _logger;
    /// <summary>
    /// Because the channel is unbounded, WriteAsync never waits for space; queued jobs are held in
    /// memory until the reader reaches them.
    /// </summary>
    private readonly Channel<ComandaPrintJob> _channel =
        Channel.CreateUnbounded<ComandaPrintJob>(new UnboundedChannelOptions
        {
            SingleReader = true,
            SingleWriter = false
        });

    public ComandaPrintQueueHostedService(
        IServiceScopeFactory scopeFactory,
        ILogger<ComandaPrintQueueHostedService> logger)
    {
        _scopeFactory = scopeFactory;
        _logger = logger;
    }

    public ValueTask EnqueueAsync(ComandaPrintJob job, CancellationToken cancellationToken = default)
        => _channel.Writer.WriteAsync(job, cancellationToken);

    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        // The loop ends when stoppingToken is cancelled; jobs still queued at that point are not
        // printed.
        await foreach (var job in _channel.Reader.ReadAllAsync(stoppingToken))
        {
            try
            {
                // Jobs are awaited one by one, so a slow print delays every job queued behind it.
                await ProcessJobAsync(job, stoppingToken);
            }
            catch (Exception ex)
            {
                // Any exception from one job is logged and swallowed, so the next job still runs.
                _logger.LogError(
                    ex,
                    "Comanda print job failed for document {DocumentId} at ubicacion {Ubicacion}",
                    job.IdDocumento,
                    job.IdUbicacion);
            }
        }
    }

    private async Task ProcessJobAsync(ComandaPrintJob job, CancellationToken cancellationToken)
    {
        // A fresh scope per job gives scoped services a lifetime that ends with the job, since the
        // hosted service itself outlives every request.
        using var scope = _scopeFactory.CreateScope();

        var eventSender = scope.ServiceProvider.GetRequiredService<ITopicEventSender>();
        var printCoordinator = scope.ServiceProvider.GetRequiredService<IComandaPrintCoordinator>();

        using var context = DapperCxFromUserCreds.Invoke(job.Credentials, job.ConnectionString);

        var result = await printCoordinator.RunPrintAsync(
            eventSender,
            job.Credentials,
            job.ConnectionString,
            job.IdUbicacion,
            job.IdDocumento,
            job.PrintVersion,
            context,
            job.OnlyCenIds,
            cancellationToken);

        // A blocked job is dropped with a warning, not retried or re-queued.
        if (result.BlockedEstado != null)
        {
            _logger.LogWarning(
                "Skipped comanda print for document {DocumentId}: already printing",
                job.IdDocumento);
        }
    }
}
