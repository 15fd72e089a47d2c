/*
 * Centers the page body in a full-height stack with a light background, and hosts the notification
 * and dialog outlets that Radzen's services display into. While LayoutService reports busy, it
 * shows BussyComp as a title-less dialog with the given waiting text that Esc cannot close. When
 * busy ends, it calls DialogService.Close.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EvvaRex.UI.Blazor.Services;
using Radzen;
using Radzen.Blazor;

namespace EvvaRex.UI.Blazor.Components.Layout;

public class LoginLayout : LayoutComponentBase, IDisposable
{
    [Inject]
    private DialogService DialogService { get; set; } = null!;

    [Inject]
    private LayoutService LayoutService { get; set; } = null!;

    private string loginShellClass =>
        "rz-p-4 " + ThemeColor.Light.ToBackgroundClass(Shade.Lighter);

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<RadzenStack>(0);
        builder.AddComponentParameter(1, "AlignItems", AlignItems.Center);
        builder.AddComponentParameter(2, "JustifyContent", JustifyContent.Center);
        builder.AddComponentParameter(3, "Style", "min-height: 100vh; width: 100%; box-sizing: border-box;");
        builder.AddComponentParameter(4, "class", loginShellClass);
        builder.AddComponentParameter(5, "ChildContent", (RenderFragment)(stack => stack.AddContent(0, Body)));
        builder.CloseComponent();

        // These outlets must be rendered for notifications and dialogs raised through the Radzen
        // services to appear under this layout.
        builder.OpenComponent<RadzenNotification>(6);
        builder.CloseComponent();

        builder.OpenComponent<RadzenDialog>(7);
        builder.CloseComponent();
    }

    protected override void OnInitialized() =>
        LayoutService.OnChange += OnLayoutBusyChanged;

    /// <summary>
    /// Declared async void to match the event's signature. OpenAsync completes only when the dialog
    /// closes, so in the busy branch the re-render below waits for that close.
    /// </summary>
    private async void OnLayoutBusyChanged(string awaitingText)
    {
        if (LayoutService.State)
        {
            var parameters = new Dictionary<string, object>
            {
                { "AwaitingText", awaitingText }
            };
            await DialogService.OpenAsync<BussyComp>("", parameters, new DialogOptions
            {
                ShowTitle = false,
                Style = "min-height:auto;min-width:auto;width:auto",
                CloseDialogOnEsc = false
            });
        }
        else
        {
            DialogService.Close();
        }

        await InvokeAsync(StateHasChanged);
    }

    public void Dispose()
    {
        // Unsubscribing stops LayoutService from opening or closing dialogs through this layout
        // after it is disposed.
        LayoutService.OnChange -= OnLayoutBusyChanged;
    }
}
