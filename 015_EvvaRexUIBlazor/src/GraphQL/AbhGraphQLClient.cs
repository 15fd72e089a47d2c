using System;
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public interface IAbhGraphQLClient
    {
        IGetGruposUbicacionesQuery GetGruposUbicaciones { get; }

        IGetUbicacionesByTypeQuery GetUbicacionesByType { get; }

        IGetDetalleUbicacionQuery GetDetalleUbicacion { get; }

        IGetOrderByIdQuery GetOrderById { get; }

        IGetCatalogoItemsQuery GetCatalogoItems { get; }

        IAgregarPedidoUbicacionMutation AgregarPedidoUbicacion { get; }

        IConfirmarPedidoAbhMutation ConfirmarPedidoAbh { get; }

        IImprimirComandaAbhMutation ImprimirComandaAbh { get; }

        IGetComandaPrintAlertsQuery GetComandaPrintAlerts { get; }

        IAddItemToOrderMutation AddItemToOrder { get; }

        IEditItemFromOrderMutation EditItemFromOrder { get; }

        IRemoveItemFromOrderMutation RemoveItemFromOrder { get; }

        IAnularDocumentoMutation AnularDocumento { get; }

        IAddCondicionToDetalleMutation AddCondicionToDetalle { get; }

        IRemoveCondicionFromDetalleMutation RemoveCondicionFromDetalle { get; }

        IUpdateCondicionMutation UpdateCondicion { get; }

        IRemoveCondicionMutation RemoveCondicion { get; }

        IAddCondicionMutation AddCondicion { get; }

        IOnUbicacionChangedSubscription OnUbicacionChanged { get; }

        IOnComandaPrintAlertChangedSubscription OnComandaPrintAlertChanged { get; }

        IOnComandaPrintStatusChangedSubscription OnComandaPrintStatusChanged { get; }

        IParkingOpenPedidoByStrIdDocumentoQuery ParkingOpenPedidoByStrIdDocumento { get; }

        IParkingOpenPedidoByPlateQuery ParkingOpenPedidoByPlate { get; }

        IParkingOpenSessionsQuery ParkingOpenSessions { get; }

        IParkingSaveCheckInPhotoMutation ParkingSaveCheckInPhoto { get; }

        IParkingCheckInMutation ParkingCheckIn { get; }

        IParkingValidateExitMutation ParkingValidateExit { get; }

        IParkingCollectPaymentMutation ParkingCollectPayment { get; }

        IParkingLinkPosInvoiceMutation ParkingLinkPosInvoice { get; }

        IGetUserPreferenceQuery GetUserPreference { get; }

        ISetUserPreferenceMutation SetUserPreference { get; }
    }

    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public interface IAddCondicionMutation : IOperationRequestFactory
    {
        IAddCondicionMutation With(Action<OperationRequest> configure);

        IAddCondicionMutation WithRequestUri(Uri requestUri);

        IAddCondicionMutation WithHttpClient(HttpClient httpClient);

        Task<IOperationResult<IAddCondicionResult>> ExecuteAsync(Merlin_BR_Condiciones_ItemInput condicion, CancellationToken cancellationToken = default);

        IObservable<IOperationResult<IAddCondicionResult>> Watch(Merlin_BR_Condiciones_ItemInput condicion, ExecutionStrategy? strategy = default);
    }

    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public interface IAddCondicionResult
    {
        IAddCondicion_AddCondicion AddCondicion { get; }
    }
}
