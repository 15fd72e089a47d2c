// The AddCondicion operation of the generated client (in the generator's form); the document asks the fields its builder reads.
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Sends the AddCondicion mutation. AddCondicionMutationDocument is one shared object that
    /// gives the operation's kind, its text as UTF-8 bytes and a fixed hash. AddCondicionMutation
    /// turns a Merlin_BR_Condiciones_ItemInput into an OperationRequest that points at that
    /// document. ExecuteAsync and Watch both go through CreateRequest, which formats the input with
    /// the formatter resolved at construction, stores it under the variable key "condicion" and
    /// uses the document's hash as the request id. ExecuteAsync then runs, in order, the configure
    /// actions gathered through With, WithRequestUri or WithHttpClient before handing the request
    /// to the operation executor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AddCondicionMutationDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// The constructor is private, so Instance is the only object of this type; CreateRequest
        /// reads it for both the request id and the document.
        /// </summary>
        private AddCondicionMutationDocument() { }

        /// <summary>
        /// Created once when the type is first used, and every request built by
        /// AddCondicionMutation refers to this same object.
        /// </summary>
        public static AddCondicionMutationDocument Instance { get; } = new AddCondicionMutationDocument();

        /// <summary>
        /// Marks the document as a mutation, which the executor can read from the request's
        /// document.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Mutation;

        /// <summary>
        /// The array expression runs on every read, so each access allocates a fresh copy of the
        /// UTF-8 operation text.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => new byte[] { 109, 117, 116, 97, 116, 105, 111, 110, 32, 65, 100, 100, 67, 111, 110, 100, 105, 99, 105, 111, 110, 40, 36, 99, 111, 110, 100, 105, 99, 105, 111, 110, 58, 32, 77, 101, 114, 108, 105, 110, 95, 66, 82, 95, 67, 111, 110, 100, 105, 99, 105, 111, 110, 101, 115, 95, 73, 116, 101, 109, 73, 110, 112, 117, 116, 33, 41, 32, 123, 32, 97, 100, 100, 67, 111, 110, 100, 105, 99, 105, 111, 110, 40, 99, 111, 110, 100, 105, 99, 105, 111, 110, 58, 32, 36, 99, 111, 110, 100, 105, 99, 105, 111, 110, 41, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 105, 110, 116, 73, 100, 67, 111, 110, 100, 105, 99, 105, 111, 110, 32, 105, 110, 116, 73, 100, 71, 114, 117, 112, 111, 67, 111, 110, 100, 105, 99, 105, 111, 110, 101, 115, 32, 115, 116, 114, 67, 111, 110, 100, 105, 99, 105, 111, 110, 32, 105, 115, 86, 97, 108, 105, 100, 32, 101, 115, 116, 97, 100, 111, 86, 97, 108, 105, 100, 97, 114, 32, 125, 32, 125 };

        /// <summary>
        /// Holds a fixed algorithm name and hash value, and CreateRequest passes Hash.Value as the
        /// request id.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "f63a50368a6b4f983577cbaf0291920e");

        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AddCondicionMutation
        : global::EvvaRex.UI.Blazor.GraphQL.IAddCondicionMutation
        , global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// Runs the built requests; it is set once and shared unchanged by every copy that With
        /// creates.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IAddCondicionResult> _operationExecutor;
        /// <summary>
        /// Turns the input object into the value stored in the variables dictionary; it is looked
        /// up by the input type's name.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _merlin_BR_Condiciones_ItemInputFormatter;
        /// <summary>
        /// Holds the request configuration actions in the order they were added, and is empty for
        /// instances made by the public constructor.
        /// </summary>
        private readonly global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure = global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        /// <summary>
        /// A null executor throws ArgumentNullException here rather than at first use. The
        /// formatter is looked up once by name, so the resolver must already know
        /// "Merlin_BR_Condiciones_ItemInput" when this runs.
        /// </summary>
        public AddCondicionMutation(global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IAddCondicionResult> operationExecutor, global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _merlin_BR_Condiciones_ItemInputFormatter = serializerResolver.GetInputValueFormatter("Merlin_BR_Condiciones_ItemInput");
        }

        /// <summary>
        /// Used only by With to copy the executor and formatter while carrying a longer action
        /// list, so it skips the null check and the lookup.
        /// </summary>
        private AddCondicionMutation(global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IAddCondicionResult> operationExecutor, global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> configure, global::StrawberryShake.Serialization.IInputValueFormatter merlin_BR_Condiciones_ItemInputFormatter)
        {
            _operationExecutor = operationExecutor;
            _configure = configure;
            _merlin_BR_Condiciones_ItemInputFormatter = merlin_BR_Condiciones_ItemInputFormatter;
        }

        /// <summary>
        /// Reports the result interface to code that creates requests through
        /// IOperationRequestFactory.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::EvvaRex.UI.Blazor.GraphQL.IAddCondicionResult);

        /// <summary>
        /// ImmutableArray.Add returns a new array, so this instance keeps its own actions; calling
        /// With twice on the same base gives two objects that each hold one action.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IAddCondicionMutation With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
            => new AddCondicionMutation(_operationExecutor, _configure.Add(configure), _merlin_BR_Condiciones_ItemInputFormatter);

        /// <summary>
        /// Adds an action that stores the URI in the request's ContextData, under a key named after
        /// StrawberryShake's HTTP connection, which that transport reads.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IAddCondicionMutation WithRequestUri(global::System.Uri requestUri)
            => With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.RequestUri"] = requestUri);

        /// <summary>
        /// Works like WithRequestUri, but supplies the HttpClient to use.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IAddCondicionMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.HttpClient"] = httpClient);

        /// <summary>
        /// A null input raises ArgumentNullException inside this async method, so the exception
        /// surfaces when the returned task is awaited.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::EvvaRex.UI.Blazor.GraphQL.IAddCondicionResult>> ExecuteAsync(global::EvvaRex.UI.Blazor.GraphQL.Merlin_BR_Condiciones_ItemInput condicion, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(condicion);
            // The actions run in the order they were added, after the request is built, so a later
            // WithRequestUri overwrites the entry set by an earlier one.
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) means the method does not resume on the caller's captured
            // context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Watch is not async, so a null input throws as soon as it is called; a null strategy is
        /// passed on to the executor as is.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::EvvaRex.UI.Blazor.GraphQL.IAddCondicionResult>> Watch(global::EvvaRex.UI.Blazor.GraphQL.Merlin_BR_Condiciones_ItemInput condicion, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(condicion);
            return _operationExecutor.Watch(request, strategy);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(global::EvvaRex.UI.Blazor.GraphQL.Merlin_BR_Condiciones_ItemInput condicion)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            // The dictionary holds exactly one entry, keyed "condicion", whose value is the
            // formatter's output.
            variables.Add("condicion", FormatCondicion(condicion));
            return CreateRequest(variables);
        }

        /// <summary>
        /// Shared by the typed overload and IOperationRequestFactory.Create; it uses the document
        /// hash as id, the fixed name "AddCondicion", no files and the default request strategy.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
            => new global::StrawberryShake.OperationRequest(
                id: global::EvvaRex.UI.Blazor.GraphQL.AddCondicionMutationDocument.Instance.Hash.Value,
                name: "AddCondicion",
                document: global::EvvaRex.UI.Blazor.GraphQL.AddCondicionMutationDocument.Instance,
                variables: variables,
                files: null,
                strategy: global::StrawberryShake.RequestStrategy.Default);

        /// <summary>
        /// Rejects null before formatting, so no request is built for a missing input.
        /// </summary>
        private object? FormatCondicion(global::EvvaRex.UI.Blazor.GraphQL.Merlin_BR_Condiciones_ItemInput value)
        {
            if (value is null)
            {
                throw new global::System.ArgumentNullException(nameof(value));
            }

            return _merlin_BR_Condiciones_ItemInputFormatter.Format(value);
        }

        /// <summary>
        /// Builds a request from caller-supplied variables as given, without running
        /// FormatCondicion or the configure actions.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
            => CreateRequest(variables);
    }
}
