using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;
using StrawberryShake.Transport;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ConfirmarPedidoAbhMutation : IConfirmarPedidoAbhMutation, StrawberryShake.IOperationRequestFactory
    {
        private readonly IOperationExecutor<IConfirmarPedidoAbhResult> _operationExecutor;
        private readonly StrawberryShake.Serialization.IInputValueFormatter _docModelInputFormatter;

        public ConfirmarPedidoAbhMutation(
            IOperationExecutor<IConfirmarPedidoAbhResult> operationExecutor,
            StrawberryShake.Serialization.ISerializerResolver serializerResolver
        )
        {
            _operationExecutor = operationExecutor ?? throw new System.ArgumentNullException(nameof(operationExecutor));
            _docModelInputFormatter = serializerResolver.GetInputValueFormatter("DocModelInput");
        }
        private readonly System.Collections.Immutable.ImmutableArray<System.Action<StrawberryShake.OperationRequest>> _configure
            = System.Collections.Immutable.ImmutableArray<System.Action<StrawberryShake.OperationRequest>>.Empty;

        private ConfirmarPedidoAbhMutation(
            IOperationExecutor<IConfirmarPedidoAbhResult> operationExecutor,
            System.Collections.Immutable.ImmutableArray<System.Action<StrawberryShake.OperationRequest>> configure,
            StrawberryShake.Serialization.IInputValueFormatter docModelInputFormatter)
        {
            _operationExecutor = operationExecutor;
            _configure = configure;
            _docModelInputFormatter = docModelInputFormatter;
        }

        System.Type IOperationRequestFactory.ResultType => typeof(IConfirmarPedidoAbhResult);

        public IConfirmarPedidoAbhMutation With(System.Action<OperationRequest> configure)
            => new ConfirmarPedidoAbhMutation(
                _operationExecutor,
                _configure.Add(configure),
                _docModelInputFormatter);

        public IConfirmarPedidoAbhMutation WithRequestUri(System.Uri requestUri)
            => With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.RequestUri"] = requestUri);

        public IConfirmarPedidoAbhMutation WithHttpClient(System.Net.Http.HttpClient httpClient)
            => With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.HttpClient"] = httpClient);

        public async System.Threading.Tasks.Task<StrawberryShake.IOperationResult<IConfirmarPedidoAbhResult>> ExecuteAsync(global::EvvaRex.UI.Blazor.GraphQL.DocModelInput docModel, System.Threading.CancellationToken cancellationToken = default)
        {
            global::StrawberryShake.OperationRequest request = CreateRequest(docModel);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        public System.IObservable<StrawberryShake.IOperationResult<IConfirmarPedidoAbhResult>> Watch(global::EvvaRex.UI.Blazor.GraphQL.DocModelInput docModel, System.Nullable<StrawberryShake.ExecutionStrategy> strategy = default)
        {
            global::StrawberryShake.OperationRequest request = CreateRequest(docModel);

            return _operationExecutor.Watch(request, strategy);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(global::EvvaRex.UI.Blazor.GraphQL.DocModelInput docModel)
        {
            var variables = new Dictionary<string, object?>();
            variables.Add("docModel", FormatDocModel(docModel));
            return CreateRequest(variables);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => new OperationRequest(
                ConfirmarPedidoAbhMutationDocument.Instance.Hash.Value,
                "ConfirmarPedidoAbh",
                ConfirmarPedidoAbhMutationDocument.Instance,
                variables,
                default,
                default);

        private object? FormatDocModel(global::EvvaRex.UI.Blazor.GraphQL.DocModelInput value)
        {
            if (value is null)
            {
                throw new System.ArgumentNullException(nameof(value));
            }


            return _docModelInputFormatter.Format(value);
        }
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }
}
