using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CrossPlatform;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Printing.FastReport;
using EvvaRex.BussinessObjects.Printing;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Documents;

namespace EvvaRex.CrossPlatform.Wpf
{
    /// <summary>
    /// Adapter that lists printers, trays, paper sizes and orientations through
    /// System.Drawing.Printing, prints PDF files through an external process, and hands report work
    /// to WpfToPrinter.
    /// </summary>
    public class WpfPrinterHandler : IPrinterHandler
    {
        public List<CrossPlatformPrinter> GetPrinters()
        {
            var list = new List<CrossPlatformPrinter>();

            // Each installed printer appears once, with Name and DisplayName both set to the
            // spooler name.
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                var ps = new PrinterSettings { PrinterName = printer };
                list.Add(new CrossPlatformPrinter
                {
                    Name = printer,
                    DisplayName = printer,
                    IsDefault = SafeIsDefault(ps)
                });
            }

            return list;
        }

        public List<string> GetBins(string printerName)
        {
            // A blank name or an invalid printer yields an empty list, never null, so callers can
            // bind the result directly.
            if (string.IsNullOrWhiteSpace(printerName))
                return new List<string>();

            var settings = new PrinterSettings { PrinterName = printerName };

            if (!settings.IsValid)
                return new List<string>();

            // Trays without a source name fall back to their PaperSourceKind name; Distinct drops
            // entries whose name repeats.
            return settings.PaperSources
                .Cast<PaperSource>()
                .Select(ps => string.IsNullOrWhiteSpace(ps.SourceName) ? ps.Kind.ToString() : ps.SourceName)
                .Distinct()
                .ToList();
        }

        public List<string> GetPapers(string printerName)
        {
            if (string.IsNullOrWhiteSpace(printerName))
                return new List<string>();

            var settings = new PrinterSettings { PrinterName = printerName };

            if (!settings.IsValid)
                return new List<string>();

            // Unnamed sizes get a label built from kind and size, for example "Custom (827x1169)"
            // with Width 827 and Height 1169.
            return settings.PaperSizes
                .Cast<PaperSize>()
                .Select(ps => !string.IsNullOrWhiteSpace(ps.PaperName)
                    ? ps.PaperName
                    : $"{ps.Kind} ({ps.Width}x{ps.Height})")
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// Returns without doing anything on a blank printer name, a blank path or a missing file,
        /// so the caller gets no error for these cases.
        /// </summary>
        public void PrintPdf(string printerName, string filePath, string paperSize, int copies = 1)
        {
            if (string.IsNullOrWhiteSpace(printerName) || string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
                return;
            
            // Buscar Ghostscript disponible
            string ghostscriptPath = FindGhostscript();
            
            // Ghostscript is preferred when it is found on PATH; otherwise the shell "printto"
            // verb is used, and that path ignores paperSize and copies.
            if (!string.IsNullOrEmpty(ghostscriptPath))
            {
                // Usar Ghostscript para imprimir
                var args = new List<string>
                {
                    "-empty",
                    "-dPrinted",
                    "-dBATCH",
                    "-dNOPAUSE",
                    "-dSAFER",
                    $"-dNumCopies={copies}",
                    "-sDEVICE=mswinpr2",
                    QuoteArgument($"-sPAPERSIZE={paperSize?.Trim()}"),
                    "-sFONTPATH=" + Environment.GetFolderPath(Environment.SpecialFolder.Fonts),
                    QuoteArgument($"-sOutputFile=%printer%{printerName}"),
                    "-f",
                    QuoteArgument(filePath)
                };

                // Shell execution stays off so the window can stay hidden and the arguments reach
                // Ghostscript exactly as built above.
                var psi = new ProcessStartInfo
                {
                    FileName = ghostscriptPath,
                    Arguments = string.Join(" ", args),
                    CreateNoWindow = true,
                    UseShellExecute = false
                };

                // Blocks the calling thread until Ghostscript exits, so calling this from the UI
                // thread freezes the UI for the whole print job.
                using (var process = Process.Start(psi))
                {
                    process?.WaitForExit();
                }
            }
            else
            {
                // Fallback: usar el lector PDF predeterminado del sistema
                var psi = new ProcessStartInfo
                {
                    FileName = filePath,
                    Verb = "printto",
                    Arguments = QuoteArgument(printerName),
                    CreateNoWindow = true,
                    UseShellExecute = true,
                    WindowStyle = ProcessWindowStyle.Hidden
                };

                // This process is neither awaited nor disposed, so the method can return before
                // printing has started.
                Process.Start(psi);
            }
        }

        /// <summary>
        /// Encierra un argumento de línea de comandos entre comillas, escapando las comillas internas
        /// y las barras invertidas que las preceden.
        /// </summary>
        /// <param name="value">Valor del argumento.</param>
        /// <returns>Argumento entrecomillado.</returns>
        private static string QuoteArgument(string value)
        {
            var sb = new StringBuilder("\"");
            int backslashes = 0;
            // A null value becomes an empty argument, that is two quote characters.
            foreach (char c in value ?? string.Empty)
            {
                if (c == '\\')
                {
                    // Backslashes are held back because how many to emit depends on whether a
                    // quote or the end of the string comes next.
                    backslashes++;
                    continue;
                }
                if (c == '"')
                {
                    // Backslashes before a quote are doubled and one more escapes the quote: a\"
                    // becomes a\\\".
                    sb.Append('\\', backslashes * 2 + 1);
                    sb.Append('"');
                }
                else
                {
                    // Backslashes before any other character are copied unchanged.
                    sb.Append('\\', backslashes);
                    sb.Append(c);
                }
                backslashes = 0;
            }
            // Trailing backslashes are doubled so they cannot escape the closing quote: C:\dir\
            // becomes "C:\dir\\".
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        /// <summary>
        /// Obtiene si la impresora es la predeterminada, capturando cualquier error de acceso.
        /// </summary>
        /// <param name="settings">Configuración de impresora.</param>
        /// <returns>True si es la impresora predeterminada; false en caso contrario o si falla.</returns>
        private static bool SafeIsDefault(PrinterSettings settings)
        {
            // Reading IsDefaultPrinter can throw for printers that cannot be reached; every
            // exception maps to false.
            try
            {
                return settings.IsDefaultPrinter;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Busca Ghostscript en el PATH del sistema.
        /// </summary>
        /// <returns>Ruta de Ghostscript o null si no se encuentra.</returns>
        private static string FindGhostscript()
        {
            // Ejecutables comunes de Ghostscript en Windows
            string[] possiblePaths = new[]
            {
                "gswin64c.exe",
                "gswin32c.exe"
            };

            // The 64-bit console build is tried first; the first hit wins.
            foreach (var path in possiblePaths)
            {
                var gsPath = TryWhich(path);
                if (!string.IsNullOrEmpty(gsPath))
                {
                    return gsPath;
                }
            }

            return null;
        }

        /// <summary>
        /// Intenta encontrar un ejecutable en el PATH del sistema.
        /// </summary>
        /// <param name="exe">Nombre del ejecutable.</param>
        /// <returns>Ruta completa si se encuentra, null en caso contrario.</returns>
        private static string TryWhich(string exe)
        {
            // Any failure to start or read "where" counts as not found, which makes PrintPdf use
            // the shell fallback.
            try
            {
                var psi = new ProcessStartInfo
                {
                    FileName = "where",
                    Arguments = exe,
                    CreateNoWindow = true,
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                };

                using (var process = Process.Start(psi))
                {
                    // Only the first line of output is read, because "where" lists one match per
                    // line and the first is taken. The process is not waited on.
                    var output = process?.StandardOutput.ReadLine();
                    return string.IsNullOrWhiteSpace(output) ? null : output.Trim();
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Imprime un documento usando FastReport y el ReportHolder proveído.
        /// Este método actúa como adaptador: delega en <see cref="WpfToPrinter.ToPrinter"/>.
        /// </summary>
        /// <param name="holder">Contenedor de reporte FastReport (no nulo).</param>
        /// <param name="oContext">Contexto Dapper utilizado por el reporte (puede ser null).</param>
        public async Task ToPrinter(ReportHolder holder, PrintSettings printSettings, object oContext)
        {
            // Any context that is not a DapperContext is passed on as null.
            await WpfToPrinter.ToPrinter(holder, printSettings, oContext as DapperContext);
        }

        /// <summary>
        /// Genera un PDF a partir de un reporte FastReport usando el ReportHolder provisto.
        /// Implementación multiplataforma: delega en <see cref="WpfToPrinter.GenPDFAsync"/>.
        /// </summary>
        /// <param name="holder">Contenedor de reporte FastReport con el origen y la salida del PDF.</param>
        /// <param name="oContext">Contexto de datos (Dapper) que se enlaza al reporte; puede ser null.</param>
        /// <returns>Task asíncrona que finaliza cuando la generación del PDF termina.</returns>
        public async Task GenPDFAsync(ReportHolder holder, PrintSettings printSettings, object oContext)
        {
            await WpfToPrinter.GenPDFAsync(holder, printSettings, oContext as DapperContext);
        }
        /// <summary>
        /// Imprime un documento identificado por su ID usando información de validación y configuración de impresión.
        /// Este método es un adaptador que delega la operación a <see cref="WpfToPrinter.PrintDocumentToPDFByIdAsync"/>.
        /// </summary>
        /// <param name="validable">Información de validación y configuración para la generación del informe. No puede ser nulo.</param>
        /// <param name="idDoc">Identificador único del documento a imprimir.</param>
        /// <param name="printSettings">Configuración de impresión (impresora, copias, papel). Puede ser null.</param>
        /// <param name="oContext">Contexto de acceso a datos utilizado por el reporte. Por lo general es <see cref="DapperContext"/>; puede ser null.</param>
        /// <returns>Tarea asíncrona que finaliza cuando la impresión ha sido completada o en caso de error.</returns>
        public async Task<byte[]> PrintDocumentToPDFByIdAsync(IValidable validable, string idDoc, PrintSettings printSettings, object oContext)
        {
            return await WpfToPrinter.PrintDocumentToPDFByIdAsync(validable, idDoc, printSettings, oContext as DapperContext);
        }

        /// <summary>
        /// Genera un documento identificado por su ID en formato PDF y lo guarda en la ruta especificada.
        /// Este método es un adaptador que delega la operación a <see cref="WpfToPrinter.GenDocumentToPDFByIdAsync"/>.
        /// </summary>
        /// <param name="validable">Información de validación y configuración para la generación del informe. No puede ser nulo.</param>
        /// <param name="idDoc">Identificador único del documento a convertir en PDF.</param>
        /// <param name="path">Ruta completa del archivo PDF resultante (incluye nombre y extensión). No puede ser nulo o vacío.</param>
        /// <param name="oContext">Contexto de acceso a datos utilizado por el reporte. Por lo general es <see cref="DapperContext"/>; puede ser null.</param>
        /// <returns>Tarea asíncrona que finaliza cuando el PDF ha sido generado y guardado correctamente o en caso de error.</returns>
        public async Task GenDocumentToPDFByIdAsync(IValidable validable, string idDoc, string path, object oContext)
        {
            await WpfToPrinter.GenDocumentToPDFByIdAsync(validable, idDoc, path, oContext as DapperContext);
        }

        /// <summary>
        /// Obtiene el identificador de formato del módulo asociado (idFormato).
        /// Es un adaptador delgado que invoca a <see cref="WpfToPrinter.GetFormatIdAsync"/>.
        /// </summary>
        /// <param name="holder">ReportHolder con los metadatos del reporte (Name, IdModulo).</param>
        /// <param name="printSettings">Configuración de impresión (puede ser null).</param>
        /// <param name="oContext">Contexto asociado; se espera un DapperContext.</param>
        /// <returns>El identificador del formato; null si no se encuentra o en caso de error.</returns>
        public async Task<string> GetFormatIdAsync(ReportHolder holder, PrintSettings printSettings, object oContext)
        {
            return await WpfToPrinter.GetFormatIdAsync(holder, printSettings, oContext as DapperContext);
        }

        /// <summary>
        /// Genera el PDF en memoria usando FastReport y lo devuelve como byte[].
        /// Adaptador hacia <see cref="WpfToPrinter.GenPDFBytesAsync"/>.
        /// </summary>
        /// <param name="holder">Contenedor del reporte FastReport (no null).</param>
        /// <param name="printSettings">Configuración de impresión (se puede usar para obtener idFormato).</param>
        /// <param name="oContext">Contexto de datos (Dapper) usado por el reporte; puede ser null.</param>
        /// <returns>Arreglo de bytes con el contenido del PDF; null si hay un error.</returns>
        public async Task<byte[]> GenPDFBytesAsync(ReportHolder holder, PrintSettings printSettings, object oContext)
        {
            return await WpfToPrinter.GenPDFBytesAsync(holder, printSettings, oContext as DapperContext);
        }

        public async Task GenExcelAsync(ReportHolder holder, PrintSettings printSettings, object context)
        {
            // The cast gives null for any other context type, as in the other delegating methods.
            await WpfToPrinter.GenExcelAsync(holder, printSettings, context as EvvaRex.Tools.Dapper.DapperContext);
        }

        /// <summary>
        /// Obtiene la lista de orientaciones disponibles para una impresora (WPF).
        /// Devuelve Portrait y Landscape si la impresora es válida.
        /// </summary>
        /// <param name="printerName">Nombre de la impresora.</param>
        /// <returns>Lista de nombres de orientaciones.</returns>
        public IList<string> GetAvailableOrientations(string printerName)
        {
            // Same rule as GetBins: a blank name or an invalid printer gives an empty list.
            if (string.IsNullOrWhiteSpace(printerName))
                return new List<string>();

            var settings = new PrinterSettings { PrinterName = printerName };

            if (!settings.IsValid)
                return new List<string>();

            // Para WPF, asumimos que todas las impresoras soportan Portrait y Landscape
            var list = new List<string>();
            
            // Todas las impresoras WPF soportan ambas orientaciones por defecto
            list.Add(PaperOrientation.Portrait.ToString());
            // These entries come from the enum names and are not read from the printer's
            // capabilities.
            list.Add(PaperOrientation.Landscape.ToString());
            
            return list;
        }
    }
}
