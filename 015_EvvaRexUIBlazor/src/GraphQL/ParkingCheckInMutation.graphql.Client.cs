/*
 * Sends the ParkingCheckIn GraphQL mutation through a StrawberryShake operation executor.
 * ExecuteAsync and Watch both turn a ParkingCheckInInput into a one-entry variables map via
 * FormatInput, wrap it with the shared ParkingCheckInMutationDocument in an OperationRequest, and
 * hand that to the executor. With, WithRequestUri and WithHttpClient leave the current object
 * untouched and return a copy carrying one more request action, and ExecuteAsync runs those
 * actions on each request before sending it. The executor, the input formatter and the action list
 * are the only state, and none of them changes after construction.
 */
#pragma warning disable CS1591,CS0219,CS8618,CS8714,CS8765,CS8767
namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial class ParkingCheckInMutation : IParkingCheckInMutation, global::StrawberryShake.IOperationRequestFactory
    {
        private readonly global::StrawberryShake.IOperationExecutor<IParkingCheckInResult> _operationExecutor;
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _parkingCheckInInputFormatter;
        /// <summary>
        /// Starts empty. Each With call yields a new instance with a longer array, so one base
        /// instance can be shared while callers layer their own request settings on top.
        /// </summary>
        private readonly global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure = global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public ParkingCheckInMutation(
            global::StrawberryShake.IOperationExecutor<IParkingCheckInResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            // The formatter is looked up once by the input type's GraphQL name and reused for
            // every request built by this instance and by its With copies.
            _parkingCheckInInputFormatter = serializerResolver.GetInputValueFormatter("ParkingCheckInInput");
        }

        /// <summary>
        /// Only With calls this constructor. It copies the executor and formatter next to a new
        /// action list, so it skips both the resolver lookup and the null check.
        /// </summary>
        private ParkingCheckInMutation(
            global::StrawberryShake.IOperationExecutor<IParkingCheckInResult> operationExecutor,
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> configure,
            global::StrawberryShake.Serialization.IInputValueFormatter parkingCheckInInputFormatter)
        {
            _operationExecutor = operationExecutor;
            _configure = configure;
            _parkingCheckInInputFormatter = parkingCheckInInputFormatter;
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(IParkingCheckInResult);

        public IParkingCheckInMutation With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            // ImmutableArray.Add returns a new array, so this instance keeps its old actions. For
            // example, m.WithRequestUri(u).WithHttpClient(c) gives a third instance with two
            // actions, run in that order.
            return new ParkingCheckInMutation(_operationExecutor, _configure.Add(configure), _parkingCheckInInputFormatter);
        }

        public IParkingCheckInMutation WithRequestUri(global::System.Uri requestUri)
        {
            // The lambda captures requestUri and writes it into the request's ContextData under
            // the HTTP connection's request-URI key when it runs. A later action that writes the
            // same key replaces it.
            return With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.RequestUri"] = requestUri);
        }

        public IParkingCheckInMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient)
        {
            return With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.HttpClient"] = httpClient);
        }

        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<IParkingCheckInResult>> ExecuteAsync(global::EvvaRex.UI.Blazor.GraphQL.ParkingCheckInInput input, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input);

            // The actions run only after the request is fully built, so they can read or change
            // its variables and context data. They run in the order they were added.
            foreach (var action in _configure)
            {
                action(request);
            }

            // ConfigureAwait(false) lets the continuation run without resuming on the caller's
            // synchronization context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken)
                .ConfigureAwait(false);
        }

        public global::System.IObservable<global::StrawberryShake.IOperationResult<IParkingCheckInResult>> Watch(global::EvvaRex.UI.Blazor.GraphQL.ParkingCheckInInput input, global::StrawberryShake.ExecutionStrategy? strategy = default)
        {
            var request = CreateRequest(input);

            return _operationExecutor.Watch(request, strategy);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(global::EvvaRex.UI.Blazor.GraphQL.ParkingCheckInInput input)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();

            // The formatted object is stored under the single variable name "input". A null input
            // never gets this far, because FormatInput throws.
            variables.Add("input", FormatInput(input));

            return CreateRequest(variables);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
        {
            // The document's hash is the request id and the operation name is fixed, so every
            // request from this class names the same operation.
            return new global::StrawberryShake.OperationRequest(
                ParkingCheckInMutationDocument.Instance.Hash.Value,
                "ParkingCheckIn",
                ParkingCheckInMutationDocument.Instance,
                variables,
                null,
                global::StrawberryShake.RequestStrategy.Default);
        }

        private object FormatInput(global::EvvaRex.UI.Blazor.GraphQL.ParkingCheckInInput value)
        {
            // A null input is rejected with ArgumentNullException before any request exists, so
            // neither ExecuteAsync nor Watch passes one to the executor.
            if (value is null)
            {
                throw new global::System.ArgumentNullException(nameof(value));
            }

            return _parkingCheckInInputFormatter.Format(value);
        }

        /// <summary>
        /// Explicit interface member that builds a request straight from variables that are already
        /// formatted. It skips FormatInput and the configure actions.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object> variables)
        {
            return CreateRequest(variables);
        }
    }
}
#pragma warning restore 1591
