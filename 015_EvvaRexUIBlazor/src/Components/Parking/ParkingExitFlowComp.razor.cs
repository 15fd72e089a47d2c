/*
 * Runs the parking exit screen. The operator finds an open parking session by plate or by scanned
 * ticket and can attach an exit photo. A session that needs operator payment is charged, and the
 * returned POS invoice is printed; any other session is validated for exit. All actions share the
 * mutable `draft` state and one `lastResponse`, which gathers errors and print warnings for
 * display. Each server action first checks connectivity, then sets busy flags and the layout busy
 * indicator, and clears them in `finally` with a re-render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using EvvaRex.Modelos.Shared.AppServices;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Contracts;
using EvvaRex.Modelos.Shared.Parking;
using EvvaRex.UI.Blazor.Models;
using EvvaRex.UI.Blazor.Services;
using Radzen;
using Radzen.Blazor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.UI.Blazor.Components.Parking
{
    public partial class ParkingExitFlowComp : ComponentBase
    {
        [Inject]
        private VldHelperService VldHelperService { get; set; } = null!;

        [Inject]
        private LayoutService LayoutService { get; set; } = null!;

        [Inject]
        private NavigationManager NavigationManager { get; set; } = null!;

        [Inject]
        private IInteropService InteropService { get; set; } = null!;

        [Inject]
        private IParkingPrintService ParkingPrintService { get; set; } = null!;

        [Inject]
        private IParkingService ParkingService { get; set; } = null!;

        [Parameter]
        public string? InitialPlate { get; set; }

        /// <summary>
        /// Si true y hay <see cref="InitialPlate"/>, consulta la sesión al iniciar (entrada desde lista POS).
        /// </summary>
        [Parameter]
        public bool AutoLookupFromList { get; set; }

        /// <summary>
        /// Runs the POS-list handoff lookup only on the first render, only when enabled and only
        /// with a non-blank `InitialPlate`. The flag is set before awaiting, so the lookup is tried
        /// at most once. The plate is trimmed and upper-cased, and a failed lookup raises a toast.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (!firstRender || !AutoLookupFromList || listHandoffLookupAttempted)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(InitialPlate))
            {
                return;
            }

            listHandoffLookupAttempted = true;
            draft.Plate = InitialPlate.Trim().ToUpperInvariant();
            await LookupSessionAsync(toastOnLookupFailure: true);
        }

        /// <summary>
        /// Holds all editable screen state. The instance is never replaced, only mutated, so markup
        /// bindings always point at the same object.
        /// </summary>
        private readonly ParkingExitUiState draft = new();
        private RadzenTextBox? ticketScanBox;

        /// <summary>
        /// Stays null until the first action runs, which is why the print helpers use `??=`. Most
        /// actions replace it at their start so earlier messages disappear.
        /// </summary>
        private AppServicesResponse lastResponse = null!;
        /// <summary>
        /// Keeps the last invoice's print data so it can be reprinted. It is reset whenever a new
        /// payment starts.
        /// </summary>
        private ParkingLastExitInvoicePrintSnapshot? lastInvoicePrintSnapshot;
        private bool busy;
        private bool printBusy;
        private bool photoSaving;
        private bool listHandoffLookupAttempted;

        /// <summary>
        /// True when either the ticket box or the plate holds non-blank text.
        /// </summary>
        private bool CanLookup =>
            !string.IsNullOrWhiteSpace((draft.TicketScan ?? string.Empty).Trim())
            || !string.IsNullOrWhiteSpace((draft.Plate ?? string.Empty).Trim());

        /// <summary>
        /// The nullable comparison makes this false when there is no session.
        /// </summary>
        private bool RequiresOperatorPayment => draft.Session?.BitRequiereCobroOperador == true;

        /// <summary>
        /// Payment requires all of the following: no action or print in progress, a session that
        /// needs operator payment, a chosen payment method (id 0 means none) and a positive charge.
        /// A preview with `MontoCargo` 0 keeps the button disabled.
        /// </summary>
        private bool CanSendPayment =>
            !busy
            && !printBusy
            && RequiresOperatorPayment
            && draft.SelectedMedioPagoId > 0
            && draft.CargoPreview is { } cargo
            && cargo.MontoCargo > 0;

        /// <summary>
        /// Exit validation and payment exclude each other through `RequiresOperatorPayment`.
        /// Validation also needs a session that is not already closed.
        /// </summary>
        private bool CanValidateExit =>
            !busy
            && !printBusy
            && draft.Session is not null
            && !RequiresOperatorPayment
            && draft.Session.BitSesionCerrada == false;

        /// <summary>
        /// The box is emptied and re-rendered before focusing so the cleared value is visible.
        /// Focus is skipped if the component reference has not been captured yet.
        /// </summary>
        private async Task FocusTicketScanAsync()
        {
            draft.TicketScan = string.Empty;
            await InvokeAsync(StateHasChanged);
            if (ticketScanBox is not null)
            {
                await ticketScanBox.FocusAsync();
            }
        }

        /// <summary>
        /// Enter (any case) starts a search only if there is input and no lookup is already
        /// running.
        /// </summary>
        private async Task OnTicketScanKeyDownAsync(KeyboardEventArgs args)
        {
            if (string.Equals(args.Key, "Enter", StringComparison.OrdinalIgnoreCase) && CanLookup && !busy)
            {
                await SearchSessionAsync();
            }
        }

        /// <summary>
        /// A manual search raises no toasts; failures appear only through `lastResponse`.
        /// </summary>
        private async Task SearchSessionAsync()
        {
            await LookupSessionAsync(toastOnLookupFailure: false);
        }

        /// <summary>
        /// Empty captures are ignored. The preview shows at once, but the file id is kept only if
        /// the server stores the photo. The check-in photo service is reused, with exit labels.
        /// </summary>
        private async Task OnExitPhotoCapturedAsync(PhotoCaptureResult capture)
        {
            if (string.IsNullOrWhiteSpace(capture.Base64))
            {
                return;
            }

            draft.PhotoPreviewDataUrl = capture.PreviewDataUrl;
            photoSaving = true;
            lastResponse = new AppServicesResponse();

            try
            {
                ParkingSaveCheckInPhotoInput input = new()
                {
                    Base64File = capture.Base64,
                    StrNombre = "Parqueadero salida",
                    StrDescripcion = "Evidencia fotográfica salida parqueadero"
                };

                AppServicesResponse<ParkingSaveCheckInPhotoResult> response =
                    await ParkingService.SaveCheckInPhotoAsync(input);
                lastResponse = response;

                // On any failure, the preview and the file id are both dropped, so a photo that
                // was never stored is neither shown nor sent.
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
                await InvokeAsync(StateHasChanged);
            }
        }

        /// <summary>
        /// Forgets the photo so a new capture can replace it.
        /// </summary>
        private Task OnExitPhotoRetakeAsync()
        {
            draft.PhotoPreviewDataUrl = null;
            draft.StrIdArchivoFoto = null;
            return InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// The response is reset and the previous session cleared before the online check, so a
        /// failed or offline lookup never leaves a stale session on screen.
        /// </summary>
        private async Task LookupSessionAsync(bool toastOnLookupFailure)
        {
            lastResponse = new AppServicesResponse();
            ClearResolvedSession();

            if (!await EnsureOnlineAsync(lastResponse))
            {
                return;
            }

            LayoutService.Bussy("Buscando sesión...");
            busy = true;
            try
            {
                AppServicesResponse<ParkingOpenSessionInfo> response;
                string plate = (draft.Plate ?? string.Empty).Trim().ToUpperInvariant();
                string ticketScan = (draft.TicketScan ?? string.Empty).Trim();

                // Plate takes priority over the ticket: if both are filled, only the plate is
                // searched.
                if (!string.IsNullOrWhiteSpace(plate))
                {
                    response = await ParkingService.GetOpenPedidoByPlateAsync(plate);
                }
                else if (!string.IsNullOrWhiteSpace(ticketScan))
                {
                    response = await ParkingService.GetOpenPedidoByStrIdDocumentoAsync(ticketScan);
                }
                else
                {
                    // The `finally` block still runs on this early return, so the busy state is
                    // undone.
                    lastResponse.HandleError(true, Errors.PARQUEADERO_PlacaRequerida);
                    return;
                }

                // Copies the service's validation messages into the screen response.
                lastResponse.EstadoValidar.JoinSimple(response);
                if (!response.IsValid)
                {
                    if (toastOnLookupFailure)
                    {
                        VldHelperService.NotificarError(lastResponse);
                    }

                    return;
                }

                draft.Session = response.Data;
                // A valid response with no data is still treated as session not found.
                lastResponse.HandleError(
                    draft.Session is null,
                    Errors.PARQUEADERO_PedidoAbiertoNoEncontrado);

                if (!lastResponse.IsValid)
                {
                    if (toastOnLookupFailure)
                    {
                        // Here the toast shows only the not-found error, not the whole response.
                        VldHelperService.NotificarError(Errors.PARQUEADERO_PedidoAbiertoNoEncontrado);
                    }

                    return;
                }

                ApplySessionCheckoutState();
            }
            finally
            {
                busy = false;
                LayoutService.NotBussy();
                await InvokeAsync(StateHasChanged);
            }
        }

        /// <summary>
        /// Resets only the fields that depend on a session. Plate, ticket, photo and
        /// `ExitCompleted` are left as they are.
        /// </summary>
        private void ClearResolvedSession()
        {
            draft.Session = null;
            draft.CargoPreview = null;
            draft.SelectedMedioPagoId = 0;
            draft.PaymentAmount = 0;
            draft.LinkedDocumentScan = null;
            draft.FreeExitOnLookup = false;
        }

        /// <summary>
        /// Pre-fills the payment with the full charge (0 when there is none) and picks a default
        /// payment method.
        /// </summary>
        private void ApplySessionCheckoutState()
        {
            draft.CargoPreview = draft.Session?.Cargo;
            draft.PaymentAmount = draft.CargoPreview?.MontoCargo ?? 0;
            draft.SelectedMedioPagoId = DefaultMedioPagoId(draft.Session?.MediosPago);
        }

        /// <summary>
        /// Picks the first cash option, otherwise the first one listed. Example: [card id 3, cash
        /// id 5] gives 5; [card id 3] gives 3. An empty or null list gives 0, which keeps payment
        /// disabled.
        /// </summary>
        private static int DefaultMedioPagoId(IReadOnlyList<ParkingMedioPagoOption>? medios)
        {
            if (medios is null || medios.Count == 0)
            {
                return 0;
            }

            return medios.FirstOrDefault(m => m.BitEfectivo)?.IntIdmedioPago ?? medios[0].IntIdmedioPago;
        }

        /// <summary>
        /// Does nothing without a session document. The payment is sent as confirmed, with the
        /// selected method and the amount shown.
        /// </summary>
        private async Task CollectAndInvoiceAsync()
        {
            string? documentId = draft.Session?.StrIdDocumento;
            if (documentId is null)
            {
                return;
            }

            lastResponse = new AppServicesResponse();

            if (!await EnsureOnlineAsync(lastResponse))
            {
                return;
            }

            // La factura POS solo aplica en salida; se limpia al iniciar el cobro.
            lastInvoicePrintSnapshot = null;

            LayoutService.Bussy("Registrando cobro...");
            busy = true;
            try
            {
                AppServicesResponse<ParkingCollectPaymentResult> paymentResponse =
                    await ParkingService.CollectPaymentAsync(
                        documentId.Trim(),
                        bitConfirmarCobro: true,
                        intIdMedioPago: draft.SelectedMedioPagoId,
                        numValor: draft.PaymentAmount);

                lastResponse = paymentResponse;
                // On failure the response stays in `lastResponse` for display, and `finally`
                // clears the busy state.
                if (!paymentResponse.IsValid)
                {
                    return;
                }

                List<EvvaRex.Modelos.Shared.Printing.PrintingRow>? printRows = paymentResponse.Data?.PrintRows;
                // Printing happens only when the server returned both print rows and an invoice
                // id. The snapshot is stored first so it can be reprinted even if this print
                // fails.
                if (printRows?.Count > 0
                    && !string.IsNullOrWhiteSpace(paymentResponse.Data!.StrIdDocumentoFactura))
                {
                    lastInvoicePrintSnapshot = new ParkingLastExitInvoicePrintSnapshot
                    {
                        StrIdDocumentoFactura = paymentResponse.Data.StrIdDocumentoFactura.Trim(),
                        PrintRows = paymentResponse.Data.PrintRows,
                        PrintEscPosBase64 = paymentResponse.Data.PrintEscPosBase64
                    };

                    // While printing, `printBusy` replaces `busy`, so both action buttons stay
                    // disabled. The layout indicator stays up until `finally`.
                    busy = false;
                    printBusy = true;
                    try
                    {
                        await RunInvoicePrintAsync(lastInvoicePrintSnapshot);
                    }
                    finally
                    {
                        printBusy = false;
                    }
                }

                // Only a session the server reports as closed ends the flow. Otherwise the session
                // stays loaded.
                if (paymentResponse.Data?.BitSesionCerrada == true)
                {
                    draft.ExitCompleted = true;
                    draft.FreeExitOnLookup = false;
                    draft.Session = null;
                }
            }
            finally
            {
                busy = false;
                // The re-render and the hiding of the layout indicator run together on the
                // renderer's context.
                await InvokeAsync(() =>
                {
                    StateHasChanged();
                    LayoutService.NotBussy();
                });
            }
        }

        private async Task ValidateExitAsync()
        {
            string? documentId = draft.Session?.StrIdDocumento;
            if (documentId is null)
            {
                return;
            }

            lastResponse = new AppServicesResponse();

            if (!await EnsureOnlineAsync(lastResponse))
            {
                return;
            }

            LayoutService.Bussy("Validando salida...");
            busy = true;
            try
            {
                // The typed plate, upper-cased, is preferred; otherwise the session's plate is
                // trimmed and used as stored.
                string? plate = string.IsNullOrWhiteSpace(draft.Plate)
                    ? draft.Session!.StrPlaca?.Trim()
                    : draft.Plate.Trim().ToUpperInvariant();

                ParkingValidateExitParms input = new()
                {
                    StrIdDocumento = documentId.Trim(),
                    StrPlaca = plate,
                    StrIdDocumentoEscaneado = string.IsNullOrWhiteSpace(draft.LinkedDocumentScan)
                        ? null
                        : draft.LinkedDocumentScan.Trim()
                };

                AppServicesResponse<ParkingValidateExitResult> response =
                    await ParkingService.ValidateExitAsync(input);

                lastResponse = response;
                if (response.IsValid)
                {
                    // Whether the exit was free is read before the session is cleared, since the
                    // flag lives on the session.
                    draft.ExitCompleted = true;
                    draft.FreeExitOnLookup = draft.Session?.BitSalidaGratuita == true;
                    draft.Session = null;
                    return;
                }

                // On a rejected exit, a charge computed by the server replaces the preview. The
                // session, and so which action is enabled, does not change.
                if (response.Data?.Cargo is not null)
                {
                    draft.CargoPreview = response.Data.Cargo;
                }
            }
            finally
            {
                busy = false;
                await InvokeAsync(() =>
                {
                    StateHasChanged();
                    LayoutService.NotBussy();
                });
            }
        }

        /// <summary>
        /// Old print warnings are removed first, so a successful reprint leaves none and a failed
        /// one shows only its own.
        /// </summary>
        private async Task ReprintLastInvoiceAsync()
        {
            if (lastInvoicePrintSnapshot is null)
            {
                return;
            }

            printBusy = true;
            try
            {
                lastResponse ??= new AppServicesResponse();
                RemovePrintWarnings(lastResponse);
                await RunInvoicePrintAsync(lastInvoicePrintSnapshot);
            }
            finally
            {
                printBusy = false;
                await InvokeAsync(StateHasChanged);
            }
        }

        /// <summary>
        /// Sends the invoice rows through the ticket print service. `PrintRows` is non-null because
        /// snapshots are built only when rows exist. A true result removes print warnings, a false
        /// result merges the printer's messages, and an exception adds a print-failed warning
        /// rather than an error.
        /// </summary>
        private async Task RunInvoicePrintAsync(ParkingLastExitInvoicePrintSnapshot snapshot)
        {
            try
            {
                AppServicesResponse<bool> printResult =
                    await ParkingPrintService.PrintEntryTicketAsync(
                        snapshot.PrintRows!,
                        snapshot.StrIdDocumentoFactura,
                        snapshot.PrintEscPosBase64);

                if (printResult.Data)
                {
                    if (lastResponse is not null)
                    {
                        RemovePrintWarnings(lastResponse);
                    }
                }
                else
                {
                    MergePrintResponse(printResult);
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
        /// Merges only when the other response carries errors or warnings, so an empty result adds
        /// nothing.
        /// </summary>
        private void MergePrintResponse(AppServicesResponse? other)
        {
            if (other is null)
            {
                return;
            }

            if (!other.EstadoValidar.TieneInconsistencias
                && !other.EstadoValidar.TieneAdvertencias)
            {
                return;
            }

            lastResponse ??= new AppServicesResponse();
            lastResponse.EstadoValidar.JoinSimple(other);
        }

        /// <summary>
        /// The matching items are copied with `ToList` before removal so the collection is not
        /// changed while it is being enumerated.
        /// </summary>
        private static void RemovePrintWarnings(AppServicesResponse response)
        {
            AsyncObservableCollection<InfoEstado>? items = response?.EstadoValidar?.ListaInconsistencias;
            if (items is null || items.Count == 0)
            {
                return;
            }

            foreach (InfoEstado item in items.Where(IsPrintWarning).ToList())
            {
                items.Remove(item);
            }
        }

        /// <summary>
        /// Matches the failed-print and barcode-not-printed messages by error code or by exact
        /// description, so copies that carry only one of them are caught too.
        /// </summary>
        private static bool IsPrintWarning(InfoEstado item)
        {
            return item.ErrorCode == Errors.PARQUEADERO_ImpresionFallida.ErrorCode
                || item.ErrorCode == Errors.PARQUEADERO_CodigoBarrasNoImpreso.ErrorCode
                || string.Equals(
                    item.Descripcion,
                    Errors.PARQUEADERO_ImpresionFallida.Descripcion,
                    StringComparison.Ordinal)
                || string.Equals(
                    item.Descripcion,
                    Errors.PARQUEADERO_CodigoBarrasNoImpreso.Descripcion,
                    StringComparison.Ordinal);
        }

        /// <summary>
        /// Drops the session state and navigates back to the parking hub.
        /// </summary>
        private Task CancelCheckoutAsync()
        {
            ClearResolvedSession();
            ReturnToHub();
            return Task.CompletedTask;
        }

        private void ReturnToHub()
        {
            NavigationManager.NavigateTo("/parking");
        }

        /// <summary>
        /// Writes a server-unavailable error into the given response when the check reports offline
        /// or throws. The result is `response.IsValid`, so earlier errors in that response would
        /// also make it return false. Callers pass a freshly created response.
        /// </summary>
        private async Task<bool> EnsureOnlineAsync(AppServicesResponse response)
        {
            try
            {
                bool isOnline = await InteropService.IsOnlineAsync();
                response.HandleError(!isOnline, Errors.PARQUEADERO_ServidorNoDisponible);
                return response.IsValid;
            }
            catch
            {
                response.HandleError(true, Errors.PARQUEADERO_ServidorNoDisponible);
                return false;
            }
        }
    }
}
