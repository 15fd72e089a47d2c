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
    public class ImprimirComandaAbhMutation : IImprimirComandaAbhMutation, StrawberryShake.IOperationRequestFactory
    {
        private readonly IOperationExecutor<IImprimirComandaAbhResult> _operationExecutor;
        private readonly StrawberryShake.Serialization.IInputValueFormatter _stringFormatter;
        private readonly StrawberryShake.Serialization.IInputValueFormatter _printVersionOptionsFormatter;
        private readonly StrawberryShake.Serialization.IInputValueFormatter _intFormatter;

        public ImprimirComandaAbhMutation(
            IOperationExecutor<IImprimirComandaAbhResult> operationExecutor,
            StrawberryShake.Serialization.ISerializerResolver serializerResolver
        )
        {
            _operationExecutor = operationExecutor ?? throw new System.ArgumentNullException(nameof(operationExecutor));
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
            _printVersionOptionsFormatter = serializerResolver.GetInputValueFormatter("PrintVersionOptions");
            _intFormatter = serializerResolver.GetInputValueFormatter("Int");
        }
        private readonly System.Collections.Immutable.ImmutableArray<System.Action<StrawberryShake.OperationRequest>> _configure
            = System.Collections.Immutable.ImmutableArray<System.Action<StrawberryShake.OperationRequest>>.Empty;

        private ImprimirComandaAbhMutation(
            IOperationExecutor<IImprimirComandaAbhResult> operationExecutor,
            System.Collections.Immutable.ImmutableArray<System.Action<StrawberryShake.OperationRequest>> configure,
            StrawberryShake.Serialization.IInputValueFormatter intFormatter, StrawberryShake.Serialization.IInputValueFormatter stringFormatter, StrawberryShake.Serialization.IInputValueFormatter printVersionOptionsFormatter)
        {
            _operationExecutor = operationExecutor;
            _configure = configure;
            _intFormatter = intFormatter;
            _stringFormatter = stringFormatter;
            _printVersionOptionsFormatter = printVersionOptionsFormatter;
        }

        System.Type IOperationRequestFactory.ResultType => typeof(IImprimirComandaAbhResult);

        public IImprimirComandaAbhMutation With(System.Action<OperationRequest> configure)
            => new ImprimirComandaAbhMutation(
                _operationExecutor,
                _configure.Add(configure),
                _intFormatter, _stringFormatter, _printVersionOptionsFormatter);

        public IImprimirComandaAbhMutation WithRequestUri(System.Uri requestUri)
            => With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.RequestUri"] = requestUri);

        public IImprimirComandaAbhMutation WithHttpClient(System.Net.Http.HttpClient httpClient)
            => With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.HttpClient"] = httpClient);

        public async System.Threading.Tasks.Task<StrawberryShake.IOperationResult<IImprimirComandaAbhResult>> ExecuteAsync(string idDocumento, PrintVersionOptions printVersion, System.Collections.Generic.IReadOnlyList<int> cenIds, System.Threading.CancellationToken cancellationToken = default)
        {
            global::StrawberryShake.OperationRequest request = CreateRequest(idDocumento, printVersion, cenIds);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        public System.IObservable<StrawberryShake.IOperationResult<IImprimirComandaAbhResult>> Watch(string idDocumento, PrintVersionOptions printVersion, System.Collections.Generic.IReadOnlyList<int> cenIds, System.Nullable<StrawberryShake.ExecutionStrategy> strategy = default)
        {
            global::StrawberryShake.OperationRequest request = CreateRequest(idDocumento, printVersion, cenIds);

            return _operationExecutor.Watch(request, strategy);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(string idDocumento, PrintVersionOptions printVersion, System.Collections.Generic.IReadOnlyList<int> cenIds)
        {
            var variables = new Dictionary<string, object?>();
            variables.Add("idDocumento", FormatIdDocumento(idDocumento));
            variables.Add("printVersion", FormatPrintVersion(printVersion));
            variables.Add("cenIds", FormatCenIds(cenIds));
            return CreateRequest(variables);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => new OperationRequest(
                ImprimirComandaAbhMutationDocument.Instance.Hash.Value,
                "ImprimirComandaAbh",
                ImprimirComandaAbhMutationDocument.Instance,
                variables,
                default,
                default);

        private object? FormatIdDocumento(string value)
        {
            if (value is null)
            {
                throw new System.ArgumentNullException(nameof(value));
            }


            return _stringFormatter.Format(value);
        }

        private object? FormatPrintVersion(global::EvvaRex.UI.Blazor.GraphQL.PrintVersionOptions value)
        {

            return _printVersionOptionsFormatter.Format(value);
        }

        private object? FormatCenIds(System.Collections.Generic.IReadOnlyList<int> value)
        {
            if (value is null)
            {
                return value;
            }

            var formattedList = new System.Collections.Generic.List<object?>();
            foreach (var item in value)
            {
                formattedList.Add(_intFormatter.Format(item));
            }
            return formattedList;
        }
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }
}
