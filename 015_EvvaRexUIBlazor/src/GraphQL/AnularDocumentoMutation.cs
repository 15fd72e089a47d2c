// The AnularDocumento operation of the generated client (in the generator's form); the document asks the fields its builder reads.
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Sends the AnularDocumento mutation for a DocModelInput. AnularDocumentoMutationDocument is
    /// one shared object that gives the operation's kind, its text as UTF-8 bytes and a fixed hash,
    /// and AnularDocumentoMutation builds OperationRequest objects that point at it. ExecuteAsync
    /// and Watch both go through CreateRequest, which null-checks the input and formats it with the
    /// formatter resolved for "DocModelInput" at construction. It stores that value under the
    /// variable key "docModel" and wraps it with the document, the name "AnularDocumento" and the
    /// hash as id. ExecuteAsync also applies the actions collected by With and its two shortcuts,
    /// in order, before calling the executor, and With always returns a copy instead of changing
    /// the object it is called on.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AnularDocumentoMutationDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// The only constructor is private, so code outside the class reaches the document only
        /// through Instance.
        /// </summary>
        private AnularDocumentoMutationDocument() { }

        /// <summary>
        /// Initialized once, and every request for this mutation carries a reference to this
        /// object, so Body and Hash are read from it rather than from per-request copies.
        /// </summary>
        public static AnularDocumentoMutationDocument Instance { get; } = new AnularDocumentoMutationDocument();

        /// <summary>
        /// Reports Mutation as the operation kind for this document.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Mutation;

        /// <summary>
        /// The array expression runs on every access, so each read returns a span over a newly
        /// allocated array; code that reads Body repeatedly pays for a new copy each time.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => new byte[] { 109, 117, 116, 97, 116, 105, 111, 110, 32, 65, 110, 117, 108, 97, 114, 68, 111, 99, 117, 109, 101, 110, 116, 111, 40, 36, 100, 111, 99, 77, 111, 100, 101, 108, 58, 32, 68, 111, 99, 77, 111, 100, 101, 108, 73, 110, 112, 117, 116, 33, 41, 32, 123, 32, 97, 110, 117, 108, 97, 114, 68, 111, 99, 117, 109, 101, 110, 116, 111, 40, 100, 111, 99, 77, 111, 100, 101, 108, 58, 32, 36, 100, 111, 99, 77, 111, 100, 101, 108, 41, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 105, 100, 68, 111, 99, 32, 105, 100, 85, 98, 105, 99, 97, 99, 105, 111, 110, 32, 112, 101, 114, 115, 111, 110, 73, 100, 32, 109, 111, 100, 117, 108, 101, 32, 105, 115, 86, 97, 108, 105, 100, 32, 101, 115, 116, 97, 100, 111, 86, 97, 108, 105, 100, 97, 114, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 105, 115, 86, 97, 108, 105, 100, 32, 108, 105, 115, 116, 97, 73, 110, 99, 111, 110, 115, 105, 115, 116, 101, 110, 99, 105, 97, 115, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 100, 101, 115, 99, 114, 105, 112, 99, 105, 111, 110, 32, 101, 114, 114, 111, 114, 67, 111, 100, 101, 32, 116, 105, 112, 111, 32, 125, 32, 125, 32, 100, 111, 99, 73, 110, 102, 111, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 115, 116, 114, 73, 100, 68, 111, 99, 117, 109, 101, 110, 116, 111, 32, 101, 115, 68, 117, 109, 109, 105, 101, 32, 100, 97, 116, 70, 101, 99, 104, 97, 68, 111, 99, 117, 109, 101, 110, 116, 111, 32, 110, 117, 109, 68, 111, 99, 117, 109, 101, 110, 116, 111, 110, 117, 109, 101, 114, 111, 32, 116, 105, 99, 107, 101, 116, 115, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 97, 117, 116, 104, 111, 114, 105, 122, 101, 84, 97, 115, 107, 32, 115, 117, 112, 101, 114, 118, 105, 115, 111, 114, 80, 97, 115, 115, 119, 111, 114, 100, 32, 114, 101, 113, 117, 101, 115, 116, 73, 100, 32, 115, 101, 99, 117, 114, 105, 116, 121, 84, 97, 115, 107, 73, 110, 102, 111, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 102, 108, 97, 103, 32, 115, 117, 112, 101, 114, 118, 105, 115, 97, 98, 108, 101, 32, 97, 115, 107, 84, 101, 120, 116, 32, 116, 105, 99, 107, 101, 116, 73, 100, 32, 125, 32, 108, 111, 103, 68, 101, 116, 97, 105, 108, 32, 112, 101, 114, 109, 105, 115, 115, 105, 111, 110, 32, 105, 115, 83, 117, 112, 101, 114, 118, 105, 115, 105, 111, 110, 82, 101, 113, 117, 105, 114, 101, 100, 32, 101, 115, 116, 97, 100, 111, 86, 97, 108, 105, 100, 97, 114, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 105, 115, 86, 97, 108, 105, 100, 32, 108, 105, 115, 116, 97, 73, 110, 99, 111, 110, 115, 105, 115, 116, 101, 110, 99, 105, 97, 115, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 100, 101, 115, 99, 114, 105, 112, 99, 105, 111, 110, 32, 101, 114, 114, 111, 114, 67, 111, 100, 101, 32, 116, 105, 112, 111, 32, 125, 32, 125, 32, 116, 105, 99, 107, 101, 116, 73, 100, 32, 125, 32, 125, 32, 101, 110, 99, 65, 117, 120, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 105, 110, 116, 73, 100, 77, 111, 100, 101, 108, 111, 67, 97, 112, 116, 117, 114, 97, 32, 105, 110, 116, 73, 100, 69, 115, 116, 97, 100, 111, 80, 101, 100, 105, 100, 111, 32, 105, 100, 70, 108, 117, 106, 111, 68, 101, 116, 97, 108, 108, 101, 32, 97, 112, 114, 111, 98, 97, 100, 111, 32, 125, 32, 109, 111, 118, 105, 109, 105, 101, 110, 116, 111, 67, 97, 106, 97, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 105, 110, 116, 73, 100, 67, 97, 106, 97, 32, 110, 117, 109, 86, 97, 108, 111, 114, 32, 115, 116, 114, 68, 101, 116, 97, 108, 108, 101, 32, 115, 116, 114, 73, 100, 67, 114, 95, 68, 98, 32, 115, 116, 114, 73, 100, 77, 101, 100, 105, 111, 80, 97, 103, 111, 32, 105, 109, 97, 103, 101, 83, 101, 116, 32, 115, 104, 111, 114, 116, 67, 117, 116, 32, 105, 110, 116, 73, 100, 109, 101, 100, 105, 111, 80, 97, 103, 111, 32, 115, 116, 114, 68, 101, 115, 99, 114, 105, 112, 99, 105, 111, 110, 77, 101, 100, 105, 111, 80, 97, 103, 111, 32, 98, 105, 116, 68, 101, 98, 105, 116, 111, 32, 98, 105, 116, 67, 114, 101, 100, 105, 116, 111, 32, 98, 105, 116, 69, 102, 101, 99, 116, 105, 118, 111, 32, 98, 105, 116, 67, 97, 112, 116, 117, 114, 97, 68, 101, 116, 97, 108, 108, 101, 32, 105, 115, 86, 97, 108, 105, 100, 32, 98, 105, 116, 84, 105, 101, 110, 101, 68, 101, 110, 111, 109, 105, 110, 97, 99, 105, 111, 110, 101, 115, 32, 115, 116, 114, 68, 101, 78, 111, 109, 105, 110, 97, 99, 105, 111, 110, 101, 115, 32, 105, 110, 116, 79, 114, 100, 101, 110, 80, 111, 115, 32, 101, 115, 116, 97, 100, 111, 86, 97, 108, 105, 100, 97, 114, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 105, 115, 86, 97, 108, 105, 100, 32, 108, 105, 115, 116, 97, 73, 110, 99, 111, 110, 115, 105, 115, 116, 101, 110, 99, 105, 97, 115, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 100, 101, 115, 99, 114, 105, 112, 99, 105, 111, 110, 32, 101, 114, 114, 111, 114, 67, 111, 100, 101, 32, 116, 105, 112, 111, 32, 125, 32, 125, 32, 125, 32, 100, 101, 116, 97, 108, 108, 101, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 110, 117, 109, 73, 100, 84, 114, 97, 110, 115, 97, 99, 99, 105, 111, 110, 32, 115, 116, 114, 73, 100, 68, 111, 99, 117, 109, 101, 110, 116, 111, 32, 110, 117, 109, 73, 100, 67, 111, 110, 99, 101, 112, 116, 111, 32, 110, 117, 109, 73, 100, 116, 114, 97, 110, 115, 97, 99, 99, 105, 111, 110, 80, 97, 114, 101, 110, 116, 32, 115, 116, 114, 68, 101, 115, 99, 114, 105, 112, 99, 105, 111, 110, 67, 111, 110, 99, 101, 112, 116, 111, 32, 115, 116, 114, 79, 98, 115, 101, 114, 118, 97, 99, 105, 111, 110, 67, 111, 110, 99, 101, 112, 116, 111, 32, 110, 117, 109, 67, 97, 110, 116, 105, 100, 97, 100, 68, 105, 103, 105, 116, 97, 100, 97, 32, 110, 117, 109, 67, 97, 110, 116, 105, 100, 97, 100, 32, 105, 110, 116, 73, 100, 71, 114, 117, 112, 111, 67, 111, 110, 100, 105, 99, 105, 111, 110, 101, 115, 32, 98, 105, 116, 80, 101, 114, 109, 105, 116, 101, 68, 101, 115, 99, 116, 111, 67, 111, 109, 101, 114, 99, 105, 97, 108, 32, 98, 105, 116, 68, 101, 115, 99, 117, 101, 110, 116, 111, 67, 111, 109, 101, 114, 99, 105, 97, 108, 77, 97, 110, 117, 97, 108, 32, 100, 101, 116, 97, 108, 108, 101, 80, 114, 111, 100, 117, 99, 99, 105, 111, 110, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 110, 117, 109, 73, 100, 84, 114, 97, 110, 115, 97, 99, 99, 105, 111, 110, 32, 110, 117, 109, 73, 100, 67, 111, 110, 99, 101, 112, 116, 111, 32, 110, 117, 109, 73, 100, 67, 111, 110, 99, 101, 112, 116, 111, 77, 97, 116, 101, 114, 105, 97, 108, 32, 105, 116, 101, 109, 77, 97, 116, 101, 114, 105, 97, 108, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 110, 117, 109, 73, 100, 67, 111, 110, 99, 101, 112, 116, 111, 32, 115, 116, 114, 68, 101, 115, 99, 114, 105, 112, 99, 105, 111, 110, 67, 111, 110, 99, 101, 112, 116, 111, 32, 110, 117, 109, 73, 100, 103, 114, 117, 112, 111, 80, 114, 111, 100, 117, 99, 116, 111, 32, 105, 110, 116, 73, 100, 85, 77, 32, 105, 110, 116, 84, 105, 112, 111, 69, 115, 112, 101, 99, 105, 97, 108, 73, 116, 101, 109, 32, 98, 105, 116, 69, 115, 77, 97, 116, 101, 114, 105, 97, 108, 68, 101, 69, 109, 112, 97, 113, 117, 101, 32, 98, 105, 116, 80, 101, 114, 109, 105, 116, 101, 68, 101, 115, 99, 116, 111, 67, 111, 109, 101, 114, 99, 105, 97, 108, 32, 98, 105, 116, 84, 105, 101, 110, 101, 67, 111, 110, 100, 105, 99, 105, 111, 110, 101, 115, 95, 66, 82, 32, 105, 110, 116, 73, 100, 71, 114, 117, 112, 111, 67, 111, 110, 100, 105, 99, 105, 111, 110, 101, 115, 32, 98, 105, 116, 83, 105, 101, 109, 112, 114, 101, 69, 100, 105, 116, 97, 114, 95, 66, 82, 32, 110, 117, 109, 73, 100, 81, 117, 105, 99, 107, 76, 105, 115, 116, 32, 98, 105, 116, 71, 101, 110, 101, 114, 97, 114, 79, 80, 65, 108, 118, 101, 110, 100, 101, 114, 32, 105, 110, 116, 73, 100, 84, 105, 101, 109, 112, 111, 32, 98, 105, 116, 67, 97, 112, 116, 117, 114, 97, 80, 101, 115, 111, 32, 114, 101, 113, 117, 105, 101, 114, 101, 82, 101, 103, 105, 115, 116, 114, 111, 72, 117, 101, 115, 112, 101, 100, 32, 105, 110, 97, 99, 116, 105, 118, 111, 32, 114, 101, 113, 117, 105, 101, 114, 101, 76, 111, 116, 101, 32, 98, 105, 116, 80, 114, 111, 100, 117, 99, 105, 100, 111, 32, 105, 100, 84, 97, 103, 65, 100, 105, 99, 105, 111, 110, 101, 115, 32, 101, 115, 84, 97, 114, 105, 102, 97, 72, 111, 115, 112, 101, 100, 97, 106, 101, 32, 98, 105, 116, 68, 101, 115, 99, 117, 101, 110, 116, 111, 67, 111, 109, 101, 114, 99, 105, 97, 108, 77, 97, 110, 117, 97, 108, 32, 115, 116, 114, 83, 101, 97, 114, 99, 104, 75, 101, 121, 32, 109, 101, 114, 108, 105, 110, 95, 67, 111, 110, 99, 101, 112, 116, 111, 115, 70, 97, 99, 116, 117, 114, 97, 99, 105, 111, 110, 95, 71, 114, 117, 112, 111, 115, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 105, 110, 116, 73, 100, 71, 114, 117, 112, 111, 67, 111, 110, 100, 105, 99, 105, 111, 110, 101, 115, 32, 125, 32, 125, 32, 105, 110, 116, 73, 100, 85, 109, 67, 111, 110, 115, 117, 109, 111, 69, 115, 116, 97, 110, 100, 97, 114, 32, 105, 100, 80, 114, 111, 100, 117, 99, 99, 105, 111, 110, 32, 105, 110, 116, 73, 100, 66, 111, 100, 101, 103, 97, 32, 115, 116, 114, 73, 100, 68, 111, 99, 117, 109, 101, 110, 116, 111, 32, 105, 100, 70, 105, 99, 104, 97, 116, 101, 99, 110, 105, 99, 97, 32, 125, 32, 99, 111, 110, 100, 105, 99, 105, 111, 110, 101, 115, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 115, 116, 114, 73, 100, 68, 111, 99, 117, 109, 101, 110, 116, 111, 32, 110, 117, 109, 73, 100, 84, 114, 97, 110, 115, 97, 99, 99, 105, 111, 110, 32, 105, 110, 116, 73, 100, 67, 111, 110, 100, 105, 99, 105, 111, 110, 32, 109, 101, 114, 108, 105, 110, 95, 66, 82, 95, 67, 111, 110, 100, 105, 99, 105, 111, 110, 101, 115, 95, 73, 116, 101, 109, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 105, 110, 116, 73, 100, 67, 111, 110, 100, 105, 99, 105, 111, 110, 32, 105, 110, 116, 73, 100, 71, 114, 117, 112, 111, 67, 111, 110, 100, 105, 99, 105, 111, 110, 101, 115, 32, 115, 116, 114, 67, 111, 110, 100, 105, 99, 105, 111, 110, 32, 105, 115, 86, 97, 108, 105, 100, 32, 101, 115, 116, 97, 100, 111, 86, 97, 108, 105, 100, 97, 114, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 105, 115, 86, 97, 108, 105, 100, 32, 108, 105, 115, 116, 97, 73, 110, 99, 111, 110, 115, 105, 115, 116, 101, 110, 99, 105, 97, 115, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 100, 101, 115, 99, 114, 105, 112, 99, 105, 111, 110, 32, 101, 114, 114, 111, 114, 67, 111, 100, 101, 32, 116, 105, 112, 111, 32, 125, 32, 125, 32, 125, 32, 125, 32, 105, 115, 86, 97, 108, 105, 100, 32, 101, 115, 116, 97, 100, 111, 86, 97, 108, 105, 100, 97, 114, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 105, 115, 86, 97, 108, 105, 100, 32, 108, 105, 115, 116, 97, 73, 110, 99, 111, 110, 115, 105, 115, 116, 101, 110, 99, 105, 97, 115, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 100, 101, 115, 99, 114, 105, 112, 99, 105, 111, 110, 32, 101, 114, 114, 111, 114, 67, 111, 100, 101, 32, 116, 105, 112, 111, 32, 125, 32, 125, 32, 125, 32, 125, 32, 125 };

        /// <summary>
        /// Hash.Value becomes the request id in CreateRequest; it is a fixed string and is not
        /// recomputed from Body at run time.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "d5dad7f8390310439449de24dbb78d06");

        /// <summary>
        /// Decodes Body with UTF-8, so printing the document shows the operation text rather than
        /// the type name.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AnularDocumentoMutation
        : global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumentoMutation
        , global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// Sends requests whose result type is IAnularDocumentoResult; copies made by With reuse
        /// this same reference.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumentoResult> _operationExecutor;
        /// <summary>
        /// Converts a DocModelInput into the serialized variable value; it is resolved once in the
        /// public constructor and then handed along to every copy.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _docModelInputFormatter;
        /// <summary>
        /// Starts as ImmutableArray.Empty, so an instance from the public constructor applies no
        /// extra configuration, and the private constructor replaces it with a longer list.
        /// </summary>
        private readonly global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure = global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        /// <summary>
        /// Only the executor is checked for null. The formatter lookup by the name "DocModelInput"
        /// happens here, once, and its result is kept for all later requests.
        /// </summary>
        public AnularDocumentoMutation(global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumentoResult> operationExecutor, global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _docModelInputFormatter = serializerResolver.GetInputValueFormatter("DocModelInput");
        }

        /// <summary>
        /// Takes its arguments as given because With passes them from an existing instance; going
        /// through the public constructor would repeat the formatter lookup and lose the collected
        /// actions.
        /// </summary>
        private AnularDocumentoMutation(global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumentoResult> operationExecutor, global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> configure, global::StrawberryShake.Serialization.IInputValueFormatter docModelInputFormatter)
        {
            _operationExecutor = operationExecutor;
            _configure = configure;
            _docModelInputFormatter = docModelInputFormatter;
        }

        /// <summary>
        /// Lets code that only sees IOperationRequestFactory learn which result interface these
        /// requests produce.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumentoResult);

        /// <summary>
        /// Returns a new instance and leaves the receiver unchanged. For example, base.With(a) and
        /// base.With(b) give two objects holding [a] and [b], while base.With(a).With(b) holds [a,
        /// b] and runs a before b.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumentoMutation With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
            => new AnularDocumentoMutation(_operationExecutor, _configure.Add(configure), _docModelInputFormatter);

        /// <summary>
        /// Adds an action that writes the URI into the request's ContextData, under the key
        /// StrawberryShake's HTTP connection reads for the target address.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumentoMutation WithRequestUri(global::System.Uri requestUri)
            => With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.RequestUri"] = requestUri);

        /// <summary>
        /// Adds an action that places the HttpClient in ContextData under the matching HTTP
        /// connection key.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumentoMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.HttpClient"] = httpClient);

        /// <summary>
        /// Builds the request, then configures it, then sends it; the actions need an existing
        /// request to write into, so this order cannot be swapped.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumentoResult>> ExecuteAsync(global::EvvaRex.UI.Blazor.GraphQL.DocModelInput docModel, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(docModel);
            // Each call builds a new request, so the collected actions apply only to it, and
            // ContextData values from one call do not carry into the next.
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // Passes the caller's cancellation token to the executor and awaits with
            // ConfigureAwait(false), so the method does not resume on the captured context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds the request and returns the executor's observable directly; a null docModel
        /// throws here, before any observable exists.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumentoResult>> Watch(global::EvvaRex.UI.Blazor.GraphQL.DocModelInput docModel, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(docModel);
            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// Wraps the single variable the mutation takes, the formatted docModel under the key
        /// "docModel".
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::EvvaRex.UI.Blazor.GraphQL.DocModelInput docModel)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("docModel", FormatDocModel(docModel));
            return CreateRequest(variables);
        }

        /// <summary>
        /// Every request is made here, whether it comes from the typed overload or from
        /// IOperationRequestFactory.Create; a null variables dictionary is passed on unchanged.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
            => new global::StrawberryShake.OperationRequest(
                id: global::EvvaRex.UI.Blazor.GraphQL.AnularDocumentoMutationDocument.Instance.Hash.Value,
                name: "AnularDocumento",
                document: global::EvvaRex.UI.Blazor.GraphQL.AnularDocumentoMutationDocument.Instance,
                variables: variables,
                files: null,
                strategy: global::StrawberryShake.RequestStrategy.Default);

        /// <summary>
        /// A null input throws ArgumentNullException naming "value" before the formatter sees it.
        /// </summary>
        private object? FormatDocModel(global::EvvaRex.UI.Blazor.GraphQL.DocModelInput value)
        {
            if (value is null)
            {
                throw new global::System.ArgumentNullException(nameof(value));
            }

            return _docModelInputFormatter.Format(value);
        }

        /// <summary>
        /// Builds from variables as the caller supplies them, so this path does no null check or
        /// formatting of docModel and applies no With actions.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
            => CreateRequest(variables);
    }
}
