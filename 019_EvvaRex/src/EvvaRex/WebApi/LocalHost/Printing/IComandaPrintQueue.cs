/*
 * Declares a contract for asynchronously enqueuing a ComandaPrintJob, with optional cancellation.
 */
using System.Threading.Channels;

namespace EvvaRex.WebApi.LocalHost.Printing;

public interface IComandaPrintQueue
{
    ValueTask EnqueueAsync(
        ComandaPrintJob job,
        CancellationToken cancellationToken = default);
}
