/*
 * Runs the paged ParkingOpenSessions GraphQL query through a StrawberryShake operation executor.
 * ExecuteAsync and Watch take a plate filter plus skip and take counts. Each value is formatted
 * with the String or Int formatter resolved at construction and packed into a three-entry
 * variables map, which CreateRequest wraps with the shared query document. With, WithRequestUri
 * and WithHttpClient return copies with a longer list of request actions, and ExecuteAsync applies
 * that list before handing the request to the executor. Every field is read-only, so an instance
 * never changes once built.
 */
#pragma warning disable CS1591,CS0219,CS8618,CS8714,CS8765,CS8767
namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial class ParkingOpenSessionsQuery : IParkingOpenSessionsQuery, global::StrawberryShake.IOperationRequestFactory
    {
        private readonly global::StrawberryShake.IOperationExecutor<IParkingOpenSessionsResult> _operationExecutor;
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter;
        /// <summary>
        /// One Int formatter serves both skip and take.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _intFormatter;
        /// <summary>
        /// Begins empty. With never changes this array; it builds a new instance around an extended
        /// copy, so a shared base query stays unconfigured.
        /// </summary>
        private readonly global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure = global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public ParkingOpenSessionsQuery(
            global::StrawberryShake.IOperationExecutor<IParkingOpenSessionsResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
            // Both formatters are looked up once by GraphQL scalar name and then passed along to
            // every With copy.
            _intFormatter = serializerResolver.GetInputValueFormatter("Int");
        }

        /// <summary>
        /// Used only by With. It reuses the already resolved formatters instead of asking a
        /// resolver again, and it does not check the executor for null.
        /// </summary>
        private ParkingOpenSessionsQuery(
            global::StrawberryShake.IOperationExecutor<IParkingOpenSessionsResult> operationExecutor,
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> configure,
            global::StrawberryShake.Serialization.IInputValueFormatter stringFormatter,
            global::StrawberryShake.Serialization.IInputValueFormatter intFormatter)
        {
            _operationExecutor = operationExecutor;
            _configure = configure;
            _stringFormatter = stringFormatter;
            _intFormatter = intFormatter;
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(IParkingOpenSessionsResult);

        public IParkingOpenSessionsQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            // The original instance keeps its own actions. For example, q.With(a).With(b) runs a
            // then b on each request, while q itself runs none.
            return new ParkingOpenSessionsQuery(_operationExecutor, _configure.Add(configure), _stringFormatter, _intFormatter);
        }

        public IParkingOpenSessionsQuery WithRequestUri(global::System.Uri requestUri)
        {
            // Stores the captured URI in the request's ContextData under the HTTP connection's
            // request-URI key when the action runs. An action added later for the same key
            // overwrites it.
            return With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.RequestUri"] = requestUri);
        }

        public IParkingOpenSessionsQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient)
        {
            // Stores the captured HttpClient under the HTTP connection's client key in the same
            // way.
            return With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.HttpClient"] = httpClient);
        }

        /// <summary>
        /// Nothing is checked here. A null plateContains becomes a null variable, and skip and take
        /// go out exactly as given, so zero or negative counts reach the server unchanged.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<IParkingOpenSessionsResult>> ExecuteAsync(string plateContains, int skip, int take, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(plateContains, skip, take);

            // The actions run on the finished request, so they see the three formatted variables,
            // and they run in the order they were added.
            foreach (var action in _configure)
            {
                action(request);
            }

            return await _operationExecutor.ExecuteAsync(request, cancellationToken)
                .ConfigureAwait(false);
        }

        public global::System.IObservable<global::StrawberryShake.IOperationResult<IParkingOpenSessionsResult>> Watch(string plateContains, int skip, int take, global::StrawberryShake.ExecutionStrategy? strategy = default)
        {
            // Builds the same variables as ExecuteAsync, then leaves result delivery to the
            // executor's Watch with the given strategy, or its default when none is given.
            var request = CreateRequest(plateContains, skip, take);

            return _operationExecutor.Watch(request, strategy);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(string plateContains, int skip, int take)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object>();

            // The three keys name the query's variables. For example, plateContains "AB", skip 20
            // and take 10 produce a map holding those three formatted values.
            variables.Add("plateContains", FormatPlateContains(plateContains));
            variables.Add("skip", FormatSkip(skip));
            variables.Add("take", FormatTake(take));

            return CreateRequest(variables);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object> variables)
        {
            // The query document's hash becomes the request id and "ParkingOpenSessions" the
            // operation name, both the same on every request.
            return new global::StrawberryShake.OperationRequest(
                ParkingOpenSessionsQueryDocument.Instance.Hash.Value,
                "ParkingOpenSessions",
                ParkingOpenSessionsQueryDocument.Instance,
                variables,
                null,
                global::StrawberryShake.RequestStrategy.Default);
        }

        private object FormatPlateContains(string value)
        {
            // A null filter is returned as null without calling the formatter, so it is sent as a
            // null variable instead of being rejected. The input-object operations in the other
            // files throw in this case.
            if (value is null)
            {
                return value;
            }
        
            return _stringFormatter.Format(value);
        }
        
        /// <summary>
        /// skip and take are non-nullable ints, so they always pass through the formatter.
        /// </summary>
        private object FormatSkip(int value)
        {
            return _intFormatter.Format(value);
        }
        
        private object FormatTake(int value)
        {
            return _intFormatter.Format(value);
        }

        /// <summary>
        /// Explicit interface member that builds a request from variables that are already
        /// formatted, bypassing the three Format methods and the configure actions.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object> variables)
        {
            return CreateRequest(variables);
        }
    }
}
#pragma warning restore 1591
