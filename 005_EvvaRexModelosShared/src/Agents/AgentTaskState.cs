/*
 * Four task states valued zero to three; Finished and Error are aliases that share the values of
 * Completed and Failed.
 */
namespace EvvaRex.Modelos.Shared.Agents
{
    public enum AgentTaskState
    {
        Pending, Running, Completed, Failed,
        Finished = Completed,
        Error = Failed
    }
}
