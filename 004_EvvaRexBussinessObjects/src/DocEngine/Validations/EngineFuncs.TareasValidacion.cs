using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Follow-up tasks of the checks of an imported purchase line (EngineFuncs.ValidarCompraExcel): an error is raised
    /// with the tasks the user may run on it (create the item, assign the one found), each task calling
    /// back with the parameters it was built with.
    /// </summary>
    public static partial class EngineFuncs
    {
        const string DocValidation_MoreThan1ItemByName = nameof(DocValidation_MoreThan1ItemByName);
        const string DocValidation_CreateItem = nameof(DocValidation_CreateItem);

        /// <summary>Kind of inconsistency a validation task is offered for.</summary>
        enum TipoValidacionEnum
        {
            Warning = (int)TipoInconsistencia.Warning
        }

        /// <summary>A follow-up task with the kind of the inconsistency it comes with.</summary>
        class TareaValidacion : MerlinTaskInfo
        {
            public TareaValidacion(string nombre) : base(nombre, TaskInfoType.RunMethod) { }
            public TipoInconsistencia Tipo { get; set; }
        }

        static class Document
        {
            /// <summary>A task of the document's checks, run later with parms.</summary>
            internal static MerlinTaskInfo MerlinTaskInfo(string idTarea, string nombre, TipoValidacionEnum tipo, object[] parms)
                => new TareaValidacion(nombre) { TaskId = idTarea, Tipo = (TipoInconsistencia)tipo, MethodParms = parms };
        }

        /// <summary>A value shown in an error message: trimmed, empty for none.</summary>
        static string FormatValue(object valor) => valor?.ToString()?.Trim() ?? string.Empty;

        static void HandleError(this BaseModel vld, Error error, Action<object[]> metodoCrearNueo, params object[] parms)
            => HandleError(vld, true, error, metodoCrearNueo, null, parms);

        /// <summary>
        /// The tasks among parms run metodoCrearNueo with their parameters, and when metodoAsignarEncontrado is
        /// given a second task runs it with the same ones; the other parms format the message, and the first
        /// task's kind is the kind of the inconsistency.
        /// </summary>
        static void HandleError(this BaseModel vld, bool expresion, Error error, Action<object[]> metodoCrearNueo, Action<object[]> metodoAsignarEncontrado, params object[] parms)
        {
            var tareas = new List<MerlinTaskInfo>();
            foreach (var tarea in parms.OfType<TareaValidacion>())
            {
                tarea.Method = metodoCrearNueo;
                tareas.Add(tarea);
                if (metodoAsignarEncontrado != null)
                    tareas.Add(new TareaValidacion(nameof(AsignarEncontrado)) { TaskId = tarea.TaskId, Tipo = tarea.Tipo, Method = metodoAsignarEncontrado, MethodParms = tarea.MethodParms });
            }
            vld.HandleError(expresion, error, parms.Where(p => p is not MerlinTaskInfo).ToArray(),
                parms.OfType<TareaValidacion>().FirstOrDefault()?.Tipo ?? TipoInconsistencia.Inconsistencia, tareas.ToArray());
        }
    }
}
