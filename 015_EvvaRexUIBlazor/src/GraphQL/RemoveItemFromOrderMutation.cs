// The RemoveItemFromOrder operation of the generated client (in the generator's form); the document asks the fields its builder reads.
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class RemoveItemFromOrderMutationDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// The constructor is private, so Instance is the only document object that exists.
        /// </summary>
        private RemoveItemFromOrderMutationDocument() { }

        public static RemoveItemFromOrderMutationDocument Instance { get; } = new RemoveItemFromOrderMutationDocument();

        /// <summary>
        /// The Mutation kind tells the executor to treat this request as a write.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Mutation;

        /// <summary>
        /// Every get builds a fresh array from the literal, so each access allocates.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => new byte[] { 109, 117, 116, 97, 116, 105, 111, 110, 32, 82, 101, 109, 111, 118, 101, 73, 116, 101, 109, 70, 114, 111, 109, 79, 114, 100, 101, 114, 40, 36, 105, 116, 101, 109, 77, 111, 100, 101, 108, 58, 32, 73, 116, 101, 109, 77, 111, 100, 101, 108, 73, 110, 112, 117, 116, 33, 41, 32, 123, 32, 114, 101, 109, 111, 118, 101, 73, 116, 101, 109, 70, 114, 111, 109, 79, 114, 100, 101, 114, 40, 105, 116, 101, 109, 77, 111, 100, 101, 108, 58, 32, 36, 105, 116, 101, 109, 77, 111, 100, 101, 108, 41, 32, 125 };

        /// <summary>
        /// Hash.Value is sent as the request id, so it must stay in step with Body.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "21b5e5ad76875a73f6b6433837636008");

        /// <summary>
        /// Decoding Body as UTF-8 yields the operation text, which is useful when inspecting
        /// requests.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class RemoveItemFromOrderMutation
        : global::EvvaRex.UI.Blazor.GraphQL.IRemoveItemFromOrderMutation
        , global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// Both ExecuteAsync and Watch pass their requests to this executor.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IRemoveItemFromOrderResult> _operationExecutor;
        /// <summary>
        /// The ItemModelInput formatter is fetched once and shared by all later requests and by
        /// instances derived through With.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _itemModelInputFormatter;
        /// <summary>
        /// The configure actions are immutable. With produces a new array through Add instead of
        /// changing this one.
        /// </summary>
        private readonly global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure = global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public RemoveItemFromOrderMutation(global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IRemoveItemFromOrderResult> operationExecutor, global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // The null check moves the failure to construction time.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            // The lookup key is the schema's input type name, and it must be registered with the
            // resolver.
            _itemModelInputFormatter = serializerResolver.GetInputValueFormatter("ItemModelInput");
        }

        /// <summary>
        /// This constructor is used only by With. It carries the existing executor and formatter
        /// across without resolving them again.
        /// </summary>
        private RemoveItemFromOrderMutation(global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IRemoveItemFromOrderResult> operationExecutor, global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> configure, global::StrawberryShake.Serialization.IInputValueFormatter itemModelInputFormatter)
        {
            _operationExecutor = operationExecutor;
            _configure = configure;
            _itemModelInputFormatter = itemModelInputFormatter;
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::EvvaRex.UI.Blazor.GraphQL.IRemoveItemFromOrderResult);

        /// <summary>
        /// Chaining is non-destructive, so the original instance keeps its old action list. Two
        /// WithHttpClient calls both stay in the list, and the later one wins because it runs
        /// second.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IRemoveItemFromOrderMutation With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
            => new RemoveItemFromOrderMutation(_operationExecutor, _configure.Add(configure), _itemModelInputFormatter);

        public global::EvvaRex.UI.Blazor.GraphQL.IRemoveItemFromOrderMutation WithRequestUri(global::System.Uri requestUri)
            => With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.RequestUri"] = requestUri);

        public global::EvvaRex.UI.Blazor.GraphQL.IRemoveItemFromOrderMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.HttpClient"] = httpClient);

        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::EvvaRex.UI.Blazor.GraphQL.IRemoveItemFromOrderResult>> ExecuteAsync(global::EvvaRex.UI.Blazor.GraphQL.ItemModelInput itemModel, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(itemModel);
            // Actions are applied in insertion order to the fully built request, just before
            // execution.
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // The await does not resume on the captured context, because of ConfigureAwait(false).
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Unlike ExecuteAsync, Watch hands the request over without applying _configure.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::EvvaRex.UI.Blazor.GraphQL.IRemoveItemFromOrderResult>> Watch(global::EvvaRex.UI.Blazor.GraphQL.ItemModelInput itemModel, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(itemModel);
            return _operationExecutor.Watch(request, strategy);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(global::EvvaRex.UI.Blazor.GraphQL.ItemModelInput itemModel)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            // "itemModel" is the GraphQL variable name. FormatItemModel rejects null with
            // ArgumentNullException, which Watch throws at once and ExecuteAsync reports through
            // its task.
            variables.Add("itemModel", FormatItemModel(itemModel));
            return CreateRequest(variables);
        }

        /// <summary>
        /// The request is named RemoveItemFromOrder, carries no file uploads, and uses
        /// RequestStrategy.Default.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
            => new global::StrawberryShake.OperationRequest(
                id: global::EvvaRex.UI.Blazor.GraphQL.RemoveItemFromOrderMutationDocument.Instance.Hash.Value,
                name: "RemoveItemFromOrder",
                document: global::EvvaRex.UI.Blazor.GraphQL.RemoveItemFromOrderMutationDocument.Instance,
                variables: variables,
                files: null,
                strategy: global::StrawberryShake.RequestStrategy.Default);

        /// <summary>
        /// Formatting converts the input object into the shape the serializer sends for
        /// ItemModelInput.
        /// </summary>
        private object? FormatItemModel(global::EvvaRex.UI.Blazor.GraphQL.ItemModelInput value)
        {
            if (value is null)
            {
                throw new global::System.ArgumentNullException(nameof(value));
            }

            return _itemModelInputFormatter.Format(value);
        }

        /// <summary>
        /// Variables given to the factory are passed through unformatted, and no configure actions
        /// run on this path.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
            => CreateRequest(variables);
    }
}
