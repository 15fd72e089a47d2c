/*
 * Declares the workflow for editing one order: a settable OrderStage, the current order and detail
 * line, and async steps to load, save, confirm, print, delete and clear it. Each Start method is
 * async, while its Cancel counterpart is synchronous. OnOrderChanged carries no arguments, so
 * listeners must re-read CurrentOrder themselves.
 */
using Microsoft.JSInterop;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.AppServices;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.UI.Blazor.Services;

/// <summary>
/// None is the first member, so it is the default value of any unset OrderStage.
/// </summary>
public enum OrderStage
{
    None,
    CreatingOrder,
    SelectingItem,
    SelectingAdicion,
    SelectingCondicion,
    EditingItem,
    ReviewingOrder,
    SavingOrder,
    CancelSelectingItem,
    ViewingOrder,
    Cocina,
    Cobrar
}

public interface IOrderService
{
    LoaderRegistry Registry { get; }
    event Action? OnOrderChanged;
    /// <summary>
    /// Settable from outside, unlike CurrentOrder and CurrentDetail, which are read-only.
    /// </summary>
    OrderStage OrderStage { get; set; }
    DocModel? CurrentOrder { get; }
    public DocumentoDetalleBase? CurrentDetail { get; }    

    /// <summary>
    /// Returns a bool; quantity defaults to 1 when omitted.
    /// </summary>
    Task<bool> AddAdicionAsync(DocumentoDetalleBase parent, Merlin_vw_BR_ConceptosFacturacion concepto, decimal quantity = 1);
    Task LoadOrderAsync(string documentId, int idUbicacion);
    void SetOrder(DocModel order);
    Task SaveOrderAsync();
    Task ConfirmOrderAsync();
    Task PrintComandaAsync(PrintVersionOptions printVersion, string idPedido);
    Task DeleteOrderAsync();
    Task ClearOrderAsync();

    Task StartAddingDetailAsync();
    void CancelAddingDetail();

    Task StartAddingAdicionAsync();
    void CancelAddingAdicion();

    Task StartSelectingCondicionAsync();
    void CancelSelectingCondicion();

    Task StartEditingDetailAsync(DocumentoDetalleBase item);
    void CancelEditingDetail();

    /// <summary>
    /// AddDetailAsync and RemoveDetailAsync take dynamic, so argument members are bound only at
    /// runtime and a wrong shape fails then rather than at compile time.
    /// </summary>
    Task AddDetailAsync(dynamic item);
    Task EditDetailAsync(DocumentoDetalleBase item);
    Task RemoveDetailAsync(dynamic item);
    Task AddCondicionToDetalleAsync(Merlin_BR_Condiciones_x_Pedido condicion);
    Task RemoveCondicionFromDetalleAsync(Merlin_BR_Condiciones_x_Pedido condicion);
    /// <summary>
    /// The three catalog condition calls return a nullable item, so callers must treat null as the
    /// no-result case.
    /// </summary>
    Task<Merlin_BR_Condiciones_Item?> AddCondicionAsync(Merlin_BR_Condiciones_Item condicion);
    Task<Merlin_BR_Condiciones_Item?> UpdateCondicionAsync(Merlin_BR_Condiciones_Item condicion);
    Task<Merlin_BR_Condiciones_Item?> RemoveCondicionAsync(Merlin_BR_Condiciones_Item condicion);

    decimal GetOrderTotal();
}
