/*
 * Three routed pages under /parking each wrap one child component in a padded RadzenStack.
 * ParkingHub at /parking hosts ParkingHubComp with nothing else around it. ParkingExit and
 * ParkingSessionLookup add a PageHeaderWithBack whose back button returns to /parking. ParkingExit
 * also reads a plate from the query string, normalizes it and hands it to the exit flow along with
 * a flag that asks the flow to look the plate up automatically. Both subpages call the token
 * hydration service once, after their first render.
 */
using EvvaRex.UI.Blazor.Components;
using EvvaRex.UI.Blazor.Components.Parking;
using EvvaRex.UI.Blazor.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using Radzen;
using Radzen.Blazor;

namespace EvvaRex.UI.Blazor.Pages;

/// <summary>
/// Has no fields, parameters or injected services, and no lifecycle code of its own.
/// </summary>
[Microsoft.AspNetCore.Components.Route("/parking")]
public class ParkingHub : ComponentBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<RadzenStack>(0);
        __builder.AddAttribute(1, "Gap", "1rem");
        __builder.AddAttribute(2, "Style", "padding: 1rem;");
        __builder.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<ParkingHubComp>(0);
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }
}

[Microsoft.AspNetCore.Components.Route("/parking/exit")]
public class ParkingExit : ComponentBase
{
    /// <summary>
    /// Bound from ?plate=... in the URL; null when the query string has no plate.
    /// </summary>
    [SupplyParameterFromQuery(Name = "plate")]
    public string? Plate { get; set; }

    /// <summary>
    /// Normalizes the handed-off plate. For example, " abc123 " becomes "ABC123". A null, empty or
    /// whitespace-only value yields null, so the exit flow gets no initial plate.
    /// </summary>
    private string? HandoffPlate => !string.IsNullOrWhiteSpace(Plate) ? Plate!.Trim().ToUpperInvariant() : null;

    /// <summary>
    /// HandoffPlate already returns null for blank input, so this is true exactly when Plate
    /// contained at least one non-whitespace character.
    /// </summary>
    private bool HasHandoffPlate => !string.IsNullOrWhiteSpace(HandoffPlate);

    [Inject] private NavigationManager NavigationManager { get; set; } = default!;
    [Inject] private IAuthTokenHydrationService AuthTokenHydration { get; set; } = default!;

    /// <summary>
    /// Runs only on the first render, so the token is requested once per page instance and the
    /// initial markup is not held back by it. The returned token is not used here.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
            await AuthTokenHydration.GetBearerTokenAsync();
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<RadzenStack>(0);
        __builder.AddAttribute(1, "Gap", "1rem");
        __builder.AddAttribute(2, "Style", "padding: 1rem; max-width: 32rem; margin: 0 auto;");
        __builder.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<PageHeaderWithBack>(0);
            __builder2.AddAttribute(1, "Title", "Salida");
            __builder2.AddAttribute(2, "OnBack", EventCallback.Factory.Create(this, GoBack));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(3, "\r\n    ");
            __builder2.OpenComponent<ParkingExitFlowComp>(4);
            // With ?plate=abc this passes "ABC" and AutoLookupFromList true; without a plate it
            // passes null and false.
            __builder2.AddAttribute(5, "InitialPlate", HandoffPlate);
            __builder2.AddAttribute(6, "AutoLookupFromList", HasHandoffPlate);
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Navigates inside the running app (forceLoad false) and pushes a new history entry rather
    /// than replacing the current one.
    /// </summary>
    private void GoBack() => NavigationManager.NavigateTo("/parking", forceLoad: false, replace: false);
}

[Microsoft.AspNetCore.Components.Route("/parking/session")]
public class ParkingSessionLookup : ComponentBase
{
    [Inject] private NavigationManager NavigationManager { get; set; } = default!;
    [Inject] private IAuthTokenHydrationService AuthTokenHydration { get; set; } = default!;

    /// <summary>
    /// Same first-render token request as ParkingExit, so the list component renders before the
    /// token call completes.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
            await AuthTokenHydration.GetBearerTokenAsync();
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<RadzenStack>(0);
        __builder.AddAttribute(1, "Gap", "1rem");
        __builder.AddAttribute(2, "Style", "padding: 1rem; max-width: 32rem; margin: 0 auto;");
        __builder.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<PageHeaderWithBack>(0);
            __builder2.AddAttribute(1, "Title", "Sesiones abiertas");
            __builder2.AddAttribute(2, "OnBack", EventCallback.Factory.Create(this, GoBack));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(3, "\r\n    ");
            __builder2.OpenComponent<ParkingOpenSessionsListComp>(4);
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    private void GoBack() => NavigationManager.NavigateTo("/parking", forceLoad: false, replace: false);
}
