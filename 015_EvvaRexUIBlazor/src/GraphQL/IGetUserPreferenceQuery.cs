using System.CodeDom.Compiler;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetUserPreferenceQuery
        : global::StrawberryShake.IOperationRequestFactory
    {
        IGetUserPreferenceQuery With(
            global::System.Action<global::StrawberryShake.OperationRequest> configure);

        IGetUserPreferenceQuery WithRequestUri(global::System.Uri requestUri);

        IGetUserPreferenceQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient);

        Task<global::StrawberryShake.IOperationResult<
            global::EvvaRex.UI.Blazor.GraphQL.IGetUserPreferenceResult>> ExecuteAsync(
            int idPreferencia,
            string prefKey,
            CancellationToken cancellationToken = default);

        global::System.IObservable<
            global::StrawberryShake.IOperationResult<
                global::EvvaRex.UI.Blazor.GraphQL.IGetUserPreferenceResult>> Watch(
            int idPreferencia,
            string prefKey,
            global::StrawberryShake.ExecutionStrategy? strategy = null);
    }
}
