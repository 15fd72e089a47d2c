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
            StateHasChanged();
        }
    }
    private string FormatearCantidad(DocumentoDetalleBase item, int? decimales = null)
    {
        var valor = item.NumCantidadDigitada ?? 0;
        // Example: 2.50 with two places gives "2.5", because G drops trailing zeros.
        return valor.ToString($"G{decimales ?? item.QuantityDecimalPlaces}");
    }
}
