using System.CodeDom.Compiler;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacionMutation
        : global::StrawberryShake.IOperationRequestFactory
    {
        IAgregarPedidoUbicacionMutation With(
            global::System.Action<global::StrawberryShake.OperationRequest> configure);

        IAgregarPedidoUbicacionMutation WithRequestUri(global::System.Uri requestUri);

        IAgregarPedidoUbicacionMutation WithHttpClient(
            global::System.Net.Http.HttpClient httpClient);

        /// <summary>
        /// Le envia el Id de la ubicación debe retornar el IdDocumento del pedido nuevo
        /// </summary>
        Task<global::StrawberryShake.IOperationResult<
            global::EvvaRex.UI.Blazor.GraphQL.IAgregarPedidoUbicacionResult>> ExecuteAsync(
            int idUbicacion,
            CancellationToken cancellationToken = default);

        global::System.IObservable<
            global::StrawberryShake.IOperationResult<
                global::EvvaRex.UI.Blazor.GraphQL.IAgregarPedidoUbicacionResult>> Watch(
            int idUbicacion,
            global::StrawberryShake.ExecutionStrategy? strategy = null);
    }
}
