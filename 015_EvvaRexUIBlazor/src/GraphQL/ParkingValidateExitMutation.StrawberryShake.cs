using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;
using StrawberryShake.Transport;
using StrawberryShake.Transport.WebSockets;
using EvvaRex.Modelos.Shared.Parking;
using StrawberryShake.Transport.Http;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// MUTATION: valida si un documento puede salir, recuperando el cobro
    /// y entregando las razones que bloquean la salida si no es válido.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingValidateExitMutation
        : global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExitMutation
        , global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// Typed to the validate-exit result, so this executor only decodes responses shaped by
        /// this document's selection set.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExitResult> _operationExecutor;
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _parkingValidateExitInputFormatter;

        /// <summary>
        /// Starts empty; With never mutates this array but builds a new instance holding a longer
        /// copy, so an already configured mutation can be shared and further customised without
        /// affecting the original.
        /// </summary>
        private readonly global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>
           _configure = global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        /// <summary>
        /// Initializes a new instance of <see cref="ParkingValidateExitMutation"/>.
        /// </summary>
        /// <param name="operationExecutor">
        /// The operation executor.
        /// </param>
        /// <param name="serializerResolver">
        /// The serializer resolver.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// </exception>
        public ParkingValidateExitMutation(
            global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExitResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Only the executor is null-checked; a null serializerResolver fails on the next line
            // with a NullReferenceException rather than an ArgumentNullException.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            // The name must match the GraphQL input type declared in the document; a rename on the
            // server side needs the same rename here or formatting fails at construction time.
            _parkingValidateExitInputFormatter = serializerResolver.GetInputValueFormatter("ParkingValidateExitInput");
        }

        /// <summary>
        /// Used only by With so the copy reuses the already resolved formatter and the executor
        /// that was checked in the public constructor.
        /// </summary>
        private ParkingValidateExitMutation(
            global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExitResult> operationExecutor,
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> configure,
            global::StrawberryShake.Serialization.IInputValueFormatter parkingValidateExitInputFormatter)
        {
            _operationExecutor = operationExecutor;
            _configure = configure;
            _parkingValidateExitInputFormatter = parkingValidateExitInputFormatter;
        }

        /// <summary>
        /// Lets generic StrawberryShake code build requests for this operation from raw variables
        /// and know which result interface to expect.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType =>
            typeof(global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExitResult);

        /// <summary>
        /// Configure the request using a interceptor like for example HTTP headers.
        /// </summary>
        /// <param name = "configure">
        /// The configure action.
        /// </param>
        public global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExitMutation With(
            global::System.Action<global::StrawberryShake.OperationRequest> configure) =>
            new ParkingValidateExitMutation(
                _operationExecutor,
                _configure.Add(configure),
                _parkingValidateExitInputFormatter);

        /// <summary>
        /// Configures the HTTP request URI.
        /// </summary>
        /// <param name="requestUri">
        /// The request URI to which to send the request to.
        /// </param>
        public global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExitMutation WithRequestUri(
            global::System.Uri requestUri) =>
            With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.RequestUri"] = requestUri);

        /// <summary>
        /// Configures the HTTP client to use when executing this request.
        /// </summary>
        /// <param name="httpClient">
        /// The HTTP client to use.
        /// </param>
        public global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExitMutation WithHttpClient(
            global::System.Net.Http.HttpClient httpClient) =>
            With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.HttpClient"] = httpClient);

        /// <summary>
        /// Executes the operation ParkingValidateExit.
        /// </summary>
        /// <param name="input">
        /// The input object of type <c>ParkingValidateExitInput!</c>.
        /// </param>
        /// <param name="cancellationToken">
        /// The <see cref="global::System.Threading.CancellationToken"/>.
        /// </param>
        /// <returns>
        /// Returns the result of the execution.
        /// </returns>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<
                global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExitResult>>
            ExecuteAsync(
                global::EvvaRex.UI.Blazor.GraphQL.ParkingValidateExitInput input,
                global::System.Threading.CancellationToken cancellationToken = default)
        {
            // The request is built first so a null input throws before any interceptor runs or
            // anything is sent.
            global::StrawberryShake.OperationRequest request = CreateRequest(input);

            // Interceptors run in the order they were added through With, so a later one can
            // overwrite context data such as the request URI set by an earlier one.
            foreach (global::System.Action<global::StrawberryShake.OperationRequest> interceptor in _configure)
            {
                interceptor(request);
            }

            var response = await _operationExecutor
                .ExecuteAsync(request, cancellationToken)
                .ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// Watch the operation ParkingValidateExit.
        /// </summary>
        /// <param name="input">
        /// The input object of type <c>ParkingValidateExitInput!</c>.
        /// </param>
        /// <param name="strategy">
        /// Defines the execution strategy for this request.
        /// </param>
        /// <returns>
        /// Returns a stream of results.
        /// </returns>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<
                global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExitResult>>
            Watch(
                global::EvvaRex.UI.Blazor.GraphQL.ParkingValidateExitInput input,
                global::StrawberryShake.ExecutionStrategy? strategy = default)
        {
            global::StrawberryShake.OperationRequest request = CreateRequest(input);

            // Unlike ExecuteAsync, interceptors from With are not applied here, so a URI or
            // HttpClient set through WithRequestUri or WithHttpClient does not affect watched
            // requests.
            return _operationExecutor.Watch(request, strategy);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(
            global::EvvaRex.UI.Blazor.GraphQL.ParkingValidateExitInput input)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            // The key must equal the variable name in the document, otherwise the server sees the
            // required input as missing.
            variables.Add("input", FormatInput(input));
            return CreateRequest(variables);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(
            global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
        {
            // The document hash is passed as the request id, so the server can match the request
            // against the persisted document with the same hash.
            return new global::StrawberryShake.OperationRequest(
                ParkingValidateExitMutationDocument.Instance.Hash.Value,
                "ParkingValidateExit",
                ParkingValidateExitMutationDocument.Instance,
                variables,
                null,
                global::StrawberryShake.RequestStrategy.Default);
        }

        private object? FormatInput(
            global::EvvaRex.UI.Blazor.GraphQL.ParkingValidateExitInput value)
        {
            // The input is declared non-null in the document, so a null is rejected locally rather
            // than sent.
            if (value is null)
            {
                throw new global::System.ArgumentNullException(nameof(value));
            }

            return _parkingValidateExitInputFormatter.Format(value);
        }

        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(
            global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables) =>
            CreateRequest(variables);
    }
}
