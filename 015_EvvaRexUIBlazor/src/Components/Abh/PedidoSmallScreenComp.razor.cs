/*
 * Drives the order workflow from the stage kept in the injected order service. Each render reads
 * OrderService.OrderStage and shows the matching child: the order view, the item picker, the
 * addition picker, the condition picker or the line editor. Child callbacks are forwarded to
 * order-service methods, and the service's OnOrderChanged event triggers the re-render that swaps
 * the child. The catalog is loaded once after the first render, and only a loading placeholder
 * shows until then. Confirming, deleting and going back also refresh or switch the location view
 * through the location service.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.UI.Blazor.Services;
using EvvaRex.UI.Blazor.Components.Jalsalia;

namespace EvvaRex.UI.Blazor.Components.Abh;

public class PedidoSmallScreenComp : ComponentBase, IDisposable
{
    /// <summary>
    /// This is cleared only after the catalog has loaded, and it keeps the render from reading
    /// order or catalog state before then.
    /// </summary>
    private bool loading = true;

    [Inject] private IUbicacionService UbicacionService { get; set; }
    [Inject] private ICatalogService CatalogService { get; set; }
    [Inject] private IOrderService OrderService { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (loading)
        {
            builder.OpenComponent<ProcesandoComp>(0);
            builder.AddComponentParameter(1, "Texto", "Parametros ABH");
            builder.CloseComponent();
            return;
        }

        // ViewingOrder also requires a current order; if that order is null in this stage, none of
        // the branches match and nothing is rendered.
        if (OrderService.OrderStage == OrderStage.ViewingOrder && OrderService.CurrentOrder != null)
        {
            builder.OpenComponent<ComandaComp>(2);
            builder.AddComponentParameter(3, "Pedido", OrderService.CurrentOrder);
            builder.AddComponentParameter(4, "EditMode", true);
            // The confirmed state comes from the location service, looked up by the order's IdDoc,
            // and not from the order object itself.
            builder.AddComponentParameter(5, "IsConfirmed", UbicacionService.IsOrderConfirmed(OrderService.CurrentOrder.IdDoc));
            // GetItems copies Detalle into a new list on each render, so the child receives a
            // snapshot.
            builder.AddComponentParameter(6, "Items", GetItems());
            builder.AddComponentParameter(7, "OnAddItemRequested", EventCallback.Factory.Create(this, AddItem));
            builder.AddComponentParameter(8, "OnConfirmRequested", EventCallback.Factory.Create(this, Confirmar));
            builder.AddComponentParameter(9, "OnDeleteComandaRequested", EventCallback.Factory.Create(this, Eliminar));
            builder.AddComponentParameter(10, "OnGoBackRequested", EventCallback.Factory.Create(this, GoBack));
            builder.AddComponentParameter(11, "OnEditItemRequested", EventCallback.Factory.Create<DocumentoDetalleBase>(this, OnEditItem));
            builder.CloseComponent();
        }

        if (OrderService.OrderStage == OrderStage.SelectingItem)
        {
            builder.OpenComponent<ItemSelectorComp>(12);
            builder.AddComponentParameter(13, "OnSelected", EventCallback.Factory.Create<Merlin_vw_BR_ConceptosFacturacion>(this, ItemSelected));
            builder.AddComponentParameter(14, "OnCancel", EventCallback.Factory.Create(this, CancelItemSelection));
            builder.CloseComponent();
        }

        if (OrderService.OrderStage == OrderStage.SelectingAdicion)
        {
            builder.OpenComponent<ItemSelectorComp>(15);
            // This restricts the picker to the additions tag of the current detail's concept. A
            // null value makes the picker use its Tag filter instead, which defaults to all
            // concepts because no Tag is passed here.
            builder.AddComponentParameter(16, "TagId", GetAdicionTagId());
            builder.AddComponentParameter(17, "OnSelected", EventCallback.Factory.Create<Merlin_vw_BR_ConceptosFacturacion>(this, AddAdicionFromPicker));
            builder.AddComponentParameter(18, "OnCancel", EventCallback.Factory.Create(this, CancelAdicionSelection));
            // The key includes the current detail's NumIdTransaccion, so moving to another detail
            // discards the previous picker instance and its typed text instead of reusing them.
            // With no current detail, the key is "adicion-".
            builder.SetKey($"adicion-{OrderService.CurrentDetail?.NumIdTransaccion}");
            builder.CloseComponent();
        }

        if (OrderService.OrderStage == OrderStage.SelectingCondicion)
        {
            builder.OpenComponent<CondicionSelectorComp>(19);
            builder.AddComponentParameter(20, "OnCancel", EventCallback.Factory.Create(this, CancelCondicionSelection));
            // The same keying as for the addition picker applies here: each detail gets its own
            // condition selector instance.
            builder.SetKey($"condicion-{OrderService.CurrentDetail?.NumIdTransaccion}");
            builder.CloseComponent();
        }

        if (OrderService.OrderStage == OrderStage.EditingItem)
        {
            builder.OpenComponent<EditItemComp>(21);
            builder.AddComponentParameter(22, "Item", OrderService.CurrentDetail);
            // Passes the lines of the whole order alongside the detail being edited; the value is
            // null when there is no current order.
            builder.AddComponentParameter(23, "OrderLines", (IEnumerable<DocumentoDetalleBase>)OrderService.CurrentOrder?.Detalle);
            builder.AddComponentParameter(24, "OnSave", EventCallback.Factory.Create<DocumentoDetalleBase>(this, SaveEditingItem));
            builder.AddComponentParameter(25, "OnDelete", EventCallback.Factory.Create<DocumentoDetalleBase>(this, RemoveEditingItem));
            builder.AddComponentParameter(26, "OnCancel", EventCallback.Factory.Create(this, CancelEditingItem));
            builder.CloseComponent();
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // The catalog is awaited before subscribing and before clearing loading, because the
            // pickers and GetAdicionTagId call CatalogService synchronously while rendering.
            await CatalogService.EnsureLoadedAsync();
            OrderService.OnOrderChanged += OnOrderChanged;
            loading = false;
            StateHasChanged();
        }
    }

    private async Task ItemSelected(Merlin_vw_BR_ConceptosFacturacion item)
    {
        await OrderService.AddDetailAsync(item);
    }

    /// <summary>
    /// The order service raises this event after order or stage changes; the re-render reads
    /// OrderStage again and swaps in the matching child.
    /// </summary>
    protected void OnOrderChanged()
    {
        StateHasChanged();
    }

    public void Dispose()
    {
        OrderService.OnOrderChanged -= OnOrderChanged;
    }

    private List<DocumentoDetalleBase> GetItems()
    {
        // A missing order and a missing Detalle both produce an empty list, never null.
        return OrderService.CurrentOrder?.Detalle?.ToList() ?? [];
    }

    private async Task AddItem()
    {
        await OrderService.StartAddingDetailAsync();
    }

    private async Task Confirmar()
    {
        // The steps run in order: the order is confirmed first, the location data is then
        // refreshed so that IsOrderConfirmed reflects the change, and only then does the view
        // switch back to the summary.
        await OrderService.ConfirmOrderAsync();
        await UbicacionService.Refresh();
        UbicacionService.SetViewMode(ViewModeUbicacion.Resumen);
    }

    private async Task Eliminar()
    {
        await OrderService.DeleteOrderAsync();
        await UbicacionService.Refresh();
    }

    private async Task GoBack()
    {
        // The order is saved, not discarded, before the view goes back to the location summary.
        await OrderService.SaveOrderAsync();
        UbicacionService.SetViewMode(ViewModeUbicacion.Resumen);
    }

    private async Task OnEditItem(DocumentoDetalleBase item)
    {
        await OrderService.StartEditingDetailAsync(item);
    }

    private async Task AddAdicionFromPicker(Merlin_vw_BR_ConceptosFacturacion concepto)
    {
        // An addition is attached to CurrentDetail with a quantity of 1; if there is no current
        // detail, the pick is ignored.
        if (OrderService.CurrentDetail != null)
        {
            await OrderService.AddAdicionAsync(OrderService.CurrentDetail, concepto, 1m);
        }
    }

    private async Task SaveEditingItem(DocumentoDetalleBase item)
    {
        await OrderService.EditDetailAsync(item);
    }

    private async Task RemoveEditingItem(DocumentoDetalleBase item)
    {
        await OrderService.RemoveDetailAsync(item);
    }

    private void CancelItemSelection()
    {
        OrderService.CancelAddingDetail();
    }

    private void CancelAdicionSelection()
    {
        OrderService.CancelAddingAdicion();
    }

    private void CancelCondicionSelection()
    {
        OrderService.CancelSelectingCondicion();
    }

    private void CancelEditingItem()
    {
        OrderService.CancelEditingDetail();
    }

    /// <summary>TagId used to filter the addition picker for the detail currently being edited.</summary>
    private int? GetAdicionTagId()
    {
        var concepto = OrderService.CurrentDetail;
        if (concepto == null)
        {
            return null;
        }
        // Looks up the current detail's concept in the catalog. If the concept is not found, or it
        // has no IdTagAdiciones, the result is null and the picker runs without a TagId.
        return CatalogService.GetConceptById(concepto.NumIdConcepto)?.IdTagAdiciones;
    }
}
