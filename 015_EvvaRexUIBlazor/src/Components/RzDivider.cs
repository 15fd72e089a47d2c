using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EvvaRex.UI.Blazor.Components;
using EvvaRex.UI.Blazor.Services;
using Radzen;
using Radzen.Blazor;
using ThemeColor = EvvaRex.UI.Blazor.Services.ThemeColor;

namespace EvvaRex.UI.Blazor.Components;

/// <summary>
/// Línea horizontal separadora usando un elemento <c>hr</c> directo.
/// </summary>
public class RzDivider : ComponentBase
{
    /// <summary>Clase CSS de tono de borde derivada de <see cref="Color"/> y <see cref="Shade"/>.</summary>
    string CssClass
    {
        get
        {
            // For example, Light with the default Shade gives that colour's border class followed
            // by "rz-divider".
            var cls = $"{Color.ToBorderClass(Shade)} rz-divider";
            return cls;
        }
    }

    /// <summary>
    /// <inheritdoc cref="RadzenComponentWithChildren.Style" />
    /// </summary>
    /// <example>
    /// top: 2rem;
    /// </example>
    [Parameter]
    public string Style { get; set; }

    /// <summary>
    /// Gets or sets the color.
    /// </summary>
    /// <value>The color.</value>
    [Parameter]
    public ThemeColor Color { get; set; } = ThemeColor.Light;

    /// <summary>
    /// Gets or sets the color shade.
    /// </summary>
    /// <value>The shade.</value>
    [Parameter]
    public Shade Shade { get; set; } = Shade.Default;

    /// <summary>Margen vertical de la regla.</summary>
    [Parameter]
    public string Margin { get; set; } = "0.75rem 0";

    /// <summary>Grosor de la regla.</summary>
    [Parameter]
    public string Thickness { get; set; } = "1px";

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // A plain hr element; only the border-bottom drawn by the style is visible, because the
        // other borders are reset to zero.
        builder.OpenElement(0, "hr");
        builder.AddAttribute(1, "class", CssClass);
        builder.AddAttribute(2, "style", composedStyle);
        builder.CloseElement();
    }

    string composedStyle;

    /// <inheritdoc />
    protected override void OnParametersSet()
    {
        // The base border and margin come first so that rules in the caller's Style, appended
        // last, override them.
        composedStyle = $"border: 0; border-bottom: {Thickness} solid; margin: {Margin}; {Style}";
    }
}
