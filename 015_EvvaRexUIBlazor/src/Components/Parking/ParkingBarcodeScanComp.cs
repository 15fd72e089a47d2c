using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using Radzen.Blazor;

namespace EvvaRex.UI.Blazor.Components.Parking;

/// <summary>
/// Captura de boleta por código de barras en estacionamiento: campo que acepta entrada de lector USB
/// (el lector actúa como teclado) y búsqueda por clic o Enter.
/// </summary>
public class ParkingBarcodeScanComp : ComponentBase
{
    /// <summary>Etiqueta sobre el campo.</summary>
    [Parameter]
    public string Label { get; set; } = string.Empty;

    /// <summary>Texto de ayuda del campo.</summary>
    [Parameter]
    public string? Placeholder { get; set; }

    /// <summary>Valor actual del campo (enlace bidireccional con <see cref="ValueChanged"/>).</summary>
    [Parameter]
    public string? Value { get; set; }

    /// <summary>Callback que actualiza <see cref="Value"/> al escribir.</summary>
    [Parameter]
    public EventCallback<string?> ValueChanged { get; set; }

    /// <summary>Acción al pulsar buscar o al presionar Enter en el campo.</summary>
    [Parameter]
    public EventCallback OnSearch { get; set; }

    /// <summary>Muestra el botón Buscar junto al campo.</summary>
    [Parameter]
    public bool ShowSearchButton { get; set; } = true;

    /// <summary>Texto del botón de búsqueda.</summary>
    [Parameter]
    public string SearchButtonText { get; set; } = "Buscar";

    /// <summary>Bloquea interacción mientras se consulta el backend.</summary>
    [Parameter]
    public bool Disabled { get; set; }

    /// <summary>Atributo name del campo en formularios HTML.</summary>
    [Parameter]
    public string InputName { get; set; } = "parkingBarcodeScan";

    /// <summary>
    /// Renders an optional label, then the text box, then an optional search button, stacked
    /// vertically.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<RadzenStack>(0);
        builder.AddComponentParameter(1, "Gap", "0.35rem");
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(content =>
        {
            // The label is left out when it is empty or only whitespace.
            if (!string.IsNullOrWhiteSpace(Label))
            {
                content.OpenComponent<RadzenText>(3);
                content.AddComponentParameter(4, "TextStyle", TextStyle.Subtitle2);
                content.AddComponentParameter(5, "Text", Label);
                content.CloseComponent();
            }

            content.OpenComponent<RadzenTextBox>(6);
            content.AddComponentParameter(7, "Value", Value);
            // The input is bound through its own handler so that both the local Value and the
            // parent stay in step.
            content.AddComponentParameter(8, "ValueChanged", EventCallback.Factory.Create<string>(this, OnValueChangedAsync));
            content.AddComponentParameter(9, "Name", InputName);
            content.AddComponentParameter(10, "Placeholder", Placeholder);
            content.AddComponentParameter(11, "Style", "width: 100%; font-size: 1rem;");
            content.AddComponentParameter(12, "Disabled", Disabled);
            // Each keydown in the box goes to OnKeyDownAsync; only Enter starts a search, so a
            // reader that ends its input with Enter searches without a click.
            content.AddComponentParameter(13, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, OnKeyDownAsync));
            // Each typed character updates Value at once, so Enter searches with the full text.
            content.AddComponentParameter(21, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => OnValueChangedAsync(e.Value?.ToString())));
            content.CloseComponent();

            if (ShowSearchButton)
            {
                content.OpenComponent<RadzenButton>(14);
                content.AddComponentParameter(15, "Text", SearchButtonText);
                content.AddComponentParameter(16, "Icon", "search");
                content.AddComponentParameter(17, "ButtonStyle", ButtonStyle.Secondary);
                content.AddComponentParameter(18, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OnSearchClickAsync));
                // Disabled blocks both the text box and the button, so no second search can start
                // while one is running.
                content.AddComponentParameter(19, "Disabled", Disabled);
                content.AddComponentParameter(20, "Style", "width: 100%; min-height: 2.75rem;");
                content.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }

    private async Task OnValueChangedAsync(string? value)
    {
        // Value is set locally first so the box keeps the typed text even if the parent does not
        // bind ValueChanged.
        Value = value;
        await ValueChanged.InvokeAsync(value);
    }

    private async Task OnKeyDownAsync(KeyboardEventArgs args)
    {
        // The comparison ignores case.
        if (string.Equals(args.Key, "Enter", StringComparison.OrdinalIgnoreCase))
        {
            await OnSearchClickAsync();
        }
    }

    private async Task OnSearchClickAsync()
    {
        // With no OnSearch handler, both Enter and the button do nothing.
        if (OnSearch.HasDelegate)
        {
            await OnSearch.InvokeAsync();
        }
    }
}
