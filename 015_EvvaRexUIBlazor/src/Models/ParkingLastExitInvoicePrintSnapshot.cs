using EvvaRex.Modelos.Shared.Printing;

namespace EvvaRex.UI.Blazor.Models;

/// <summary>Factura del último cobro para reimprimir con F9 (H10 o navegador).</summary>
public sealed class ParkingLastExitInvoicePrintSnapshot
{
    /// <summary>
    /// Required, so a reprint always knows which invoice it is.
    /// </summary>
    public required string StrIdDocumentoFactura { get; init; }

    public string? PrintEscPosBase64 { get; init; }

    public IReadOnlyList<PrintingRow> PrintRows { get; init; } = Array.Empty<PrintingRow>();
}
