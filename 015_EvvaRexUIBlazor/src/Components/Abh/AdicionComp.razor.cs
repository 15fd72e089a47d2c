/*
 * Shows one document line read-only beside a toolbar that raises or lowers its typed quantity, or
 * deletes the line once the quantity is one or less. Each quantity change edits the Item in place,
 * records the changed field name on it and hands the whole Item to the parent through OnSave. The
 * saving flag blocks overlapping saves and deletes while a save is running, and the toolbar is
 * rebuilt after each save.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EvvaRex.Modelos.Shared.AppDocument;
using Radzen;
using System.Collections.Generic;

namespace EvvaRex.UI.Blazor.Components.Abh;

public class AdicionComp : ComponentBase
{
    /// <summary>Ítem del grid de agregado; la cantidad vive en el propio DTO.</summary>
    [Parameter] public DocumentoDetalleBase Item { get; set; } = new();

    /// <summary>Persiste la cantidad y entrega el ítem actualizado al padre.</summary>
    [Parameter] public EventCallback<DocumentoDetalleBase> OnSave { get; set; }

    /// <summary>Elimina el ítem completamente.</summary>
    [Parameter] public EventCallback<DocumentoDetalleBase> OnDelete { get; set; }

    /// <summary>
    /// Set only while OnSave is awaited. It is passed to every toolbar command and checked by
    /// PersistQtyAsync and DeleteItem.
    /// </summary>
    private bool saving;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (Item == null) return;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "grid2Col");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "col-left");
        builder.OpenComponent<ItemViewComp>(4);
        builder.AddComponentParameter(5, "Item", Item);
        builder.AddComponentParameter(6, "EditMode", false);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "col");
        builder.OpenComponent<ToolBarComp>(9);
        builder.AddComponentParameter(10, "Commands", GetQtyCommands());
        builder.AddComponentParameter(11, "Orientation", Orientation.Horizontal);
        builder.AddComponentParameter(12, "Size", ButtonSize.Medium);
        builder.AddComponentParameter(13, "Gap", "0.5rem");
        builder.AddComponentParameter(14, "Style", "margin: 0;");
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }

    private List<ToolBarCommand> GetQtyCommands()
    {
        // A null quantity counts as zero, so null, 0 or 1 replace the decrease button with delete.
        // At 2 or more, decrease is offered, because a decrease never goes below one.
        if ((Item.NumCantidadDigitada ?? 0) <= 1)
        {
            return
            [
                new ToolBarCommand("delete", ButtonStyle.Warning, DeleteItem, saving),
                new ToolBarCommand("add", ButtonStyle.Danger, IncQty, saving),
            ];
        }

        return
        [
            new ToolBarCommand("remove", ButtonStyle.Info, DecQty, saving),
            new ToolBarCommand("add", ButtonStyle.Danger, IncQty, saving),
        ];
    }

    private async Task DecQty()
    {
        // Follows the same rule as the toolbar: 2 becomes 1 and is saved, while 1 or null leaves
        // the item untouched.
        if ((Item?.NumCantidadDigitada ?? 0) > 1)
        {
            Item.NumCantidadDigitada -= 1;
            Item.AddToUpdateList(nameof(Item.NumCantidadDigitada));
            await PersistQtyAsync();
        }
    }

    private async Task IncQty()
    {
        if (Item != null)
        {
            // A null quantity starts from zero, so the first increase gives 1.
            Item.NumCantidadDigitada = (Item.NumCantidadDigitada ?? 0) + 1;
            Item.AddToUpdateList(nameof(Item.NumCantidadDigitada));
            await PersistQtyAsync();
        }
    }

    private async Task PersistQtyAsync()
    {
        // The caller has already changed the quantity, so when no OnSave is bound or a save is
        // running, the new value stays on the Item without being sent.
        if (Item == null || !OnSave.HasDelegate || saving) return;

        saving = true;
        try
        {
            await OnSave.InvokeAsync(Item);
        }
        finally
        {
            // Reset in finally so a failing save does not leave the flag set. The re-render
            // rebuilds the commands, switching between delete and decrease when the quantity
            // crosses one.
            saving = false;
            StateHasChanged();
        }
    }

    private async Task DeleteItem()
    {
        if (Item != null && OnDelete.HasDelegate && !saving)
            await OnDelete.InvokeAsync(Item);
    }
}
