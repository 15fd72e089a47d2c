/*
 * Hosts the order screen inside an abh-page div and a full-width RadzenStack, and follows the
 * browser width through the injected resize listener. After the first render it subscribes to
 * resize events. Each event checks a max-width media query again, stores the result in
 * IsSmallMedia and forces a re-render. Dispose removes the subscription so that the listener's
 * event no longer refers to this component.
 */
using BlazorPro.BlazorSize;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EvvaRex.UI.Blazor.Services;
using Radzen.Blazor;
using System;

namespace EvvaRex.UI.Blazor.Components.Abh;

public class PedidoComp : ComponentBase, IDisposable
{
    /// <summary>
    /// This starts as false, so the non-small branch renders until the first resize event arrives.
    /// </summary>
    private bool IsSmallMedia;
    BrowserWindowSize browser = new();

    [Inject] IOrderService OrderService { get; set; }
    [Inject] IResizeListener ResizeListener { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "abh-page");
        builder.OpenComponent<RadzenStack>(2);
        builder.AddComponentParameter(3, "Style", "width:100%;min-width:0;box-sizing:border-box;");
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(contentBuilder =>
        {
            if (IsSmallMedia)
            {
                // The two branches use different sequence numbers (5 and 6). When IsSmallMedia
                // flips, the renderer treats them as different frames, so the old child is
                // disposed and a new instance is created.
                contentBuilder.OpenComponent<PedidoSmallScreenComp>(5);
                contentBuilder.CloseComponent();
                return;
            }

            contentBuilder.OpenComponent<PedidoSmallScreenComp>(6);
            contentBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }

    protected override void OnAfterRender(bool firstRender)
    {
        if (firstRender)
        {
            ResizeListener.OnResized += WindowResized;
        }
    }

    private async void WindowResized(object _, BrowserWindowSize window)
    {
        try
        {
            browser = window;

            // The query matches widths up to 767.98px, so a window 768px wide or wider is not
            // treated as small.
            bool isSmallMedia = await ResizeListener.MatchMedia("(max-width: 767.98px)");

            IsSmallMedia = isSmallMedia;

        }
        catch (Exception ex)
        {

        }
        finally
        {
            // This call is in the finally block, so the component re-renders whether or not the
            // media query succeeded.
            StateHasChanged();
        }
    }

    public void Dispose()
    {
        if (ResizeListener != null)
        {
            ResizeListener.OnResized -= WindowResized;
        }
    }
}
