using System;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Base
{
    /// <summary>
    /// Esta interfaz abstrae el uso del DispatcherObject en X.UI para que el VM pueda
    /// correr en los proyectos xAndroid, xiOs, xForms etc.
    /// </summary>
    public interface IDispatcherProxy
    {
        void Invoke(Action action);
        /// <summary>
        /// Returns a Task so callers can await the action once it has run.
        /// </summary>
        Task InvokeAsync(Action action);
    }
}
