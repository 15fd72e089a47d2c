/*
 * Contract for a call that takes an object argument and returns an object result.
 */
namespace EvvaRex.Modelos.Shared.Base.MVVMHelpers
{
    public interface IExecuteWithObjectAndResult
    {
        object ExecuteWithObject(object parameter);
    }
}
