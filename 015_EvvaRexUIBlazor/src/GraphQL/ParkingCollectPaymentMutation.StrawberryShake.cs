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
using StrawberryShake.Transport.Http;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// MUTATION (Cobro): cobra un documento con el medio de pago y el valor dados y,
    /// opcionalmente, confirma el cobro.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingCollectPaymentMutation
        : global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPaymentMutation
        , global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// Typed to the collect-payment result, which includes the validation state, print rows and
        /// the charge breakdown selected by the document.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPaymentResult> _operationExecutor;
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter;
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _booleanFormatter;
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _intFormatter;
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _decimalFormatter;

        private readonly global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>
           _configure = global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        /// <summary>
        /// Initializes a new instance of <see cref="ParkingCollectPaymentMutation"/>.
        /// </summary>
        /// <param name="operationExecutor">
        /// The operation executor.
        /// </param>
        /// <param name="serializerResolver">
        /// The serializer resolver.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// </exception>
        public ParkingCollectPaymentMutation(
            global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPaymentResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Only the executor is null-checked; a null serializerResolver fails on the following
            // lines instead.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            // Each scalar formatter is resolved once by its GraphQL type name and reused for every
            // request this instance creates.
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
            _booleanFormatter = serializerResolver.GetInputValueFormatter("Boolean");
            _intFormatter = serializerResolver.GetInputValueFormatter("Int");
            _decimalFormatter = serializerResolver.GetInputValueFormatter("Decimal");
        }

        /// <summary>
        /// Parameter order here differs from the field declaration order; With must pass the
        /// formatters in this exact order or values would be serialised with the wrong scalar
        /// formatter.
        /// </summary>
        private ParkingCollectPaymentMutation(
            global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPaymentResult> operationExecutor,
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> configure,
            global::StrawberryShake.Serialization.IInputValueFormatter booleanFormatter,
            global::StrawberryShake.Serialization.IInputValueFormatter intFormatter,
            global::StrawberryShake.Serialization.IInputValueFormatter decimalFormatter,
            global::StrawberryShake.Serialization.IInputValueFormatter stringFormatter)
        {
            _operationExecutor = operationExecutor;
            _configure = configure;
            _booleanFormatter = booleanFormatter;
            _intFormatter = intFormatter;
            _decimalFormatter = decimalFormatter;
            _stringFormatter = stringFormatter;
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType =>
            typeof(global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPaymentResult);

        /// <summary>
        /// Configure the request using a interceptor like for example HTTP headers.
        /// </summary>
        /// <param name = "configure">
        /// The configure action.
        /// </param>
        public global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPaymentMutation With(
            global::System.Action<global::StrawberryShake.OperationRequest> configure) =>
            new ParkingCollectPaymentMutation(
                _operationExecutor,
                _configure.Add(configure),
                _booleanFormatter,
                _intFormatter,
                _decimalFormatter,
                _stringFormatter);

        /// <summary>
        /// Configures the HTTP request URI.
        /// </summary>
        /// <param name="requestUri">
        /// The request URI to which to send the request to.
        /// </param>
        public global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPaymentMutation WithRequestUri(
            global::System.Uri requestUri) =>
            With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.RequestUri"] = requestUri);

        /// <summary>
        /// Configures the HTTP client to use when executing this request.
        /// </summary>
        /// <param name="httpClient">
        /// The HTTP client to use.
        /// </param>
        public global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPaymentMutation WithHttpClient(
            global::System.Net.Http.HttpClient httpClient) =>
            With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.HttpClient"] = httpClient);

        /// <summary>
        /// Executes the operation ParkingCollectPayment.
        /// </summary>
        /// <param name="strIdDocumento">
        /// The input object of type <c>String!</c>.
        /// </param>
        /// <param name="bitConfirmarCobro">
        /// The input object of type <c>Boolean!</c>.
        /// </param>
        /// <param name="intIdMedioPago">
        /// The input object of type <c>Int!</c>.
        /// </param>
        /// <param name="numValor">
        /// The input object of type <c>Decimal!</c>.
        /// </param>
        /// <param name="cancellationToken">
        /// The <see cref="global::System.Threading.CancellationToken"/>.
        /// </param>
        /// <returns>
        /// Returns the result of the execution.
        /// </returns>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<
                global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPaymentResult>>
            ExecuteAsync(
                string strIdDocumento,
                bool bitConfirmarCobro,
                int intIdMedioPago,
                decimal numValor,
                global::System.Threading.CancellationToken cancellationToken = default)
        {
            // All four arguments are formatted before any interceptor runs, so a null document id
            // throws before anything is sent.
            global::StrawberryShake.OperationRequest request = CreateRequest(strIdDocumento, bitConfirmarCobro, intIdMedioPago, numValor);

            // Interceptors run in the order added through With, so a later one overrides context
            // data set by an earlier one.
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
        /// Watch the operation ParkingCollectPayment.
        /// </summary>
        /// <param name="strIdDocumento">
        /// The input object of type <c>String!</c>.
        /// </param>
        /// <param name="bitConfirmarCobro">
        /// The input object of type <c>Boolean!</c>.
        /// </param>
        /// <param name="intIdMedioPago">
        /// The input object of type <c>Int!</c>.
        /// </param>
        /// <param name="numValor">
        /// The input object of type <c>Decimal!</c>.
        /// </param>
        /// <param name="strategy">
        /// Defines the execution strategy for this request.
        /// </param>
        /// <returns>
        /// Returns a stream of results.
        /// </returns>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<
                global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPaymentResult>>
            Watch(
                string strIdDocumento,
                bool bitConfirmarCobro,
                int intIdMedioPago,
                decimal numValor,
                global::StrawberryShake.ExecutionStrategy? strategy = default)
        {
            global::StrawberryShake.OperationRequest request = CreateRequest(strIdDocumento, bitConfirmarCobro, intIdMedioPago, numValor);

            // Interceptors from With are not applied on this path, so a custom URI or HttpClient
            // does not affect watched requests.
            return _operationExecutor.Watch(request, strategy);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(
            string strIdDocumento,
            bool bitConfirmarCobro,
            int intIdMedioPago,
            decimal numValor)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            // Keys must equal the variable names declared in the document; all four variables are
            // required there, so none may be left out.
            variables.Add("strIdDocumento", FormatStrIdDocumento(strIdDocumento));
            // When false the document is charged without confirmation; the value is always sent,
            // even when false.
            variables.Add("bitConfirmarCobro", FormatBitConfirmarCobro(bitConfirmarCobro));
            variables.Add("intIdMedioPago", FormatIntIdMedioPago(intIdMedioPago));
            // Sent as a GraphQL Decimal, so the amount keeps its decimal precision instead of
            // passing through a floating-point number.
            variables.Add("numValor", FormatNumValor(numValor));
            return CreateRequest(variables);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(
            global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
        {
            // The document hash doubles as the request id so the server can match the persisted
            // document.
            return new global::StrawberryShake.OperationRequest(
                ParkingCollectPaymentMutationDocument.Instance.Hash.Value,
                "ParkingCollectPayment",
                ParkingCollectPaymentMutationDocument.Instance,
                variables,
                null,
                global::StrawberryShake.RequestStrategy.Default);
        }

        private object? FormatStrIdDocumento(
            string value)
        {
            // Only the string argument can be null; the bool, int and decimal arguments are value
            // types and need no check.
            if (value is null)
            {
                throw new global::System.ArgumentNullException(nameof(value));
            }

            return _stringFormatter.Format(value);
        }

        private object? FormatBitConfirmarCobro(
            bool value)
        {
            return _booleanFormatter.Format(value);
        }

        private object? FormatIntIdMedioPago(
            int value)
        {
            return _intFormatter.Format(value);
        }

        private object? FormatNumValor(
            decimal value)
        {
            return _decimalFormatter.Format(value);
        }

        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(
            global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables) =>
            CreateRequest(variables);
    }
}
