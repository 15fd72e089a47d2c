/*
 * Builds and sends the AddItemToOrder GraphQL mutation, which takes one item model input, through
 * an injected operation executor. The public constructor looks up the input formatter once. With
 * and its HTTP helpers never change the current instance; they return a new one that carries a
 * longer immutable list of request configurators. ExecuteAsync formats the item into a variables
 * dictionary, builds an OperationRequest keyed by the document hash, runs the queued configurators
 * in the order they were added, then hands the request to the executor. Watch builds the same
 * request and returns the executor's observable.
 */
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Operation uses persisted document
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AddItemToOrderMutation
        : global::StrawberryShake.IOperationRequestFactory
        , IAddItemToOrderMutation
    {
        private readonly global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrderResult> _operationExecutor;
        /// <summary>
        /// Formatter for the ItemModelInput type, resolved by name once and handed on to derived
        /// instances so none of them repeats the lookup.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _itemModelInputFormatter;
        /// <summary>
        /// Starts empty, and each With call yields a new array with one more action, so instances
        /// created earlier keep their own shorter list.
        /// </summary>
        private readonly global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public AddItemToOrderMutation(
            global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrderResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Fails at construction, so a missing executor shows up before any request is built.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _itemModelInputFormatter = serializerResolver.GetInputValueFormatter("ItemModelInput");
        }

        /// <summary>
        /// Only With uses this constructor, to copy the executor, the extended configurator list
        /// and the resolved formatter without checks or a second lookup.
        /// </summary>
        private AddItemToOrderMutation(
            global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrderResult> operationExecutor,
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> configure,
            global::StrawberryShake.Serialization.IInputValueFormatter itemModelInputFormatter)
        {
            _operationExecutor = operationExecutor;
            _configure = configure;
            _itemModelInputFormatter = itemModelInputFormatter;
        }

        /// <summary>
        /// Reports the result interface to callers that reach this object only as an
        /// IOperationRequestFactory.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType { get; } =
            typeof(global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrderResult);

        public global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrderMutation With(
            global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            // ImmutableArray.Add returns a new array. For example, q.With(a).With(b) yields a
            // third instance whose list is [a, b], while q still has an empty list.
            return new EvvaRex.UI.Blazor.GraphQL.AddItemToOrderMutation(_operationExecutor, _configure.Add(configure), _itemModelInputFormatter);
        }

        public global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrderMutation WithRequestUri(
            global::System.Uri requestUri)
        {
            // Stores the URI under the HTTP connection's context key, and the transport reads that
            // key to pick the endpoint for this request.
            return With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.RequestUri"] = requestUri);
        }

        public global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrderMutation WithHttpClient(
            global::System.Net.Http.HttpClient httpClient)
        {
            return With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.HttpClient"] = httpClient);
        }

        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrderResult>> ExecuteAsync(
            global::EvvaRex.UI.Blazor.GraphQL.ItemModelInput itemModel,
            global::System.Threading.CancellationToken cancellationToken = default)
        {
            global::StrawberryShake.OperationRequest request = CreateRequest(itemModel);

            // Configurators run after the request is built and in insertion order, so a later one
            // overwrites a context entry set by an earlier one; with two WithRequestUri calls, the
            // second URI wins.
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

        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrderResult>> Watch(
            global::EvvaRex.UI.Blazor.GraphQL.ItemModelInput itemModel,
            global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = null)
        {
            global::StrawberryShake.OperationRequest request = CreateRequest(itemModel);

            return _operationExecutor.Watch(request, strategy);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(
            global::EvvaRex.UI.Blazor.GraphQL.ItemModelInput itemModel)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();

            // The dictionary key is the GraphQL variable name sent with the request, so it has to
            // equal the name declared in the mutation document.
            variables.Add("itemModel", FormatItemModel(itemModel));

            return CreateRequest(variables);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(
            global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            // The document's hash value is the first argument and identifies the operation; the
            // name and the document are passed alongside it.
            return new global::StrawberryShake.OperationRequest(
               EvvaRex.UI.Blazor.GraphQL.AddItemToOrderMutationDocument.Instance.Hash.Value,
                name: "AddItemToOrder",
                document: global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrderMutationDocument.Instance,
                variables: variables,
                files: null,
                strategy: global::StrawberryShake.RequestStrategy.Default);
        }

        private object? FormatItemModel(
            global::EvvaRex.UI.Blazor.GraphQL.ItemModelInput value)
        {
            // A null item throws here, before any request exists, so both ExecuteAsync and Watch
            // reject it before reaching the executor.
            if (value is null)
            {
                throw new global::System.ArgumentNullException(nameof(value));
            }

            return _itemModelInputFormatter.Format(value);
        }

        /// <summary>
        /// Lets generic code build the request from a variables dictionary that is already
        /// formatted, skipping FormatItemModel.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(
            global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
            => CreateRequest(variables);
    }
}
