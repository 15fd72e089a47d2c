using System.CodeDom.Compiler;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetGruposUbicacionesQuery
        : global::StrawberryShake.IOperationRequestFactory
    {
        IGetGruposUbicacionesQuery With(
            global::System.Action<global::StrawberryShake.OperationRequest> configure);

        IGetGruposUbicacionesQuery WithRequestUri(global::System.Uri requestUri);

        IGetGruposUbicacionesQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient);

        Task<
            global::StrawberryShake.IOperationResult<
                global::EvvaRex.UI.Blazor.GraphQL.IGetGruposUbicacionesResult>> ExecuteAsync(
            string tipo,
            CancellationToken cancellationToken = default);

        global::System.IObservable<
            global::StrawberryShake.IOperationResult<
                global::EvvaRex.UI.Blazor.GraphQL.IGetGruposUbicacionesResult>> Watch(
            string tipo,
            global::StrawberryShake.ExecutionStrategy? strategy = null);
    }
}
