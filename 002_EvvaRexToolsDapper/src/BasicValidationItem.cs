/*
 * Describes one validation step over a BaseModel-derived T, pairing a synchronous Action or an
 * asynchronous Func with an order number and the field names it covers.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvvaRex.Tools.Dapper
{
    public class BasicValidationItem<T> where T : BaseModel
    {
        public BasicValidationItem(int order, Action<T> action, List<string> fields)
        {
            Action = action;
            Order = order;
            // A null field list becomes empty, so Fields is non-null after construction.
            Fields = fields ?? new List<string>();
            MethodName = action.Method.Name;
        }

        public BasicValidationItem(int order, Func<T, Task> func, List<string> fields)
        {
            Func = func;
            Order = order;
            Fields = fields ?? new List<string>();
            MethodName = func.Method.Name;
        }

        public Action<T> Action { get; set; }
        public Func<T, Task> Func { get; set; }
        public int Order { get; set; }
        public List<string> Fields { get; set; }
        public string MethodName { get; set; }
        /// <summary>
        /// Neither constructor sets this flag, so it starts false.
        /// </summary>
        public bool DontRunWhenNullField { get; set; }
    }
}
