/*
 * Signature for client handlers that the runner registers by task id.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Contracts
{
    public delegate Task ValidationTaskClientHandler(MerlinTaskInfo task, IValidable validatable, CancellationToken cancellationToken);
}
