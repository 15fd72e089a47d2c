/*
 * Exposes a GraphQL subscription that takes no variables and returns a stream of results through
 * StrawberryShake's operation executor. Watch builds an OperationRequest and hands it to the
 * executor, which returns an observable of results. The IOperationRequestFactory members let the
 * client runtime rebuild the same request from a variables dictionary. That dictionary is ignored,
 * so every request this class produces is identical.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.Extensions.DependencyInjection;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;
using StrawberryShake.Transport.WebSockets;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class OnComandaPrintStatusChangedSubscription
        : IOnComandaPrintStatusChangedSubscription
    {
        /// <summary>
        /// The only state the class holds, set once by the constructor and shared by every call to
        /// Watch.
        /// </summary>
        private readonly IOperationExecutor<IOnComandaPrintStatusChangedResult> _operationExecutor;

        public OnComandaPrintStatusChangedSubscription(
            IOperationExecutor<IOnComandaPrintStatusChangedResult> operationExecutor)
        {
            // Fails at construction instead of at the first Watch call.
            _operationExecutor = operationExecutor ??
                throw new ArgumentNullException(nameof(operationExecutor));
        }

        System.Type global::StrawberryShake.IOperationRequestFactory.ResultType =>
            typeof(IOnComandaPrintStatusChangedResult);

        public IObservable<IOperationResult<IOnComandaPrintStatusChangedResult>>
            Watch(
                ExecutionStrategy? strategy = default)
        {
            var request = CreateRequest();

            // No configure step runs here, so the request reaches the executor exactly as
            // CreateRequest built it.
            return _operationExecutor.Watch(request, strategy);
        }

        private OperationRequest CreateRequest()
        {
            return CreateRequest(null);
        }

        /// <summary>
        /// The variables argument is never read: the request always carries default variables and
        /// no files.
        /// </summary>
        private OperationRequest CreateRequest(
            IReadOnlyDictionary<string, object?>? variables)
        {
            // The document hash doubles as the request id, so every request from this class shares
            // one id and one name.
            return new OperationRequest(
                id: OnComandaPrintStatusChangedSubscriptionDocument.Instance.Hash.Value,
                name: "OnComandaPrintStatusChanged",
                document: OnComandaPrintStatusChangedSubscriptionDocument.Instance,
                variables: default,
                files: default,
                strategy: RequestStrategy.Default);
        }

        /// <summary>
        /// Ignores the variables it receives, because the subscription declares none.
        /// </summary>
        OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(
            IReadOnlyDictionary<string, object?> variables)
        {
            return CreateRequest();
        }
    }
}
