// The OnComandaPrintAlertChanged operation of the generated client (in the generator's form); the document asks the fields its builder reads.
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Holds the subscription text and its hash. OnComandaPrintAlertChangedSubscription reads both
    /// through Instance when it builds a request.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class OnComandaPrintAlertChangedSubscriptionDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance stays the only object of this type.
        /// </summary>
        private OnComandaPrintAlertChangedSubscriptionDocument() { }

        /// <summary>
        /// Created once at type initialization and shared by every request CreateRequest builds.
        /// </summary>
        public static OnComandaPrintAlertChangedSubscriptionDocument Instance { get; } = new OnComandaPrintAlertChangedSubscriptionDocument();

        /// <summary>
        /// Marks the operation as a subscription, which matches the client below offering Watch as
        /// its only public operation.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Subscription;

        /// <summary>
        /// Each read allocates a fresh array and wraps it in a span, so no caller can alter stored
        /// text. ToString decodes these same bytes as UTF-8.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => new byte[] { 115, 117, 98, 115, 99, 114, 105, 112, 116, 105, 111, 110, 32, 79, 110, 67, 111, 109, 97, 110, 100, 97, 80, 114, 105, 110, 116, 65, 108, 101, 114, 116, 67, 104, 97, 110, 103, 101, 100, 32, 123, 32, 111, 110, 67, 111, 109, 97, 110, 100, 97, 80, 114, 105, 110, 116, 65, 108, 101, 114, 116, 67, 104, 97, 110, 103, 101, 100, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 115, 116, 114, 73, 100, 68, 111, 99, 117, 109, 101, 110, 116, 111, 32, 105, 110, 116, 73, 100, 77, 101, 115, 97, 32, 115, 116, 114, 78, 111, 109, 98, 114, 101, 77, 101, 115, 97, 32, 112, 114, 105, 110, 116, 86, 101, 114, 115, 105, 111, 110, 32, 108, 97, 115, 116, 65, 116, 116, 101, 109, 112, 116, 85, 116, 99, 32, 102, 97, 105, 108, 101, 100, 67, 101, 110, 115, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 105, 110, 116, 73, 100, 67, 69, 78, 32, 115, 116, 114, 78, 111, 109, 98, 114, 101, 67, 69, 78, 32, 109, 101, 115, 115, 97, 103, 101, 32, 125, 32, 125, 32, 125 };

        /// <summary>
        /// The algorithm label and hex value together form the DocumentHash. CreateRequest sends
        /// Hash.Value as the request id, so this value and Body travel together in every request.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "d14109e3911a240a4022fdf2677d5aa1");

        /// <summary>
        /// Returns the operation text instead of the type name, which is useful when logging a
        /// request.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Builds one OperationRequest per call and passes it to the injected executor, either through
    /// Watch or through IOperationRequestFactory.Create.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class OnComandaPrintAlertChangedSubscription
        : global::EvvaRex.UI.Blazor.GraphQL.IOnComandaPrintAlertChangedSubscription
        , global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// The class's only state; it is set once in the constructor and never replaced.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IOnComandaPrintAlertChangedResult> _operationExecutor;

        public OnComandaPrintAlertChangedSubscription(global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IOnComandaPrintAlertChangedResult> operationExecutor)
        {
            // Fails at construction on a null executor, so Watch can use the field without
            // checking.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
        }

        /// <summary>
        /// Explicit implementation, visible only through IOperationRequestFactory. It reports
        /// IOnComandaPrintAlertChangedResult as the result type of the requests this factory
        /// creates.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::EvvaRex.UI.Blazor.GraphQL.IOnComandaPrintAlertChangedResult);

        /// <summary>
        /// A null strategy is handed to the executor unchanged, leaving the choice to it. Each call
        /// builds a new request and returns the executor's observable.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::EvvaRex.UI.Blazor.GraphQL.IOnComandaPrintAlertChangedResult>> Watch(global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest();
            return _operationExecutor.Watch(request, strategy);
        }

        private global::StrawberryShake.OperationRequest CreateRequest()
        {
            // The subscription takes no variables, so an empty dictionary is sent rather than
            // null.
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            return CreateRequest(variables);
        }

        /// <summary>
        /// Shared by Watch and Create. The id is the document hash value, the name is fixed, files
        /// is null so nothing is attached, and RequestStrategy.Default is always used.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
            => new global::StrawberryShake.OperationRequest(
                id: global::EvvaRex.UI.Blazor.GraphQL.OnComandaPrintAlertChangedSubscriptionDocument.Instance.Hash.Value,
                name: "OnComandaPrintAlertChanged",
                document: global::EvvaRex.UI.Blazor.GraphQL.OnComandaPrintAlertChangedSubscriptionDocument.Instance,
                variables: variables,
                files: null,
                strategy: global::StrawberryShake.RequestStrategy.Default);

        /// <summary>
        /// Lets a caller holding only IOperationRequestFactory build the same request with its own
        /// variables, which may be null.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
            => CreateRequest(variables);
    }
}
