/*
 * Declares the asynchronous contract for ordering by location (ubicación). It covers listing
 * location groups and locations by a type string, loading location detail and the item catalog,
 * and opening, confirming and cancelling orders. It also covers editing order lines and their
 * conditions, printing comandas and reading print alerts. Every request method wraps its payload
 * in AppServicesResponse, while the three Watch methods return IObservable sources for location,
 * print-alert and print-status updates.
 */
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.AppServices;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace EvvaRex.Modelos.Shared.Contracts
{
    public interface IAbhService
    {
        Task<AppServicesResponse<List<Merlin_BR_Ubicaciones>>> GetGruposUbicacionesAsync(string tipo);

        Task<AppServicesResponse<List<Merlin_BR_Mesas>>> GetUbicacionesAsync(string tipo);

        Task<AppServicesResponse<DetalleUbicacion>> GetDetalleUbicacionAsync(int idUbicacion);

        /// <summary>
        /// Orders are looked up by a string id together with an integer location id, while AddOrder
        /// takes only the location id.
        /// </summary>
        Task<AppServicesResponse<DocModel>> GetOrderByIdAsync(string orderId, int idUbicacion);

        Task<AppServicesResponse<EvvaRex_InMemoryCatalogAux>> GetItemsCatalog();

        Task<AppServicesResponse<DocModel>> AddOrder(int idUbicacion);

        Task<AppServicesResponse<InfoUbicacion>> ConfirmOrderAsync(DocModel docModel);

        /// <summary>
        /// cenIds is optional and defaults to null, so callers may omit it; how null is treated is
        /// left to the implementation.
        /// </summary>
        Task<AppServicesResponse<EstadoProceso>> ImprimirComandaAbhAsync(string idDocumento, PrintVersionOptions printVersion, int[] cenIds = null);

        Task<AppServicesResponse<List<ComandaPrintAlert>>> GetComandaPrintAlertsAsync();

        Task<AppServicesResponse<DocModel>> CancelOrderAsync(DocModel docModel);

        Task<AppServicesResponse<AppDocument.DocumentoDetalleBase>> AddItemToOrder(ItemModel itemModel);

        Task<AppServicesResponse<AppDocument.DocumentoDetalleBase>> EditItemFromOrder(ItemModel itemModel);

        /// <summary>
        /// Removing an order line or a line condition returns only a bool, whereas
        /// RemoveCondicionAsync returns the item condition.
        /// </summary>
        Task<AppServicesResponse<bool>> RemoveItemFromOrder(ItemModel itemModel);

        Task<AppServicesResponse<Merlin_BR_Condiciones_x_Pedido>> AddCondicionToDetalleAsync(Merlin_BR_Condiciones_x_Pedido condicion);

        Task<AppServicesResponse<bool>> RemoveCondicionFromDetalleAsync(Merlin_BR_Condiciones_x_Pedido condicion);

        Task<AppServicesResponse<Merlin_BR_Condiciones_Item>> AddCondicionAsync(Merlin_BR_Condiciones_Item condicion);

        Task<AppServicesResponse<Merlin_BR_Condiciones_Item>> UpdateCondicionAsync(Merlin_BR_Condiciones_Item condicion);

        Task<AppServicesResponse<Merlin_BR_Condiciones_Item>> RemoveCondicionAsync(Merlin_BR_Condiciones_Item condicion);

        IObservable<Merlin_BR_Mesas> WatchUbicacionChanged();

        IObservable<ComandaPrintAlert> WatchComandaPrintAlertChanged();

        IObservable<ComandaPrintStatus> WatchComandaPrintStatusChanged();
    }
}
