/*
 * Command states; Disable, Executed and Enabled alias Disabled, Done and Enable, sharing their
 * numbers.
 */
namespace EvvaRex.Modelos.Shared.Base
{
    public enum CommandState
    {
        None,
        InProcces,
        Done,
        Disabled,
        Enable = 4,
        Disable = Disabled,
        Executed = Done,
        Enabled = Enable,
    }
}
