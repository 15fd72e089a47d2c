/*
 * A contract for an agent that keeps its diagnose and repair steps as lists of asynchronous
 * delegates, next to DiagnoseAsync and RepairAsync. It tracks running, diagnosed and repaired
 * flags, reports through a notification and a log string, and inherits validation from IValidable.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared.Agents
{
    public interface IAgent : IValidable
    {
        object Context { get; set; }
        bool Diagnosed { get; set; }
        bool Repaired { get; set; }
        bool Running { get; set; }

        AgentType AgentType { get; set; }

        EvvaRex_Agents AgentInfo { get; set; }

        NotificationInfo AgentNotification { get; set; }

        string LogInfo { get; set; }

        /// <summary>
        /// Each entry is a delegate that returns a Task, so a step starts only when it is invoked,
        /// not when it is added to the list.
        /// </summary>
        List<Func<Task>> DiagnoseTasks { get; set; }

        List<Func<Task>> RepairTasks { get; set; }

        Task DiagnoseAsync();

        Task RepairAsync();

        Task Notify();

        Task TryCloseNotify();



    }
}
