/*
 * Declares the state of one location: its current detail, view mode and an argument-less change
 * event, checks on whether orders can be added or invoiced, and async loading, refreshing and
 * order creation.
 */
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Threading.Tasks;
using EvvaRex.UI.Blazor.Components.Abh;

namespace EvvaRex.UI.Blazor.Services;


public interface IUbicacionService
{
    event Action? OnUbicacionChanged;
    DetalleUbicacion? CurrentUbicacion { get; }
    
    ViewModeUbicacion ModoOperacion { get; }

    /// <summary>
    /// Synchronous and takes a detail already in hand, whereas LoadUbicacionAsync takes only an id.
    /// </summary>
    void Initialize(DetalleUbicacion detalle);
    void SetViewMode(ViewModeUbicacion modo);
    bool IsOrderConfirmed(string orderId);
    bool CanAddNewOrder();
    bool CanInvoice();
    LoaderRegistry Registry { get; }
    Task LoadUbicacionAsync(int ubicacionId);
    /// <summary>
    /// Returns a nullable DocModel, so creation may yield null.
    /// </summary>
    Task<DocModel?> CreateNewOrderAsync(int idMesa);
    Task Refresh();
    void RefreshOrder(DocModel order);
}
