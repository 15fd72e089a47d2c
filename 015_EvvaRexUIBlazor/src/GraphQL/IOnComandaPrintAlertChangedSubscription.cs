using System;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Subscriptions expose only Watch, with no ExecuteAsync, because print-failure alerts arrive
    /// as a stream. Watch takes no arguments, so each subscriber receives alerts for every document
    /// and table.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IOnComandaPrintAlertChangedSubscription : IOperationRequestFactory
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
        IObservable<IOperationResult<IOnComandaPrintAlertChangedResult>> Watch(
            ExecutionStrategy? strategy = default);
    }
}
