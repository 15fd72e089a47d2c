/*
 * Renders a centred busy indicator: an indeterminate circular progress bar in the warning style,
 * with a heading-sized line below it showing AwaitingText. The markup is built in code, and the
 * only input is that one parameter.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using Radzen.Blazor;

namespace EvvaRex.UI.Blazor.Components;

public class BussyComp : ComponentBase
{
    /// <summary>
    /// Default text shown while waiting when the parent doesn't set the parameter.
    /// </summary>
    [Parameter] public string AwaitingText { get; set; } = "Esperando ....";

    #region Lifecycle

    #region Renderización
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<RadzenStack>(0);
        builder.AddComponentParameter(1, "AlignItems", AlignItems.Center);
        builder.AddComponentParameter(2, "Gap", "2rem");
        builder.AddComponentParameter(3, "Class", "rz-p-12");
        // The stack's content is passed as a RenderFragment lambda with its own builder. Its
        // sequence numbers only need to stay fixed per code position.
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<RadzenProgressBarCircular>(5);
            content.AddComponentParameter(6, "Mode", ProgressBarMode.Indeterminate);
            content.AddComponentParameter(7, "ShowValue", false);
            content.AddComponentParameter(8, "ProgressBarStyle", ProgressBarStyle.Warning);
            content.CloseComponent();

            content.OpenComponent<RadzenText>(10);
            content.AddComponentParameter(11, "TextStyle", TextStyle.DisplayH6);
            content.AddAttribute(12, "ChildContent", (RenderFragment)(text => text.AddContent(13, AwaitingText)));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);
    }
    #endregion

    #endregion
}
