/*
 * Abstracts printing across platforms. It lists printers and, by printer name, their bins, papers
 * and orientations, and it prints a PDF file. A ReportHolder with PrintSettings can be rendered to
 * a printer, a PDF, PDF bytes or Excel. The by-id methods instead take an IValidable and a
 * document id. Every rendering method also takes an untyped context object.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Printing.FastReport;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.CrossPlatform
{
    public interface IPrinterHandler
    {
        List<CrossPlatformPrinter> GetPrinters();
        List<string> GetBins(string printerName);
        List<string> GetPapers(string printerName);
        IList<string> GetAvailableOrientations(string printerName);

        /// <summary>
        /// copies defaults to 1.
        /// </summary>
        void PrintPdf(string printerName, string filePath, string paperSize, int copies = 1);

        Task ToPrinter(ReportHolder holder, PrintSettings printSettings, object oContext);
        Task GenPDFAsync(ReportHolder holder, PrintSettings printSettings, object oContext);
        Task<byte[]> PrintDocumentToPDFByIdAsync(IValidable validable, string idDoc, PrintSettings printSettings, object oContext);
        Task GenDocumentToPDFByIdAsync(IValidable validable, string idDoc, string path, object oContext);
        Task<string> GetFormatIdAsync(ReportHolder holder, PrintSettings printSettings, object oContext);
        Task<byte[]> GenPDFBytesAsync(ReportHolder holder, PrintSettings printSettings, object oContext);
        Task GenExcelAsync(ReportHolder holder, PrintSettings printSettings, object oContext);
    }
}
