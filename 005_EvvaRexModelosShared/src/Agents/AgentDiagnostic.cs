/*
 * Diagnostic codes an agent can record; None is zero, which is also the default value.
 */
namespace EvvaRex.Modelos.Shared.Agents
{
    public enum AgentDiagnostic
    {
        None = 0,
        DocumentoNoAplicarEnCartera
    }
}
