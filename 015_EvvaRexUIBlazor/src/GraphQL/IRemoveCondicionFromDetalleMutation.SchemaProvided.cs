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
    public interface IRemoveCondicionFromDetalleMutation
        : StrawberryShake.IOperationRequestFactory
    {
        new IRemoveCondicionFromDetalleMutation With(System.Action<StrawberryShake.OperationRequest> configure);

        new IRemoveCondicionFromDetalleMutation WithRequestUri(System.Uri requestUri);

        new IRemoveCondicionFromDetalleMutation WithHttpClient(System.Net.Http.HttpClient httpClient);

        System.Threading.Tasks.Task<StrawberryShake.IOperationResult<IRemoveCondicionFromDetalleResult>> ExecuteAsync(Merlin_BR_Condiciones_x_PedidoInput
            condicion, System.Threading.CancellationToken cancellationToken = default);
        
        new System.IObservable<StrawberryShake.IOperationResult<IRemoveCondicionFromDetalleResult>> Watch(
            Merlin_BR_Condiciones_x_PedidoInput condicion, 
                        StrawberryShake.ExecutionStrategy? strategy = null);
    }
}
