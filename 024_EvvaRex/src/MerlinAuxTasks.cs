/*
 * Runs auxiliary background jobs named by a numeric task code that arrives as text in
 * CustomData[0], and passes the remaining CustomData entries to the matching job as IDs, paths or
 * parameters. Most jobs are one-shot calls into business, report or file helpers. Report
 * compression and PDF merging instead span several calls: "add" tasks fill queues held in this
 * instance's properties, a later "compress" or "merge" task consumes them, and "cancel" tasks
 * reset them. A shared Zipping flag blocks new additions to both queues while a compression or
 * merge is running. Every failure ends in a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.Cartera;
using EvvaRex.BussinessObjects.Domilink;
using EvvaRex.BussinessObjects.ImpuestosBO;
using EvvaRex.BussinessObjects.Printing;
using EvvaRex.Common;
using EvvaRex.Common.Interfaces;
using EvvaRex.FileManager;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.ReportsBO;
using PDFMerge = EvvaRex.BussinessObjects.ReportsBO.PDFMerge;
using ZipReports = EvvaRex.BussinessObjects.ReportsBO.ZipReports;
using ArchivoFuncs = EvvaRex.BussinessObjects.FilesBO.ArchivoFuncs;
using eCommerceFuncs = EvvaRex.BussinessObjects.Domilink.ECommerceFuncs;
using PrintSettings = EvvaRex.Modelos.Shared.Printing.PrintSettings;
using ReportParameters = EvvaRex.BussinessObjects.ReportsBO.ReportParameters;
using EvvaRex.ReportsHelper;
using EvvaRex.ReportsViewer;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;

namespace EvvaRex
{

    /// <summary>
    /// Procesador de tareas auxiliares
    /// </summary>
    public class MerlinAuxTasks
    {

        /// <summary>
        /// Comprimidor de reportes
        /// </summary>
        public ZipReports ReportsZipper { get; set; }
        /// <summary>
        /// Lista de documentos
        /// </summary>
        public List<string> DocsToZip { get; set; }
        /// <summary>
        /// Esta ocupado comprimiendo
        /// </summary>
        public bool Zipping { get; set; }
        /// <summary>
        /// Unidor de documentos PDF
        /// </summary>
        public PDFMerge PDFMerger { get; set; }
        /// <summary>
        /// Carpeta de los documentos a unir
        /// </summary>
        public string PDFMergerFolder { get; set; }
        /// <summary>
        /// Documentos en cola para unir
        /// </summary>
        public List<string[]> DocumentsToPDFMerge { get; set; }

        /// <summary>
        /// Main task processor to maintain MerlinAux running all the time
        /// </summary>
        /// <param name="tarea">Task to process by the package</param>
        /// <param name="CustomData">Additional data used by some task</param>
        public async void MerlinAuxTasksManager(string tarea, string[] CustomData)
        {
            // The method is async void, so callers cannot await it or observe its exceptions; this
            // catch is the only error path. Parse failures, missing CustomData indexes and
            // failures inside the awaited jobs all end up in the message box below.
            try
            {
                // The cast does not validate the number, so a code that matches no enum member
                // falls through the switch and does nothing.
                var taskType = (MerlinAuxTaskType) int.Parse(CustomData[0]);
                switch (taskType)
                {
                    case MerlinAuxTaskType.GenerarInterfazContable:
                        // Both arguments are parsed from text with decimal.Parse, so non-numeric
                        // input throws and is reported by the catch.
                        await GeneradorInterfazContable.GenerarTodo(decimal.Parse(CustomData[1]), decimal.Parse(CustomData[2]));
                        break;

                    case MerlinAuxTaskType.GenerarOrdenProduccionPorDocumento:
                        var produccion = new ProduccionBO(ModoDelDocumento.Nuevo, Credentials.Db);
                        await produccion.ProcesarOrdenProduccionAsync(CustomData[1]);
                        break;

                    #region Comprimir reportes

                    // Additions are ignored while Zipping is true. The zipper and the ID list are
                    // created together only when ReportsZipper is null, so the first add after a
                    // compression or a cancel starts a fresh list.
                    case MerlinAuxTaskType.AddDocumentToCompress:
                        if (!Zipping)
                        {
                            if (ReportsZipper == null)
                            {
                                ReportsZipper = new ZipReports();
                                DocsToZip = new List<string>();
                            }
                            DocsToZip.Add(CustomData[1]);
                        }
                        break;
                    // Expects earlier AddDocumentToCompress calls. Zipping is raised first so that
                    // adds arriving during the awaits below are dropped rather than changing
                    // DocsToZip while it is being enumerated.
                    case MerlinAuxTaskType.CompressDocuments:
                        Zipping = true;
                        foreach (var docID in DocsToZip)
                            await ReportsZipper.AddDocumentByIDAsync(docID,Credentials.Db.Database.Connection.ConnectionString.DapperContextFromEfFactory());
                        // CustomData[1] is the contract ID (NumIdContrato) used to name the
                        // archive, and CustomData[2] is the destination folder.
                        var id_tercero = decimal.Parse(CustomData[1]);
                        var folder = CustomData[2];
                        using (var contex = Credentials.Db)
                        {
                            var tercero = contex.Merlin_Contratos.FirstOrDefault(x => x.NumIdContrato == id_tercero);

                            // The archive name is the trimmed NIT and name joined by a dash, e.g.
                            // NIT "800100 " and name "Tienda " give "800100-Tienda".
                            await ReportsZipper.ZipAsync($"{tercero.StrNitUsuario.Trim()}-{tercero.StrNombreUsuario.Trim()}", folder);
                            // Clearing the zipper makes the next AddDocumentToCompress rebuild
                            // both the zipper and DocsToZip.
                            ReportsZipper = null;
                        }
                        Zipping = false;
                        break;
                    // DocsToZip is left as is, but the next add replaces it because ReportsZipper
                    // is now null.
                    case MerlinAuxTaskType.CancelCompression:
                        Zipping = false;
                        ReportsZipper = null;
                        break;
                    #endregion

                    #region Unir documentos PDF

                    // The whole CustomData array is queued. The merge step later reads index 1 as
                    // the document ID and index 2 of the first entry as the contract ID. This task
                    // is gated by the same Zipping flag as compression.
                    case MerlinAuxTaskType.AddDocumentsToPDFMerge:
                        if (!Zipping)
                        {
                            if (DocumentsToPDFMerge == null) DocumentsToPDFMerge = new List<string[]>();
                            DocumentsToPDFMerge.Add(CustomData);
                        }
                        break;

                    // The merger is created lazily with default print settings and is kept across
                    // merges until CancelPDFMerge.
                    case MerlinAuxTaskType.MergePDFDocuments:
                        Zipping = true;
                        if (PDFMerger == null) PDFMerger = new PDFMerge(new PrintSettings(), default(DapperContext).CloneOrDefault());

                        // The folder name is computed once from the first queued entry's contract
                        // ID, giving a "NIT-Name" value as for compression. Later merges reuse it
                        // until CancelPDFMerge clears it.
                        if (PDFMergerFolder == null)
                        {
                            using (var context = Credentials.DbNoDetectChanges)
                            {
                                var ter = decimal.Parse(DocumentsToPDFMerge[0][2]);
                                var terc = context.Merlin_Contratos.FirstOrDefault(x => x.NumIdContrato == ter);
                                PDFMergerFolder = $"{terc.StrNitUsuario.Trim()}-{terc.StrNombreUsuario.Trim()}";
                            }
                        }

                        // The queue is not emptied after the merge, so entries stay in
                        // DocumentsToPDFMerge until CancelPDFMerge sets it to null.
                        foreach (var item in DocumentsToPDFMerge)
                            await PDFMerger.AddDocumentByIDAsync(item[1], PDFMergerFolder, default(DapperContext).CloneOrDefault());
                        // The second argument comes from this merge call's own CustomData[2], not
                        // from the queued entries.
                        await PDFMerger.MergeAsync(PDFMergerFolder, CustomData[2]);
                        Zipping = false;
                        break;
                    // Resets every piece of merge state, so the next merge builds a new merger and
                    // recomputes the folder name.
                    case MerlinAuxTaskType.CancelPDFMerge:
                        Zipping = false;
                        PDFMerger = null;
                        PDFMergerFolder = null;
                        DocumentsToPDFMerge = null;
                        break;

                    #endregion

                    case MerlinAuxTaskType.ValidateFlexParm:
                        var validador = new ValidarParametrosEmpresa();
                        await validador.ValidateAll();
                        break;

                    case MerlinAuxTaskType.JustClose:
                        // Shuts down the whole WPF application that hosts this processor.
                        System.Windows.Application.Current.Shutdown();
                        break;


                    //Actualizando el SSRS report
                    case MerlinAuxTaskType.UploadFileToSSRS:
                        var reporter = new Reports(Credentials.Db);
                        // CustomData[1] is handed unchanged to the SSRS upload.
                        await reporter.UploadSSRSReport(CustomData[1]);
                        break;

                    case MerlinAuxTaskType.ActualizarBaseDeDatos:
                        break;

                    case MerlinAuxTaskType.ProcesarDocCartera:
                        var carteraBO = new CarteraBO(Credentials.Db);
                        // CustomData[1] identifies the portfolio document to process.
                        await carteraBO.ProcesarDocumentoAsync(CustomData[1]);
                        break;

                    case MerlinAuxTaskType.AnularDocumento:
                        var anulador = new AnularDocument();
                        // Three positional values, CustomData[1] to [3], are passed through
                        // unchanged in order.
                        await anulador.AnularDocumentoAsync(CustomData[1], CustomData[2], CustomData[3]);
                        break;

                    case MerlinAuxTaskType.PrintReport:
                        //Print my document
                        await PrintReport(CustomData);
                        break;
                    // Builds the report with CustomData[1] as its only parameter and gives the
                    // resulting report manager to a new viewer window.
                    case MerlinAuxTaskType.PrintFacturaAutomatica:
                        //Print my document
                        using (var context = Credentials.Db)
                        {
                            var parms = new List<string> { CustomData[1] };
                            var RptManager = new Reports(context);
                            // The Dapper context is disposed once the report object has been
                            // built, before the viewer window is created.
                            using (var cx = default(DapperContext).CloneOrDefault())
                            {
                                var Info = new ReportInfo(true);

                                var RptList = RptManager.ReportsCollection;
                                var rpt = await ReportFuncs.PrintFacturaAutomatica(parms, Info, cx);
                                RptList.Add(new ReportsCollectionItem(rpt, Info.SSRSPath, new ReportParameters()));
                            }

                            // The viewer receives RptManager holding the single report added
                            // above. The EF context is disposed when this using block ends.
                            var Rv = new ReportsViewer.MainWindow(RptManager);
                        }
                        break;

                    case MerlinAuxTaskType.NormalizarDireccion:
                        var nd = new NormalizarDirecciones();
                        // CustomData[1] is parsed as a decimal and passed together with a cloned
                        // Dapper context.
                        await nd.NormalizarTodosAsync(default(DapperContext).CloneOrDefault(), decimal.Parse(CustomData[1]));
                        break;

                    case MerlinAuxTaskType.PrintReportByReporteEmpresaID:
                        await PrintEmpresaReport(CustomData);
                        break;

                    // The bool selects between reprocessing from a file (false) and reprocessing
                    // everything (true).
                    case MerlinAuxTaskType.ReprocesarProduccionDesdeArchivo:
                        await ReprocesarComanda(false);
                        break;
                    case MerlinAuxTaskType.ReprocesarProduccionTodo:
                        await ReprocesarComanda(true);
                        break;
                    case MerlinAuxTaskType.PrintDocumentById:
                        // The cloned Dapper context is created here, and PrintDocumentById does
                        // not dispose it.
                        await PrintDocumentById(CustomData, default(DapperContext).CloneOrDefault());
                        break;

                    case MerlinAuxTaskType.AgregarFirmaTercero:
                        await AgregarFirma(CustomData);
                        break;
                    // The property name chooses which company flex parameter stores the new file
                    // and which publish call runs afterwards.
                    case MerlinAuxTaskType.AgregarLogo:
                        await AgregarLogo(CustomData, "StrLogoEmpresaIdArchivo");
                        break;
                    case MerlinAuxTaskType.AgregarLogo2:
                        await AgregarLogo(CustomData, "StrLogo2EmpresaIdArchivo");
                        break;
                    case MerlinAuxTaskType.UpdateArchivo:
                        await ActualizarArchivo(CustomData);
                        break;
                    case MerlinAuxTaskType.ComprobanteInformeDiario:
                        // Both informe diario variants pass CustomData[1] and [2] as the report's
                        // two parameters.
                        await InformeFuncs.PrintByReportId(ReportesEmpresa.InformeDiario, new[] { CustomData[1], CustomData[2] }, Credentials.Db.Database.Connection.ConnectionString.DapperContextFromEfFactory());
                        break;

                    case MerlinAuxTaskType.ComprobanteInformeDiarioDetallado:
                        await InformeFuncs.PrintByReportId(ReportesEmpresa.InformeDiarioDetallado, new[] { CustomData[1], CustomData[2] }, Credentials.Db.Database.Connection.ConnectionString.DapperContextFromEfFactory());
                        break;
                    case MerlinAuxTaskType.UpdateECommercePricesForOP:
                        await eCommerceFuncs.ProgramEcommerceUpdateByPurchaseOrder(CustomData[1], Credentials.Db.Database.Connection.ConnectionString.DapperContextFromEfFactory());
                        break;
                    case MerlinAuxTaskType.CorreccionErorRedondeoImpuesto:
                        await ImpuestosHelper.AjustarImpuestosDocumento(CustomData[1]);
                        break;
                }
            }
            catch (Exception ex)
            {
                // The message names the task with the caller's tarea text and includes the
                // exception message.
                MessageBox.Show($"No se pudo ejecutar la tarea {tarea}, Error:{ex.Message}");
            }
        }

        /// <summary>
        /// CustomData[1] is passed to the file update, and the Dapper context is disposed when the
        /// update finishes.
        /// </summary>
        private async Task ActualizarArchivo(string[] customData)
        {
            using (var dpCx = Credentials.Db.Database.Connection.ConnectionString.DapperContextFromEfFactory())
            {
                await ArchivoFuncs.UpdateFileAsync(dpCx, customData[1]);
            }
        }

        /// <summary>
        /// CustomData[1] is the third party's decimal ID. The user picks one image, and on
        /// confirmation the file is stored and its ID saved on the third party's signature field.
        /// Cancelling the dialog leaves everything unchanged.
        /// </summary>
        private async Task AgregarFirma(string[] customData)
        {
            using (var context = Credentials.Db)
            {
                var tercero = await TercerosRepository.GetByIdAsync(decimal.Parse(customData[1]),context);

                var fileDialog = new Microsoft.Win32.OpenFileDialog
                {
                    Title = $"Firma para: {tercero.StrNitUsuario.Trim()}-{tercero.StrNombreUsuario.Trim()}",
                    Filter = @"Imagen (*.jpg,*.bmp,*.png,*.jpeg)|*.jpg;*.png;*.bmp;*.jpeg",
                    Multiselect = false,
                    ValidateNames = true
                };

                // ShowDialog returns a nullable bool, so comparing with true treats both false and
                // null as a cancel.
                if (fileDialog.ShowDialog() == true)
                {
                    // Registers the chosen image as a local file under .\historial\, with a
                    // description built from the third party's name, and returns the new file ID.
                    var idArchivo = await ArchivoFuncs.CreateFileAsync(
                        context.Database.Connection.ConnectionString.DapperContextFromEfFactory(),
                        FileType.Local,
                        fileDialog.FileName,
                        @".\historial\",
                        $"Firma {tercero.StrNombreUsuario.Trim()}");
                    tercero.IntIdArchivo_Firma = idArchivo.Trim();
                    // Flags only this column as modified, so SaveChangesAsync writes it even if
                    // change detection has not picked up the assignment.
                    context.Entry(tercero).Property(p=>p.IntIdArchivo_Firma).IsModified = true;
                    await context.SaveChangesAsync();
                }
            }
        }

        /// <summary>
        /// CustomData[1] is the image path. The file is stored under .\graphics\ with a description
        /// stamped with the current time and user, and its ID is written to the flex parameter
        /// named by flexProperty.
        /// </summary>
        private async Task AgregarLogo(string[] customData, string flexProperty)
        {
            using (var context = Credentials.Db)
            {
                string idArchivo = await ArchivoFuncs.CreateFileAsync(
                    context.Database.Connection.ConnectionString.DapperContextFromEfFactory(),
                    FileType.Local,
                    customData[1],
                    @".\graphics\",
                    $"Logo empresa {DateTime.Now} {Credentials.usuario}");
                await ParametrosEmpresa.UpdateFlexAsync(flexProperty, idArchivo, context);

                // Only the two known property names trigger publishing. Any other name just
                // updates the flex parameter.
                if(flexProperty == "StrLogoEmpresaIdArchivo")
                    await ReportFuncs.PublicarLogoEmpresa(idArchivo, context.Database.Connection.ConnectionString.DapperContextFromEfFactory());
                if (flexProperty == "StrLogo2EmpresaIdArchivo")
                    await ReportFuncs.PublicarLogo2Empresa(idArchivo, context.Database.Connection.ConnectionString.DapperContextFromEfFactory());
            }
        }

        /// <summary>
        /// Picks the printer by the document's module. Tesoreria documents use
        /// PrintDocumentoTesoreria, and every other module uses PrintDocumentBase. The context
        /// comes from the caller and is not disposed here.
        /// </summary>
        private async Task PrintDocumentById(string[] customData, DapperContext context)
        {
            var docId = customData[1];
            var mod = (await ModulosRepository.GetModuleByDocId(docId)).IntIdModulo;
            IPrintDocument printProccess = new PrintDocumentBase();
            switch ((Modules)mod)
            {
                case Modules.Tesoreria:
                    printProccess = new PrintDocumentoTesoreria();
                    break;
            }

            await printProccess.PrintDocument(docId, context);
        }

        /// <summary>
        /// Copies CustomData from index 1 onward, dropping the task code, as the generic report's
        /// parameters. For example, ["7","A","B"] becomes ["A","B"]. The built report is then given
        /// to a viewer window.
        /// </summary>
        private async Task PrintReport(string[] customData)
        {
            using (var context = Credentials.Db)
            {
                List<string> FinallParms = new List<string>();
                for (int i = 1; i < customData.Length; i++)
                {
                    FinallParms.Add(customData[i]);
                }
                var RptManager = new Reports(context);
                var Info = new ReportInfo(true);

                RptManager.ReportsCollection.Add(new ReportsCollectionItem(
                    await ReportFuncs.PrintGenericReport(FinallParms.ToArray(), Info, default(DapperContext).CloneOrDefault()),
                    Info.SSRSPath,
                    new ReportParameters()));

                var Rv = new ReportsViewer.MainWindow(RptManager);
            }

        }

        /// <summary>
        /// Both reprocessing modes run on one ProduccionBO over the same context, which is disposed
        /// when the work ends.
        /// </summary>
        private async Task ReprocesarComanda(bool todo)
        {
            using (var context = Credentials.Db)
            {
                var produccion = new ProduccionBO(ModoDelDocumento.Nuevo, context);
                if (todo)
                    await produccion.ReprocesarTodo();
                else
                    await produccion.ReprocesarDesdeArchivo();
            }
        }

        /// <summary>
        /// CustomData[1] is the numeric ReportesEmpresa code and CustomData[2] the contract number.
        /// Each entry from index 3 onward is a "name.value" pair.
        /// </summary>
        private async Task PrintEmpresaReport(string[] customData)
        {
            var Rhlp = new ReportHelper();
            using (var context = Credentials.Db)
            {
                var parm = new ParametrosHelper();
                var reports = new Reports(context);
                var report = (ReportesEmpresa)int.Parse(customData[1]);
                var idTercero = decimal.Parse(customData[2]);
                var tercero = await TercerosRepository.GetByContratNumberAsync(idTercero);
                var FinallParms = new List<string>();

                for (int i = 3; i < customData.Length; i++)
                {
                    // Only the text before the first dot and the text between the first and second
                    // dots are used, so "Bodega.3" adds ("Bodega","3"). An entry without a dot
                    // throws here and is reported by the manager's catch.
                    var partes = customData[i].Split('.');
                    parm.AddParm(partes[0], partes[1]);
                }

                await Rhlp.PrintGenericReportAsync(report, tercero, parm,
                    ImprimirAhora.Antes);
            }
        }
    }
}
