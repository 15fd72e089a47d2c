/*
 * Renders a horizontal or vertical stack of icon buttons, one per ToolBarCommand, and wires each
 * click to that command's ExecuteAsync. The first render shows only a ProcesandoComp spinner.
 * OnAfterRender then clears the loading flag and renders again, so the buttons appear one render
 * later. Refresh lets a parent redraw after changing command state such as Disabled, which the
 * buttons read at render time.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using Radzen.Blazor;

namespace EvvaRex.UI.Blazor.Components;

public class ToolBarComp : ComponentBase
{
    private Dictionary<ToolBarCommand, bool> _disabledCache = new();

    /// <summary>
    /// Buttons follow list order, and an empty list renders an empty stack.
    /// </summary>
    [Parameter] public List<ToolBarCommand> Commands { get; set; } = new();
    [Parameter] public string Gap { get; set; } = "0.5rem";
    [Parameter] public string Style { get; set; } = "margin:5px;";
    [Parameter] public Orientation Orientation { get; set; } = Orientation.Horizontal;
    [Parameter] public Shade Shade { get; set; } = Shade.Dark;
    /// <summary>
    /// Left unset, this passes the enum's default value to every button.
    /// </summary>
    [Parameter] public ButtonSize Size { get; set; }

    private bool loading = true;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (loading)
        {
            builder.OpenComponent<ProcesandoComp>(0);
            builder.CloseComponent();
            return;
        }

        builder.OpenComponent<RadzenStack>(1);
        builder.AddComponentParameter(2, "Orientation", Orientation);
        builder.AddComponentParameter(3, "Gap", Gap);
        builder.AddComponentParameter(4, "Style", Style);
        builder.AddComponentParameter(5, "ChildContent", (RenderFragment)(content =>
        {
            // Buttons have no key, so the diff matches them by position; reordering Commands
            // updates existing buttons in place.
            foreach (var command in Commands)
            {
                content.OpenComponent<RadzenButton>(6);
                content.AddComponentParameter(7, "Icon", command.Icon);
                content.AddComponentParameter(8, "ButtonStyle", command.ButtonStyle);
                content.AddComponentParameter(9, "Shade", Shade);
                content.AddComponentParameter(10, "Size", Size);
                content.AddComponentParameter(11, "Title", command.Title);
                content.AddComponentParameter(12, "Disabled", command.Disabled);
                // C# gives each foreach iteration its own variable, so each lambda calls its own
                // command.
                content.AddComponentParameter(13, "Click",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => command.ExecuteAsync()));
                content.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }

    protected override void OnAfterRender(bool firstRender)
    {
        // Only the first render flips the flag, so later renders go straight to the buttons.
        if (firstRender) // Si es la primera vez que se carga
        {
            loading = false; // marcamos como cargado
            StateHasChanged(); // forzamos re-render
        }
    }

    public void Refresh() => StateHasChanged();   // ← fuerza el re-render
}
