/*
 * Declares the browser operations the UI reaches through JavaScript: connectivity check, HTML
 * receipt printing, H10 print agent queries and jobs, and camera selection, preview and photo
 * capture. InteropService implements it by calling named JavaScript functions, turning a
 * JavaScript error into a default result.
 */
using Microsoft.AspNetCore.Components;
using EvvaRex.UI.Blazor.Models;

namespace EvvaRex.UI.Blazor.Services
{
    public interface IInteropService
    {
        Task<bool> IsOnlineAsync();

        Task<bool> PrefersNativeCameraCaptureAsync();

        Task<bool> PrintParkingReceiptHtmlAsync(string html);

        Task<bool> IsH10PrintAgentAvailableAsync();

        Task<H10TerminalConfigInteropResult> GetH10TerminalConfigAsync();

        Task<H10PrintInteropResult> PrintH10EntryTicketAsync(string jobId, string plate, string entrada, string empresa);

        Task<H10PrintInteropResult> PrintH10BarcodeAsync(string barcode);

        Task<H10PrintInteropResult> PrintH10EscPosBase64Async(string escPosBase64, string jobId);

        Task<string> TestH10AgentPrintHelloAsync();

        Task<IReadOnlyList<string>> GetAvailableCamerasAsync();

        Task<string> GetDefaultCameraLabelAsync();

        Task SetDefaultCameraLabelAsync(string label);

        Task<bool> StartCameraPreviewAsync(ElementReference videoElement, string cameraLabel);

        Task StopCameraPreviewAsync();

        Task<PhotoCaptureInteropResult> CapturePhotoPayloadAsync(ElementReference videoElement);
    }
}
