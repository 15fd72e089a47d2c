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
    public interface IRemoveItemFromOrderMutation
        : StrawberryShake.IOperationRequestFactory
    {
        new IRemoveItemFromOrderMutation With(System.Action<StrawberryShake.OperationRequest> configure);

        new IRemoveItemFromOrderMutation WithRequestUri(System.Uri requestUri);

        new IRemoveItemFromOrderMutation WithHttpClient(System.Net.Http.HttpClient httpClient);

        System.Threading.Tasks.Task<StrawberryShake.IOperationResult<IRemoveItemFromOrderResult>> ExecuteAsync(ItemModelInput
            itemModel, System.Threading.CancellationToken cancellationToken = default);
        
        new System.IObservable<StrawberryShake.IOperationResult<IRemoveItemFromOrderResult>> Watch(
            ItemModelInput itemModel, 
                        StrawberryShake.ExecutionStrategy? strategy = null);
    }
}
