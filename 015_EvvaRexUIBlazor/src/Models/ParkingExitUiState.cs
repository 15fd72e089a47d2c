using EvvaRex.Modelos.Shared.Parking;

namespace EvvaRex.UI.Blazor.Models;

/// <summary>
/// Estado del flujo F12: vigente + QR/patente, buscar cobro, cobrar, reimprimir última factura.
/// </summary>
public sealed class ParkingExitUiState
{
    public string? Plate { get; set; }

    public string? PhotoPreviewDataUrl { get; set; }

    public string? StrIdArchivoFoto { get; set; }

    /// <summary>
    /// Raw text from the scanned ticket, kept apart from the linked plate scan.
    /// </summary>
    public string? TicketScan { get; set; }

    /// <summary>
    /// Patente/rodado leído con cámara (p. ej. tipo 13 en GS1), para matricular vs ingreso antes de facturar con codigo QR.
    /// </summary>
    public string? LinkedDocumentScan { get; set; }

    public ParkingOpenSessionInfo? Session { get; set; }

    public ParkingCargoResult? CargoPreview { get; set; }

    /// <summary>
    /// Payment method id; zero means no selection made yet.
    /// </summary>
    public int SelectedMedioPagoId { get; set; }

    /// <summary>
    /// Importe pagado / ingresado al cobrar; se precarga con <see cref="ParkingCargoResult.Total"/> y se puede editar (pago parcial).
    /// </summary>
    public decimal PaymentAmount { get; set; }

    /// <summary>Consulta sin precio (GraphQL: liberar plano).</summary>
    public bool FreeExitOnLookup { get; set; }

    /// <summary>Tras cierre por GraphQL: pedir abrir barrera en hardware.</summary>
    public bool ExitCompleted { get; set; }
}
