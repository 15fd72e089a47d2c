using System.CodeDom.Compiler;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItemsQuery
        : global::StrawberryShake.IOperationRequestFactory
    {
        IGetCatalogoItemsQuery With(
            global::System.Action<global::StrawberryShake.OperationRequest> configure);

        IGetCatalogoItemsQuery WithRequestUri(global::System.Uri requestUri);

        IGetCatalogoItemsQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient);

        Task<
            global::StrawberryShake.IOperationResult<
                global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItemsResult>> ExecuteAsync(
            CancellationToken cancellationToken = default);

        global::System.IObservable<
            global::StrawberryShake.IOperationResult<
                global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItemsResult>> Watch(
            global::StrawberryShake.ExecutionStrategy? strategy = null);
    }
}
