/*
 * Shared base for agents: a list of diagnose steps, a list of repair steps filled during
 * diagnosis, and a notification that reports progress. AgentCoordinator calls Notify,
 * DiagnoseAsync, RepairAsync if AutoRepair is on, then TryCloseNotify. Notify has to run first,
 * because the other methods write to AgentNotification.
 */
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Modelos.Shared.Agents;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Agents
{
    public class BaseAgent : ValidableBase,IAgent
    {
        public BaseAgent()
        {
            this.RepairTasks = new List<Func<Task>>();
            this.DiagnoseTasks = new List<Func<Task>>();
        }
        public object Context { get; set; }
        public bool Repaired { get; set; }
        public bool Diagnosed { get; set; }
        public bool Running { get; set; }
        public AgentType AgentType { get; set; }
        public EvvaRex_Agents AgentInfo { get; set; }
        public string LogInfo { get; set; }
        public List<Func<Task>> DiagnoseTasks { get; set; }
        public List<Func<Task>> RepairTasks { get; set; }
        public NotificationInfo AgentNotification { get; set; }

        /// <summary>
        /// RepairTasks is emptied first, so only repairs added by this diagnosis run. The steps run
        /// in list order; a failing step is recorded on the notification and the loop goes on.
        /// </summary>
        public async Task DiagnoseAsync()
        {
            RepairTasks = new List<Func<Task>>();
            foreach (var task in DiagnoseTasks)
            {
                try
                {
                    await task.Invoke();
                }
                catch (Exception ex)
                {
                    await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddInconsistences(AgentNotification, ex));
                }
            }
            // Set even when steps failed, which lets AgentCoordinator move to its next entry.
            Diagnosed = true;
        }

        /// <summary>
        /// Runs the repairs that the diagnose steps added, in order; each failure is recorded and
        /// the rest still run.
        /// </summary>
        public async Task RepairAsync()
        {
            foreach (var task in RepairTasks)
            {
                try
                {
                    await task.Invoke();
                }
                catch (Exception ex)
                {
                    await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddInconsistences(AgentNotification, ex));
                }
            }
            Repaired = true;
        }

        public virtual async Task Notify()
        {
            // Context is cast to DapperContext here, so it must hold one.
            AgentNotification = await LocalNotificationFuncs.SavechangesAddingLineToDescription(
                LocalNotificationFuncs.AddNewLineToDescription(
                    LocalNotificationFuncs.NewTitle(
                        LocalNotificationFuncs.Get(Notification.EVENTOS_SISTEMA, AgentType.ToString(), (DapperContext)Context),
                        "Agente "+ AgentInfo.Name), AgentInfo.Description),
                "Iniciando diagnóstico");
        }
        public virtual async Task TryCloseNotify()
        {
            // Passes TiempoNotificacionSegundos from the agent's row together with the ended
            // state.
            await LocalNotificationFuncs.SaveChangesAsync(
                LocalNotificationFuncs.ChangeToEndedAndMarkToDelete(
                    LocalNotificationFuncs.AddManualCloseCommand(AgentNotification),
                    "Diagnóstico finalizado", AgentInfo.TiempoNotificacionSegundos));
        }
    }
}
