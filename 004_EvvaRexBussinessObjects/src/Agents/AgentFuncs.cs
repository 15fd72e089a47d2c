/*
 * Provides database helpers for agents: loading an agent's row, listing enabled agents, sending an
 * agent's log to the security layer, and adding lines to that log. The log grows through
 * AddDetailToAgentLog while an agent runs and is sent once through RegistrarLog at the end of the
 * run.
 */
using Dapper;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.Modelos.Shared.Agents;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Agents
{
    public static class AgentFuncs
    {
        /// <summary>
        /// AgentInfo becomes null if no row matches the agent's type.
        /// </summary>
        public static void GetAgentConfig(this IAgent agent, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                agent.AgentInfo = dpCx.Select<EvvaRex_Agents>().Where(x => x.Id == (int)agent.AgentType).FirstOrDefault();
            }
        }

        /// <summary>
        /// A database error gives an empty list instead of an exception.
        /// </summary>
        public static List<EvvaRex_Agents> GetEnabledAgents(DapperContext context)
        {
            var agents = new List<EvvaRex_Agents>();
            try
            {
                using (DapperContext dpCx = Cx.Clone(context))
                {
                    agents = dpCx.Select<EvvaRex_Agents>().Where(x => x.Enabled==true).ToList();
                }
            }
            catch { }

            return agents;
        }

        public static void RegistrarLog(this IAgent agent)
        {
            // Runs in the background without being awaited, so the caller does not wait for the
            // log to be stored, and exceptions in this task are never observed.
            Task.Run(async () =>
            {
                using (DapperContext dapperContext = Cx.Clone(agent.Context as DapperContext))
                {
                    // Opens an authorize request with new identifiers that carries the agent's log
                    // text, then closes it at once.
                    var authorizeRequest = await SeguFuncs.GetAuthorizeRequestAsync(
                        SecurityFlags.CODIGO_DESARROLLADOR,
                        Guid.NewGuid().ToString("D"),
                        Guid.NewGuid().ToString("D"),
                        agent.LogInfo,                      // El log correspondiente
                        dapperContext);
                    await SeguFuncs.CloseTicketAsync(authorizeRequest, dapperContext);
                }
            });
        }

        public static void AddDetailToAgentLog(this IAgent agent, string additionalDetail)
        {
            // Each call adds a line with the current time, the fixed word "Agente" and the agent
            // type, then a line with the detail, e.g. "\n<now> -> Agente: Cartera,\ninicio".
            agent.LogInfo += $"\n{DateTime.Now} -> {"Agente"}: {agent.AgentType},\n{additionalDetail}";
        }
    }
}
