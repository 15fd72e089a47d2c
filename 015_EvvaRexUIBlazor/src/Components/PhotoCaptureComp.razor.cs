/*
 * Lets the user get a photo either from a live camera preview run through JS interop or by picking
 * an image file, and passes the result to the parent through OnPhotoCaptured. The first tap lists
 * the cameras once, then restores a saved default camera label or asks the user to choose one, and
 * only then starts the preview in the video element. A capture or a file read stops the preview
 * before the callback is raised. The busy and busyMessage fields are shared by every async action
 * and, together with IsSaving, stop a new action from starting while one runs. A non-empty
 * PreviewDataUrl from the parent, or disposal, stops the camera.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using EvvaRex.UI.Blazor.Models;
using EvvaRex.UI.Blazor.Services;

namespace EvvaRex.UI.Blazor.Components;

public partial class PhotoCaptureComp : ComponentBase, IAsyncDisposable
{
    /// <summary>
    /// 5 * 1024 * 1024 = 5,242,880 bytes. It is both the size above which a picked file is ignored
    /// and the cap passed to OpenReadStream.
    /// </summary>
    private const int MaxPhotoBytes = 5 * 1024 * 1024;

    private ElementReference videoRef;
    private string? busyMessage;
    private string? selectedCameraLabel;
    private bool busy;
    private bool cameraActive;
    private bool showCameraPicker;
    private bool showPreviewRetry;
    private bool camerasInitialized;
    /// <summary>
    /// Stays null until the first render's interop query finishes. The HasValue check makes sure
    /// the query runs only once.
    /// </summary>
    private bool? useNativeCapture;
    private List<string> availableCameras = [];

    [Inject] private IInteropService InteropService { get; set; } = default!;

    [Parameter] public string? PreviewDataUrl { get; set; }
    [Parameter] public EventCallback<string?> PreviewDataUrlChanged { get; set; }
    [Parameter] public bool IsSaving { get; set; }
    [Parameter] public EventCallback<PhotoCaptureResult?> OnPhotoCaptured { get; set; }
    [Parameter] public EventCallback OnRetakeRequested { get; set; }
    [Parameter] public string HintCapture { get; set; } = "Alinee el sujeto dentro del marco";
    [Parameter] public string HintSaved { get; set; } = "Toque la foto para tomar otra";

    private bool HasPreview => !string.IsNullOrWhiteSpace(PreviewDataUrl);
    private bool ShowBusy => busy || IsSaving;
    private string BusyText => IsSaving ? "Guardando foto..." : busyMessage ?? "Procesando...";

    protected override void OnParametersSet()
    {
        // The task is discarded, so the camera is stopped in the background. StopCameraAsync
        // swallows interop errors, so nothing escapes from the discarded task.
        if (HasPreview)
            _ = StopCameraAsync();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender || useNativeCapture.HasValue)
            return;

        // Queried after the first render rather than during initialization. The re-render that
        // follows lets the markup switch between native capture and the live preview.
        useNativeCapture = await InteropService.PrefersNativeCameraCaptureAsync();
        await InvokeAsync(StateHasChanged);
    }

    private async Task OnTakePhotoTapAsync()
    {
        if (ShowBusy) return;

        // InitializeCamerasAsync sets camerasInitialized first, so the camera list is fetched once
        // even if fetching it throws. Later taps skip straight to the picker check.
        if (!camerasInitialized)
        {
            busy = true;
            busyMessage = "Preparando cámara...";
            await InvokeAsync(StateHasChanged);
            try
            {
                await InitializeCamerasAsync();
            }
            finally
            {
                busy = false;
                busyMessage = null;
            }
        }

        // When several cameras exist and no saved default matches, the picker is shown instead of
        // the preview. The preview then starts from ConfirmCameraAsync.
        if (showCameraPicker)
        {
            await InvokeAsync(StateHasChanged);
            return;
        }

        await BeginPreviewAsync();
    }

    private async Task InitializeCamerasAsync()
    {
        camerasInitialized = true;
        try
        {
            var cameras = await InteropService.GetAvailableCamerasAsync();
            availableCameras = cameras.ToList();

            if (availableCameras.Count == 0)
            {
                selectedCameraLabel = null;
                return;
            }

            var saved = await InteropService.GetDefaultCameraLabelAsync();
            // Examples: one camera "A" with no saved label selects "A" and saves it. Cameras "A",
            // "B" with saved "B" selects "B" with no picker. Saved "Z" that is not in the list
            // preselects "A" and shows the picker.
            if (availableCameras.Count == 1)
            {
                selectedCameraLabel = availableCameras[0];
                if (string.IsNullOrWhiteSpace(saved))
                    await InteropService.SetDefaultCameraLabelAsync(selectedCameraLabel);
                return;
            }

            if (!string.IsNullOrWhiteSpace(saved) && availableCameras.Contains(saved))
            {
                selectedCameraLabel = saved;
                return;
            }

            selectedCameraLabel = availableCameras[0];
            showCameraPicker = true;
        }
        catch
        {
            // Any interop failure turns into the retry prompt rather than propagating to the tap
            // handler.
            cameraActive = false;
            showCameraPicker = false;
            showPreviewRetry = true;
        }
        finally
        {
            await InvokeAsync(StateHasChanged);
        }
    }

    private async Task ConfirmCameraAsync()
    {
        if (string.IsNullOrWhiteSpace(selectedCameraLabel)) return;
        await InteropService.SetDefaultCameraLabelAsync(selectedCameraLabel);
        showCameraPicker = false;
        await BeginPreviewAsync();
    }

    private async Task BeginPreviewAsync()
    {
        // Only busy is checked here. OnTakePhotoTapAsync has already cleared busy in its finally
        // block before calling this.
        if (busy) return;

        busy = true;
        busyMessage = "Abriendo cámara...";
        showPreviewRetry = false;
        try
        {
            await StartCameraAsync(selectedCameraLabel);
            // StartCameraAsync swallows errors and leaves cameraActive false, so a failed start
            // shows the retry prompt.
            showPreviewRetry = !cameraActive;
        }
        finally
        {
            busy = false;
            busyMessage = null;
            await InvokeAsync(StateHasChanged);
        }
    }

    private async Task OnCameraChangedAsync(string? label)
    {
        // The ordinal comparison means re-selecting the current camera does not restart the
        // preview.
        if (string.IsNullOrWhiteSpace(label) || string.Equals(label, selectedCameraLabel, StringComparison.Ordinal))
            return;

        selectedCameraLabel = label;
        await InteropService.SetDefaultCameraLabelAsync(label);
        await StopCameraAsync();
        await BeginPreviewAsync();
    }

    private async Task StartCameraAsync(string? cameraLabel)
    {
        try
        {
            cameraActive = await InteropService.StartCameraPreviewAsync(videoRef, cameraLabel);
        }
        catch
        {
            cameraActive = false;
        }
    }

    private async Task StopCameraAsync()
    {
        try
        {
            await InteropService.StopCameraPreviewAsync();
        }
        catch
        {
            // ignore
        }

        // Cleared even when the stop call threw.
        cameraActive = false;
    }

    private async Task CapturePhotoAsync()
    {
        if (ShowBusy) return;

        busy = true;
        busyMessage = "Capturando...";
        await InvokeAsync(StateHasChanged);
        try
        {
            var payload = await InteropService.CapturePhotoPayloadAsync(videoRef);
            // With no data, this returns while the preview keeps running. The finally block still
            // clears the busy state.
            if (payload?.Base64 is null) return;

            await StopCameraAsync();
            showPreviewRetry = false;
            await OnPhotoCaptured.InvokeAsync(new PhotoCaptureResult
            {
                Base64 = payload.Base64,
                PreviewDataUrl = payload.PreviewDataUrl
            });
        }
        finally
        {
            busy = false;
            busyMessage = null;
            await InvokeAsync(StateHasChanged);
        }
    }

    private async Task OnCaptureFileAsync(InputFileChangeEventArgs e)
    {
        var file = e.File;
        // A missing or oversized file returns before any busy state is set.
        if (file is null || file.Size > MaxPhotoBytes) return;

        busy = true;
        busyMessage = "Leyendo imagen...";
        await InvokeAsync(StateHasChanged);
        try
        {
            await using var stream = file.OpenReadStream(MaxPhotoBytes);
            using var ms = new MemoryStream();
            await stream.CopyToAsync(ms);
            // The whole file is buffered in memory. The preview is always labeled image/jpeg,
            // whatever the file's real type.
            var base64 = Convert.ToBase64String(ms.ToArray());

            await StopCameraAsync();
            await OnPhotoCaptured.InvokeAsync(new PhotoCaptureResult
            {
                Base64 = base64,
                PreviewDataUrl = $"data:image/jpeg;base64,{base64}"
            });
        }
        finally
        {
            busy = false;
            busyMessage = null;
            await InvokeAsync(StateHasChanged);
        }
    }

    private async Task RetakeAsync()
    {
        // camerasInitialized stays true, so the next tap reuses the earlier camera list and
        // selection.
        showCameraPicker = false;
        showPreviewRetry = false;
        await StopCameraAsync();
        await OnRetakeRequested.InvokeAsync();
    }

    public async ValueTask DisposeAsync()
    {
        // Stops the preview when the component is removed, so the camera is not left open.
        await StopCameraAsync();
    }
}
