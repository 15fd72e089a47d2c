/*
 * Shows open parking sessions in pages of 30, optionally filtered by plate, and appends each page
 * to the list. ReloadAsync is the single loading path used by startup, the debounced filter, "load
 * more" and the pull-to-refresh gesture. It checks connectivity first, marks the layout busy,
 * merges service errors into lastResponse, and clears busy, refresh and pull state when it
 * finishes. Selecting a row navigates to the exit page with the escaped plate in the query string.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using EvvaRex.Modelos.Shared.AppServices;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Parking;
using EvvaRex.UI.Blazor.Services;
using EvvaRex.Modelos.Shared.Contracts;

namespace EvvaRex.UI.Blazor.Components.Parking;

public partial class ParkingOpenSessionsListComp : ComponentBase
{
    private const int PageSize = 30;

    /// <summary>
    /// Accumulates rows across pages; skip is kept equal to its count so the next page starts where
    /// the list ends.
    /// </summary>
    private readonly List<ParkingOpenSessionListItem> items = new();
    /// <summary>
    /// Replaced on every reload so it holds only the errors from the latest connectivity check and
    /// service call.
    /// </summary>
    private AppServicesResponse lastResponse = null!;
    private string? plateFilter;
    private int skip;
    private int totalCount;
    private bool hasMore;
    private bool busy;
    private bool loaded;
    private bool refreshing;
    private ElementReference pullHost;
    private double touchStartY;
    private double pullOffset;
    private CancellationTokenSource? filterDebounceCts;

    [Inject] private LayoutService LayoutService { get; set; } = null!;
    [Inject] private NavigationManager NavigationManager { get; set; } = null!;
    [Inject] private IInteropService InteropService { get; set; } = null!;
    [Inject] private IParkingService ParkingService { get; set; } = null!;

    protected override async Task OnInitializedAsync()
    {
        await ReloadAsync(reset: true);
    }

    private static string FormatEntrada(DateTime? entrada)
    {
        if (!entrada.HasValue)
            return "—";

        return entrada.Value.ToString("g");
    }

    private async Task ScheduleFilterReloadAsync()
    {
        // Cancelling the previous token makes its pending delay throw, so only the last change
        // within 300 ms reloads.
        filterDebounceCts?.Cancel();
        filterDebounceCts = new CancellationTokenSource();
        var token = filterDebounceCts.Token;
        try
        {
            await Task.Delay(300, token);
            await ReloadAsync(reset: true);
        }
        catch (TaskCanceledException)
        {
        }
    }

    private async Task ReloadAsync(bool reset)
    {
        // Example: after two full pages skip is 60, so "load more" asks from 60 while a reset asks
        // from 0.
        var requestSkip = reset ? 0 : skip;

        lastResponse = new AppServicesResponse();
        if (!await EnsureOnlineAsync(lastResponse))
        {
            refreshing = false;
            pullOffset = 0;
            return;
        }

        LayoutService.Bussy("Buscando sesión...");
        busy = true;
        try
        {
            // A blank filter is sent as null; " abc12 " is sent as "ABC12".
            var filter = string.IsNullOrWhiteSpace(plateFilter)
                ? null
                : plateFilter.Trim().ToUpperInvariant();

            var response = await ParkingService.ListOpenSessionsAsync(filter, requestSkip, PageSize);
            lastResponse.EstadoValidar.JoinSimple(response);

            // On a failed call the existing rows stay as they are, and the finally block still
            // resets the busy and pull state.
            if (!response.IsValid)
                return;

            var page = response.Data ?? new ParkingOpenSessionsPageResult();
            // Clearing happens only after a valid response, so a failed reset leaves the old list
            // visible.
            if (reset)
                items.Clear();

            if (page.Items is { Count: > 0 })
                items.AddRange(page.Items);

            totalCount = page.TotalCount;
            hasMore = page.HasMore;
            skip = items.Count;
            loaded = true;
        }
        finally
        {
            busy = false;
            refreshing = false;
            pullOffset = 0;
            LayoutService.NotBussy();
            // The busy flag and pull offset are reset here, so the view is refreshed once every
            // exit path has run.
            await InvokeAsync(StateHasChanged);
        }
    }

    private Task LoadMoreAsync() => ReloadAsync(reset: false);

    private void GoToExit(ParkingOpenSessionListItem row)
    {
        if (string.IsNullOrWhiteSpace(row?.StrPlaca))
            return;

        var plate = Uri.EscapeDataString(row.StrPlaca.Trim());
        NavigationManager.NavigateTo($"/parking/exit?plate={plate}");
    }

    private void OnTouchStart(TouchEventArgs e)
    {
        if (busy || e.Touches.Length == 0)
            return;

        touchStartY = e.Touches[0].ClientY;
        pullOffset = 0;
    }

    private void OnTouchMove(TouchEventArgs e)
    {
        // A start of zero means no gesture is in progress, because OnTouchEnd zeroes it when a
        // pull is too short.
        if (busy || e.Touches.Length == 0 || touchStartY <= 0)
            return;

        var deltaY = e.Touches[0].ClientY - touchStartY;
        // Only downward drags count, capped at 72 px.
        if (deltaY > 0)
            pullOffset = Math.Min(deltaY, 72);
    }

    private async Task OnTouchEnd(TouchEventArgs _)
    {
        // A pull of 50 px reaches the 48 px threshold and reloads; a pull of 40 px snaps back.
        if (pullOffset >= 48 && !busy)
        {
            refreshing = true;
            await ReloadAsync(reset: true);
            return;
        }

        pullOffset = 0;
        touchStartY = 0;
    }

    private async Task<bool> EnsureOnlineAsync(AppServicesResponse response)
    {
        try
        {
            var online = await InteropService.IsOnlineAsync();
            response.HandleError(!online, Errors.PARQUEADERO_ServidorNoDisponible);
            return response.IsValid;
        }
        catch
        {
            response.HandleError(true, Errors.PARQUEADERO_ServidorNoDisponible);
            return false;
        }
    }
}
