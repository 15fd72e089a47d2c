// The OnUbicacionChanged operation of the generated client (in the generator's form); the document asks the fields its builder reads.
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Carries the OnUbicacionChanged subscription text and hash. It is consumed only through
    /// Instance by OnUbicacionChangedSubscription.CreateRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class OnUbicacionChangedSubscriptionDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so no second document object can exist beside Instance.
        /// </summary>
        private OnUbicacionChangedSubscriptionDocument() { }

        /// <summary>
        /// Initialized once with the type and reused for every request.
        /// </summary>
        public static OnUbicacionChangedSubscriptionDocument Instance { get; } = new OnUbicacionChangedSubscriptionDocument();

        /// <summary>
        /// Subscription kind; the client below matches this by exposing Watch instead of a one-shot
        /// execute.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Subscription;

        /// <summary>
        /// The longest document in this group; it is still re-allocated on each access, because the
        /// property body creates a new array every time it runs.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => new byte[] { 115, 117, 98, 115, 99, 114, 105, 112, 116, 105, 111, 110, 32, 79, 110, 85, 98, 105, 99, 97, 99, 105, 111, 110, 67, 104, 97, 110, 103, 101, 100, 32, 123, 32, 111, 110, 85, 98, 105, 99, 97, 99, 105, 111, 110, 67, 104, 97, 110, 103, 101, 100, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 105, 110, 116, 73, 100, 77, 101, 115, 97, 32, 105, 110, 116, 73, 100, 85, 98, 105, 99, 97, 99, 105, 111, 110, 32, 115, 116, 114, 78, 111, 109, 98, 114, 101, 77, 101, 115, 97, 32, 98, 105, 116, 65, 98, 105, 101, 114, 116, 97, 32, 98, 105, 116, 66, 108, 111, 113, 117, 101, 97, 100, 97, 32, 98, 105, 116, 68, 111, 109, 105, 99, 105, 108, 105, 111, 32, 98, 105, 116, 70, 97, 99, 116, 117, 114, 97, 100, 97, 32, 110, 117, 109, 73, 100, 84, 101, 114, 99, 101, 114, 111, 32, 115, 116, 114, 85, 115, 117, 97, 114, 105, 111, 66, 108, 111, 113, 117, 101, 97, 32, 115, 116, 114, 69, 115, 116, 97, 99, 105, 111, 110, 66, 108, 111, 113, 117, 101, 97, 32, 115, 116, 114, 73, 100, 66, 108, 111, 113, 117, 101, 111, 32, 100, 97, 116, 70, 101, 99, 104, 97, 85, 108, 116, 105, 109, 111, 67, 97, 109, 98, 105, 111, 32, 105, 110, 116, 78, 117, 109, 101, 114, 111, 80, 101, 114, 115, 111, 110, 97, 115, 82, 101, 97, 108, 101, 115, 32, 116, 97, 103, 69, 115, 116, 97, 100, 111, 32, 116, 97, 103, 84, 105, 112, 111, 85, 98, 105, 99, 97, 99, 105, 111, 110, 32, 101, 115, 83, 101, 108, 101, 99, 99, 105, 111, 110, 97, 98, 108, 101, 32, 99, 111, 108, 111, 114, 68, 101, 108, 77, 111, 100, 111, 32, 108, 111, 99, 107, 101, 100, 32, 108, 111, 99, 107, 101, 100, 70, 111, 114, 32, 108, 111, 99, 107, 101, 100, 70, 114, 111, 109, 32, 108, 111, 99, 107, 73, 100, 32, 125, 32, 125 };

        /// <summary>
        /// Fixed label and value. CreateRequest puts Hash.Value in the request's id slot next to
        /// the full document.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "685f498f311154fa5b95fd7cecd49dbd");

        /// <summary>
        /// Decodes Body with UTF-8, so the readable operation text shows up in logs and the
        /// debugger.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Client for OnUbicacionChanged. Watch and IOperationRequestFactory.Create both go through the
    /// same CreateRequest, so both produce identical requests apart from variables.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class OnUbicacionChangedSubscription
        : global::EvvaRex.UI.Blazor.GraphQL.IOnUbicacionChangedSubscription
        , global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// Injected executor typed to IOnUbicacionChangedResult. It is read-only and assigned
        /// exactly once.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IOnUbicacionChangedResult> _operationExecutor;

        public OnUbicacionChangedSubscription(global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IOnUbicacionChangedResult> operationExecutor)
        {
            // Rejects a null executor up front, so a bad registration surfaces at construction
            // rather than on the first Watch.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
        }

        /// <summary>
        /// Reached only through the IOperationRequestFactory interface. It gives the result
        /// interface that requests from Create are meant to produce.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::EvvaRex.UI.Blazor.GraphQL.IOnUbicacionChangedResult);

        /// <summary>
        /// strategy may be null and is forwarded as is. Every call creates a fresh request and
        /// returns whatever observable the executor hands back.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::EvvaRex.UI.Blazor.GraphQL.IOnUbicacionChangedResult>> Watch(global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest();
            return _operationExecutor.Watch(request, strategy);
        }

        private global::StrawberryShake.OperationRequest CreateRequest()
        {
            // No variables are needed, but an empty dictionary rather than null is passed on.
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            return CreateRequest(variables);
        }

        /// <summary>
        /// Builds the request from the singleton document: the id from Hash.Value, the fixed
        /// operation name, the given variables, no files and RequestStrategy.Default.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
            => new global::StrawberryShake.OperationRequest(
                id: global::EvvaRex.UI.Blazor.GraphQL.OnUbicacionChangedSubscriptionDocument.Instance.Hash.Value,
                name: "OnUbicacionChanged",
                document: global::EvvaRex.UI.Blazor.GraphQL.OnUbicacionChangedSubscriptionDocument.Instance,
                variables: variables,
                files: null,
                strategy: global::StrawberryShake.RequestStrategy.Default);

        /// <summary>
        /// Exposes the private builder to factory-based callers, who supply their own variables
        /// dictionary or null.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
            => CreateRequest(variables);
    }
}
