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
    public interface IUpdateCondicionMutation
        : StrawberryShake.IOperationRequestFactory
    {
        new IUpdateCondicionMutation With(System.Action<StrawberryShake.OperationRequest> configure);

        new IUpdateCondicionMutation WithRequestUri(System.Uri requestUri);

        new IUpdateCondicionMutation WithHttpClient(System.Net.Http.HttpClient httpClient);

        System.Threading.Tasks.Task<StrawberryShake.IOperationResult<IUpdateCondicionResult
            >> ExecuteAsync(Merlin_BR_Condiciones_ItemInput
            condicion, System.Threading.CancellationToken cancellationToken = default);
        
        new System.IObservable<StrawberryShake.IOperationResult<IUpdateCondicionResult>> Watch(
            Merlin_BR_Condiciones_ItemInput condicion, 
                        StrawberryShake.ExecutionStrategy? strategy = null);
    }
}
