/*
 * Wraps one header validation step over an EngineDocument, either synchronous or asynchronous,
 * with its order, watched fields and method name. It also has slots for its execution time, last
 * exception and last execution date, which these constructors leave unset.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Engine
{
    public class ValidateSetElementEnc
    {
        /// <summary>
        /// Unlike the line version, a null delegate or a null fields list throws
        /// ArgumentNullException. The fields list is kept by reference, so later changes the caller
        /// makes to it show up here.
        /// </summary>
        public ValidateSetElementEnc(int order, Action<EngineDocument> action, List<string> fields)
        {
            if(action == null || fields == null) throw new ArgumentNullException("action y fields deben tener un valor");

            this.Action = action;
            this.Order = order;
            this.Fields = fields;
            this.MethodName = action.Method.Name;
        }
        public ValidateSetElementEnc(int order, Func<EngineDocument,Task> func, List<string> fields)
        {
            if (func == null || fields == null) throw new ArgumentNullException("func y fields deben tener un valor");

            this.Func = func;
            this.Order = order;
            this.Fields = fields;
            this.MethodName = func.Method.Name;
        }

        public Action<EngineDocument> Action { get; set; }
        public Func<EngineDocument, Task> Func { get; set; }
        public int Order { get; set; }
        public List<string> Fields { get; set; }
        public string MethodName { get; set; }
        public double ExecutionTime { get; set; }
        public Exception LastException { get; set; }
        public DateTime LastExecutionDate { get; set; }
    }
}
