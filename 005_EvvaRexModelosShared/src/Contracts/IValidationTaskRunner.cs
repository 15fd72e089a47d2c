/*
 * Runs a validation task, with an optional validatable and token, and registers client handlers
 * keyed by task id.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Contracts
{
    public interface IValidationTaskRunner
    {
        Task RunAsync(MerlinTaskInfo task, IValidable validatable = null, CancellationToken cancellationToken = default);

        void RegisterClientHandler(string taskId, ValidationTaskClientHandler handler);
    }
}
