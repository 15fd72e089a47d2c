using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace EvvaRex.UI.Blazor.Models;

/// <summary>
/// Respuesta JSON del panel interop de cámaras (Windows C++ y H10).
/// </summary>
public sealed class PhotoCaptureInteropResult
{
    /// <summary>
    /// Raw image bytes as Base64 for upload; PreviewDataUrl is for display only.
    /// </summary>
    public string? Base64 { get; set; }

    public string? PreviewDataUrl { get; set; }
}

/// <summary>
/// Resultado utilizable de captura de foto.
/// </summary>
public sealed class PhotoCaptureResult
{
    public string? PreviewDataUrl { get; set; }
    public string? Base64 { get; set; }
}
