using System.CodeDom.Compiler;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetComandaPrintAlertsQuery
        : global::StrawberryShake.IOperationRequestFactory
    {
        IGetComandaPrintAlertsQuery With(
            global::System.Action<global::StrawberryShake.OperationRequest> configure);

        IGetComandaPrintAlertsQuery WithRequestUri(global::System.Uri requestUri);

        IGetComandaPrintAlertsQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient);

        Task<global::StrawberryShake.IOperationResult<
            global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlertsResult>> ExecuteAsync(
            CancellationToken cancellationToken = default);

        global::System.IObservable<
            global::StrawberryShake.IOperationResult<
                global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlertsResult>> Watch(
            global::StrawberryShake.ExecutionStrategy? strategy = null);
    }
}
