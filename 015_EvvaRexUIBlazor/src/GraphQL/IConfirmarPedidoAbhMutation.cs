using System.CodeDom.Compiler;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IConfirmarPedidoAbhMutation
        : global::StrawberryShake.IOperationRequestFactory
    {
        IConfirmarPedidoAbhMutation With(
            global::System.Action<global::StrawberryShake.OperationRequest> configure);

        IConfirmarPedidoAbhMutation WithRequestUri(global::System.Uri requestUri);

        IConfirmarPedidoAbhMutation WithHttpClient(
            global::System.Net.Http.HttpClient httpClient);

        Task<global::StrawberryShake.IOperationResult<
            global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbhResult>> ExecuteAsync(
            global::EvvaRex.UI.Blazor.GraphQL.DocModelInput docModel,
            CancellationToken cancellationToken = default);

        global::System.IObservable<
            global::StrawberryShake.IOperationResult<
                global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbhResult>> Watch(
            global::EvvaRex.UI.Blazor.GraphQL.DocModelInput docModel,
            global::StrawberryShake.ExecutionStrategy? strategy = null);
    }
}
