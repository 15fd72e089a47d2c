using System;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Location changes are only pushed through Watch, with no ExecuteAsync. Watch takes no
    /// arguments, so each subscriber receives every location change and must filter on its own.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IOnUbicacionChangedSubscription : IOperationRequestFactory
    {
        /// <summary>
        /// \<para\>Gets an observable that manages the
        /// execution of a GraphQL operation.\</para\>
        /// </summary>
        /// <returns>
        /// An observable that executes a GraphQL request
        /// and publishes results on the observer and manages
        /// results in a store.
        /// </returns>
        IObservable<IOperationResult<IOnUbicacionChangedResult>> Watch(
            ExecutionStrategy? strategy = default);
    }
}
