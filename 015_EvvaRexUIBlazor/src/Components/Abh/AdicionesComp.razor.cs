/*
 * Drives the UI for additions on the order's current detail line. After the first render, it looks
 * up that line's concept to get the tag id for additions, then clears the loading flag and
 * re-renders. The toolbar's add command hands off to the order service to start a new addition.
 * Saving or deleting an addition line is passed on to the parent's callbacks.
 */
using Microsoft.AspNetCore.Components;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.UI.Blazor.Services;
using Radzen.Blazor;
using Radzen;

namespace EvvaRex.UI.Blazor.Components.Abh;

public partial class AdicionesComp : ComponentBase
{
    [Inject] private IOrderService OrderService { get; set; } = default!;
    [Inject] private ICatalogService CatalogService { get; set; } = default!;

    [Parameter]
    public ThemeColor Color { get; set; } = ThemeColor.Warning;
    [Parameter]
    public EventCallback<DocumentoDetalleBase> OnSave { get; set; }
    [Parameter]
    public EventCallback<DocumentoDetalleBase> OnDelete { get; set; }

    private bool loading = true;
    private int? adicionTagId = null;
    /// <summary>
    /// The lookup runs after the first render, so the markup first shows the loading state. It also
    /// runs only once per component instance.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            if (OrderService.CurrentDetail != null)
            {
                var concepto = CatalogService.GetConceptById(OrderService.CurrentDetail.NumIdConcepto);
                // This stays null when there is no current detail or the concept is not found.
                adicionTagId = concepto?.IdTagAdiciones;
            }
            loading = false;
            // State changed inside OnAfterRenderAsync does not re-render on its own, so this
            // explicit call is needed.
            StateHasChanged();
        }
    }
    private Task StartAddingAdicion()
    {
        return OrderService.StartAddingAdicionAsync();
    }
    private async Task OnSaveAdicionLine(DocumentoDetalleBase line)
    {
        // If the parent binds no handler, saving and deleting do nothing.
        if (OnSave.HasDelegate)
        {
            await OnSave.InvokeAsync(line);
        }
    }
    private async Task OnDeleteAdicionLine(DocumentoDetalleBase line)
    {
        if (OnDelete.HasDelegate)
        {
            await OnDelete.InvokeAsync(line);
        }
    }
    List<ToolBarCommand> GetHeaderCommands() =>
    [
        new("add", ButtonStyle.Success, StartAddingAdicion)
    ];
}
