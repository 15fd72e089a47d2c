/*
 * Contract for running an action with an object argument, exposing its target and a way to mark it
 * for deletion.
 */
namespace EvvaRex.Modelos.Shared.Base.MVVMHelpers
{
    public interface IExecuteWithObject
    {
        void ExecuteWithObject(object parameter);

        object Target { get; }
        void MarkForDeletion();
    }
}
