/*
 * Runs a parking check-in on one screen: capture and upload a vehicle photo, enter a plate,
 * register the entry, print the entry ticket, and reprint it if needed. A photo is uploaded as
 * soon as it is captured, and the returned file id waits in the draft until submit. Submit checks
 * connectivity, normalizes the plate, calls the check-in service, keeps the print data in a
 * snapshot, clears the draft and prints. Every operation reports through the shared lastResponse,
 * which the validation component shows. Print problems are kept there as warnings and removed once
 * a print succeeds or a reprint starts.
 */
#nullable enable
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EvvaRex.Modelos.Shared.AppServices;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Contracts;
using EvvaRex.Modelos.Shared.Parking;
using EvvaRex.UI.Blazor.Models;
using EvvaRex.UI.Blazor.Services;
using Radzen;
using Radzen.Blazor;

namespace EvvaRex.UI.Blazor.Components.Parking;

public class ParkingCheckInFlowComp : ComponentBase
{
    [Inject]
    private IParkingService ParkingService { get; set; } = default!;

    [Inject]
    private IParkingPrintService ParkingPrintService { get; set; } = default!;

    [Inject]
    private IInteropService InteropService { get; set; } = default!;

    /// <summary>
    /// Holds the plate, photo preview and uploaded photo file id between renders; a check-in that
    /// returns a document id empties it for the next vehicle.
    /// </summary>
    private readonly ParkingCheckInUiState draft = new();
    /// <summary>
    /// Print data from the last check-in that returned a document id; while non-null, the success
    /// alert and reprint button render. Each submit resets it to null.
    /// </summary>
    private ParkingLastCheckInPrintSnapshot? lastPrintSnapshot;
    private bool busy;
    private bool printBusy;
    private bool photoSaving;
    /// <summary>
    /// Shown by ValidationResultComp; each photo upload, check-in or online check replaces it, and
    /// print warnings are merged into or removed from it.
    /// </summary>
    private AppServicesResponse? lastResponse;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed literals that the render tree diff uses to match frames
        // between renders, so they must stay unique and in this order.
        builder.OpenComponent<RadzenStack>(0);
        builder.AddComponentParameter(1, "Gap", "0.5rem");
        builder.AddComponentParameter(2, "Style", "width: 100%;");
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<PhotoCaptureComp>(4);
            content.AddComponentParameter(5, "IsSaving", photoSaving);
            content.AddComponentParameter(6, "HintCapture", "Alinee el vehículo dentro del marco");
            content.AddComponentParameter(7, "OnPhotoCaptured", EventCallback.Factory.Create<PhotoCaptureResult>(this, OnPhotoCapturedAsync));
            content.AddComponentParameter(8, "OnRetakeRequested", EventCallback.Factory.Create(this, OnPhotoRetakeAsync));
            content.AddComponentParameter(9, "PreviewDataUrl", draft.PhotoPreviewDataUrl);
            // Lets the capture component write its preview back into the draft, so the preview
            // survives re-renders.
            content.AddComponentParameter(10, "PreviewDataUrlChanged", EventCallback.Factory.Create<string>(this, value => draft.PhotoPreviewDataUrl = value));
            content.CloseComponent();
            content.AddMarkupContent(11, "\r\n\r\n    ");

            content.OpenComponent<ParkingPlateInputComp>(12);
            content.AddComponentParameter(13, "Plate", draft.Plate);
            content.AddComponentParameter(14, "PlateChanged", EventCallback.Factory.Create<string>(this, value => draft.Plate = value));
            content.CloseComponent();
            content.AddMarkupContent(15, "\r\n\r\n    ");

            content.OpenComponent<RadzenButton>(16);
            content.AddComponentParameter(17, "Text", "Confirmar ingreso");
            content.AddComponentParameter(18, "Icon", "check_circle");
            content.AddComponentParameter(19, "ButtonStyle", ButtonStyle.Primary);
            content.AddComponentParameter(20, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, SubmitCheckInAsync));
            // Submission stays blocked while a check-in, photo upload or print is running, which
            // prevents a double entry from repeated taps.
            content.AddComponentParameter(21, "Disabled", busy || printBusy || photoSaving || !CanSubmit);
            content.AddComponentParameter(22, "Style", "width: 100%; min-height: 3rem; font-size: 1rem;");
            content.CloseComponent();

            if (busy)
            {
                content.OpenComponent<ProcesandoComp>(23);
                content.AddComponentParameter(24, "Texto", "Registrando ingreso...");
                content.CloseComponent();
            }

            if (printBusy)
            {
                content.OpenComponent<ProcesandoComp>(25);
                content.AddComponentParameter(26, "Texto", "Imprimiendo tiquete...");
                content.CloseComponent();
            }

            content.OpenComponent<ValidationResultComp>(27);
            content.AddComponentParameter(28, "Component", Fields.TodosLosCampos);
            content.AddComponentParameter(29, "ValidableObject", (IValidable?)lastResponse);
            content.CloseComponent();

            // Only shown after a check-in whose result carried a non-empty document id.
            if (lastPrintSnapshot is not null)
            {
                content.OpenComponent<RadzenAlert>(30);
                content.AddComponentParameter(31, "AlertStyle", AlertStyle.Success);
                content.AddComponentParameter(32, "Variant", Variant.Flat);
                content.AddComponentParameter(33, "Shade", Shade.Dark);
                content.AddComponentParameter(34, "AllowClose", false);
                content.AddAttribute(35, "ChildContent", (RenderFragment)(alert =>
                {
                    alert.AddMarkupContent(36, "\r\n            Ingreso confirmado. Tiquete: ");
                    alert.OpenElement(37, "strong");
                    alert.AddContent(38, SuccessTicketLabel);
                    alert.CloseElement();
                }));
                content.CloseComponent();

                content.OpenComponent<RadzenButton>(39);
                content.AddComponentParameter(40, "Text", "Reimprimir tiquete");
                content.AddComponentParameter(41, "Icon", "print");
                content.AddComponentParameter(42, "ButtonStyle", ButtonStyle.Secondary);
                content.AddComponentParameter(43, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ReprintLastTicketAsync));
                // Unlike the submit button, this one stays enabled during a photo upload, because
                // reprinting only uses the stored snapshot.
                content.AddComponentParameter(44, "Disabled", busy || printBusy);
                content.AddComponentParameter(45, "Style", "width: 100%; min-height: 2.75rem;");
                content.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Whitespace-only input such as "   " gives false, which keeps the submit button disabled.
    /// </summary>
    private bool CanSubmit => !string.IsNullOrWhiteSpace((draft.Plate ?? string.Empty).Trim());

    /// <summary>
    /// Shows the barcode scan value when present, falls back to the trimmed document id, and gives
    /// an empty string when neither exists.
    /// </summary>
    private string SuccessTicketLabel =>
        (!string.IsNullOrWhiteSpace(lastPrintSnapshot?.PrintBarcodeScanValue)
            ? lastPrintSnapshot!.PrintBarcodeScanValue
            : lastPrintSnapshot?.StrIdDocumento?.Trim())
        ?? string.Empty;

    private async Task OnPhotoCapturedAsync(PhotoCaptureResult capture)
    {
        // An empty capture is ignored: no upload, no flag change and no render.
        if (string.IsNullOrWhiteSpace(capture.Base64)) return;

        draft.PhotoPreviewDataUrl = capture.PreviewDataUrl;
        photoSaving = true;
        // A fresh response clears errors left by an earlier upload or check-in before this upload
        // reports its own.
        lastResponse = new AppServicesResponse();

        try
        {
            var input = new ParkingSaveCheckInPhotoInput
            {
                Base64File = capture.Base64,
                StrNombre = "Parqueadero ingreso",
                StrDescripcion = "Evidencia fotográfica check-in parqueadero"
            };

            var response = await ParkingService.SaveCheckInPhotoAsync(input);
            lastResponse = response;

            // The file id is stored only when the upload is valid and returns data. Otherwise the
            // preview and id are cleared so that check-in never references a photo that was not
            // saved.
            if (response.IsValid && response.Data is not null)
            {
                draft.StrIdArchivoFoto = response.Data.StrIdArchivoFoto;
            }
            else
            {
                draft.PhotoPreviewDataUrl = null;
                draft.StrIdArchivoFoto = null;
            }
        }
        finally
        {
            photoSaving = false;
            // Re-renders through InvokeAsync so the update runs on the renderer's context after
            // the awaited service call.
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Drops both the preview and the uploaded file id so that the next capture starts from
    /// nothing.
    /// </summary>
    private Task OnPhotoRetakeAsync()
    {
        draft.PhotoPreviewDataUrl = null;
        draft.StrIdArchivoFoto = null;
        return InvokeAsync(StateHasChanged);
    }

    private async Task SubmitCheckInAsync()
    {
        // Stops a second submit while a check-in or photo upload is running. The button is also
        // disabled while printing.
        if (busy || photoSaving) return;
        busy = true;
        lastPrintSnapshot = null;
        lastResponse = new AppServicesResponse();

        // The server is checked before any work is done. When it is offline, the error is left in
        // lastResponse and the busy flag is released before returning.
        if (!await EnsureOnlineAsync(lastResponse)) { busy = false; return; }

        // For example, " abc123 " becomes "ABC123" before it is validated and sent.
        var plate = (draft.Plate ?? string.Empty).Trim().ToUpperInvariant();
        // Records PlacaRequerida when the normalized plate is empty; the IsValid check that
        // follows then ends the submit.
        lastResponse.HandleError(string.IsNullOrWhiteSpace(plate), Errors.PARQUEADERO_PlacaRequerida);
        if (!lastResponse.IsValid) { busy = false; return; }

        try
        {
            var input = new ParkingCheckInInput
            {
                StrPlaca = plate,
                StrIdArchivoFoto = string.IsNullOrWhiteSpace(draft.StrIdArchivoFoto) ? null : draft.StrIdArchivoFoto
            };

            var response = await ParkingService.CheckInAsync(input);
            lastResponse = response;

            var result = response.Data;
            // Without a document id there is nothing to print. The draft is kept so the user can
            // correct and retry, and the service response in lastResponse shows why.
            if (result is not null && !string.IsNullOrWhiteSpace(result.StrIdDocumento))
            {
                lastPrintSnapshot = new ParkingLastCheckInPrintSnapshot
                {
                    StrIdDocumento = result.StrIdDocumento.Trim(),
                    StrPlaca = result.StrPlaca,
                    PrintRows = result.PrintRows ?? new List<EvvaRex.Modelos.Shared.Printing.PrintingRow>(),
                    PrintEscPosBase64 = result.PrintEscPosBase64,
                    PrintBarcodeEscPosBase64 = result.PrintBarcodeEscPosBase64,
                    PrintBarcodeScanValue = result.PrintBarcodeScanValue
                };

                draft.Plate = null;
                draft.StrIdArchivoFoto = null;
                draft.PhotoPreviewDataUrl = null;

                // Renders once before printing so the success alert and the cleared form appear
                // while the ticket prints, with busy still set.
                await InvokeAsync(StateHasChanged);

                // Printing runs after the check-in has already been registered. A print failure
                // therefore only adds a warning and never undoes the entry.
                printBusy = true;

                try
                {
                    await RunPrintAsync(lastPrintSnapshot);
                }
                finally
                {
                    printBusy = false;
                }
            }
        }
        finally
        {
            busy = false;
            await InvokeAsync(StateHasChanged);
        }
    }

    private async Task ReprintLastTicketAsync()
    {
        // Nothing to reprint until a check-in has produced a snapshot.
        if (lastPrintSnapshot is null) return;

        printBusy = true;

        try
        {
            // Print warnings from the previous attempt are cleared first, so a failed retry shows
            // a single current warning rather than a stack of them.
            lastResponse ??= new AppServicesResponse();
            RemovePrintWarnings(lastResponse);
            await RunPrintAsync(lastPrintSnapshot);
        }
        finally
        {
            printBusy = false;
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Reports its outcome only through lastResponse. When Data is true, print warnings are
    /// removed. When it is false, the print response's issues are merged in. Any exception from the
    /// print service is caught and becomes an ImpresionFallida warning, so callers never see it
    /// thrown.
    /// </summary>
    private async Task RunPrintAsync(ParkingLastCheckInPrintSnapshot snapshot)
    {
        try
        {
            var printResponse = await ParkingPrintService.PrintEntryTicketAsync(
                snapshot.PrintRows,
                snapshot.StrIdDocumento,
                snapshot.PrintEscPosBase64,
                snapshot.StrPlaca,
                snapshot.PrintBarcodeEscPosBase64,
                snapshot.PrintBarcodeScanValue);

            if (printResponse.Data)
            {
                if (lastResponse is not null)
                {
                    RemovePrintWarnings(lastResponse);
                }
            }
            else
            {
                MergePrintResponse(printResponse);
            }
        }
        catch
        {
            lastResponse ??= new AppServicesResponse();
            lastResponse.HandleError(
                true,
                Errors.PARQUEADERO_ImpresionFallida,
                tipo: TipoInconsistencia.Advertencia);
        }
    }

    /// <summary>
    /// Returns false when the browser reports offline or when the interop call throws. Both cases
    /// add ServidorNoDisponible to the given response.
    /// </summary>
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

    private void MergePrintResponse(AppServicesResponse? other)
    {
        // A null response or one with neither inconsistencies nor warnings leaves lastResponse
        // untouched, so it is not created needlessly.
        if (other is null) return;

        var otherState = other.EstadoValidar;
        if (!otherState.TieneInconsistencias && !otherState.TieneAdvertencias) return;

        lastResponse ??= new AppServicesResponse();
        lastResponse.EstadoValidar.JoinSimple(other);
    }

    /// <summary>
    /// Matching entries are copied to a separate list before removal, because removing from
    /// ListaInconsistencias while enumerating it would throw.
    /// </summary>
    private static void RemovePrintWarnings(AppServicesResponse response)
    {
        var inconsistencias = response?.EstadoValidar?.ListaInconsistencias;
        // Handles a null response, a null state, or an empty list by returning at once.
        if (inconsistencias is null || inconsistencias.Count == 0) return;

        var printWarnings = response!.EstadoValidar.ListaInconsistencias
            .Where(IsPrintWarning)
            .ToList();

        foreach (var warning in printWarnings)
        {
            response.EstadoValidar.ListaInconsistencias.Remove(warning);
        }
    }

    /// <summary>
    /// An entry counts as a print warning if it matches either print error by code or by exact
    /// ordinal description, so entries missing a code are still found.
    /// </summary>
    private static bool IsPrintWarning(InfoEstado item)
    {
        return item.ErrorCode == Errors.PARQUEADERO_ImpresionFallida.ErrorCode
            || item.ErrorCode == Errors.PARQUEADERO_CodigoBarrasNoImpreso.ErrorCode
            || string.Equals(item.Descripcion, Errors.PARQUEADERO_ImpresionFallida.Descripcion, StringComparison.Ordinal)
            || string.Equals(item.Descripcion, Errors.PARQUEADERO_CodigoBarrasNoImpreso.Descripcion, StringComparison.Ordinal);
    }
}
