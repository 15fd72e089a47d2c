using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Options
{
    using Modelos.Shared.Base;
    using Modelos.Transaccional;
    using Tools.Dapper;
    using Dapper;
    using System.ComponentModel.DataAnnotations;
    using EvvaRex.Common;

    /// <summary>
    /// One validation step: a synchronous Action or an asynchronous Func, its position in the
    /// sequence, and the fields reported when it fails.
    /// </summary>
    public class ValidateFeatureElement<T> where T : class
    {

        public ValidateFeatureElement(int order, Action<T, DapperContext> action, List<string> fields)
        {
            this.Action = action;
            this.Order = order;
            // A null list becomes empty, so Fields can always be enumerated.
            this.Fields = fields ?? new List<string>();
            // A null delegate throws here, since its Method is read.
            this.MethodName = action.Method.Name;
        }

        /// <summary>Initializes a new instance of the <see cref="ValidateFeatureElement{T}"/> class.</summary>
        /// <param name="func">Accion a ejecutar</param>
        /// <param name="fields">Lista de los campos que se deben devolver como error en la inconsistencia</param>
        public ValidateFeatureElement(int order, Func<T, DapperContext, Task> func, List<string> fields)
        {
            // Each constructor sets only one of Action or Func; the other stays null.
            this.Func = func;
            this.Order = order;
            this.Fields = fields ?? new List<string>();
            this.MethodName = func.Method.Name;
        }

        /// <summary>Gets or sets the action.</summary>
        /// <value>The action.</value>
        public Action<T, DapperContext> Action { get; set; }
        /// <summary>Gets or sets the function.</summary>
        /// <value>The function.</value>
        public Func<T, DapperContext, Task> Func { get; set; }

        /// <summary>
        /// Nothing here keeps Order values unique.
        /// </summary>
        public int Order { get; set; }
        /// <summary>Gets or sets the fields.</summary>
        /// <value>The fields.</value>
        public List<string> Fields { get; set; }

        public string MethodName { get; set; }

    }
}
