/*
 * Shows a detail item's additions list and formats quantities. The default item has an empty
 * additions list, and loading clears after the first render.
 */
using Microsoft.AspNetCore.Components;
using EvvaRex.Modelos.Shared.AppDocument;


namespace EvvaRex.UI.Blazor.Components.Abh;

public partial class AdicionesListComp : ComponentBase
{
    private bool loading = true;
    [Parameter]
    public DocumentoDetalleBase Item { get; set; } = new()
    {
        Adiciones = new List<DocumentoDetalleBase>()
    };

    protected override void OnAfterRender(bool firstRender)
    {
        if (firstRender)
        {
            loading = false;
            // Without this call, the cleared loading flag would not show until some other
            // re-render.
            StateHasChanged();
        }
    }
    private string FormatearCantidad(DocumentoDetalleBase item, int? decimales = null)
    {
        // A missing quantity displays as zero.
        var valor = item.NumCantidadDigitada ?? 0;
        // F followed by the decimal places, for example 2 gives F2, so 2.5 shows as 2.50 and 123 as 123.00.
        return valor.ToString($"F{decimales ?? item.QuantityDecimalPlaces}");
    }
}
