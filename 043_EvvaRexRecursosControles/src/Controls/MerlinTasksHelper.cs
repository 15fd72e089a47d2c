using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Threading.Tasks;

namespace EvvaRex.Recursos.Controles.Controls
{
    /// <summary>
    /// Starts the follow-up task that a validation result carries (its "fix it" button), as 004's
    /// TaskFuncs.PutTaskAsync(MerlinTaskInfo) does: a catalog task is broadcast to the client as a
    /// RunTask message (024's task listener opens its screen), a method runs in this process.
    /// </summary>
    public static class MerlinTasksHelper
    {
        public static async Task PutTaskAsync(MerlinTaskInfo taskInfo, DapperContext context)
        {
            switch (taskInfo.TaskType)
            {
                case TaskInfoType.MerlinTask: await PutTaskAsync(taskInfo.TaskId, taskInfo.Parameters?.ToArray() ?? new string[0], context); break;
                case TaskInfoType.Method: taskInfo.Method(taskInfo.MethodParms); break;
                case TaskInfoType.AsyncMethod: await taskInfo.AsyncMethod(taskInfo.MethodParms); break;
                default: throw new NotImplementedException("MerlinTasksHelper.PutTaskAsync(" + taskInfo.TaskType + ")");
            }
        }

        /// <summary>
        /// The task's route is the catalog's TaskRoute followed by ";" and the parameters joined by
        /// commas; an id the catalog does not hold sends nothing.
        /// </summary>
        private static async Task PutTaskAsync(string taskId, string[] parms, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var taskType = await dpCx.Select<Merlin_Tasks_TaskType>().Where(x => x.TaskId == taskId).FirstOrDefaultAsync();
                if (taskType == null) return;

                var route = parms.Length > 0 ? string.Format("{0};{1}", taskType.TaskRoute, string.Join(",", parms)) : taskType.TaskRoute;
                var task = new Merlin_Tasks
                {
                    TaskId = ++TaskCounter,
                    Usuario = dpCx.UserName,
                    Maquina = dpCx.MachineName,
                    Tarea = route,
                    Ensamblado = taskType.TaskAssembly,
                    FechaSolicitud = DateTime.Now,
                    UniqueId = Guid.NewGuid().ToString(),
                    ModoEspera = 1
                };
                Messenger.Default.Send(new GenericMessage(MessageType.RunTask, null, task), MessageType.RunTask);
            }
        }

        /// <summary>
        /// Client-side tasks take ids from this counter (not from the table), as TaskFuncs' do.
        /// </summary>
        private static int TaskCounter { get; set; } = 99999;
    }
}
