/*
 * Implements IInteropService by calling global JavaScript functions through IJSRuntime, with each
 * method mapping to one function name and its arguments. All calls go through the private
 * InvokeAsync and InvokeVoidAsync helpers. These turn a JSException into a default result, so
 * callers see false, null or no effect instead of an exception when the script fails.
 */
using Microsoft.JSInterop;
using EvvaRex.UI.Blazor.Models;

namespace EvvaRex.UI.Blazor.Services
{
    public class InteropService : IInteropService
    {
        private readonly IJSRuntime _jsRuntime;

        public InteropService(IJSRuntime jsRuntime)
        {
            _jsRuntime = jsRuntime;
        }

        public Task<bool> IsOnlineAsync()
        {
            return InvokeAsync<bool>("evvaRexetwork.isOnline");
        }

        public Task<bool> PrefersNativeCameraCaptureAsync()
        {
            return InvokeAsync<bool>("lanretixCamera.prefersNativeCapture");
        }

        public Task<bool> PrintParkingReceiptHtmlAsync(string html)
        {
            return InvokeAsync<bool>("lanretixParkingPrint.printHtml", html);
        }

        public Task<bool> IsH10PrintAgentAvailableAsync()
        {
            return InvokeAsync<bool>("lanretixH10Print.isAvailable");
        }

        public Task<H10TerminalConfigInteropResult> GetH10TerminalConfigAsync()
        {
            return InvokeAsync<H10TerminalConfigInteropResult>("lanretixH10Print.getTerminalConfig");
        }

        public Task<H10PrintInteropResult> PrintH10EntryTicketAsync(
            string jobId, string plate, string entrada, string empresa)
        {
            // Null text fields are sent as empty strings; jobId is passed unchanged.
            return InvokeAsync<H10PrintInteropResult>(
                "lanretixH10Print.printEntryTicket",
                jobId,
                plate ?? string.Empty,
                entrada ?? string.Empty,
                empresa ?? string.Empty);
        }

        public Task<H10PrintInteropResult> PrintH10BarcodeAsync(string barcode)
        {
            return InvokeAsync<H10PrintInteropResult>("lanretixH10Print.printBarcode", barcode);
        }

        public Task<H10PrintInteropResult> PrintH10EscPosBase64Async(string escPosBase64, string jobId)
        {
            return InvokeAsync<H10PrintInteropResult>("lanretixH10Print.printEscPosBase64", escPosBase64, jobId);
        }

        public Task<string> TestH10AgentPrintHelloAsync()
        {
            return InvokeAsync<string>("lanretixH10Print.testPrintHello");
        }

        public async Task<IReadOnlyList<string>> GetAvailableCamerasAsync()
        {
            var cameras = await InvokeAsync<string[]>("lanretixCamera.getAvailableCameras");
            // A null result, including the default returned after a JavaScript error, becomes an
            // empty array so callers can enumerate it without a check.
            return cameras ?? Array.Empty<string>();
        }

        public Task<string> GetDefaultCameraLabelAsync()
        {
            return InvokeAsync<string>("lanretixCamera.getDefaultCameraLabel");
        }

        public Task SetDefaultCameraLabelAsync(string label)
        {
            return InvokeVoidAsync("lanretixCamera.setDefaultCameraLabel", label);
        }

        public Task<bool> StartCameraPreviewAsync(Microsoft.AspNetCore.Components.ElementReference videoElement, string cameraLabel)
        {
            // The ElementReference reaches JavaScript as the video element itself.
            return InvokeAsync<bool>(
                "lanretixCamera.startPreview",
                videoElement,
                cameraLabel);
        }

        public Task StopCameraPreviewAsync()
        {
            return InvokeVoidAsync("lanretixCamera.stopPreview");
        }

        public Task<PhotoCaptureInteropResult> CapturePhotoPayloadAsync(Microsoft.AspNetCore.Components.ElementReference videoElement)
        {
            return InvokeAsync<PhotoCaptureInteropResult>(
                "lanretixCamera.captureJpegPayload",
                videoElement);
        }

        /// <summary>
        /// Only JSException is caught and returns default(T): false for bool, null for strings and
        /// result objects. Other exception types, such as a canceled call, reach the caller.
        /// </summary>
        private async Task<T> InvokeAsync<T>(string identifier, params object[] args)
        {
            try
            {
                return await _jsRuntime.InvokeAsync<T>(identifier, args);
            }
            catch (JSException)
            {
                return default;
            }
        }

        private async Task InvokeVoidAsync(string identifier, params object[] args)
        {
            try
            {
                // Errors raised by the script are ignored, so the caller cannot tell whether the
                // call took effect.
                await _jsRuntime.InvokeVoidAsync(identifier, args);
            }
            catch (JSException)
            {
            }
        }
    }
}
