using System.CodeDom.Compiler;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacionQuery
        : global::StrawberryShake.IOperationRequestFactory
    {
        IGetDetalleUbicacionQuery With(
            global::System.Action<global::StrawberryShake.OperationRequest> configure);

        IGetDetalleUbicacionQuery WithRequestUri(global::System.Uri requestUri);

        IGetDetalleUbicacionQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient);

        Task<
            global::StrawberryShake.IOperationResult<
                global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacionResult>> ExecuteAsync(
            int id,
            CancellationToken cancellationToken = default);

        global::System.IObservable<
            global::StrawberryShake.IOperationResult<
                global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacionResult>> Watch(
            int id,
            global::StrawberryShake.ExecutionStrategy? strategy = null);
    }
}
