/*
 * Runs a validation task on the server side; unlike the runner, the validatable has no default.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Contracts
{
    public interface IValidationTaskServerExecutor
    {
        Task ExecuteAsync(MerlinTaskInfo task, IValidable validatable, CancellationToken cancellationToken = default);
    }
}
