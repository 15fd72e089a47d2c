/*
 * Two-way bindable plate field that stores each edit locally and then reports it to the parent.
 */
using Microsoft.AspNetCore.Components;
using static EvvaRex.UI.Blazor.Components.KeyBoardComp;

namespace EvvaRex.UI.Blazor.Components.Parking;

public partial class ParkingPlateInputComp : ComponentBase
{
    [Parameter] public string? Plate { get; set; }
    [Parameter] public EventCallback<string?> PlateChanged { get; set; }

    private async Task OnPlateChangedAsync(string? value)
    {
        Plate = value;
        await PlateChanged.InvokeAsync(value);
    }
}
