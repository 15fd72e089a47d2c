/*
 * Wraps one line validation step, either a synchronous Action or an asynchronous Func over a
 * document and a movement line. It keeps the step's run order, the fields it watches and the
 * delegate's method name.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Engine
{
    public class ValidateSetElementDet
    {
        /// <summary>
        /// Each constructor sets only its own delegate and leaves the other null. A null fields
        /// list becomes an empty one, but the delegate must not be null, because its method name is
        /// read.
        /// </summary>
        public ValidateSetElementDet(int order, Action<EngineDocument, IDetalleMovimiento> action, List<string> fields)
        {            
            this.Action = action;          
            this.Order = order;
            this.Fields = fields ?? new List<string>();
            this.MethodName = action.Method.Name;
        }
        public ValidateSetElementDet(int order, Func<EngineDocument, IDetalleMovimiento, Task> func, List<string> fields)
        {            
            this.Func = func;          
            this.Order = order;
            this.Fields = fields ?? new List<string>();
            this.MethodName = func.Method.Name;
        }

        public Action<EngineDocument, IDetalleMovimiento> Action { get; set; }
        public Func<EngineDocument, IDetalleMovimiento, Task> Func { get; set; }
        public int Order { get; set; }
        public List<string> Fields { get; set; }
        public string MethodName { get; set; }
        public double RunTime { get; set; }
    }
}
