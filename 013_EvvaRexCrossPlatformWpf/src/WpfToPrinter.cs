/*
 * Prepares FastReport reports from document and generic report records, then prints them or
 * exports them to PDF or Excel. Each public output method creates a Report, runs PrepareAsync over
 * the holder's entries, and then prints or exports the one prepared result. For each entry,
 * preparation sets logo parameters and resolves the .frx path from document, module and
 * active-route records. Document entries are also marked as printed. The report is then loaded and
 * prepared on a worker thread. Preparation errors are recorded on the entry's EstadoValidar and in
 * a printing notification rather than thrown, and several helpers write into the caller's
 * PrintSettings.
 */
using FastReport;
using FastReport.Export;
using FastReport.Export.OoXML;
using FastReport.Export.Pdf;
using FastReport.Utils;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using CacheInfo = EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.BussinessObjects.ReportsBO;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Archivos;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Printing.FastReport;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using PrintSettings = EvvaRex.Modelos.Shared.Printing.PrintSettings;

namespace EvvaRex.CrossPlatform.Wpf
{
    public static class WpfToPrinter
    {
        /// <summary>
        /// Creates the Reports collection when it is null, appends the entry and returns the same
        /// holder, so calls can be chained.
        /// </summary>
        public static EvvaRex.Modelos.Shared.Printing.FastReport.ReportHolder AddPrintInfoItem(
          this EvvaRex.Modelos.Shared.Printing.FastReport.ReportHolder holder,
          EvvaRex.Modelos.Shared.Printing.FastReport.PrintInfo info)
        {
            holder.Reports = holder.Reports ?? new EvvaRex.Modelos.Shared.Base.AsyncObservableCollection<EvvaRex.Modelos.Shared.Printing.FastReport.PrintInfo>();
            holder.Reports.Add(info);
            return holder;
        }

        /// <summary>
        /// Holds FastReport environment settings that the static constructor creates once with the
        /// progress display turned off.
        /// </summary>
        static FastReport.EnvironmentSettings FREnvSettings { get; set; }

        static WpfToPrinter()
        {
            FREnvSettings = new FastReport.EnvironmentSettings();
            FREnvSettings.ReportSettings.ShowProgress = false;
        }

        /// <summary>
        /// The report is prepared once, then PrintPrepared runs Copies times, each time with
        /// settings that print one copy. For example, Copies = 3 gives three print jobs. Copies of
        /// zero or less prints nothing, but preparation, including marking documents as printed,
        /// still happens. A null result from GetSettingsAsync falls back to the parameterless
        /// PrintPrepared.
        /// </summary>
        public static async Task ToPrinter(
          this EvvaRex.Modelos.Shared.Printing.FastReport.ReportHolder holder,
          EvvaRex.Modelos.Shared.Printing.PrintSettings printSettings,
          DapperContext context)
        {
            using (var report = new FastReport.Report())
            {
                await PrepareAsync(holder, context, report, printSettings);
                // Printer settings are built once, outside the loop, so every copy uses the same
                // printer, paper, bin and orientation.
                PrinterSettings tmpSettings = await GetSettingsAsync(printSettings, context);
                for (int i = 0; i < printSettings.Copies; i++)
                {
                    if (tmpSettings != null)
                        report.PrintPrepared(tmpSettings);
                    else
                        report.PrintPrepared();
                }
            }
        }

        /// <summary>
        /// Returns the format file id for the first entry's document, or null when DocId is not a
        /// string, the document row is missing or any lookup throws. The document type's own
        /// StrIdFormatoImpresion wins over the module's default or alternate file id.
        /// </summary>
        public static async Task<string> GetFormatIdAsync(
          this EvvaRex.Modelos.Shared.Printing.FastReport.ReportHolder holder,
          EvvaRex.Modelos.Shared.Printing.PrintSettings printSettings,
          DapperContext context)
        {
            // This line runs before the try, so an empty Reports collection throws to the caller
            // instead of returning null.
            object obj = holder.Reports.First().Info.Parameters[ParmsAllowed.DocId.ToString()];
            var docId = obj as string;
            if (docId != null)
            {
                try
                {
                    var reportInfoFr = holder.Reports.First().Info;
                    var printInfo = await context
                      .Select<Merlin_MovimientoDocumentosFacturacion_Enc>("IntIdModulo,IntIdDocumento")
                      .WithNoLock()
                      .Where(docId, "StrIdDocumento")
                      .FirstOrDefaultAsync<DocPrintInfo>();
                    if (printInfo != null)
                    {
                        Modules module = (Modules)printInfo.IntIdmodulo;
                        // WhatsApp Business documents use the Facturas format. The value is
                        // written into the caller's printSettings, so later calls with the same
                        // object see the forced module too.
                        if (module == Modules.WhatsAppBusiness)
                            printSettings.ForcedFormatModule = Modules.Facturas;
                        Merlin_TiposDocumentos merlinTiposDocumentos = await CacheInfo.Cache.GetAsync<Merlin_TiposDocumentos>(printInfo.IntIdDocumento, context);
                        // A ForcedFormatModule of 0 means no override and the document's own
                        // module is used. Any nonzero value replaces it.
                        var num = (int)printSettings.ForcedFormatModule != 0
                          ? (int)printSettings.ForcedFormatModule
                          : printInfo.IntIdmodulo;
                        var formatModule = (Modules)num;
                        // UsarFormatoAlterno is read as already set on the entry. Unlike
                        // SetLocalReportPathAsync, it is not computed from the document currency
                        // here. IdArchivoUsar also stores the chosen id in FileId.
                        string str = merlinTiposDocumentos.StrIdFormatoImpresion ?? await IdArchivoUsar(reportInfoFr, formatModule,
                              reportInfoFr.UsarFormatoAlterno, context);
                        return str;
                    }
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        /// <summary>
        /// Writes the PDF to the first entry's FilePath when that path has text. Otherwise the
        /// export goes to an in-memory stream.
        /// </summary>
        public static async Task GenPDFAsync(
          this EvvaRex.Modelos.Shared.Printing.FastReport.ReportHolder holder,
          EvvaRex.Modelos.Shared.Printing.PrintSettings printSettings,
          DapperContext context)
        {
            using (var report = new FastReport.Report())
            {
                await PrepareAsync(holder, context, report, printSettings);
                // Only the first entry's Info decides the output, even when several entries were
                // prepared into the one report.
                var info = holder.Reports.FirstOrDefault().Info;
                PDFExport export = new PDFExport();
                using (MemoryStream pdfStream = new MemoryStream())
                {
                    if (info.FilePath.IsNullOrEmptyOrWhiteSpace())
                        report.Export(export, pdfStream);
                    else
                        report.Export(export, info.FilePath);
                }
            }
        }

        /// <summary>
        /// Builds a holder with a single DocId entry for the interactive report info and returns
        /// the rendered PDF bytes. The holder's validation state is then joined into the caller's
        /// validable.
        /// </summary>
        public static async Task<byte[]> PrintDocumentToPDFByIdAsync(
          EvvaRex.Modelos.Shared.Base.IValidable validable,
          string idDoc,
          EvvaRex.Modelos.Shared.Printing.PrintSettings printSettings,
          DapperContext context)
        {
            ReportHolder reportHolder = new ReportHolder("Imprimir: " + Funcs.GetDocNumberWithPrefix(idDoc) + " ");
            reportHolder.AddDocumentReport(ReportFuncs.AddDocIdParameter(ReportFuncs.GetInteraciveReportInfo(), idDoc),
                    Funcs.GetDocNumberWithPrefix(await Funcs.GetDocFinalByDocKeyAsync(idDoc, context), 10));
            byte[] retVal = await reportHolder.GenPDFBytesAsync(printSettings, context);
            validable.EstadoValidar.JoinSimple(reportHolder);
            return retVal;
        }

        /// <summary>
        /// Same flow as PrintDocumentToPDFByIdAsync, but the entry carries a file path through
        /// ReportFuncs.ToPdf. The export uses a fresh PrintSettings, so page setup comes from that
        /// object's defaults.
        /// </summary>
        public static async Task GenDocumentToPDFByIdAsync(
          EvvaRex.Modelos.Shared.Base.IValidable validable,
          string idDoc,
          string path,
          DapperContext context)
        {
            ReportHolder reportHolder = new ReportHolder("Imprimir: " + Funcs.GetDocNumberWithPrefix(idDoc) + " ");
            reportHolder.AddDocumentReport(ReportFuncs.AddDocIdParameter(ReportFuncs.ToPdf(ReportFuncs.GetInteraciveReportInfo(), path), idDoc),
                    Funcs.GetDocNumberWithPrefix(await Funcs.GetDocFinalByDocKeyAsync(idDoc, context), 10));
            await reportHolder.GenPDFAsync(new PrintSettings(), context);
            validable.EstadoValidar.JoinSimple(reportHolder);
        }

        /// <summary>
        /// Always exports into memory. ToArray copies the buffer, so the bytes stored on the first
        /// entry's PdfObject stay valid after the stream is disposed.
        /// </summary>
        public static async Task<byte[]> GenPDFBytesAsync(
          this EvvaRex.Modelos.Shared.Printing.FastReport.ReportHolder holder,
          EvvaRex.Modelos.Shared.Printing.PrintSettings printSettings,
          DapperContext context)
        {
            using (var report = new FastReport.Report())
            {
                await PrepareAsync(holder, context, report, printSettings);
                var info = holder.Reports.FirstOrDefault().Info;
                PDFExport export = new PDFExport();
                using (MemoryStream pdfStream = new MemoryStream())
                {
                    report.Export(export, pdfStream);
                    info.PdfObject = pdfStream.ToArray();
                    return info.PdfObject;
                }
            }
        }

        /// <summary>
        /// Exports the prepared report as an Office Open XML workbook to the first entry's
        /// FilePath.
        /// </summary>
        public static async Task GenExcelAsync(
          this EvvaRex.Modelos.Shared.Printing.FastReport.ReportHolder holder,
          EvvaRex.Modelos.Shared.Printing.PrintSettings printSettings,
          DapperContext context)
        {
            using (var report = new FastReport.Report())
            {
                await PrepareAsync(holder, context, report, printSettings);
                var info = holder.Reports.FirstOrDefault().Info;
                Excel2007Export export = new Excel2007Export();
                using (MemoryStream excelStream = new MemoryStream())
                {
                    try
                    {
                        // Writes to info.FilePath. Every export error, including a missing path,
                        // is recorded on info.EstadoValidar.
                        report.Export(export, info.FilePath);
                    }
                    catch (Exception ex)
                    {
                        // The error is not rethrown, so callers must inspect EstadoValidar to
                        // learn whether the export failed.
                        info.EstadoValidar.AddInconsistencia(ex);
                    }
                }
            }
        }

        /// <summary>
        /// The order matters. Logo parameters are set before the load. ReportPath must be resolved
        /// before PrepareReportByLocalPathAsync reads it. The document is marked printed before the
        /// report is loaded, so it counts as printed even if loading or printing later fails, and
        /// PDF generation marks it too.
        /// </summary>
        private static async Task PrepareDocumentByIdAsync(
          Report report,
          ReportInfoFR info,
          PrintSettings printSettings,
          DapperContext context)
        {
            // The `as` cast yields null when the value is not a string.
            string idDoc = info.Parameters[ParmsAllowed.DocId.ToString()] as string;
            await SetStandardParameters(info, context);
            await SetLocalReportPathAsync(idDoc, info, printSettings.ForcedFormatModule, context);
            await MarkDocAsPrintedAsync(idDoc, info, context);
            await PrepareReportByLocalPathAsync(report, info, printSettings, context);
        }

        /// <summary>
        /// FileId must already hold an active-route id. When no route record matches, ReportPath
        /// becomes null and GetFRReport falls back to "Desconocido.frx".
        /// </summary>
        private static async Task PrepareGenericByReportIdAsync(
          Report report,
          ReportInfoFR info,
          PrintSettings printSettings,
          DapperContext context)
        {
            await SetStandardParameters(info, context);
            info.ReportPath = await RutaLocal(info, info.FileId, context);
            await PrepareReportByLocalPathAsync(report, info, printSettings, context);
        }

        /// <summary>
        /// All entries are loaded into the same Report. Prepare(true) appends pages to those
        /// already prepared, so several entries yield one combined output. Entries whose Method is
        /// neither DocId nor GenericReport are skipped.
        /// </summary>
        private static async Task PrepareAsync(
          ReportHolder holder,
          DapperContext context,
          Report report,
          PrintSettings printSettings)
        {
            foreach (PrintInfo notificationInfo in holder.Reports)
            {
                switch (notificationInfo.Method)
                {
                    case PrintMethod.DocId:
                        await PrepareDocumentByIdAsync(report, notificationInfo.Info, printSettings, context);
                        break;
                    case PrintMethod.GenericReport:
                        await PrepareGenericByReportIdAsync(report, notificationInfo.Info, printSettings, context);
                        break;
                }
            }
        }

        /// <summary>
        /// Load and prepare run through Task.Run, and awaiting WhenAll on that single task just
        /// waits for it. Exceptions inside are caught, added to info.EstadoValidar and saved as an
        /// error printing notification with a manual-close command.
        /// </summary>
        private static async Task PrepareReportByLocalPathAsync(
          Report report,
          ReportInfoFR info,
          PrintSettings printSettings,
          DapperContext context)
        {
            Task task = Task.Run(async () =>
            {
                try
                {
                    report.Load(await GetFRReport());
                    await SetReportDefaults();
                    // The report file must define at least one connection. Its connection string
                    // is replaced so the report queries the same database as context.
                    report.Dictionary.Connections[0].ConnectionString = context.ConnectionString;
                    // Parameters are applied after Load, because loading replaces the report
                    // dictionary.
                    SetReportParameters();
                    report.Prepare(true);
                }
                catch (Exception ex)
                {
                    info.EstadoValidar.AddInconsistencia(ex);
                    await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddInconsistencesLite(LocalNotificationFuncs
                        .AddManualCloseCommand(LocalNotificationFuncs.ChangeToError(LocalNotificationFuncs
                        .Get(Notification.Printing, "Imprimiendo", context))), info));
                }
            });
            await Task.WhenAll(task);

            void SetReportParameters()
            {
                foreach (KeyValuePair<string, object> parameter in info.Parameters)
                {
                    // Null values are passed as DBNull.Value.
                    report.SetParameterValue(parameter.Key, parameter.Value ?? DBNull.Value);
                }
                // Pictures are set only when the report has objects named "Logo" or "Logo2" of
                // type PictureObject.
                if (report.FindObject("Logo") is PictureObject Logo)
                    SetPicture(Logo, info.Parameters[ParmsAllowed.LogoPath.ToString()] as string);
                if (report.FindObject("Logo2") is PictureObject Logo2)
                    SetPicture(Logo2, info.Parameters[ParmsAllowed.Logo2Path.ToString()] as string);
            }

            // The report file is expected under MySettings.TemporalDir. When it is missing, the
            // desktop report files are fetched and the same path is returned without a second
            // check, so a still-missing file makes Load throw into the catch above.
            async Task<string> GetFRReport()
            {
                string runningDir = MySettings.TemporalDir;
                string reportPath = Path.Combine(runningDir, info.ReportPath ?? "Desconocido.frx");
                if (!File.Exists(reportPath))
                    await ArchivoFuncs.GetFrReportsForDesktopAsync(true, context);
                return reportPath;
            }

            async Task SetReportDefaults()
            {
                // Config.ReportSettings is FastReport's process-wide configuration, so the Letter
                // default also applies to reports prepared later.
                if (printSettings.UsePdfDefault)
                    Config.ReportSettings.DefaultPaperSize = DefaultPaperSize.Letter;
                else
                    await SetPrinterSettings();
            }

            async Task SetPrinterSettings()
            {
                SetPrintOnRollPaper();
                // Page setup is skipped, and IgnorePageSetup is written back to the caller's
                // settings, when the report is not on roll paper and either paper or printer is
                // blank. For example, Printer "X" with Paper "" is skipped.
                if (!printSettings.PrintOnRollPaper && (printSettings.Paper.IsNullOrEmptyOrWhiteSpace() || printSettings.Printer.IsNullOrEmptyOrWhiteSpace()))
                    printSettings.IgnorePageSetup = true;
                if (printSettings.IgnorePageSetup)
                    return;
                // Only the first page gets the roll-paper flag and the orientation from the
                // printer settings.
                ReportPage reportPage = report.Pages[0] as ReportPage;
                reportPage.PrintOnRollPaper = printSettings.PrintOnRollPaper;
                PrinterSettings userSettings = await GetSettingsAsync(printSettings, context);
                if (userSettings != null)
                    reportPage.Landscape = userSettings.DefaultPageSettings.Landscape;
            }

            void SetPrintOnRollPaper()
            {
                // Any report file name containing "tirilla", in any letter case, turns roll-paper
                // printing on in the caller's settings.
                if (Path.GetFileName(info.ReportPath).ToLower().Contains("tirilla"))
                    printSettings.PrintOnRollPaper = true;
            }

            void SetPicture(PictureObject picture, string imagePath)
            {
                // A missing image file leaves the picture as designed in the report. Zoom scales
                // the image while keeping its aspect ratio.
                if (picture == null || !File.Exists(imagePath))
                    return;
                picture.SetImageData(File.ReadAllBytes(imagePath));
                picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            }
        }

        /// <summary>
        /// Builds System.Drawing printer settings for one copy. Paper and bin are matched by exact
        /// name, and the first match is taken. Orientation is landscape only for the exact string
        /// "Landscape". On failure, an error notification marked for deletion is saved and null is
        /// returned, so callers fall back to defaults.
        /// </summary>
        private static async Task<PrinterSettings> GetSettingsAsync(PrintSettings printSettings, DapperContext context)
        {
            PrinterSettings tmpSettings;
            try
            {
                tmpSettings = new PrinterSettings()
                {
                    PrinterName = printSettings.Printer,
                    Copies = 1
                };

                // Reading PaperSizes queries the named printer's driver, so an invalid printer
                // name surfaces here.
                PaperSize paperSize = (from s in tmpSettings.PaperSizes.Cast<PaperSize>().ToList()
                                       where s.PaperName == printSettings.Paper
                                       select s).FirstOrDefault();

                tmpSettings.DefaultPageSettings.PaperSize = paperSize;
                // A bin is chosen only when the printer reports paper sources.
                if (tmpSettings.PaperSources.Count > 0)
                {
                    PaperSource paperSource = (from s in tmpSettings.PaperSources.Cast<PaperSource>()
                                               where s.SourceName == printSettings.Bin
                                               select s).FirstOrDefault();

                    tmpSettings.DefaultPageSettings.PaperSource = paperSource;
                }

                if (printSettings.Orientation == "Landscape")
                    tmpSettings.DefaultPageSettings.Landscape = true;
                else
                    tmpSettings.DefaultPageSettings.Landscape = false;
            }
            catch (InvalidPrinterException ex)
            {
                // The InvalidPrinterException path adds a description of the printer-access error
                // formatted with the printer name, followed by the exception message on a new
                // line.
                Validable info = new Validable();
                info.EstadoValidar.AddInconsistencia(ex);
                await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs
                  .AddManualCloseCommand(LocalNotificationFuncs
                  .AddInconsistencesLite(LocalNotificationFuncs
                  .AddNewLineToDescription(LocalNotificationFuncs
                  .ChangeToErrorAndMarkToDelete(LocalNotificationFuncs
                  .Get(Notification.Printing, "Imprimiendo", context),
                  string.Format(Errors.GENERAL_ErrorObteniendoAccesoImpresora.Descripcion, printSettings.Printer), 0), ex.Message), info)));
                return null;
            }
            catch (Exception ex)
            {
                Validable info = new Validable();
                info.EstadoValidar.AddInconsistencia(ex);
                await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs
                  .AddManualCloseCommand(LocalNotificationFuncs
                  .AddInconsistencesLite(LocalNotificationFuncs
                  .ChangeToErrorAndMarkToDelete(LocalNotificationFuncs
                  .Get(Notification.Printing, "Imprimiendo", context), ex.Message, 0), info)));
                return null;
            }

            return tmpSettings;
        }

        /// <summary>
        /// Sets ReportPath from the document's type or module. A document whose currency differs
        /// from the local-currency parameter gets the alternate format. For example, local 1 and
        /// document 2 give UsarFormatoAlterno = true. forceToThisModule is a local copy, so the
        /// WhatsApp override does not reach the caller's settings. No document row leaves
        /// ReportPath unchanged.
        /// </summary>
        private static async Task SetLocalReportPathAsync(
          string idDoc,
          ReportInfoFR info,
          Modules forceToThisModule,
          DapperContext context)
        {
            DocPrintInfo printInfo = await context
              .Select<Merlin_MovimientoDocumentosFacturacion_Enc>("IntIdModulo,IntIdDocumento,IntIdMoneda")
              .WithNoLock()
              .Where(idDoc, "StrIdDocumento")
              .FirstOrDefaultAsync<DocPrintInfo>();
            if (printInfo != null)
            {
                int monedaLocal = await CacheInfo.Cache.GetParmAsync<int>("IntIdMoneda", context);
                Modules module = (Modules)printInfo.IntIdmodulo;
                if (module == Modules.WhatsAppBusiness)
                    forceToThisModule = Modules.Facturas;

                Merlin_TiposDocumentos merlinTiposDocumentos = await CacheInfo.Cache.GetAsync<Merlin_TiposDocumentos>(printInfo.IntIdDocumento, context);
                var num = (int)forceToThisModule != 0 ? (int)forceToThisModule : printInfo.IntIdmodulo;
                Modules formatModule = (Modules)num;
                info.UsarFormatoAlterno = monedaLocal != printInfo.IntIdMoneda;
                // The document type's format id takes precedence. Only when it is null is the
                // module's default or alternate file used.
                info.ReportPath = merlinTiposDocumentos.StrIdFormatoImpresion == null ? await RutaLocal(info, formatModule, info.UsarFormatoAlterno, context)
                  : await RutaLocal(info, merlinTiposDocumentos.StrIdFormatoImpresion, context);
            }
        }

        /// <summary>
        /// Picks the module's default or alternate file id, stores it in FileId and resolves it to
        /// a local path.
        /// </summary>
        private static async Task<string> RutaLocal(
          ReportInfoFR info,
          Modules tipoDocumento,
          bool documentoAlterno,
          DapperContext context)
        {
            Merlin_Modulos infoModulo = await CacheInfo.Cache.GetAsync<Merlin_Modulos>((int)tipoDocumento, context);
            string Id;
            if (!documentoAlterno)
                Id = infoModulo.StrDocumentoPorDefecto;
            else
                Id = infoModulo.StrDocumentoAlterno;
            info.FileId = Id;
            return await RutaLocal(info, Id, context);
        }

        /// <summary>
        /// Same selection as the RutaLocal overload above, but it returns the id without resolving
        /// a path.
        /// </summary>
        private static async Task<string> IdArchivoUsar(
          ReportInfoFR info,
          Modules tipoDocumento,
          bool documentoAlterno,
          DapperContext context)
        {
            Merlin_Modulos infoModulo = await CacheInfo.Cache.GetAsync<Merlin_Modulos>((int)tipoDocumento, context);
            string Id;
            if (!documentoAlterno)
                Id = infoModulo.StrDocumentoPorDefecto;
            else
                Id = infoModulo.StrDocumentoAlterno;
            info.FileId = Id;
            return Id;
        }

        /// <summary>
        /// Looks up the active route for Id through the Files connection of a context from
        /// Cx.CloneOrDefault, which is disposed when the block ends. A missing record returns null.
        /// </summary>
        private static async Task<string> RutaLocal(ReportInfoFR info, string Id, DapperContext context)
        {
            info.FileId = Id;
            using (DapperContext dpCx = Cx.CloneOrDefault(context))
            {
                string MyPath = string.Empty;
                string ReturnPath = string.Empty;
                Merlin_RutasActivas version = await CacheInfo.Cache.GetAsync<Merlin_RutasActivas>(Id, dpCx.Files);
                if (version == null)
                    return null;
                MyPath = version.StrRutaActiva;
                // Rebuilds the path from its directory and file name. When the result starts with
                // ".", the first two characters are dropped. On Windows, "./Formatos/F.frx"
                // becomes "Formatos\F.frx", which GetFRReport then combines with TemporalDir.
                ReturnPath = Path.Combine(Path.GetDirectoryName(MyPath) ?? string.Empty, Path.GetFileName(MyPath));
                if (ReturnPath.Substring(0, 1) == ".")
                    ReturnPath = ReturnPath.Substring(2, ReturnPath.Length - 2);
                return ReturnPath;
            }
        }

        private static async Task SetStandardParameters(ReportInfoFR reportInfo, DapperContext context)
        {
            object outValue;
            // Logo paths are added only when absent, so paths supplied by the caller win. Defaults
            // live in TemporalDir\imagenes.
            if (!reportInfo.Parameters.TryGetValue(ParmsAllowed.LogoPath.ToString(), out outValue))
                reportInfo.AddParameter(ParmsAllowed.LogoPath, Path.Combine(MySettings.TemporalDir, "imagenes", await GetLogoPath(context)));
            if (!reportInfo.Parameters.TryGetValue(ParmsAllowed.Logo2Path.ToString(), out outValue))
                reportInfo.AddParameter(ParmsAllowed.Logo2Path, Path.Combine(MySettings.TemporalDir, "imagenes", await GetLogo2Path(context)));
        }

        /// <summary>
        /// Uses its own transaction on a context from Cx.CloneOrDefault and updates only
        /// BitEstadoImpreso and IntNumeroCopias. The count grows by one per preparation, not per
        /// printed copy. A failure is rolled back and recorded on info, and preparation continues.
        /// </summary>
        private static async Task MarkDocAsPrintedAsync(string idDoc, ReportInfoFR info, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                dpCx.BeginTransaction();
                try
                {
                    Merlin_MovimientoDocumentosFacturacion_Enc doc = await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>()
                      .Where(idDoc, "StrIdDocumento")
                      .WithNoLock()
                      .FirstOrDefaultAsync();
                    doc.BitEstadoImpreso = true;
                    doc.IntNumeroCopias += 1;
                    await dpCx.UpdateAsync(doc, doc.GetMemberNames(o => new { o.IntNumeroCopias, o.BitEstadoImpreso }));
                    dpCx.Commit();
                }
                catch (Exception ex)
                {
                    dpCx.Rollback();
                    info.EstadoValidar.AddInconsistencia("", info.Parameters.ToString() ?? "", ex);
                }
            }
        }

        private static async Task<string> GetLogoPath(DapperContext context)
        {
            // The file name is built from the trimmed StrNit parameter, so " 900 " gives
            // "Logo1Empresa_900.png".
            return "Logo1Empresa_" + (await CacheInfo.Cache.GetParmAsync<string>("StrNit", context)).Trim() + ".png";
        }

        private static async Task<string> GetLogo2Path(DapperContext context)
        {
            // Same rule as GetLogoPath, with the prefix "Logo2Empresa_".
            return "Logo2Empresa_" + (await CacheInfo.Cache.GetParmAsync<string>("StrNit", context)).Trim() + ".png";
        }
    }
}
