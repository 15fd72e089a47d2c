using System.CodeDom.Compiler;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumentoMutation
        : global::StrawberryShake.IOperationRequestFactory
    {
        IAnularDocumentoMutation With(
            global::System.Action<global::StrawberryShake.OperationRequest> configure);

        IAnularDocumentoMutation WithRequestUri(global::System.Uri requestUri);

        IAnularDocumentoMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient);

        Task<global::StrawberryShake.IOperationResult<
            global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumentoResult>> ExecuteAsync(
            global::EvvaRex.UI.Blazor.GraphQL.DocModelInput docModel,
            CancellationToken cancellationToken = default);

        global::System.IObservable<
            global::StrawberryShake.IOperationResult<
                global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumentoResult>> Watch(
            global::EvvaRex.UI.Blazor.GraphQL.DocModelInput docModel,
            global::StrawberryShake.ExecutionStrategy? strategy = null);
    }
}
