using System.CodeDom.Compiler;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IEditItemFromOrderMutation
        : global::StrawberryShake.IOperationRequestFactory
    {
        IEditItemFromOrderMutation With(
            global::System.Action<global::StrawberryShake.OperationRequest> configure);

        IEditItemFromOrderMutation WithRequestUri(global::System.Uri requestUri);

        IEditItemFromOrderMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient);

        Task<global::StrawberryShake.IOperationResult<
            global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrderResult>> ExecuteAsync(
            global::EvvaRex.UI.Blazor.GraphQL.ItemModelInput itemModel,
            CancellationToken cancellationToken = default);

        global::System.IObservable<
            global::StrawberryShake.IOperationResult<
                global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrderResult>> Watch(
            global::EvvaRex.UI.Blazor.GraphQL.ItemModelInput itemModel,
            global::StrawberryShake.ExecutionStrategy? strategy = null);
    }
}
