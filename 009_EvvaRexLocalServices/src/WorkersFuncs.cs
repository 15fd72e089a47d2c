/*
 * Runs the service's background workers on each polling call: it reads pending task rows for every
 * customer database, turns them into in-memory WorkerInfo entries, and then dispatches each entry
 * to a handler by its task name. CallWorkers drives the cycle. First the per-process setup runs:
 * agent coordinators are loaded, required columns are added, and the monitor service is installed.
 * Then, for the given context or for each valid customer, it runs ProgramarWorkers, then
 * ProgramarIndirectWorkers, then RunWorkerTasks. Handlers remove finished entries from the shared
 * MyWorkers list and may also delete the task row, so an entry that is kept comes back on the next
 * cycle.
 */
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceProcess;
using System.Threading.Tasks;
using Newtonsoft.Json;
using EvvaRex.BussinessObjects.Agents;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.BussinessObjects.Tasks;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Api.AppClient;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex.WebApi.Service;
using static EvvaRex.LocalServices.LocalServices;

namespace EvvaRex.LocalServices
{
    public static class WorkersFuncs
    {

        #region Repetible - Has to be present in all servives

        /// <summary>
        /// Filled by RevisarColumnas with the ids of customers whose database exists on its SQL
        /// instance. CallWorkers uses it when no context is passed, and LoadAgentCoordinators uses
        /// it through GetCustomers.
        /// </summary>
        private static List<string> ValidCustomers { get; set; } = new List<string>();

        #endregion

        #region Implementations

        /// <summary>
        /// Stays null until LoadAgentCoordinators first runs. The null check there is what keeps
        /// coordinators from being built more than once per process.
        /// </summary>
        private static List<AgentCoordinator> AgentCoordinators { get; set; }

        #endregion

        static WorkersFuncs()
        {
            MyWorkers = MyWorkers ?? new List<WorkerInfo>();
        }

        /// <summary>
        /// Shared queue of scheduled workers for all customers. Entries are added by
        /// AddNewWorkerRequests and AddNewest, removed by the RemoveWorker overloads and
        /// ProgramarIndirectWorkers, and read by RunWorkerTasks.
        /// </summary>
        private static List<WorkerInfo> MyWorkers { get; set; }
        /// <summary>
        /// Guard flag: while one CallWorkers cycle is running, a second call only does the setup
        /// steps and then returns without scheduling or running workers.
        /// </summary>
        private static bool ProcesandoRequests { get; set; }

        /// <summary>
        /// Holds the last exception that CallWorkers reported. A new failure is logged and notified
        /// only when its message differs, so an error that repeats every cycle is reported once
        /// until a different one occurs.
        /// </summary>
        private static Exception LastCallException { get; set; }

        /// <summary>
        /// Loads the customer list lazily: if ValidCustomers is empty, RevisarColumnas fills it,
        /// and the result is then returned.
        /// </summary>
        private static async Task<List<string>> GetCustomers(){
            if (ValidCustomers==null || ValidCustomers.Count()==0) await RevisarColumnas();
            return ValidCustomers;
        }


        /// <summary>
        /// With a context, one cycle runs for that context only. With null, one cycle runs for each
        /// id in ValidCustomers, and each gets its own service context. A failure for one customer
        /// is caught inside the loop, so the remaining customers are still processed.
        /// </summary>
        public static async Task CallWorkers(DapperContext context = null)
        {
            await LoadAgentCoordinators();
            await CheckRequisitos();
            // The setup calls above always run; the scheduling work runs only when no other cycle
            // holds the flag.
            if (!ProcesandoRequests)
            {
                ProcesandoRequests = true;
                try
                {
                if (context != null){
                    // ServicesFactory settings are static, so they must be pointed at this
                    // customer before any handler calls the API.
                    SetLocalServicesUrl(context);
                    try
                    {
                        // Order matters. Directly requested workers are queued first, indirect
                        // notification workers second, and only then is the whole queue run for
                        // this customer.
                        await ProgramarWorkers(await TaskFuncs.GetMyTasks("ServiceWorkers", "ServiceWorkers", context), context);
                        await ProgramarIndirectWorkers(await TaskFuncs.GetWorkerNeededTasks(context), context);
                        await RunWorkerTasks(context);
                    }
                    catch (Exception ex)
                    {
                        // For example, if the same timeout message comes back on every cycle, only
                        // the first occurrence reaches the event log and the notification center.
                        if (LastCallException == null || LastCallException.Message != ex.Message)
                        {
                            LastCallException = ex;
                            EventLogStatic.WriteEntry("WorkerFuncs.CallWorkers(): " + ex.Message + "\n" + ex.StackTrace, EventLogEntryType.Error);
                            await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddManualCloseCommand(
                                LocalNotificationFuncs.AddToDescription(
                                     LocalNotificationFuncs.Get(Notification.Excepcion, MessageType.Error.ToString(), context), 
                                    EvvaRexException.ExceptionFormat("CallWorkers.()", ex))));
                        }
                    }
                }
                else
                {
                    var customerIds = ValidCustomers;
                    foreach (var customerId in customerIds)
                    {
                        // The context is disposed at the end of each iteration, so it is never
                        // used once that customer's cycle is over.
                        using (var dpCx = await Infraestructure.GetServiceContext(await Infraestructure.LoadWorkerCredentials(customerId)))
                        {
                            SetLocalServicesUrl(dpCx);
                            try
                            {
                                await ProgramarWorkers(await TaskFuncs.GetMyTasks("ServiceWorkers", "ServiceWorkers", dpCx), dpCx);
                                await ProgramarIndirectWorkers(await TaskFuncs.GetWorkerNeededTasks(dpCx), dpCx);
                                await RunWorkerTasks(dpCx);
                            }
                            catch (Exception ex)
                            {
                                if (LastCallException == null || LastCallException.Message != ex.Message)
                                {
                                    LastCallException = ex;
                                    EventLogStatic.WriteEntry("WorkerFuncs.CallWorkers(): " + ex.Message + "\n" + ex.StackTrace, EventLogEntryType.Error);
                                    await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddManualCloseCommand(
                                        LocalNotificationFuncs.AddToDescription(
                                             LocalNotificationFuncs.Get(Notification.Excepcion, MessageType.Error.ToString(), dpCx),
                                            EvvaRexException.ExceptionFormat("CallWorkers.()", ex))));
                                }
                            }
                        }
                    }
                }
                }
                finally
                {
                    // Runs even when a cycle throws, so the flag cannot stay set and block later
                    // calls.
                    ProcesandoRequests = false;
                }
            }
        }

        /// <summary>
        /// Saves at most one notification per key per day. Errors use a key built from the database
        /// and today's date, while skipped agents use one built from the database, agent id and
        /// date. A call that is not an error and has no agentId builds no key and does nothing. Any
        /// exception is swallowed, so a failed notification never breaks the caller.
        /// </summary>
        public static async Task NotifyAgentScheduleAsync(string message, bool isError, DapperContext context, int? agentId)
        {
            try
            {
                string notificationKey = isError
                    ? $"AgentScheduleError_{context.DatabaseName}_{DateTime.Today:yyyyMMdd}"
                    : (agentId.HasValue ? $"AgentSkipped_{context.DatabaseName}_{agentId.Value}_{DateTime.Today:yyyyMMdd}" : null);

                // The existence check on the key is what limits notifications to once per day: a
                // second error on the same database on the same day returns here.
                if (notificationKey == null || await LocalNotificationFuncs.Exists(Notification.Excepcion, notificationKey, context))
                    return;

                var info = LocalNotificationFuncs.AddManualCloseCommand(
                    LocalNotificationFuncs.AddToDescription(
                        LocalNotificationFuncs.Get(Notification.Excepcion, notificationKey, context),
                        message));
                // The description is added to every notification, but the error state is set only
                // when isError is true.
                if (isError)
                    LocalNotificationFuncs.ChangeToError(info, message);
                await LocalNotificationFuncs.SaveChangesAsync(info);
            }
            catch { }
        }

        /// <summary>
        /// Sets process-wide ServicesFactory state to the customer's local service URL and turns
        /// local mode on. Every later API client built in this cycle uses these values.
        /// </summary>
        private static void SetLocalServicesUrl(DapperContext context)
        {
            ServicesFactory.LocalServiceUrl = Infraestructure.GetLocalServiceUrl(context.Credentials.CustomerId);
            ServicesFactory.LocalModeAllowed = true;
            ServicesFactory.LocalMode = true;
        }

        private static async Task CheckSetPruebasStatusAsync(WorkerInfo workerInfo, DapperContext context)
        {
            using (var svcClient = await ServicesFactory.GetAPIService()){
                // Only the in-memory entry is dropped; the task row stays. Whether the task runs
                // again depends on whether it is returned by the next scheduling pass.
                RemoveWorker(workerInfo); //Que no se vaya a repetir, al menos que se espera que se reintente.
                var svc = new FactE(svcClient);
                try{
                    // Any failure in the call or in unpacking the response is swallowed, and the
                    // entry has already been removed either way.
                    var respuesta = await svc.GetSetTestStatusAsync(UserCredentials.Serialized, null);
                    var result = JsonConvert.DeserializeObject<EvvaRexSoaResult>(respuesta.UnzipBase64String());
                }
                catch (Exception){}
            }
        }

        /// <summary>
        /// Runs only when the e-commerce integration is enabled. The worker Key is read as an item
        /// id, so a non-numeric key throws here and the error is handled by RunWorkerTasks.
        /// </summary>
        private static async Task UpdateEcommerceItem(WorkerInfo workerInfo, DapperContext context)
        {
            var info = await BussinessObjects.CacheInfo.Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.EcommerceIntegration, context);
            if (info.State){
                var integration = BussinessObjects.Domilink.ECommerceFuncs.GetIntegration(context);
                // Returns without removing anything, so while the remote service is down the
                // worker stays queued and is tried again on later cycles.
                if (!await integration.IsServiceAvailable(context)) return;
                var item = await BussinessObjects.Items.ItemFuncs.GetItemAsync(Convert.ToDecimal(workerInfo.Key), context);
                var remove = true;
                if (item != null) {
                    await integration.UpdateProduct(item, null, true, context);
                    // After the update, the task is kept only if the item has inconsistencies. A
                    // missing item leaves remove set to true, so its task is deleted.
                    remove = !item.EstadoValidar.TieneInconsistencias;
                }
                if (remove) await RemoveWorker(workerInfo, context);
            }
        }

        /// <summary>
        /// Acts on the notification linked to the task. The task row is deleted once the retry
        /// interval has passed or the notification is gone; before that, only the in-memory entry
        /// is dropped.
        /// </summary>
        private static async Task BorrarNotificacion(WorkerInfo workerInfo, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var info = await LocalNotificationFuncs.GetNotificationFromTask(workerInfo.TaskId, dpCx);
                // For example, with a last update at 10:00:00 and a RetryTime of 60000, the server
                // time must be at least 10:01:00 for the task to be deleted.
                if (info == null || await SrvFuncs.NowOnServerAsync(context) >= info.FechaUltimaActualizacion.AddMilliseconds(info.RetryTime))
                    await RemoveWorker(workerInfo, dpCx); //SI SE CUMPLIO EL CICLO ENTONCES ELIMINAR EL TASK
                else RemoveWorker(workerInfo);
            }
        }

        private static async Task RevisarEstadoHabilitacionNominaElectronica(WorkerInfo workerInfo, DapperContext context)
        {
            using (var svcClient = await ServicesFactory.GetAPIService())
            {
                // The entry is removed before the remote call, so a failure does not keep it in
                // the queue.
                RemoveWorker(workerInfo);
                var ter = new Merlin_Contratos();
                var svc = new FactE(svcClient);
                try
                {
                    using (var dpCx = Cx.Clone(context))
                    {
                        var model = new ApiGenericModel(dpCx.GetCredentials());
                        var e = await svc.RevisarHabilitacionNominaAsync(model.ToZJson(false));
                        var respuesta = ResultPack.GetResult<string>(ter, e);
                        // Blocks the current thread for half a second after each call.
                        System.Threading.Thread.Sleep(500);
                    }
                }
                catch (Exception ex)
                {
                    // The exception is only recorded on the local object, so it does not reach
                    // RunWorkerTasks.
                    ter.EstadoValidar.AddInconsistencia("", "", ex);
                }
            }
        }

        private static async Task RevisarEstadoEnvioNominaElectronica(WorkerInfo workerInfo, DapperContext context)
        {
            using (var svcClient = await ServicesFactory.GetAPIService())
            {
                RemoveWorker(workerInfo);
                var ter = new Merlin_Contratos();
                var svc = new FactE(svcClient);
                try
                {
                    using (var dpCx = Cx.Clone(context))
                    {
                        var model = new ApiGenericModel(dpCx.GetCredentials());
                        // The worker Key, which is the first parameter of the task text, is sent
                        // as the selection the service should check.
                        model.Add(ApiParm.Seleccion, workerInfo.Key);
                        var e = await svc.RevisarEnvioNominaAsync(model.ToZJson(false));
                        var respuesta = ResultPack.GetResult<string>(ter, e);
                        System.Threading.Thread.Sleep(500);
                    }
                }
                catch (Exception ex)
                {
                    ter.EstadoValidar.AddInconsistencia("", "", ex);
                }
            }
        }

        /// <summary>
        /// Removes the entry from the shared list under a lock, then deletes its Merlin_Tasks row.
        /// The row is matched by workerInfo.Id, the task row id, and not by the UniqueId used for
        /// in-memory matching.
        /// </summary>
        private static async Task RemoveWorker(WorkerInfo workerInfo, DapperContext context)
        {
            lock (MyWorkers)
            {
                MyWorkers.Remove(workerInfo);
            }
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                var t = new Merlin_Tasks { TaskId = workerInfo.Id };
                await dpCx.DeleteAsync(t, 0);
            }
        }

        /// <summary>
        /// Drops only the in-memory entry and leaves the task row in place.
        /// </summary>
        private static void RemoveWorker(WorkerInfo workerInfo)
        {
            lock (MyWorkers)
            {
                MyWorkers.Remove(workerInfo);
            }
        }

        /// <summary>
        /// The task text has the form "Type;p1,p2". For "WorkerUpdateECommerceItem;15,x" the type
        /// is "WorkerUpdateECommerceItem".
        /// </summary>
        private static string GetWorkerType(Merlin_Tasks workerTask)
        {
            return workerTask.Tarea.Split(';')[0];
        }

        /// <summary>
        /// For "WorkerUpdateECommerceItem;15,x" this returns ["15","x"]. Task text with no ';' has
        /// no second part, so indexing it throws.
        /// </summary>
        private static string[] GetWorkerParms(Merlin_Tasks workerTask)
        {
            return workerTask.Tarea.Split(';')[1].Split(',').ToArray();
        }

        /// <summary>
        /// Builds a WorkerInfo for each task whose UniqueId is not already queued. Only those new
        /// entries go on to AddNewWorkerRequests, so tasks that are already queued are not queued
        /// twice.
        /// </summary>
        private static async Task ProgramarWorkers(List<Merlin_Tasks> workers, DapperContext context)
        {
            var newWorkers = new List<WorkerInfo>();
            foreach (var worker in workers)
            {
                if (MyWorkers.Where(x => x.TaskId == worker.UniqueId).FirstOrDefault() == null)
                    newWorkers.Add(new WorkerInfo
                    {
                        Id = worker.TaskId,
                        TaskId = worker.UniqueId,
                        TaskName = GetWorkerType(worker),
                        TaskInfo = worker.Tarea,
                        TaskParms = GetWorkerParms(worker),
                        Key = GetWorkerParms(worker)[0],
                        ProgramDate = worker.FechaSolicitud,
                        CustomerId = context.Credentials.CustomerId
                    });
            }
            await AddNewWorkerRequests(newWorkers, context);
        }

        /// <summary>
        /// Handles notification tasks whose text is "InternalNotifications;" followed by encoded
        /// NotificationInfo. Tasks that are due and not busy are rewritten as ordinary worker tasks
        /// and handed to ProgramarWorkers. A task that fails to decode is logged and skipped, and
        /// the rest are still processed.
        /// </summary>
        private static async Task ProgramarIndirectWorkers(List<Merlin_Tasks> tasks, DapperContext context)
        {
            var tasksToSchedule = new List<Merlin_Tasks>();
            foreach (var task in tasks)
                try
                {
                    var b64Data = task.Tarea.Replace("InternalNotifications;", "");
                    var info = b64Data.FromZJson<NotificationInfo>();
                    // A task is due once server time reaches the last update plus RetryTime
                    // milliseconds, and it must not be marked WorkerOcupado.
                    if (await SrvFuncs.NowOnServerAsync(context) >= info.FechaUltimaActualizacion.AddMilliseconds(info.RetryTime) && !task.WorkerOcupado)
                    {
                        // After this rewrite, the task name is the notification's WorkerId and the
                        // worker Key is its notification key.
                        task.Tarea = $"{info.WorkerId};{info.NotificactionKey}";
                        tasksToSchedule.Add(task);
                    }
                    else
                    {
                        if (task.WorkerOcupado)
                        {
                            // A busy task has its queued entry removed, matched by task row id, so
                            // it is not run while it is busy.
                            var worker = MyWorkers.Where(x => x.Id == task.TaskId).FirstOrDefault();
                            if (worker != null)
                                MyWorkers.Remove(worker);
                        }
                    }
                }
                catch (Exception ex)
                {
                    var errorInfo = $"WorkerFuncs.ProgramarIndirectWorkers({task.TaskId}-{task.UniqueId}\n): Info Base 64: {task.Tarea} \n{ex.Message}\n{ex.StackTrace}";
                    EventLogStatic.WriteEntry(errorInfo, EventLogEntryType.Error);
                }
            await ProgramarWorkers(tasksToSchedule, context);
        }

        /// <summary>
        /// Counts, for each task name and key pair, how many new requests arrived in one scheduling
        /// pass.
        /// </summary>
        private class WorkerGroup
        {
            public string Name { get; set; }
            public string Key { get; set; }
            public int Count { get; set; }
        }

        /// <summary>
        /// Folds duplicate requests from a single pass. A name and key pair seen once is queued as
        /// it is; a pair seen more than once is resolved by AddNewest.
        /// </summary>
        private static async Task AddNewWorkerRequests(List<WorkerInfo> newWorkers, DapperContext context)
        {
            var groups = newWorkers.GroupBy(g => new { g.TaskName, g.Key }).Select(s => new WorkerGroup { Name = s.Key.TaskName, Key = s.Key.Key, Count = s.Count() }).ToList();
            foreach (var group in groups)
                if (group.Count == 1) MyWorkers.Add(newWorkers.Where(x => x.TaskName == group.Name && x.Key == group.Key).FirstOrDefault());
                else await AddNewest(newWorkers, group, context);
        }

        /// <summary>
        /// Queues only the request with the latest ProgramDate and deletes the other task rows. For
        /// example, with requests for item 15 dated Monday, Tuesday and Wednesday, Wednesday's is
        /// queued and the other two rows are deleted.
        /// </summary>
        private static async Task AddNewest(List<WorkerInfo> newWorkers, WorkerGroup group, DapperContext context)
        {
            var workersInGroup = newWorkers.Where(x => x.TaskName == group.Name && x.Key == group.Key).OrderByDescending(o => o.ProgramDate).ToList();
            for (int i = 0; i < workersInGroup.Count; i++)
                if (i == 0) MyWorkers.Add(workersInGroup[i]);
                else await RemoveWorker(workersInGroup[i], context);
        }

        public static async Task RunWorkerTasks(DapperContext context)
        {
            // Works on a copy of the list, because handlers remove entries from MyWorkers while
            // the loop runs. Only entries for the current context's customer are handled.
            foreach (WorkerInfo workerInfo in MyWorkers.ToList())
                if (workerInfo.CustomerId == context.Credentials.CustomerId)
                    try
                    {
                        // A name with no matching case is skipped and stays queued.
                        switch (workerInfo.TaskName)
                        {
                            case "WorkerBorrarNotificacion":
                                await BorrarNotificacion(workerInfo, context);
                                break;
                            case "WorkerRevisarHabilitacionNominaElectronica":
                                await RevisarEstadoHabilitacionNominaElectronica(workerInfo, context);
                                break;
                            case "WorkerRevisarEnvioNominaElectronica":
                                await RevisarEstadoEnvioNominaElectronica(workerInfo, context);
                                break;
                            case "WorkerUpdateECommerceItem":
                                await UpdateEcommerceItem(workerInfo, context);
                                break;
                            case "WorkerCheckSetPruebasStatus":
                                await CheckSetPruebasStatusAsync(workerInfo, context);
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // On failure, support is mailed and an error notification is saved. The
                        // entry stays queued unless the handler removed it before throwing.
                        await NotificationFuncs.SendMailToLanretixSupport("WorkerFuncs.RunWorkerTasks(" + workerInfo.TaskName + ")",
                            workerInfo.TaskInfo + "\n\n" + ex.Message + "\n" + ex.StackTrace + "\n\n" + context.DatabaseName);
                        await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddManualCloseCommand(
                            LocalNotificationFuncs.AddToDescription(
                                 LocalNotificationFuncs.Get(Notification.Excepcion, MessageType.Error.ToString(), context),
                                EvvaRexException.ExceptionFormat(
                                    $"RunWorkerTasks.({workerInfo.TaskInfo})", ex))));
                    }
        }

        #region Repetible - Has to be present in all servives

        /// <summary>
        /// Set once per process, so the column check and the monitor install run only on the first
        /// call.
        /// </summary>
        private static bool RequisitosChecked { get; set; }

        private static async Task CheckRequisitos()
        {
            if (RequisitosChecked) return;
            var monitorExec = "EvvaRex.LocalServices.Checker.exe";
            var myPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var monitorPath = Path.Combine(myPath, monitorExec);
            // The flag is set before the awaits, so a call that arrives while the check is still
            // running does not start it again.
            RequisitosChecked = true;
            await RevisarColumnas();
            RevisarLocalServicesMonitor(ref monitorPath, ref myPath, ref monitorExec);
        }

        private class SqlColumn
        {
            public string Tabla { get; set; }
            public string Nombre { get; set; }
            public string Tipo { get; set; }
            public string Default { get; set; }
            public string Nullable { get; set; }
        }

        /// <summary>
        /// Rebuilds ValidCustomers. A customer is added when its database exists on its SQL
        /// instance, and any column in the list below that is missing from that database is then
        /// added. Each customer's errors are swallowed, so one bad customer does not stop the
        /// others.
        /// </summary>
        private static async Task RevisarColumnas(){
            try
            {
                var columns = new List<SqlColumn>
                {
                    new SqlColumn{ Tabla = "Merlin_Tasks", Nombre = "WorkerNeeded", Tipo = "bit", Default="0", Nullable="not null" },
                    new SqlColumn{ Tabla = "Merlin_Tasks", Nombre = "WorkerOcupado", Tipo = "bit", Default="0", Nullable="not null" },
                    new SqlColumn{ Tabla = "EvvaRex_Agents", Nombre = "Schedule", Tipo = "nvarchar(max)", Default="null", Nullable="null" }
                };
                var customerIds = Infraestructure.GetCustomers();
                ValidCustomers = new List<string>();
                foreach (var customerId in customerIds)
                {
                    try
                    {
                    using (var context = await Infraestructure.GetServiceContext(await Infraestructure.LoadWorkerCredentials(customerId)))
                    {
                        if (await RevisarDatabaseSql(context))
                        {
                            async Task<bool> ExisteColumna(SqlColumn column)
                            {
                                using (var dpCx = Cx.Clone(context))
                                {
                                    var cmd = @"
    select name 
    from Sys.Columns 
    where name = @name and object_id in(select object_id from sys.objects where Name = @table and type = 'U') 
";
                                    // Looks in the catalog views for a column with this name on a
                                    // user table with this name.
                                    var existe = (await dpCx.QueryAsync<string>(cmd, new { table = column.Tabla, name = column.Nombre })).FirstOrDefault();
                                    return existe != null;
                                }
                            }
                            // The customer is added before the column changes, so it stays valid
                            // even if adding a column then fails.
                            ValidCustomers.Add(customerId);
                            using (var dpCx = Cx.Clone(context))
                            {
                                foreach (var column in columns)
                                {
                                    if (!await ExisteColumna(column))
                                    {
                                        // For the WorkerNeeded column this builds "alter table
                                        // Merlin_Tasks add WorkerNeeded bit not null default 0".
                                        var cmdCreate = "alter table " + column.Tabla + " add " + column.Nombre + " " + column.Tipo + " " + column.Nullable + " default " + column.Default;
                                        await dpCx.ExecuteAsync(cmdCreate);
                                    }
                                }
                            }
                        }
                    }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
                
            }
            finally
            {
                
            }
        }

        /// <summary>
        /// Builds, once, one AgentCoordinator for each distinct database that has enabled agents.
        /// Customers that share a database share that coordinator.
        /// </summary>
        internal static async Task LoadAgentCoordinators(){
            if (AgentCoordinators==null){
                AgentCoordinators = new List<AgentCoordinator>();
                var customerIds = await GetCustomers();
                var databases = new List<string>();
                foreach (var customerId in customerIds)
                {
                    using (var dpCx = await Infraestructure.GetServiceContext(await Infraestructure.LoadWorkerCredentials(customerId)))
                    {
                        var agents = AgentFuncs.GetEnabledAgents(dpCx);
                        if (agents.Any() && !databases.Contains(dpCx.DatabaseName))
                            AgentCoordinators.Add(new AgentCoordinator(dpCx));
                        // The name is recorded even when the database has no agents, so later
                        // customers on the same database are skipped.
                        databases.Add(dpCx.DatabaseName);
                    }
                }
            }
        }

        /// <summary>
        /// If the monitor service is not installed, downloads its executable when needed, installs
        /// it, commits the install and starts the service. Any failure along the way is swallowed.
        /// </summary>
        private static void RevisarLocalServicesMonitor(ref string monitorPath, ref string myPath, ref string monitorExec)
        {
            try
            {
                var serviceName = "EvvaRexServicesMonitor";
                ServiceController serviceController = new ServiceController(serviceName);
                var instalar = false;
                try
                {
                    // Reading Status throws InvalidOperationException when no service with this
                    // name exists, and that is how a missing service is detected.
                    var status = serviceController.Status;
                }
                catch (InvalidOperationException)
                {
                    instalar = true;
                }
                if (instalar)
                {
                    DownloadNeededFile(ref monitorPath, ref myPath, ref monitorExec);
                    AssemblyInstaller Installer = new AssemblyInstaller(monitorPath, null)
                    {
                        UseNewContext = true
                    };
                    Installer.Install(null);
                    Installer.Commit(null);
                    using (var svc = new ServiceController(serviceName))
                    {
                        svc.Start();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Downloads the monitor executable only when it is not already in the service folder. A
        /// download failure is only logged, so the install step that follows may then fail and be
        /// swallowed by the caller.
        /// </summary>
        private static void DownloadNeededFile(ref string monitorPath, ref string myPath, ref string monitorExec)
        {
            if (!File.Exists(monitorPath))
            {
                using (WebClient webClient = new WebClient())
                {
                    var url = "https://downloads.example/updates/EvvaRex.LocalServices.Checker.exe";
                    try
                    {
                        // monitorPath is already a full path, so Path.Combine returns it unchanged
                        // and the file is saved next to the running assembly.
                        webClient.DownloadFile(url, Path.Combine(myPath, monitorPath));
                    }
                    catch (Exception ex)
                    {
                        EventLogStatic.WriteEntry("Error descargando el archivo " + monitorExec + ".\n (" + ex.Message + ")\n\n(" + ex.StackTrace + ")", EventLogEntryType.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Opens a connection to the master database on the context's instance, using the context's
        /// own user and password, and returns true only if a database with the context's name is
        /// listed there.
        /// </summary>
        internal static async Task<bool> RevisarDatabaseSql(DapperContext context)
        {
            string server = context.InstanceName;
            using (var cx = Cx.GetContextWithParms(server, "master", context.UserName, context.Password)) {
                var cmd = @"SELECT COUNT(*) FROM sys.databases WHERE [Name] = @DbName" ;
                var existe = (await cx.QueryAsync<int>(cmd, new { DbName = context.DatabaseName })).FirstOrDefault();
                return existe > 0;
            }
        }

        #endregion
    }
}
