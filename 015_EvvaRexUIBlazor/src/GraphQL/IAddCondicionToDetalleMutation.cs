using System.CodeDom.Compiler;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IAddCondicionToDetalleMutation
        : global::StrawberryShake.IOperationRequestFactory
    {
        IAddCondicionToDetalleMutation With(
            global::System.Action<global::StrawberryShake.OperationRequest> configure);

        IAddCondicionToDetalleMutation WithRequestUri(global::System.Uri requestUri);

        IAddCondicionToDetalleMutation WithHttpClient(
            global::System.Net.Http.HttpClient httpClient);

        Task<global::StrawberryShake.IOperationResult<
            global::EvvaRex.UI.Blazor.GraphQL.IAddCondicionToDetalleResult>> ExecuteAsync(
            global::EvvaRex.UI.Blazor.GraphQL.Merlin_BR_Condiciones_x_PedidoInput condicion,
            CancellationToken cancellationToken = default);

        global::System.IObservable<
            global::StrawberryShake.IOperationResult<
                global::EvvaRex.UI.Blazor.GraphQL.IAddCondicionToDetalleResult>> Watch(
            global::EvvaRex.UI.Blazor.GraphQL.Merlin_BR_Condiciones_x_PedidoInput condicion,
            global::StrawberryShake.ExecutionStrategy? strategy = null);
    }
}
