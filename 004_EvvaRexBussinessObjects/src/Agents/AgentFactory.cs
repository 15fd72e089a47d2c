/*
 * Turns an agent row into the matching concrete agent object and returns null for any type without
 * a class. The AgentType overload first loads the row whose Id equals the enum value, then calls
 * the row overload. The row overload picks the class from the row's Id and gives the agent the
 * shared context and the same row object.
 */
using EvvaRex.BussinessObjects.Agents;
using EvvaRex.Modelos.Shared.Agents;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Linq;
using Dapper;

namespace EvvaRex.BussinessObjects.Agents
{
    public static class AgentFactory
    {
        public static IAgent Create(AgentType agentType, DapperContext context)
        {
            EvvaRex_Agents agentInfo;
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Returns null when no row has this Id.
                agentInfo = dpCx.Select<EvvaRex_Agents>().Where(x => x.Id == (int)agentType).FirstOrDefault();
            }

            return agentInfo is null? null: Create(agentInfo, context);
        }

        public static IAgent Create(EvvaRex_Agents agentInfo, DapperContext context)
        {
            IAgent agent;
            // The row's Id is read as the agent type, so rows and enum values must share the same
            // numbers.
            AgentType agentType = (AgentType)agentInfo.Id;
            switch (agentType)
            {
                case AgentType.Cartera:
                    agent = new CarteraAgent();
                    break;
                case AgentType.Inventario:
                    agent = new InventarioAgent();
                    break;
                case AgentType.Documentos:
                    agent = new DocumentosAgent();
                    break;
                case AgentType.Mantenimiento:
                    agent = new MantenimientoAgent();
                    break;
                case AgentType.CustCare:
                    agent = new CustCareAgent();
                    break;
                case AgentType.MantenimientoBloqueo:
                    agent = new MantenimientoBloqueoAgent();
                    break;
                default:
                    // A null result makes AgentCoordinator skip the agent and report it.
                    return null;
            }
            agent.AgentType = agentType;
            agent.Context = context;
            // The row is passed as is, so changes the agent makes to it, such as to ActiveTasks,
            // are seen by the caller.
            agent.AgentInfo = agentInfo;
            return agent;
        }
    }
}
