using EvvaRex.Modelos.Shared.Printing;

namespace EvvaRex.UI.Blazor.Models;

/// <summary>
/// Datos para reimpresión F9 del último ingreso registrado (mismo ESC que al confirmar).
/// </summary>
public sealed class ParkingLastCheckInPrintSnapshot
{
    /// <summary>
    /// Required, so a snapshot can't be built without the document to reprint.
    /// </summary>
    public required string StrIdDocumento { get; init; }

    public string? StrPlaca { get; init; }

    public string? PrintEscPosBase64 { get; init; }

    public string? PrintBarcodeEscPosBase64 { get; init; }

    public string? PrintBarcodeScanValue { get; init; }

    /// <summary>
    /// Defaults to an empty list so printing code never sees null rows.
    /// </summary>
    public IReadOnlyList<PrintingRow> PrintRows { get; init; } = Array.Empty<PrintingRow>();
}
