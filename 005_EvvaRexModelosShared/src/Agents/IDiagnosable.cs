/*
 * Lets an object carry a mutable list of agent diagnostic codes.
 */
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Agents
{
    public interface IDiagnosable
    {

        List<AgentDiagnostic> Diagnostics { get; set; }
    }
}
