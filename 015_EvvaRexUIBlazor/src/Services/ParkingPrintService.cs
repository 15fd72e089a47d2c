/*
 * Prints a parking entry ticket, preferring a local H10 print agent reached through interop and
 * falling back to a browser-printed HTML receipt. When the agent is available and a document id is
 * present, a prebuilt ESC/POS payload is tried first. Next comes a text ticket built from values
 * picked out of the printing rows, followed by a separate barcode, and then the ESC/POS payload
 * once more. Only when none of these succeed are the rows rendered as HTML. Data is true on any
 * successful print, and a missing barcode is flagged as an error without undoing that.
 */
using EvvaRex.Modelos.Shared.AppServices;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Printing;
using System.Linq;
using System.Net;
using System.Text;

namespace EvvaRex.UI.Blazor.Services;

public class ParkingPrintService : IParkingPrintService
{
    IInteropService _interopService;

    public ParkingPrintService( IInteropService interopService )
    {
        _interopService = interopService;
    }

    public async Task< AppServicesResponse< bool > > PrintEntryTicketAsync( IReadOnlyList< PrintingRow > rows, string strIdDocumento, string? printEscPosBase64 = null, string? strPlaca = null, string? printBarcodeEscPosBase64 = null, string? printBarcodeScanValue = null )
    {
        AppServicesResponse< bool > response = new();
        // Uses the trimmed scan value when one is supplied and the document id otherwise; for
        // example, " 00123 " prints as "00123".
        string barcodeValue = !string.IsNullOrWhiteSpace( printBarcodeScanValue )
            ? printBarcodeScanValue!.Trim()
            : strIdDocumento;
        // A blank document id skips the agent entirely and goes straight to the HTML fallback.
        if ( await _interopService.IsH10PrintAgentAvailableAsync() && !string.IsNullOrWhiteSpace( strIdDocumento ) )
        {
            if ( !string.IsNullOrWhiteSpace( printEscPosBase64 )
                && await TryPrintH10EscPosAsync( printEscPosBase64!, strIdDocumento ) )
            {
                response.Data = true;
                return response;
            }

            // Prefer text rows for the ticket, then barcode as a separate payload.
            if ( await TryPrintH10TextTicketAsync( rows, strIdDocumento, strPlaca ) )
            {
                response.Data = true;
                // The ticket already counts as printed at this point, so a barcode failure only
                // adds an error to the response.
                await TryPrintH10BarcodeAsync( response, barcodeValue, printBarcodeEscPosBase64, strIdDocumento );
                return response;
            }

            // Reached only when the text ticket failed, giving the ESC/POS payload a second
            // attempt before the agent path is left.
            if ( !string.IsNullOrWhiteSpace( printEscPosBase64 )
                && await TryPrintH10EscPosAsync( printEscPosBase64!, strIdDocumento ) )
            {
                response.Data = true;
                return response;
            }
        }

        // Without rows there is nothing to render as HTML. The error condition passed here is the
        // blank-id test, so with a non-blank id the response returns with Data false and that
        // condition false.
        if ( rows == null || rows.Count <= 0 )
        {
            response.HandleError( string.IsNullOrWhiteSpace( strIdDocumento ), Errors.PARQUEADERO_ImpresionFallida );
            return response;
        }

        try
        {
            string html = BuildReceiptHtml( rows, strIdDocumento );
            bool printed = await _interopService.PrintParkingReceiptHtmlAsync( html );
            if ( printed )
            {
                response.Data = true;
                return response;
            }

            response.HandleError( !printed, Errors.PARQUEADERO_ImpresionFallida );
            return response;
        }
        catch
        {
            // Data is set true only after a successful print, so whenever this catch runs the
            // condition passed is true.
            response.HandleError( !response.Data, Errors.PARQUEADERO_ImpresionFallida );
            return response;
        }
    }

    async Task< bool > TryPrintH10TextTicketAsync( IReadOnlyList< PrintingRow > rows, string strIdDocumento, string? strPlaca )
    {
        var entry = ExtractEntryTime( rows );
        var empresa = ExtractEmpresaName( rows );
        var printed = await _interopService.PrintH10EntryTicketAsync( strIdDocumento, strPlaca, entry, empresa );
        return printed?.Ok == true;
    }

    async Task< bool > TryPrintH10EscPosAsync( string escPosBase64, string strIdDocumento )
    {
        var printed = await _interopService.PrintH10EscPosBase64Async( escPosBase64, strIdDocumento );
        return printed?.Ok == true;
    }

    /// <summary>
    /// A supplied ESC/POS barcode payload takes precedence and the agent's own barcode command is
    /// the fallback. PARQUEADERO_CodigoBarrasNoImpreso is recorded only if both fail.
    /// </summary>
    async Task TryPrintH10BarcodeAsync( AppServicesResponse< bool > response, string barcodeValue, string? printBarcodeEscPosBase64, string strIdDocumento )
    {
        if ( !string.IsNullOrWhiteSpace( printBarcodeEscPosBase64 ) )
        {
            if ( await TryPrintH10EscPosAsync( printBarcodeEscPosBase64!, strIdDocumento ) )
            {
                return;
            }
        }

        var barcodePrinted = await _interopService.PrintH10BarcodeAsync( barcodeValue );
        if ( barcodePrinted?.Ok == true )
        {
            return;
        }

        response.HandleError( true, Errors.PARQUEADERO_CodigoBarrasNoImpreso );
    }

    /// <summary>
    /// Returns the first trimmed row text that is not blank, not the literal "PARQUEADERO", not a
    /// TICKET: or PLACA: line and not an underscore separator. Whichever qualifying line comes
    /// first wins, so an entry-time line that precedes the company name is returned here.
    /// </summary>
    static string? ExtractEmpresaName( IReadOnlyList< PrintingRow > rows )
    {
        if ( rows == null )
        {
            return null;
        }

        return rows
            .Select( r => r?.Text?.Trim() )
            .FirstOrDefault( t => !string.IsNullOrWhiteSpace( t )
                && !string.Equals( t, "PARQUEADERO", StringComparison.OrdinalIgnoreCase )
                && !t!.StartsWith( "TICKET:", StringComparison.OrdinalIgnoreCase )
                && !t.StartsWith( "PLACA:", StringComparison.OrdinalIgnoreCase )
                && !t.All( c => c == '_' ) );
    }

    /// <summary>
    /// Applies the same filters as ExtractEmpresaName and also requires a '/' or ':'. For rows
    /// "PARQUEADERO", "ACME", "TICKET: 001", "Entrada 10:30" it returns "Entrada 10:30", while
    /// ExtractEmpresaName returns "ACME".
    /// </summary>
    static string? ExtractEntryTime( IReadOnlyList< PrintingRow > rows )
    {
        if ( rows == null )
        {
            return null;
        }

        return rows
            .Select( r => r?.Text?.Trim() )
            .FirstOrDefault( t => !string.IsNullOrWhiteSpace( t )
                && !t!.StartsWith( "TICKET:", StringComparison.OrdinalIgnoreCase )
                && !t.StartsWith( "PLACA:", StringComparison.OrdinalIgnoreCase )
                && !string.Equals( t, "PARQUEADERO", StringComparison.OrdinalIgnoreCase )
                && !t.All( c => c == '_' )
                && ( t.Contains( '/' ) || t.Contains( ':' ) ) );
    }

    /// <summary>
    /// Builds a standalone monospace HTML page with one div per printable row. Rows that are null,
    /// barcode rows, blank or made only of underscores are dropped, and a row's text falls back to
    /// OPosText when Text is null. All text, the title included, is HTML-encoded.
    /// </summary>
    static string BuildReceiptHtml( IReadOnlyList< PrintingRow > rows, string strIdDocumento )
    {
        var sb = new StringBuilder();
        sb.Append( "<html><head><title>Tiquete " );
        sb.Append( WebUtility.HtmlEncode( strIdDocumento ?? string.Empty ) );
        sb.Append( "</title><style>body{font-family:monospace;font-size:14px;margin:8px;} .c{text-align:center;} .b{font-weight:bold;} .dh{font-size:18px;font-weight:bold;}</style></head><body>" );

        foreach ( var row in rows )
        {
            if ( row == null )
            {
                continue;
            }

            if ( row.Function == PrintFunction.Barcode )
            {
                continue;
            }

            var raw = row.Text ?? row.OPosText ?? string.Empty;
            var encoded = WebUtility.HtmlEncode( raw );
            if ( string.IsNullOrWhiteSpace( encoded ) )
            {
                continue;
            }

            if ( encoded.All( c => c == '_' ) )
            {
                continue;
            }

            // Classes combine: a centered Bold row gets class="c b", a centered Dash row gets "c
            // dh", and a left-aligned normal row gets no class attribute at all.
            var finalClass = row.TextAlignment == OPosAlignments.Center ? "c" : string.Empty;
            if ( row.FontWeigth is OPosFontWeigths.Bold or OPosFontWeigths.Bolder or OPosFontWeigths.Semibold or OPosFontWeigths.Black )
            {
                finalClass = string.IsNullOrEmpty( finalClass ) ? "b" : finalClass + " b";
            }

            if ( row.FontWeigth == OPosFontWeigths.Dash )
            {
                finalClass = string.IsNullOrEmpty( finalClass ) ? "dh" : finalClass + " dh";
            }

            sb.Append( "<div" );
            if ( !string.IsNullOrEmpty( finalClass ) )
            {
                sb.Append( " class=\"" ).Append( finalClass ).Append( '"' );
            }

            sb.Append( '>' ).Append( encoded ).Append( "</div>" );
        }

        sb.Append( "</body></html>" );
        return sb.ToString();
    }
}
