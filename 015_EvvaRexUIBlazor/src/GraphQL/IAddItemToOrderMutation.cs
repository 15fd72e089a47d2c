using System.CodeDom.Compiler;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IAddItemToOrderMutation
        : global::StrawberryShake.IOperationRequestFactory
    {
        IAddItemToOrderMutation With(
            global::System.Action<global::StrawberryShake.OperationRequest> configure);

        IAddItemToOrderMutation WithRequestUri(global::System.Uri requestUri);

        IAddItemToOrderMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient);

        Task<global::StrawberryShake.IOperationResult<
            global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrderResult>> ExecuteAsync(
            global::EvvaRex.UI.Blazor.GraphQL.ItemModelInput itemModel,
            CancellationToken cancellationToken = default);

        global::System.IObservable<
            global::StrawberryShake.IOperationResult<
                global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrderResult>> Watch(
            global::EvvaRex.UI.Blazor.GraphQL.ItemModelInput itemModel,
            global::StrawberryShake.ExecutionStrategy? strategy = null);
    }
}
