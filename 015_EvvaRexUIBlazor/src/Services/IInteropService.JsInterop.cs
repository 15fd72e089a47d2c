/*
 * Declares the browser-side calls the UI relies on: an online check, camera listing, preview and
 * photo capture against a video element, and printing either as HTML or through an H10 print
 * agent.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using EvvaRex.UI.Blazor.Models;

namespace EvvaRex.UI.Blazor.Services;

public interface IInteropService
{
    Task<bool> IsOnlineAsync();
    Task<bool> PrefersNativeCameraCaptureAsync();
    Task<bool> PrintParkingReceiptHtmlAsync(string html);
    Task<bool> IsH10PrintAgentAvailableAsync();
    Task<H10TerminalConfigInteropResult> GetH10TerminalConfigAsync();
    /// <summary>
    /// Entry tickets take plate, entry and company as plain strings plus a job id, while
    /// PrintH10EscPosBase64Async takes ESC/POS bytes already encoded as Base64.
    /// </summary>
    Task<H10PrintInteropResult> PrintH10EntryTicketAsync(string jobId, string plate, string entrada, string empresa);
    Task<H10PrintInteropResult> PrintH10BarcodeAsync(string barcode);
    Task<H10PrintInteropResult> PrintH10EscPosBase64Async(string escPosBase64, string jobId);
    Task<string> TestH10AgentPrintHelloAsync();
    Task<IReadOnlyList<string>> GetAvailableCamerasAsync();
    Task<string> GetDefaultCameraLabelAsync();
    Task SetDefaultCameraLabelAsync(string label);
    /// <summary>
    /// Preview and capture both take an ElementReference to a video element, which Blazor only
    /// populates after the component has rendered.
    /// </summary>
    Task<bool> StartCameraPreviewAsync(ElementReference videoElement, string cameraLabel);
    Task StopCameraPreviewAsync();
    Task<PhotoCaptureInteropResult> CapturePhotoPayloadAsync(ElementReference videoElement);
}
