/*
 * Validates a task request on the server, then schedules it as a catalog task through
 * TaskFuncs.ScheduleCatalogTaskAsync. The result reports the new task id and, for a document key,
 * its tickets. Errors are recorded on the supplied validatable instead of being thrown.
 */
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.Modelos.Shared.Validation;

namespace EvvaRex.BussinessObjects.Tasks
{
    /// <summary>
    /// Server-side execution of a Validation Task.
    /// </summary>
    public static class ValidationTaskFuncs
    {
        /// <summary>
        /// Each failed check is recorded through HandleError and returns a result with no
        /// ScheduledTaskId. When validatable is null, errors go to a local Validable, so the caller
        /// sees only the empty result.
        /// </summary>
        public static async Task<ValidationTaskRunResult> RunCatalogTaskAsync(MerlinTaskInfo task, IValidable validatable, string documentKey, DapperContext context)
        {
            var result = new ValidationTaskRunResult();
            var vld = validatable ?? new Validable();

            bool missingTask = task == null || task.TaskId.IsNullOrEmptyOrWhiteSpace();
            vld.HandleError(missingTask, Errors.VALIDATION_TaskIdRequerido);
            if (missingTask) return result;

            // Only TaskInfoType.MerlinTask can be scheduled here; delegate-based task types are
            // rejected with the type name as the error argument.
            bool unsupportedType = task.TaskType != TaskInfoType.MerlinTask;
            vld.HandleError(unsupportedType, Errors.VALIDATION_TaskTipoNoSoportadoEnServidor, new object[] { task.TaskType.ToString() });
            if (unsupportedType) return result;

            using (var dpCx = Cx.Clone(context))
            {
                // A null here means the catalog has no entry for TaskId.
                var scheduled = await TaskFuncs.ScheduleCatalogTaskAsync(task.TaskId, task.Parameters, dpCx);
                vld.HandleError(scheduled == null, Errors.VALIDATION_TaskCatalogoNoExiste, new object[] { task.TaskId });
                if (scheduled == null) return result;

                result.ScheduledTaskId = (int?)scheduled.TaskId;

                // Tickets are looked up only for a non-blank documentKey; otherwise Tickets keeps
                // its default value.
                if (!documentKey.IsNullOrEmptyOrWhiteSpace())
                    result.Tickets = await SeguFuncs.GetTicketsByKeyAsync(documentKey, dpCx);
            }

            return result;
        }
    }
}
