/*
 * Builds a daily run plan for every enabled agent and runs the plan's entries one at a time at
 * their times of day. DalilySchedule reads the agents, creates one Schedule entry per run slot and
 * records a matching task in each agent's ActiveTasks. It then puts all entries, sorted by time,
 * in the Jobs queue and sets DailyTimer for the next midnight, when it rebuilds the plan.
 * NextJobSchedule dequeues one entry into _currentJob and sets JobsTimer for it; on elapse, jlq
 * runs that agent and jlp moves to the next entry. The fields _jobSync and _jobInProgress keep the
 * daily rebuild from starting a new entry while one is running.
 */
using Dapper;
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Agents;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;

namespace EvvaRex.BussinessObjects.Agents;


public class AgentCoordinator
{
    /// <summary>
    /// Permite que la capa de inicio inyecte un logger para los mensajes de la programación del agente.
    /// Si es null, el mensaje no se escribe en el log.
    /// </summary>
    public static Action<string, bool> WriteScheduleLog { get; set; }

    /// <summary>
    /// Envía un mensaje al Centro de notificaciones. Lo inyecta la capa de inicio.
    /// Firma: (mensaje, esError, contexto BD, agentId).
    /// Si es null, solo queda el log.
    /// </summary>
    public static Func<string, bool, DapperContext, int?, Task> NotifySchedule { get; set; }

    /// <summary>
    /// Neither timer gets an interval here; DalilySchedule and NextJobSchedule set the interval and
    /// start the timers, and both Elapsed handlers run on thread-pool threads.
    /// </summary>
    public AgentCoordinator(DapperContext context)
    {
        Jobs = new Queue<Schedule>();
        Context = context;
        DailyTimer = new Timer();
        DailyTimer.Elapsed += DailyTimer_Elapsed;
        JobsTimer = new Timer();
        JobsTimer.Elapsed += JobsTimer_Elapsed;
        // Dispara la programación diaria desde el constructor, sin esperar su resultado.
        _ = Task.Run(RunDailyScheduleSafe);
    }

    /// <summary>
    /// Ejecuta DalilySchedule atrapando cualquier excepción para que no quede una
    /// Task con error sin observar.
    /// </summary>
    private async Task RunDailyScheduleSafe()
    {
        // A failed rebuild is reported with isError set to true and leaves both timers stopped,
        // because DalilySchedule stops DailyTimer first.
        try
        {
            await DalilySchedule();
        }
        catch (Exception ex)
        {
            await ReportScheduleIssue("AgentCoordinator.DalilySchedule(): " + ex.Message + "\n" + ex.StackTrace, true);
        }
    }

    private DapperContext Context { get; set; }
    private Queue<Schedule> Jobs { get; set; }
    private Timer JobsTimer { get; set; }
    private Timer DailyTimer { get; set; }

    /// <summary>
    /// The timer is stopped and _jobInProgress is set under _jobSync, so a daily rebuild running at
    /// the same time will not start another entry. ContinueWith runs whether jlq finishes or fails,
    /// so the flag is always cleared and jlp can move to the next entry.
    /// </summary>
    private async void JobsTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
        lock (_jobSync) { JobsTimer.Stop(); _jobInProgress = true; }
        await jlq().ContinueWith(a => { lock (_jobSync) { _jobInProgress = false; jlp(); } });
    }
    private async void DailyTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
        await RunDailyScheduleSafe();
    }

    /// <summary>
    /// Entries are compared by time of day only. OrderBy is stable, so entries with equal times
    /// keep the order in which they were added.
    /// </summary>
    private class Schedule:IComparable<Schedule>
    {
        public IAgent Agent { get; set; }
        public TimeSpan Time { get; set; }
        /// <summary>
        /// Equal to the Key of the AgentTaskInfo this entry runs; jlq uses it to find that task in
        /// ActiveTasks.
        /// </summary>
        public string Key { get; set; }

        public int CompareTo(Schedule other)
            => Time.CompareTo(other.Time);
    }

    private Schedule _currentJob;
    private readonly object _jobSync = new object();
    /// <summary>
    /// True from the start of a JobsTimer elapse until its continuation has called jlp.
    /// </summary>
    private bool _jobInProgress;

    private async Task DalilySchedule()
    {
        this.DailyTimer.Stop();
        var schedules = new List<Schedule>();
        var skippedAgentIds = new HashSet<int>();
        // An empty list, including the one returned after a database error, leaves an empty Jobs
        // queue until the next midnight.
        var agents = AgentFuncs.GetEnabledAgents(this.Context);

        foreach (var agent in agents.OrderBy(o => o.DailyScheduleTime))
        {
            // Each call creates a new IAgent, so each entry has its own Running, Diagnosed and
            // Repaired flags. All entries of one agent share the same EvvaRex_Agents object, and
            // with it the same ActiveTasks.
            var AddSchedule = new Action<AgentType, TimeSpan>((agentType, time) =>
            {
                var ag = AgentFactory.Create(agent, Context);
                // The agentType argument is used only in this message. skippedAgentIds limits the
                // report to one per agent for each rebuild.
                if (ag is null)
                {
                    // Si el agente no está registrado en AgentFactory se informa una sola vez por agente.
                    if (skippedAgentIds.Add(agent.Id))
                    {
                        _ = ReportScheduleIssue(
                            $"AgentCoordinator: agent skipped (not registered or not implemented). " +
                            $"Id={agent.Id}, Name={agent.Name}, AgentType={agentType}, Database={Context.DatabaseName}",
                            false,
                            agent.Id);
                    }
                    return;
                }

                // A task counts as already planned only if it is for today and its time of day
                // equals the slot exactly. A matched task keeps its state, so finished slots are
                // not run again.
                var AgTask = agent.ActiveTasks.FirstOrDefault(t => t.ScheduleDateTime.TimeOfDay == time && t.ScheduleDateTime.Date == DateTime.Today);
                if (AgTask is null)
                {
                    AgTask = new AgentTaskInfo
                    {
                        Key = Guid.NewGuid().ToString(),
                        ScheduleDateTime = DateTime.Today.Add(time),
                        Description = $"Execution for {agent.Name} at {time}",
                        State = AgentTaskState.Pending,
                    };
                    agent.ActiveTasks.Add(AgTask);
                }

                lock (schedules)
                {
                    schedules.Add(new Schedule { Agent = ag, Time = time ,Key = AgTask.Key});
                }
            });

            // The variable is declared before it is assigned so the lambda can call itself.
            Func<AgentType, TimeSpan, int, Task> AddToDayTask = null;
            AddToDayTask = async (agentType, time, minutesToAdd) =>
            {
                TimeSpan newTime = time.Add(TimeSpan.FromMinutes(minutesToAdd));
                // A sum of 24 hours or more has Days = 1 and ends the chain. Example: start 22:50,
                // every 30 minutes → 23:20 and 23:50 are added, then 24:20 stops it.
                if (newTime.Days == 0)
                {
                    AddSchedule(agentType, newTime);
                    await AddToDayTask(agentType, newTime, minutesToAdd);
                }
            };

            // The agent's Id is cast to AgentType here.
            AddSchedule((AgentType)agent.Id, agent.DailyScheduleTime);
            if (agent.RepeatEveryMinutes > 0)
            {
                // Repeats are counted from the current time, not from DailyScheduleTime. Example:
                // a rebuild at 08:05:12 with 60 minutes adds 09:05:12, 10:05:12 and so on, up to
                // 23:05:12.
                await AddToDayTask((AgentType)agent.Id, DateTime.Now.TimeOfDay, agent.RepeatEveryMinutes);
            }

            // Stores the new tasks in the agent's Schedule column before any entry runs.
            await SaveAgentTasks(agent);
        }

        // The new queue replaces the old one; entries still waiting in the old queue are dropped.
        lock (_jobSync) Jobs = new Queue<Schedule>(schedules.OrderBy(o=>o));
        var now = DateTime.Now;
        var next = now.Date.AddDays(1);
        var span = next - now;
        // Example: a rebuild at 23:00 sets 3,600,000 ms, so the next rebuild fires at midnight.
        this.DailyTimer.Interval = span.TotalMilliseconds;
        this.DailyTimer.Start();

        // If an entry is running, its jlp call will dequeue from the new queue instead.
        lock (_jobSync) { if (!_jobInProgress) NextJobSchedule(); }
    }

    /// <summary>
    /// Writes ActiveTasks as JSON into Schedule and passes only that member's name to UpdateAsync.
    /// Any exception is swallowed, so a failed save goes unreported.
    /// </summary>
    private async Task SaveAgentTasks(EvvaRex_Agents agentInfo)
    {
        try
        {
            using (DapperContext dpCx = Cx.Clone(Context))
            {
                agentInfo.Schedule = JsonConvert.SerializeObject(agentInfo.ActiveTasks);
                await dpCx.UpdateAsync(agentInfo, agentInfo.GetMemberName(x => x.Schedule));
            }
        }
        catch { }
    }

    /// <summary>
    /// Every caller holds _jobSync, which is also the lock under which Jobs is replaced. An empty
    /// queue leaves JobsTimer stopped until the next rebuild.
    /// </summary>
    private void NextJobSchedule()
    {
        JobsTimer.Stop();
        lock (Jobs)
        {
            if (Jobs.Count() > 0)
                this._currentJob = Jobs.Dequeue();
            else
                this._currentJob = null;
        }
        if (this._currentJob is null) return;

        // Si la hora programada ya pasó, el intervalo quedaría negativo; se usa 1 segundo como mínimo
        // para que el job arranque (ya tarde).
        double intervalMs = (this._currentJob.Time - DateTime.Now.TimeOfDay).TotalSeconds * 1000;
        if (intervalMs < 0) intervalMs = 1000;
        this.JobsTimer.Interval = intervalMs;
        this.JobsTimer.Start();
    }

    /// <summary>
    /// Escribe un mensaje relacionado con la programación del agente mediante el delegado
    /// <see cref="WriteScheduleLog"/> y lo envía al Centro de notificaciones mediante
    /// <see cref="NotifySchedule"/>.
    /// </summary>
    private async Task ReportScheduleIssue(string message, bool isError, int? agentId = null)
    {
        // Logging errors are ignored so that the notification below is still tried.
        try { WriteScheduleLog?.Invoke(message, isError); } catch { }

        // Notificación en el Centro de notificaciones, en su propio try: si falla, ya quedó el log de arriba.
        if (NotifySchedule is null) return;
        try { await NotifySchedule(message, isError, Context, agentId); } catch { }
    }

    /// <summary>
    /// Moves on only when the entry is not running, has been diagnosed, and has been repaired or
    /// has AutoRepair turned off. Otherwise JobsTimer stays stopped until the next daily rebuild
    /// calls NextJobSchedule.
    /// </summary>
    private void jlp()
    {
        if (_currentJob != null)
        {
            if (!_currentJob.Agent.Running && _currentJob.Agent.Diagnosed && (_currentJob.Agent.Repaired || !_currentJob.Agent.AgentInfo.AutoRepair))
            {
                NextJobSchedule();
            }
        }
    }

    private async Task jlq()
    {
        if (_currentJob != null)
        {
            try
            {
                try
                {
                    if (!_currentJob.Agent.Running)
                    {
                        // Only a Pending task with this entry's key runs; a finished, running or
                        // failed task makes the entry a no-op.
                        var pendingTask = this._currentJob.Agent.AgentInfo.ActiveTasks.FirstOrDefault(t => t.State == AgentTaskState.Pending && t.Key == this._currentJob.Key);
                        if (pendingTask != null)
                        {
                            // The Running state is saved before the work begins, so the stored
                            // plan shows the task as started.
                            pendingTask.State = AgentTaskState.Running;
                            await SaveAgentTasks(this._currentJob.Agent.AgentInfo);
                            // The finally block checks this flag to decide whether to save the
                            // task and close the notification.
                            _currentJob.Agent.Running = true;

                            // Notify must come first, because DiagnoseAsync and RepairAsync report
                            // problems on the notification it creates.
                            await _currentJob.Agent.Notify();
                            this._currentJob.Agent.AddDetailToAgentLog("iniciado");
                            this._currentJob.Agent.AddDetailToAgentLog("Iniciando diagnóstico");
                            await _currentJob.Agent.DiagnoseAsync();
                            this._currentJob.Agent.AddDetailToAgentLog("Diagnóstico finalizado");
                            if (_currentJob.Agent.Diagnosed && _currentJob.Agent.AgentInfo.AutoRepair)
                            {
                                this._currentJob.Agent.AddDetailToAgentLog("iniciando acciones");
                                await _currentJob.Agent.RepairAsync();
                                this._currentJob.Agent.AddDetailToAgentLog("finalizando acciones");
                            }
                            this._currentJob.Agent.AddDetailToAgentLog("finalizado");
                            pendingTask.State = AgentTaskState.Finished;
                        }
                        else
                        {
                            // Both flags are set so that jlp still moves past an entry that had
                            // nothing to run.
                            this._currentJob.Agent.Diagnosed = true;
                            this._currentJob.Agent.Repaired = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // AutoRepair is cleared on the shared in-memory AgentInfo, so this agent's
                    // later entries skip RepairAsync until the agents are read again at the next
                    // rebuild.
                    _currentJob.Agent.AgentInfo.AutoRepair = false;
                    this._currentJob.Agent.AddDetailToAgentLog("con errores\n" + ex.Message + "\n" + ex.StackTrace);

                    var runningTask = this._currentJob.Agent.AgentInfo.ActiveTasks.FirstOrDefault(t => t.State == AgentTaskState.Running && t.Key == this._currentJob.Key);
                    if (runningTask != null)
                    {
                        runningTask.State = AgentTaskState.Error;
                    }
                }
            }
            finally
            {
                // Saves the Finished or Error state and sets the flags jlp checks, so the queue
                // can go on after a failure.
                if (_currentJob.Agent.Running)
                {
                    await SaveAgentTasks(this._currentJob.Agent.AgentInfo);
                    _currentJob.Agent.Running = false;
                    _currentJob.Agent.Diagnosed = true;
                    _currentJob.Agent.Repaired = true;
                    await _currentJob.Agent.TryCloseNotify();
                }
            }
            // Called even when nothing ran, which sends the log lines gathered so far.
            this._currentJob.Agent.RegistrarLog();
        }
    }
}
