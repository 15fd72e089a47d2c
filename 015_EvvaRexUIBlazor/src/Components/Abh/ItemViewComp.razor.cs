/*
 * Renders one order detail line as a row. One column shows the formatted quantity, a dash and the
 * description passed through ToPropper. Only in EditMode, a second column holds an edit button
 * that passes the same Item back through OnEditItemRequested and leaves the editing to the parent.
 * A null Item renders nothing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Extensions;
using Radzen;
using Radzen.Blazor;

namespace EvvaRex.UI.Blazor.Components.Abh;

public class ItemViewComp : ComponentBase
{
    /// <summary>
    /// By default this is a blank detail with an empty Adiciones list rather than null, so the null
    /// check below is reached only when a parent passes null explicitly.
    /// </summary>
    [Parameter] public DocumentoDetalleBase Item { get; set; } = new DocumentoDetalleBase() { Adiciones = new List<DocumentoDetalleBase>() };
    [Parameter] public bool EditMode { get; set; }
    [Parameter] public EventCallback<DocumentoDetalleBase> OnEditItemRequested { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (Item == null)
        {
            return;
        }

        builder.OpenComponent<RadzenRow>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(rowBuilder =>
        {
            rowBuilder.OpenComponent<RadzenColumn>(2);
            // The text column grows to fill the row, while the button column (flex:0 0 auto,
            // nowrap) keeps its natural width, so the description takes the leftover space.
            rowBuilder.AddComponentParameter(3, "Style", "flex:1 1 auto;");
            rowBuilder.AddAttribute(4, "ChildContent", (RenderFragment)(textBuilder =>
            {
                textBuilder.OpenComponent<RadzenText>(5);
                // For example, a quantity of 2 with QuantityDecimalPlaces of 0 gives "2 - "
                // followed by the converted description.
                textBuilder.AddComponentParameter(6, "Text", FormatearCantidad(Item) + " - " + Item.StrDescripcionConcepto.ToPropper());
                textBuilder.CloseComponent();
            }));
            rowBuilder.CloseComponent();

            if (EditMode)
            {
                rowBuilder.OpenComponent<RadzenColumn>(7);
                rowBuilder.AddComponentParameter(8, "Style", "flex:0 0 auto; white-space:nowrap;");
                rowBuilder.AddAttribute(9, "ChildContent", (RenderFragment)(buttonBuilder =>
                {
                    buttonBuilder.OpenComponent<RadzenButton>(10);
                    buttonBuilder.AddComponentParameter(11, "Icon", "edit");
                    buttonBuilder.AddComponentParameter(12, "ButtonStyle", ButtonStyle.Success);
                    // The lambda reads Item when the button is clicked, so it sends whichever Item
                    // the component holds at that moment.
                    buttonBuilder.AddComponentParameter(13, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnEditItemRequested.InvokeAsync(Item)));
                    buttonBuilder.CloseComponent();
                }));
                rowBuilder.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The F format gives that many decimals. For example, 2.5 with two places gives "2.50". A
    /// null quantity shows as 0, and the places come from QuantityDecimalPlaces unless decimales
    /// is passed.
    /// </summary>
    private string FormatearCantidad(DocumentoDetalleBase item, int? decimales = null) =>
        (item.NumCantidadDigitada ?? 0).ToString("F" + (decimales ?? item.QuantityDecimalPlaces));
}
