using System.CodeDom.Compiler;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderByIdQuery
        : global::StrawberryShake.IOperationRequestFactory
    {
        IGetOrderByIdQuery With(
            global::System.Action<global::StrawberryShake.OperationRequest> configure);

        IGetOrderByIdQuery WithRequestUri(global::System.Uri requestUri);

        IGetOrderByIdQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient);

        Task<global::StrawberryShake.IOperationResult<
            global::EvvaRex.UI.Blazor.GraphQL.IGetOrderByIdResult>> ExecuteAsync(
            string idDoc,
            int idUbicacion,
            CancellationToken cancellationToken = default);

        global::System.IObservable<
            global::StrawberryShake.IOperationResult<
                global::EvvaRex.UI.Blazor.GraphQL.IGetOrderByIdResult>> Watch(
            string idDoc,
            int idUbicacion,
            global::StrawberryShake.ExecutionStrategy? strategy = null);
    }
}
