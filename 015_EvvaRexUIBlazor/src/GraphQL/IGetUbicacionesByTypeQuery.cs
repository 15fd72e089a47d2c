using System.CodeDom.Compiler;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetUbicacionesByTypeQuery
        : global::StrawberryShake.IOperationRequestFactory
    {
        IGetUbicacionesByTypeQuery With(
            global::System.Action<global::StrawberryShake.OperationRequest> configure);

        IGetUbicacionesByTypeQuery WithRequestUri(global::System.Uri requestUri);

        IGetUbicacionesByTypeQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient);

        Task<global::StrawberryShake.IOperationResult<
            global::EvvaRex.UI.Blazor.GraphQL.IGetUbicacionesByTypeResult>> ExecuteAsync(
            string tipo,
            CancellationToken cancellationToken = default);

        global::System.IObservable<
            global::StrawberryShake.IOperationResult<
                global::EvvaRex.UI.Blazor.GraphQL.IGetUbicacionesByTypeResult>> Watch(
            string tipo,
            global::StrawberryShake.ExecutionStrategy? strategy = null);
    }
}
