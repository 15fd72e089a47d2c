/*
 * Registers a single diagnose task. On each run it records a progress line, then releases expired
 * locks on Merlin_BR_Mesas records through a cloned Dapper context. Exceptions are reported as
 * inconsistencies on AgentNotification and not rethrown.
 */
namespace EvvaRex.BussinessObjects.Agents
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Modelos.Shared.Transaccional;
    using Tools.Dapper;
    using CacheInfo;
    using BussinessObjects.BloqueoDeObjetos;
    using Notifications;

    public class MantenimientoBloqueoAgent : BaseAgent
    {
        public MantenimientoBloqueoAgent() : base()
        {
            DiagnoseTasks = new List<Func<Task>>
            {
                LiberarBloqueosMesasAsync
            };
        }

        private async Task LiberarBloqueosMesasAsync()
        {
            try
            {
                using (var dpCx = Cx.Clone((DapperContext)Context))
                {
                    await AgentNotification.SavechangesAddingLineToDescription("Revisando bloqueos de mesas...");
                    // A new instance is created only to call ReleaseExpiredLocks, with
                    // Merlin_BR_Mesas as the entity type.
                    await new Merlin_BR_Mesas().ReleaseExpiredLocks<Merlin_BR_Mesas>(dpCx);
                }
            }
            catch (Exception ex)
            {
                await AgentNotification.AddInconsistences(ex)
                                       .SaveChangesAsync();
            }
        }
    }
}
