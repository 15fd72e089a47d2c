/*
 * Wraps a factory that builds a DelegateCommandBase for an EngineDocument, held either as a
 * synchronous Func or as an AsyncFunc returning a Task; EngineConfig keeps a list of these in
 * CommandCreatorFuncs.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Threading.Tasks;

using EvvaRex.Modelos.Shared;

namespace EvvaRex.BussinessObjects.Engine
{
    public class CommandSetElement
    {
        /// <summary>
        /// Each constructor sets only one delegate, so the other stays null unless assigned through
        /// its setter.
        /// </summary>
        public CommandSetElement(Func<EvvaRex.BussinessObjects.Engine.EngineDocument, EvvaRex.Modelos.Shared.Base.DelegateCommandBase> func)
        {
            Func = func;
        }
        public CommandSetElement(Func<EvvaRex.BussinessObjects.Engine.EngineDocument, Task<EvvaRex.Modelos.Shared.Base.DelegateCommandBase>> func)
        {
            AsyncFunc = func;
        }

        public Func<EvvaRex.BussinessObjects.Engine.EngineDocument, EvvaRex.Modelos.Shared.Base.DelegateCommandBase> Func { get; set; }
        public Func<EvvaRex.BussinessObjects.Engine.EngineDocument, Task<EvvaRex.Modelos.Shared.Base.DelegateCommandBase>> AsyncFunc { get; set; }
    }
}
