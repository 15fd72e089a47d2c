using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IParkingValidateExitResult {
        IParkingValidateExit_ParkingValidateExit ParkingValidateExit { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IParkingValidateExitMutation : IOperationRequestFactory
    {
        /// <summary>
        /// Applies configurational changes to this request.
        /// </summary>
        /// <param name="configure">
        /// A delegate that applies configurational changes to this request.
        /// </param>
        /// <returns>
        /// Returns a new client with the configurational changes.
        /// </returns>
        IParkingValidateExitMutation With(Action<OperationRequest> configure);

        /// <summary>
        /// Defines the request URI for the request.
        /// </summary>
        /// <param name="requestUri">
        /// The request URI.
        /// </param>
        /// <returns>
        /// Returns a new client with the changed request URI.
        /// </returns>
        IParkingValidateExitMutation WithRequestUri(Uri requestUri);

        /// <summary>
        /// Defines the HTTP client for the request.
        /// </summary>
        /// <param name="httpClient">
        /// The HTTP client instance.
        /// </param>
        /// <returns>
        /// Returns a new client with the changed HTTP client configuration.
        /// </returns>
        IParkingValidateExitMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient);
        /// <summary>
        /// \<para\>Executes the query or mutation.\</para\>
        /// \<para\>Throws if the server operation result has errors.\</para\>
        /// </summary>
        /// <param name="cancellationToken">
        /// A <see cref="System.Threading.CancellationToken"/> to cancel the asynchronous request.
        /// </param>
        /// <returns>
        /// The execution result.
        /// </returns>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
        Task<IOperationResult<IParkingValidateExitResult>> ExecuteAsync(
            ParkingValidateExitInput input,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// \<para\>Gets an observable that manages the
        /// execution of a GraphQL operation.\</para\>
        /// </summary>
        /// <returns>
        /// An observable that executes a GraphQL request
        /// and publishes results on the observer and manages
        /// results in a store.
        /// </returns>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
        IObservable<IOperationResult<IParkingValidateExitResult>> Watch(
            ParkingValidateExitInput input,
            ExecutionStrategy? strategy = default);
    }
}
