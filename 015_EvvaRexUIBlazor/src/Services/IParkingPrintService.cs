/*
 * Declares printing of a parking entry ticket from printing rows and a document id; the plate and
 * the pre-encoded ESC/POS and barcode data are optional, defaulting to null.
 */
using EvvaRex.Modelos.Shared.AppServices;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.UI.Blazor.Models;

namespace EvvaRex.UI.Blazor.Services;

public interface IParkingPrintService
{
    Task<AppServicesResponse<bool>> PrintEntryTicketAsync(
        IReadOnlyList<PrintingRow> rows,
        string strIdDocumento,
        string? printEscPosBase64 = null,
        string? strPlaca = null,
        string? printBarcodeEscPosBase64 = null,
        string? printBarcodeScanValue = null);
}
