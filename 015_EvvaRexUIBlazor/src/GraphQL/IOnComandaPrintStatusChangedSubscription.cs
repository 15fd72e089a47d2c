using System;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Only Watch exists, since print-status changes are pushed as a stream. Watch takes no filter,
    /// so subscribers get events for every document and must match StrIdDocumento themselves.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IOnComandaPrintStatusChangedSubscription : IOperationRequestFactory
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
        IObservable<IOperationResult<IOnComandaPrintStatusChangedResult>> Watch(
            ExecutionStrategy? strategy = default);
    }
}
