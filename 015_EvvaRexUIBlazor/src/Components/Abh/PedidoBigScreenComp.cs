/*
 * Renders a single h1 with a fixed Spanish message and nothing else; it has no parameters and no
 * state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EvvaRex.UI.Blazor.Services;

namespace EvvaRex.UI.Blazor.Components.Abh;

public class PedidoBigScreenComp : ComponentBase
{
    [Inject]
    private IOrderService OrderService { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "h1");
        __builder.AddContent(1, ":( Lo siento mucho aún no puedo ayudarte con esto, pero estamos trabajando muy duro para tenerlo listo para ti lo antes posible :)");
        __builder.CloseElement();
    }
}
