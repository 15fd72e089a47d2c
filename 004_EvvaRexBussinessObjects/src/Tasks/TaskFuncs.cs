/*
 * Creates and dispatches work items for a task system built on the Merlin_Tasks table and a cached
 * catalog of Merlin_Tasks_TaskType entries. A request either runs a delegate directly, or inserts
 * a Merlin_Tasks row whose Tarea holds a route string plus comma-joined parameters. It can also
 * build the same kind of row in memory and broadcast it through Messenger.Default as a RunTask
 * message without saving it. Stored rows take their TaskId from the table maximum plus one, while
 * broadcast rows take the static TaskCounter. Each method works on its own context from Cx.Clone
 * inside a using block. Two maintenance jobs resend queued electronic documents and delete fixed
 * notification rows.
 */
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Data;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DocEngine.Validations;

namespace EvvaRex.BussinessObjects.Tasks
{
    public static class TaskFuncs
    {     
        /// <summary>
        /// Looks up a catalog entry by its id through Cache; callers treat a null result as an
        /// unknown task id and then create nothing.
        /// </summary>
        private static async Task<Merlin_Tasks_TaskType> GetTaskTypeByIdAsync(string taskId, DapperContext context)
        {    
            using (var dpCx = Cx.Clone(context))
            {               
                return await Cache.GetAsync<Merlin_Tasks_TaskType>(taskId, dpCx);                  
            } 
        }

        /// <summary>
        /// Synchronous counterpart used by CallInternalServiceWorker, with the same null
        /// convention.
        /// </summary>
        private static Merlin_Tasks_TaskType GetTaskTypeById(string taskId, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                return Cache.Get<Merlin_Tasks_TaskType>(taskId, dpCx);
            }
        }

        /// <summary>
        /// Dispatches on TaskType. MerlinTask entries go through catalog scheduling with their
        /// Parameters. A Method delegate runs synchronously before this task completes, and an
        /// AsyncMethod delegate is awaited. Any other value throws NotImplementedException naming
        /// the type.
        /// </summary>
        public static async Task PutTaskAsync(MerlinTaskInfo taskInfo, DapperContext context)
        {
            switch (taskInfo.TaskType)
            {
                case TaskInfoType.MerlinTask:  await PutTaskAsync(taskInfo.TaskId, taskInfo.Parameters.ToArray(), context); break;
                case TaskInfoType.Method: RunMethod(taskInfo); break;
                case TaskInfoType.AsyncMethod: await RunAsyncMethodAsync(taskInfo); break;
                default: throw new NotImplementedException("TaskFuncs.PutTaskAsync(" + taskInfo.TaskType + ")");
            }
        }

        /// <summary>
        /// Awaits the AsyncMethod delegate with MethodParms, so exceptions from the delegate
        /// surface to the caller.
        /// </summary>
        public static async Task RunAsyncMethodAsync(MerlinTaskInfo taskInfo)
        {
            await taskInfo.AsyncMethod(taskInfo.MethodParms);
        }

        public static void RunMethod(MerlinTaskInfo taskInfo)
        {
            taskInfo.Method(taskInfo.MethodParms);
        }

        /// <summary>
        /// Inserts a Merlin_Tasks row for a background worker and returns it. When taskId has no
        /// catalog entry it returns null without touching the database. Usuario and Maquina come
        /// from username and serviceType rather than from the context. A new GUID is used as
        /// UniqueId unless one is supplied.
        /// </summary>
        public static async Task<Merlin_Tasks> CallInternalServiceWorkerAsync(string taskId, string[] parms, DapperContext context , string serviceType = "ServiceWorkers", string username = "ServiceWorkers", string uniqueID = null)
        {
            using (var dpCx = Cx.Clone(context))
            {
                if (uniqueID == null) uniqueID = Guid.NewGuid().ToString();

                // The static counter is shared with the broadcast paths; the inserted row's own
                // TaskId comes from GetTaskCounterAsync.
                TaskCounter++;
                Merlin_Tasks newTask = null;

                var TaskType = await GetTaskTypeByIdAsync(taskId, dpCx);
                if(TaskType != null)
                {
                    newTask = new Merlin_Tasks
                    {
                        TaskId = await GetTaskCounterAsync(dpCx) ,
                        Usuario = username,
                        Maquina = serviceType,
                        Tarea = GetTaskRoute(),
                        Ensamblado = TaskType.TaskAssembly,
                        FechaSolicitud = DateTime.Now,
                        UniqueId = uniqueID,
                        ModoEspera = 1
                    };

                    await dpCx.InsertAsync(newTask);
                }
                return newTask;

                // Local function capturing parms and TaskType. It joins parms with commas after
                // the catalog TaskId and a semicolon, e.g. TaskId 'T1' with ['a','b'] gives
                // 'T1;a,b'. With an empty array the catalog TaskRoute is used unchanged. parms
                // must not be null, since Count() is called on it.
                string GetTaskRoute()
                {
                    string NextParms = string.Empty;
                    string AddtlParms = string.Empty;

                    if (parms.Count() > 0)
                    {
                        foreach (var item in parms)
                        {
                            // Commas are added only after the first non-empty item, so leading
                            // null or empty items add nothing, e.g. ['', 'a'] gives 'a', while
                            // ['a','','b'] gives 'a,,b'.
                            if (string.IsNullOrEmpty(NextParms))
                                NextParms = NextParms + item;
                            else
                                NextParms = NextParms + string.Format(",{0}", item);
                        }
                        NextParms = string.Format("{0};{1}", TaskType.TaskId, NextParms);
                    } else NextParms = TaskType.TaskRoute;

                    return NextParms;
                }
            }
        }      

        /// <summary>
        /// Synchronous twin of CallInternalServiceWorkerAsync with the same route format and the
        /// same null result for an unknown taskId; it starts from Cx.CloneOrDefault instead.
        /// </summary>
        public static Merlin_Tasks CallInternalServiceWorker(string taskId, string[] parms, DapperContext context, string serviceType = "ServiceWorkers", string username = "ServiceWorkers", string uniqueID = null)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                if (uniqueID == null) uniqueID = Guid.NewGuid().ToString();

                TaskCounter++;
                Merlin_Tasks newTask = null;

                var TaskType = GetTaskTypeById(taskId, dpCx);
                if (TaskType != null)
                {
                    newTask = new Merlin_Tasks
                    {
                        TaskId = GetTaskCounter(dpCx),
                        Usuario = username,
                        Maquina = serviceType,
                        Tarea = GetTaskRoute(),
                        Ensamblado = TaskType.TaskAssembly,
                        FechaSolicitud = DateTime.Now,
                        UniqueId = uniqueID,
                        ModoEspera = 1
                    };

                    dpCx.Insert(newTask);
                }
                return newTask;

                // Same route rule as the async local function: the catalog TaskId, ';', then the
                // comma-joined parms, or the bare TaskRoute when parms is empty.
                string GetTaskRoute()
                {
                    string NextParms = string.Empty;
                    string AddtlParms = string.Empty;

                    if (parms.Count() > 0)
                    {
                        foreach (var item in parms)
                        {
                            if (string.IsNullOrEmpty(NextParms))
                                NextParms = NextParms + item;
                            else
                                NextParms = NextParms + string.Format(",{0}", item);
                        }
                        NextParms = string.Format("{0};{1}", TaskType.TaskId, NextParms);
                    }
                    else NextParms = TaskType.TaskRoute;

                    return NextParms;
                }
            }
        }

        /// <summary>
        /// Finds a task by its UniqueId rather than its numeric TaskId, reading without locks; the
        /// first match is returned.
        /// </summary>
        private static async Task<Merlin_Tasks> GetTaskByIdAsync(string id, DapperContext context)
        {  
            using(var dpCx = Cx.Clone(context))
            {
                return await dpCx.Select<Merlin_Tasks>()
                                 .WithNoLock()
                                 .Where(x => x.UniqueId == id)
                                 .FirstOrDefaultAsync();
            }                                
        }

        /// <summary>
        /// Next numeric id is the highest TaskId in Merlin_Tasks plus one. An empty table gives a
        /// null maximum, which GetValueOrDefault turns into 0, so the first id is 1.
        /// </summary>
        private static async Task<int> GetTaskCounterAsync(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var R = await dpCx.SelectMax<Merlin_Tasks>("TaskId").FirstOrDefaultAsync<int?>();
                return R.GetValueOrDefault() + 1;
            }                
        }

        /// <summary>
        /// Synchronous form of GetTaskCounterAsync, with the same result of 1 for an empty table.
        /// </summary>
        private static int GetTaskCounter(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var R = dpCx.SelectMax<Merlin_Tasks>("TaskId").FirstOrDefault<int?>();
                return R.GetValueOrDefault() + 1;
            }
        }

        /// <summary>
        /// Returns tasks whose Usuario and Maquina match the arguments regardless of case, by
        /// comparing lowered column values with lowered parameters. Any exception is caught and
        /// yields an empty list. Because ToLower runs inside the try, a null userName or
        /// machineName also ends in an empty list.
        /// </summary>
        public static async Task<List<Merlin_Tasks>> GetMyTasks(string userName, string machineName, DapperContext context)
        {            
            using (var dpCx = Cx.Clone(context))
            {
                var tasks = new List<Merlin_Tasks>();
                try
                {
                    tasks = await dpCx.Select<Merlin_Tasks>()
                            .WithNoLock()
                            .Where("lower(Usuario) = @Usuario and lower(Maquina) = @Maquina")
                            .AddParameter("Maquina", machineName.ToLower())
                            .AddParameter("Usuario", userName.ToLower())
                            .ToListAsync<Merlin_Tasks>();
                }
                catch (Exception) { }

                return tasks;
            } 
        }

        /// <summary>
        /// Returns every task row flagged WorkerNeeded = 1, read without locks; unlike GetMyTasks,
        /// query errors propagate to the caller.
        /// </summary>
        public static async Task<List<Merlin_Tasks>> GetWorkerNeededTasks(DapperContext context)
        {                     
            using (var dpCx = Cx.Clone(context))
            {
                var tasks = await dpCx.Select<Merlin_Tasks>()
                                      .Where("WorkerNeeded = 1")
                                      .WithNoLock()
                                      .ToListAsync<Merlin_Tasks>();
                return tasks;
            }
        }

        /// <summary>
        /// Inserts a row for a catalog task under the context's UserName and MachineName and
        /// returns it, or returns null if taskId is unknown. Null parms are treated as an empty
        /// list, so Tarea is then the bare catalog route.
        /// </summary>
        public static async Task<Merlin_Tasks> ScheduleCatalogTaskAsync(string taskId, IList<string> parms, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var TaskType = await GetTaskTypeByIdAsync(taskId, dpCx);
                if (TaskType == null) return null;

                var parmArray = parms == null ? Array.Empty<string>() : parms.ToArray();
                var taskRoute = BuildTaskRoute(TaskType, parmArray);

                TaskCounter++;
                var newTask = new Merlin_Tasks
                {
                    TaskId = await GetTaskCounterAsync(dpCx),
                    Usuario = dpCx.UserName,
                    Maquina = dpCx.MachineName,
                    Tarea = taskRoute,
                    Ensamblado = TaskType.TaskAssembly,
                    FechaSolicitud = DateTime.Now,
                    UniqueId = Guid.NewGuid().ToString(),
                    ModoEspera = 1
                };

                await dpCx.InsertAsync(newTask);
                return newTask;
            }
        }

        /// <summary>
        /// Builds Tarea as the catalog TaskRoute, ';', then the comma-joined parms, e.g. route 'R'
        /// with ['a','b'] gives 'R;a,b'. Null or empty parms give the bare route. A null or empty
        /// leading item is skipped, because the join starts at the first non-empty item.
        /// </summary>
        private static string BuildTaskRoute(Merlin_Tasks_TaskType taskType, string[] parms)
        {
            if (parms == null || parms.Length == 0) return taskType.TaskRoute;

            string nextParms = string.Empty;
            foreach (var item in parms)
            {
                if (string.IsNullOrEmpty(nextParms))
                    nextParms = item ?? string.Empty;
                else
                    nextParms = nextParms + string.Format(",{0}", item);
            }

            return string.Format("{0};{1}", taskType.TaskRoute, nextParms);
        }

        /// <summary>
        /// Packs all parameters into one string. The object is serialized to JSON and passed
        /// through ZipToBase64String, then sent as the only route parameter along with its
        /// DifundirAOtrasSessiones value. GetParameters reverses both steps.
        /// </summary>
        public static async Task PutTaskAsync(TaskParameters parameters, DapperContext context)
        {
            await PutTaskAsync(parameters.TaskId, new string[] { JsonConvert.SerializeObject(parameters).ZipToBase64String() }, context, parameters.DifundirAOtrasSessiones);
        }

        /// <summary>
        /// Expects the string produced by the TaskParameters overload of PutTaskAsync, undoing
        /// UnzipBase64String and then the JSON serialization.
        /// </summary>
        public static TaskParameters GetParameters(string jParm)
        {
            return JsonConvert.DeserializeObject<TaskParameters>(jParm.UnzipBase64String());
        }

        /// <summary>
        /// Builds a task from the catalog entry and broadcasts it as a RunTask message instead of
        /// inserting it; nothing happens when TaskId is unknown. Tarea is the catalog TaskRoute,
        /// ';' and the comma-joined parms, or just the route when parms is empty.
        /// </summary>
        public static async Task PutTaskAsync(string TaskId, string[] parms, DapperContext context , DifundirAOtrasSessiones aOtrasSessiones = DifundirAOtrasSessiones.Confirmar)
        {
            using (var dpCx = Cx.Clone(context))
            {
                Merlin_Tasks NewTask = new Merlin_Tasks();
                
                var TaskType = await GetTaskTypeByIdAsync(TaskId, dpCx);

                if (TaskType != null)
                {
                    string NextParms = string.Empty;
                    string AddtlParms = string.Empty;

                    if (parms.Count() > 0)
                    {
                        foreach (var item in parms)
                        {
                            if (string.IsNullOrEmpty(NextParms))
                                NextParms = NextParms + item;
                            else
                                NextParms = NextParms + string.Format(",{0}", item);
                        }
                        NextParms = string.Format("{0};{1}", TaskType.TaskRoute, NextParms);
                    }
                    else
                        NextParms = TaskType.TaskRoute;

                    // The id comes from the static TaskCounter. With its initial 99999, the first
                    // broadcast task in a process gets 100000, unless another path has already
                    // incremented it.
                    TaskCounter++;
                    NewTask.TaskId = TaskCounter;
                    NewTask.Usuario = dpCx.UserName;
                    NewTask.Maquina = dpCx.MachineName;
                    NewTask.Tarea = NextParms;
                    NewTask.Ensamblado = TaskType.TaskAssembly;
                    NewTask.FechaSolicitud = DateTime.Now;
                    NewTask.UniqueId = Guid.NewGuid().ToString();
                    NewTask.ModoEspera = 1;

                    // The message carries the unsaved task; whatever receives MessageType.RunTask
                    // decides how to run it.
                    Messenger.Default.Send(new GenericMessage(MessageType.RunTask, null, NewTask), MessageType.RunTask);
                }
            }
        }

        /// <summary>
        /// Variant for an in-memory argument. Tarea is always the bare catalog route, and the
        /// object travels in LocalParam, so it is never serialized into the route string.
        /// </summary>
        public static async Task PutTaskAsync(string TaskId, object parm, DapperContext context, DifundirAOtrasSessiones aOtrasSessiones = DifundirAOtrasSessiones.Confirmar)
        {
            using (var dpCx = Cx.Clone(context))
            {
                Merlin_Tasks NewTask = new Merlin_Tasks();
                
                var TaskType = await GetTaskTypeByIdAsync(TaskId, dpCx);
                if(TaskType != null)
                {
                    var NextParms = TaskType.TaskRoute;

                    TaskCounter++;
                    NewTask.TaskId = TaskCounter;
                    NewTask.Usuario = dpCx.UserName;
                    NewTask.Maquina = dpCx.MachineName;
                    NewTask.Tarea = NextParms;
                    NewTask.Ensamblado = TaskType.TaskAssembly;
                    NewTask.FechaSolicitud = DateTime.Now;
                    NewTask.UniqueId = Guid.NewGuid().ToString();
                    NewTask.ModoEspera = 1;
                    NewTask.LocalParam = parm;

                    Messenger.Default.Send(new GenericMessage(MessageType.RunTask, "", null, NewTask), MessageType.RunTask);
                }
            }
        }

        /// <summary>
        /// Opens the activation control without a catalog lookup. The task type is built in memory
        /// and sent as a RunTaskType message, so no Merlin_Tasks row or TaskCounter change is
        /// involved.
        /// </summary>
        public static void LaunchActivation()
        {
            Merlin_Tasks_TaskType taskType = new Merlin_Tasks_TaskType() {  TaskId = "SEGU_Activar",  TaskRoute = "EvvaRex.ActivationControl", TaskAssembly = "EvvaRex", LaunchInTab = true, PresentationMode = 1, AsyncStart = false }; 

            Messenger.Default.Send(new GenericMessage(MessageType.RunTaskType, null, null, taskType), MessageType.RunTaskType);
        }

        /// <summary>
        /// Static counter shared by all callers in the process. It starts at 99999 and is
        /// incremented by every scheduling path, but only the broadcast overloads of PutTaskAsync
        /// use its value as a TaskId.
        /// </summary>
        public static int TaskCounter { get; set; } = 99999;
        /// <summary>
        /// Resends electronic documents from EvvaRex_FACE_SendQueue whose document date is after
        /// fechareferencia. The query keeps only rows with Enviado = 0, not annulled, with no
        /// SetPruebasId and with a non-null Response.
        /// </summary>
        public static async Task ReenviarDocsElectronicosAsync(DateTime fechareferencia, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                string cmd = @"select doc.StrIdDocumento 
    from EvvaRex_FACE_SendQueue as doc 
        left outer join Merlin_MovimientoDocumentosFacturacion_Enc as enc on doc.StrIdDocumento = enc.StrIdDocumento 
    where enc.DatFechaDocumento > @Fecha        and Enviado = 0 
       and enc.BitEstadoAnulado = 0 
       and SetPruebasId is null 
       and Response is not null 
";
                // The ids are materialized into a list before looping, so the query result is
                // fully read before any document is loaded.
                var docs = (await dpCx.QueryAsync<string>(cmd, new { Fecha = fechareferencia })).ToList();

                foreach(var doc in docs)
                {
                    // Waits one second before each document, so n documents take at least n
                    // seconds.
                    await Task.Delay(1000);
                    // Documents load in Desatentido mode; a null load result is skipped rather
                    // than stopping the batch.
                    var engineDoc = await EngineFuncs.LoadDocument(doc, ModoProcesamiento.Desatentido, dpCx);
                    if (engineDoc != null) await EngineFuncs.SendFaceDocument(engineDoc);
                }
            }
        }

        /// <summary>
        /// Deletes Merlin_tasks rows whose Tarea equals one of two fixed route strings; both DELETE
        /// statements are sent as a single batch.
        /// </summary>
        public static async Task EliminarNotificacionesSalidaAsync(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                string cmd = @"delete from Merlin_tasks where Tarea = '~EvvaRex.MerlinAuxTasks;12' 
delete from Merlin_tasks where Tarea = '~EvvaRex.MerlinAuxTasks;11' 
";
                await dpCx.ExecuteAsync(cmd);
            }
        }
    }
}
