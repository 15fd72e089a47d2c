/*
 * Builds and sends the GetComandaPrintAlerts GraphQL query, which carries no variables, through an
 * injected operation executor. With and its HTTP helpers return new instances, each holding an
 * extended immutable list of request configurators. ExecuteAsync builds a request keyed by the
 * document hash, applies those configurators in order, and passes the request to the executor.
 * Watch returns the executor's observable for a freshly built request.
 */
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Operation uses persisted document
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class GetComandaPrintAlertsQuery
        : global::StrawberryShake.IOperationRequestFactory
        , IGetComandaPrintAlertsQuery
    {
        private readonly global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlertsResult> _operationExecutor;
        /// <summary>
        /// Starts empty; each With call produces a new instance holding a copy of this array plus
        /// one action.
        /// </summary>
        private readonly global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public GetComandaPrintAlertsQuery(
            global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlertsResult> operationExecutor)
        {
            // Fails at construction, so a missing executor shows up before any query is attempted.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
        }

        /// <summary>
        /// Only With uses this constructor, to carry the same executor and the extended
        /// configurator list into the new instance.
        /// </summary>
        private GetComandaPrintAlertsQuery(
            global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlertsResult> operationExecutor,
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> configure)
        {
            _operationExecutor = operationExecutor;
            _configure = configure;
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType { get; } =
            typeof(global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlertsResult);

        public global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlertsQuery With(
            global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            // The current instance is left untouched, so one shared base query can be specialised
            // at each call site without affecting the others.
            return new EvvaRex.UI.Blazor.GraphQL.GetComandaPrintAlertsQuery(_operationExecutor, _configure.Add(configure));
        }

        public global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlertsQuery WithRequestUri(
            global::System.Uri requestUri)
        {
            return With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.RequestUri"] = requestUri);
        }

        public global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlertsQuery WithHttpClient(
            global::System.Net.Http.HttpClient httpClient)
        {
            // Puts the client under the HTTP connection's context key, and the transport reads
            // that key to send this request with it.
            return With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.HttpClient"] = httpClient);
        }

        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlertsResult>> ExecuteAsync(
            global::System.Threading.CancellationToken cancellationToken = default)
        {
            global::StrawberryShake.OperationRequest request = CreateRequest();

            // Configurators run in insertion order, so a later one overwrites context data set by
            // an earlier one, such as a second WithHttpClient call.
            foreach (global::System.Action<global::StrawberryShake.OperationRequest> configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) resumes without capturing the caller's synchronization
            // context.
            return await _operationExecutor.ExecuteAsync(
                request,
                cancellationToken)
                .ConfigureAwait(false);
        }

        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlertsResult>> Watch(
            global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = null)
        {
            global::StrawberryShake.OperationRequest request = CreateRequest();

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// The parameterless form passes null, and both ExecuteAsync and Watch build their request
        /// through it.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest()
            => CreateRequest(null);

        private global::StrawberryShake.OperationRequest CreateRequest(
            global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            // The request always sends null variables, whatever dictionary the caller passed in.
            // The document's hash value identifies the operation.
            return new global::StrawberryShake.OperationRequest(
               EvvaRex.UI.Blazor.GraphQL.GetComandaPrintAlertsQueryDocument.Instance.Hash.Value,
                name: "GetComandaPrintAlerts",
                document: global::EvvaRex.UI.Blazor.GraphQL.GetComandaPrintAlertsQueryDocument.Instance,
                variables: null,
                files: null,
                strategy: global::StrawberryShake.RequestStrategy.Default);
        }

        /// <summary>
        /// Ignores the supplied variables and builds the same request that ExecuteAsync and Watch
        /// use.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(
            global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
            => CreateRequest();
    }
}
