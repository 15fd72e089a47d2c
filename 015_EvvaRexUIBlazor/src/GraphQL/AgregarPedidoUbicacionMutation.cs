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
    public class AgregarPedidoUbicacionMutation : IAgregarPedidoUbicacionMutation, StrawberryShake.IOperationRequestFactory
    {
        private readonly IOperationExecutor<IAgregarPedidoUbicacionResult> _operationExecutor;
        private readonly StrawberryShake.Serialization.IInputValueFormatter _intFormatter;

        public AgregarPedidoUbicacionMutation(
            IOperationExecutor<IAgregarPedidoUbicacionResult> operationExecutor,
            StrawberryShake.Serialization.ISerializerResolver serializerResolver
        )
        {
            _operationExecutor = operationExecutor ?? throw new System.ArgumentNullException(nameof(operationExecutor));
            _intFormatter = serializerResolver.GetInputValueFormatter("Int");
        }
        private readonly System.Collections.Immutable.ImmutableArray<System.Action<StrawberryShake.OperationRequest>> _configure
            = System.Collections.Immutable.ImmutableArray<System.Action<StrawberryShake.OperationRequest>>.Empty;

        private AgregarPedidoUbicacionMutation(
            IOperationExecutor<IAgregarPedidoUbicacionResult> operationExecutor,
            System.Collections.Immutable.ImmutableArray<System.Action<StrawberryShake.OperationRequest>> configure,
            StrawberryShake.Serialization.IInputValueFormatter intFormatter)
        {
            _operationExecutor = operationExecutor;
            _configure = configure;
            _intFormatter = intFormatter;
        }

        System.Type IOperationRequestFactory.ResultType => typeof(IAgregarPedidoUbicacionResult);

        public IAgregarPedidoUbicacionMutation With(System.Action<OperationRequest> configure)
            => new AgregarPedidoUbicacionMutation(
                _operationExecutor,
                _configure.Add(configure),
                _intFormatter);

        public IAgregarPedidoUbicacionMutation WithRequestUri(System.Uri requestUri)
            => With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.RequestUri"] = requestUri);

        public IAgregarPedidoUbicacionMutation WithHttpClient(System.Net.Http.HttpClient httpClient)
            => With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.HttpClient"] = httpClient);

        public async System.Threading.Tasks.Task<StrawberryShake.IOperationResult<IAgregarPedidoUbicacionResult>> ExecuteAsync(int idUbicacion, System.Threading.CancellationToken cancellationToken = default)
        {
            global::StrawberryShake.OperationRequest request = CreateRequest(idUbicacion);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        public System.IObservable<StrawberryShake.IOperationResult<IAgregarPedidoUbicacionResult>> Watch(int idUbicacion, System.Nullable<StrawberryShake.ExecutionStrategy> strategy = default)
        {
            global::StrawberryShake.OperationRequest request = CreateRequest(idUbicacion);

            return _operationExecutor.Watch(request, strategy);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(int idUbicacion)
        {
            var variables = new Dictionary<string, object?>();
            variables.Add("idUbicacion", FormatIdUbicacion(idUbicacion));
            return CreateRequest(variables);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => new OperationRequest(
                AgregarPedidoUbicacionMutationDocument.Instance.Hash.Value,
                "AgregarPedidoUbicacion",
                AgregarPedidoUbicacionMutationDocument.Instance,
                variables,
                default,
                default);

        private object? FormatIdUbicacion(int value)
        {

            return _intFormatter.Format(value);
        }
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }
}
