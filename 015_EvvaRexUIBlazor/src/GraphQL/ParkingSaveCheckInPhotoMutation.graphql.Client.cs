/*
 * Sends the ParkingSaveCheckInPhoto GraphQL mutation through a StrawberryShake operation executor.
 * A ParkingSaveCheckInPhotoInput is checked for null, formatted by the formatter resolved at
 * construction, placed under the "input" variable and wrapped with the shared mutation document.
 * ExecuteAsync then runs the accumulated request actions on that request and awaits the executor,
 * while Watch passes the request to the executor's observable path. With, WithRequestUri and
 * WithHttpClient return new instances that share the executor and formatter but carry one more
 * action, so configuring never changes the instance it is called on.
 */
#pragma warning disable CS1591,CS0219,CS8618,CS8714,CS8765,CS8767
namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial class ParkingSaveCheckInPhotoMutation : IParkingSaveCheckInPhotoMutation, global::StrawberryShake.IOperationRequestFactory
    {
        private readonly global::StrawberryShake.IOperationExecutor<IParkingSaveCheckInPhotoResult> _operationExecutor;
        /// <summary>
        /// Resolved once in the public constructor and handed unchanged to every With copy.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _parkingSaveCheckInPhotoInputFormatter;
        /// <summary>
        /// The list of request actions, empty until With is called. Each With produces a fresh
        /// array, so instances never share a list that changes.
        /// </summary>
        private readonly global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure = global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public ParkingSaveCheckInPhotoMutation(
            global::StrawberryShake.IOperationExecutor<IParkingSaveCheckInPhotoResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            // The formatter is chosen by the input type's GraphQL name.
            _parkingSaveCheckInPhotoInputFormatter = serializerResolver.GetInputValueFormatter("ParkingSaveCheckInPhotoInput");
        }

        /// <summary>
        /// Only With calls this constructor. It copies state that is already resolved and repeats
        /// neither the resolver lookup nor the null check.
        /// </summary>
        private ParkingSaveCheckInPhotoMutation(
            global::StrawberryShake.IOperationExecutor<IParkingSaveCheckInPhotoResult> operationExecutor,
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> configure,
            global::StrawberryShake.Serialization.IInputValueFormatter parkingSaveCheckInPhotoInputFormatter)
        {
            _operationExecutor = operationExecutor;
            _configure = configure;
            _parkingSaveCheckInPhotoInputFormatter = parkingSaveCheckInPhotoInputFormatter;
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(IParkingSaveCheckInPhotoResult);

        public IParkingSaveCheckInPhotoMutation With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            // _configure.Add returns a new array, so the receiver keeps its old actions. For
            // example, p.WithHttpClient(c).WithRequestUri(u) yields an instance whose two actions
            // run in that order.
            return new ParkingSaveCheckInPhotoMutation(_operationExecutor, _configure.Add(configure), _parkingSaveCheckInPhotoInputFormatter);
        }

        public IParkingSaveCheckInPhotoMutation WithRequestUri(global::System.Uri requestUri)
        {
            // The captured URI is written into the request's ContextData under the HTTP
            // connection's request-URI key each time the action runs. A later action writing the
            // same key wins.
            return With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.RequestUri"] = requestUri);
        }

        public IParkingSaveCheckInPhotoMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient)
        {
            // The captured HttpClient is stored the same way under the HTTP connection's client
            // key.
            return With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.HttpClient"] = httpClient);
        }

        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<IParkingSaveCheckInPhotoResult>> ExecuteAsync(global::EvvaRex.UI.Blazor.GraphQL.ParkingSaveCheckInPhotoInput input, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input);

            // Actions run after CreateRequest has filled in the variables, so they may inspect or
            // replace them. Order follows the sequence of With calls.
            foreach (var action in _configure)
            {
                action(request);
            }

            // ConfigureAwait(false) keeps the continuation from resuming on the caller's
            // synchronization context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken)
                .ConfigureAwait(false);
        }

        public global::System.IObservable<global::StrawberryShake.IOperationResult<IParkingSaveCheckInPhotoResult>> Watch(global::EvvaRex.UI.Blazor.GraphQL.ParkingSaveCheckInPhotoInput input, global::StrawberryShake.ExecutionStrategy? strategy = default)
        {
            var request = CreateRequest(input);

            return _operationExecutor.Watch(request, strategy);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(global::EvvaRex.UI.Blazor.GraphQL.ParkingSaveCheckInPhotoInput input)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();

            // FormatInput throws before this entry is added if input is null, so no request is
            // ever built without it.
            variables.Add("input", FormatInput(input));

            return CreateRequest(variables);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
        {
            // The request id is the document hash and the operation name is fixed, so every
            // request from this class names the same operation.
            return new global::StrawberryShake.OperationRequest(
                ParkingSaveCheckInPhotoMutationDocument.Instance.Hash.Value,
                "ParkingSaveCheckInPhoto",
                ParkingSaveCheckInPhotoMutationDocument.Instance,
                variables,
                null,
                global::StrawberryShake.RequestStrategy.Default);
        }

        private object FormatInput(global::EvvaRex.UI.Blazor.GraphQL.ParkingSaveCheckInPhotoInput value)
        {
            // A null input raises ArgumentNullException, which reaches the caller of ExecuteAsync
            // or Watch before the executor is involved.
            if (value is null)
            {
                throw new global::System.ArgumentNullException(nameof(value));
            }

            return _parkingSaveCheckInPhotoInputFormatter.Format(value);
        }

        /// <summary>
        /// Explicit interface member for callers that already hold formatted variables. It bypasses
        /// FormatInput, its null check and the configure actions.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object> variables)
        {
            return CreateRequest(variables);
        }
    }
}
#pragma warning restore 1591
