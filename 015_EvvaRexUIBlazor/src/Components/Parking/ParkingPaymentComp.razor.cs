/*
 * Payment-method picker for a parking charge, bound two-way to the selected method id and shown
 * only when a payment is needed.
 */
using Microsoft.AspNetCore.Components;
using EvvaRex.Modelos.Shared.Parking;

namespace EvvaRex.UI.Blazor.Components.Parking;

public partial class ParkingPaymentComp : ComponentBase
{
    [Parameter] public ParkingCargoResult? Cargo { get; set; }
    [Parameter] public bool RequiresOperatorPayment { get; set; }
    [Parameter] public IReadOnlyList<ParkingMedioPagoOption>? MediosPago { get; set; }
    [Parameter] public int SelectedMedioPagoId { get; set; }
    [Parameter] public EventCallback<int> SelectedMedioPagoIdChanged { get; set; }
    [Parameter] public bool Disabled { get; set; }

    private async Task OnMedioChangedAsync(int value)
    {
        // The local copy is updated first so the component renders the new choice before the
        // parent reacts.
        SelectedMedioPagoId = value;
        await SelectedMedioPagoIdChanged.InvokeAsync(value);
    }

    /// <summary>
    /// Hidden when either the charge or the methods list is missing, and also when the list is
    /// empty.
    /// </summary>
    private bool ShowPaymentForm => RequiresOperatorPayment && Cargo is not null && MediosPago is { Count: > 0 };
}
