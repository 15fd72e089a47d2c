// The EditItemFromOrder operation of the generated client (in the generator's form); the document asks the fields its builder reads.
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Keeps the mutation's document as one shared object: the private constructor below allows no
    /// other instance, and EditItemFromOrderMutation.CreateRequest reads both Instance and its Hash
    /// for every request it builds.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class EditItemFromOrderMutationDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private so that Instance is the only document object, which the request factory relies
        /// on when it passes Instance as the request's document.
        /// </summary>
        private EditItemFromOrderMutationDocument() { }

        /// <summary>
        /// Created once when the type is first used; every request from EditItemFromOrderMutation
        /// refers to this same object.
        /// </summary>
        public static EditItemFromOrderMutationDocument Instance { get; } = new EditItemFromOrderMutationDocument();

        /// <summary>
        /// Marks the document as a mutation, unlike GetOrderByIdQueryDocument, which reports Query
        /// for the same property.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Mutation;

        /// <summary>
        /// A new array is built on every read, so each access allocates. The bytes are the UTF-8
        /// text that ToString decodes. Hash below is a fixed value and is not computed from these
        /// bytes, so editing them leaves Hash describing the earlier text.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => new byte[] { 109, 117, 116, 97, 116, 105, 111, 110, 32, 69, 100, 105, 116, 73, 116, 101, 109, 70, 114, 111, 109, 79, 114, 100, 101, 114, 40, 36, 105, 116, 101, 109, 77, 111, 100, 101, 108, 58, 32, 73, 116, 101, 109, 77, 111, 100, 101, 108, 73, 110, 112, 117, 116, 33, 41, 32, 123, 32, 101, 100, 105, 116, 73, 116, 101, 109, 70, 114, 111, 109, 79, 114, 100, 101, 114, 40, 105, 116, 101, 109, 77, 111, 100, 101, 108, 58, 32, 36, 105, 116, 101, 109, 77, 111, 100, 101, 108, 41, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 110, 117, 109, 73, 100, 84, 114, 97, 110, 115, 97, 99, 99, 105, 111, 110, 32, 115, 116, 114, 73, 100, 68, 111, 99, 117, 109, 101, 110, 116, 111, 32, 110, 117, 109, 73, 100, 67, 111, 110, 99, 101, 112, 116, 111, 32, 110, 117, 109, 73, 100, 116, 114, 97, 110, 115, 97, 99, 99, 105, 111, 110, 80, 97, 114, 101, 110, 116, 32, 115, 116, 114, 68, 101, 115, 99, 114, 105, 112, 99, 105, 111, 110, 67, 111, 110, 99, 101, 112, 116, 111, 32, 115, 116, 114, 79, 98, 115, 101, 114, 118, 97, 99, 105, 111, 110, 67, 111, 110, 99, 101, 112, 116, 111, 32, 110, 117, 109, 67, 97, 110, 116, 105, 100, 97, 100, 68, 105, 103, 105, 116, 97, 100, 97, 32, 110, 117, 109, 67, 97, 110, 116, 105, 100, 97, 100, 32, 105, 110, 116, 73, 100, 71, 114, 117, 112, 111, 67, 111, 110, 100, 105, 99, 105, 111, 110, 101, 115, 32, 98, 105, 116, 80, 101, 114, 109, 105, 116, 101, 68, 101, 115, 99, 116, 111, 67, 111, 109, 101, 114, 99, 105, 97, 108, 32, 98, 105, 116, 68, 101, 115, 99, 117, 101, 110, 116, 111, 67, 111, 109, 101, 114, 99, 105, 97, 108, 77, 97, 110, 117, 97, 108, 32, 100, 101, 116, 97, 108, 108, 101, 80, 114, 111, 100, 117, 99, 99, 105, 111, 110, 32, 99, 111, 110, 100, 105, 99, 105, 111, 110, 101, 115, 32, 105, 115, 86, 97, 108, 105, 100, 32, 101, 115, 116, 97, 100, 111, 86, 97, 108, 105, 100, 97, 114, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 105, 115, 86, 97, 108, 105, 100, 32, 108, 105, 115, 116, 97, 73, 110, 99, 111, 110, 115, 105, 115, 116, 101, 110, 99, 105, 97, 115, 32, 125, 32, 125, 32, 125 };

        /// <summary>
        /// The algorithm name and digest are fixed. CreateRequest sends Hash.Value as the request
        /// id, so every request from this class carries the same id whatever its variables.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "58f71226b9a92e256e02c079feabc586");

        /// <summary>
        /// Decodes Body with UTF-8 to give readable text, and goes through Body's allocation on
        /// each call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// The client is immutable. With returns a new client that has one more configure action, and
    /// each ExecuteAsync or Watch call builds a fresh OperationRequest from a single
    /// ItemModelInput.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class EditItemFromOrderMutation
        : global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrderMutation
        , global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// Sends requests and produces the typed results. Every copy made by With shares it
        /// unchanged.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrderResult> _operationExecutor;
        /// <summary>
        /// Looked up by the type name "ItemModelInput" in the public constructor, then passed into
        /// each copy, so copies never consult the resolver again.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _itemModelInputFormatter;
        /// <summary>
        /// Starts empty. With adds to it through ImmutableArray.Add, which returns a new array, so
        /// the list of the instance being copied stays as it was.
        /// </summary>
        private readonly global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure = global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        /// <summary>
        /// Only operationExecutor is checked for null here. serializerResolver is used once and not
        /// kept.
        /// </summary>
        public EditItemFromOrderMutation(global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrderResult> operationExecutor, global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            // The name passed here selects the formatter that FormatItemModel later uses to turn
            // the input object into the request's variable value.
            _itemModelInputFormatter = serializerResolver.GetInputValueFormatter("ItemModelInput");
        }

        /// <summary>
        /// Reached only from With. It takes pieces that were already resolved and checked by an
        /// earlier instance, so it neither repeats the null check nor calls the resolver.
        /// </summary>
        private EditItemFromOrderMutation(global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrderResult> operationExecutor, global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> configure, global::StrawberryShake.Serialization.IInputValueFormatter itemModelInputFormatter)
        {
            _operationExecutor = operationExecutor;
            _configure = configure;
            _itemModelInputFormatter = itemModelInputFormatter;
        }

        /// <summary>
        /// Explicit interface member that lets code holding only the factory interface learn the
        /// result type its requests produce.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrderResult);

        /// <summary>
        /// Returns a copy whose action list is the old list plus configure; this object does not
        /// change, so the caller has to use the returned client. For example,
        /// client.With(a).With(b) runs a and then b on each ExecuteAsync request.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrderMutation With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
            => new EditItemFromOrderMutation(_operationExecutor, _configure.Add(configure), _itemModelInputFormatter);

        /// <summary>
        /// Adds an action that stores the URI in the request's ContextData under this exact key. A
        /// second call adds a second action that runs later, so the later URI overwrites the
        /// earlier one.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrderMutation WithRequestUri(global::System.Uri requestUri)
            => With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.RequestUri"] = requestUri);

        /// <summary>
        /// Works like WithRequestUri, with the HttpClient placed under its own ContextData key.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrderMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.HttpClient"] = httpClient);

        /// <summary>
        /// Order of steps: build the request with its formatted variable, apply every configure
        /// action, then execute. Because the actions run after the variables are set, an action
        /// sees the finished request and can change its ContextData.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrderResult>> ExecuteAsync(global::EvvaRex.UI.Blazor.GraphQL.ItemModelInput itemModel, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(itemModel);
            // Iterates the immutable list in insertion order, so actions added later by With
            // overwrite values written by earlier ones.
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // synchronization context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds the request the same way ExecuteAsync does but does not loop over the configure
        /// actions, and it passes strategy to the executor unchanged, including null.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrderResult>> Watch(global::EvvaRex.UI.Blazor.GraphQL.ItemModelInput itemModel, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            // Watch is not async, so a null itemModel throws from this line straight to the
            // caller. In ExecuteAsync the same exception is stored in the returned task instead.
            var request = CreateRequest(itemModel);
            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// Stores the single variable under the key "itemModel", which has to match the variable
        /// name the document declares. Formatting happens first, so null input throws before any
        /// request exists.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::EvvaRex.UI.Blazor.GraphQL.ItemModelInput itemModel)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("itemModel", FormatItemModel(itemModel));
            return CreateRequest(variables);
        }

        /// <summary>
        /// Shared by the typed overload and by IOperationRequestFactory.Create. The request carries
        /// the fixed name, the document's hash as id, the shared document instance, no files and
        /// the default request strategy.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
            => new global::StrawberryShake.OperationRequest(
                id: global::EvvaRex.UI.Blazor.GraphQL.EditItemFromOrderMutationDocument.Instance.Hash.Value,
                name: "EditItemFromOrder",
                document: global::EvvaRex.UI.Blazor.GraphQL.EditItemFromOrderMutationDocument.Instance,
                variables: variables,
                files: null,
                strategy: global::StrawberryShake.RequestStrategy.Default);

        /// <summary>
        /// Rejects null with ArgumentNullException and otherwise delegates to the formatter
        /// resolved for ItemModelInput.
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
        /// Builds a request straight from a caller-supplied variable dictionary. This skips
        /// FormatItemModel and its null check, so the values have to be in their formatted shape
        /// already. The configure actions added through With are not applied here.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
            => CreateRequest(variables);
    }
}
