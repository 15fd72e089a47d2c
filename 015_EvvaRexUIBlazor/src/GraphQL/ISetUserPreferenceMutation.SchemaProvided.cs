using System.Threading.Channels;
using System.Net.Http;
using StrawberryShake;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Immutable;
using StrawberryShake.Razor;
using System.Text.Json;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface ISetUserPreferenceMutation
        : StrawberryShake.IOperationRequestFactory
    {
        new ISetUserPreferenceMutation With(System.Action<StrawberryShake.OperationRequest> configure);

        new ISetUserPreferenceMutation WithRequestUri(System.Uri requestUri);

        new ISetUserPreferenceMutation WithHttpClient(System.Net.Http.HttpClient httpClient);

        System.Threading.Tasks.Task<StrawberryShake.IOperationResult<ISetUserPreferenceResult
            >> ExecuteAsync(EvvaRex_PreferenciasUsuarioInput
            input, System.Threading.CancellationToken cancellationToken = default);
        
        new System.IObservable<StrawberryShake.IOperationResult<ISetUserPreferenceResult>> Watch(
            EvvaRex_PreferenciasUsuarioInput input, 
                        StrawberryShake.ExecutionStrategy? strategy = null);
    }
}
