namespace EvvaRex.UI.Blazor.Models;

/// <summary>
/// Estado del flujo de ingreso.<br/>
/// <c>Id</c> en VB se usa como placa/rodado; el cajero puede tipear o usar cámara (Windows/H10/móvil).<br/>
/// Registrar/Cobrar (F14), confirmar impresión (YN), foto obligatoria al escanear QR/barras.
/// </summary>
public sealed class ParkingCheckInUiState
{
    /// <summary>
    /// Holds whatever the cashier typed or the camera read as the vehicle identifier.
    /// </summary>
    public string? Plate { get; set; }

    public string? StrIdArchivoFoto { get; set; }

    /// <summary>
    /// Data URL kept only for on-screen preview; StrIdArchivoFoto is the stored file.
    /// </summary>
    public string? PhotoPreviewDataUrl { get; set; }
}
