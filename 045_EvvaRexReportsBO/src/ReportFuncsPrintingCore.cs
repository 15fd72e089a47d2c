/*
 * Public entry points for printing billing documents and generic reports through SSRS. A document
 * print follows a fixed order: add the standard parameters, resolve the report path, mark the
 * document as printed, then build or render the viewer. The PDF variants resolve the path from the
 * document's module and return the bytes rendered into info.PdfObject. Generic prints resolve
 * their path from a stored file id. A clinical-history print instead feeds XML-derived tables to a
 * local report.
 */
using DocumentFormat.OpenXml.Packaging;
using EvvaRex.Common.API;
using EvvaRex.Common.API.CustomerCare;
using EvvaRex.Common.Proccess;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CustomerCare;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using Zipper = EvvaRex.Modelos.Shared.Zipper;
using System.Drawing.Printing;
using Microsoft.Reporting.WinForms;
using RdlDataSource = Microsoft.Reporting.WinForms.ReportDataSource;

using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Admin;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.Search;
using static EvvaRex.BussinessObjects.ReportsBO.ReportFuncs;
using FileManager = EvvaRex.BussinessObjects.FilesBO;
namespace EvvaRex.ReportsBO
{
    public static partial class ReportFuncs
    {
        #region PRINTING/REPORTS  - Publics Procs
        /// <summary>
        /// The document is marked as printed before the viewer is built, so the copy counter rises
        /// even if rendering later fails.
        /// </summary>
        public static async Task<ReportViewer> PrintDocumentoByIdAsync(string idDoc, ReportInfo info, DapperContext context)
        {

            await SetStandardParametersForDocument(idDoc, info, context);
            await SetSSRSPathByDocIdAsync(idDoc, info, context);
            await MarcarDocumentoImpreso(idDoc, info, context);
            return await PrintSSRSReportByPathAsync(info, context);
        }
        /// <summary>
        /// Same sequence as the overload without validable, but afterwards it merges
        /// info.EstadoValidar into the caller's validation state.
        /// </summary>
        public static async Task<byte[]> PrintDocumentoToPDFByIdAsync(IValidable validable, string idDoc, bool interactivo, DapperContext context)
        {
            var info = new ReportInfo(interactivo) { PrintToPdf = true };
            await SetStandardParametersForDocument(idDoc, info, context);
            // Reads only the module id. The path comes from the module's format, not from the
            // document type's own print format used by PrintDocumentoByIdAsync.
            var modulo = await context.Select<Merlin_MovimientoDocumentosFacturacion_Enc>(new List<string> { "IntIdModulo" }).Where(idDoc, "StrIdDocumento").FirstOrDefaultAsync<int>();
            info.SSRSPath = await ArchivoFuncs.RutaSSRS((Modules)modulo, info.UsarFormatoAlterno, context);
            await MarcarDocumentoImpreso(idDoc, info, context);
            await PrintSSRSReportByPathAsync(info, context);
            validable.EstadoValidar.JoinSimple(info.EstadoValidar);
            return info.PdfObject;
        }
        public static async Task<byte[]> PrintDocumentoToPDFByIdAsync(string idDoc, bool interactivo, DapperContext context)
        {
            var info = new ReportInfo(interactivo) { PrintToPdf = true };
            await SetStandardParametersForDocument(idDoc, info, context);
            var modulo = await context.Select<Merlin_MovimientoDocumentosFacturacion_Enc>(new List<string> { "IntIdModulo" }).Where(idDoc, "StrIdDocumento").FirstOrDefaultAsync<int>();
            info.SSRSPath = await ArchivoFuncs.RutaSSRS((Modules)modulo, info.UsarFormatoAlterno, context);
            await MarcarDocumentoImpreso(idDoc, info, context);
            await PrintSSRSReportByPathAsync(info, context);
            return info.PdfObject;
        }
        /// <summary>
        /// Prepares a ReportInfo with the standard parameters and the file's SSRS path, without
        /// printing or marking anything.
        /// </summary>
        public static async Task<ReportInfo> GetReportInfoAsync(string fileId, bool interactivo, DapperContext context)
        {
            var info = new ReportInfo(interactivo) { PrintToPdf = false };
            await SetStandardParametersForReport(info, context);
            info.SSRSPath = ArchivoFuncs.RutaSSRS(fileId, context);
            return info;
        }
        /// <summary>
        /// Renders the document to PDF and returns the whole ReportInfo, so the caller gets
        /// PdfObject together with the validation state.
        /// </summary>
        public static async Task<ReportInfo> GetReportInfoForDocumentByIdAsync(string idDoc, bool interactivo, DapperContext context)
        {
            var info = new ReportInfo(interactivo) { PrintToPdf = true };
            await SetStandardParametersForDocument(idDoc, info, context);
            var modulo = await context.Select<Merlin_MovimientoDocumentosFacturacion_Enc>(new List<string> { "IntIdModulo" }).Where(idDoc, "StrIdDocumento").FirstOrDefaultAsync<int>();
            info.SSRSPath = await ArchivoFuncs.RutaSSRS((Modules)modulo, info.UsarFormatoAlterno, context);
            await MarcarDocumentoImpreso(idDoc, info, context);
            await PrintSSRSReportByPathAsync(info, context);
            return info;
        }        
        #endregion

        #region Procedures

        /// <summary>
        /// Prints up to four documents on one report. The first id sets the report path and the
        /// Doc1 parameter. Ids beyond the fourth are ignored, and missing second to fourth ids are
        /// sent as the fixed all-zeros string.
        /// </summary>
        public static async Task<ReportViewer> PrintFacturaAutomatica(List<string> docIds, ReportInfo info, DapperContext context)
        {

            var docsA = docIds.ToArray();
            var doc1 = docsA.Count() > 0 ? docsA[0] : null;
            var doc2 = docsA.Count() > 1 ? docsA[1] : null;
            var doc3 = docsA.Count() > 2 ? docsA[2] : null;
            var doc4 = docsA.Count() > 3 ? docsA[3] : null;

            await SetSSRSPathByDocIdAsync(doc1, info, context);
            await SetStandardParametersForDocument(doc1, info, context);
            info.AddParameter(ReportParmsAllowed.Doc2, doc2 ?? "0000000000000000000000000");
            info.AddParameter(ReportParmsAllowed.Doc3, doc3 ?? "0000000000000000000000000");
            info.AddParameter(ReportParmsAllowed.Doc4, doc4 ?? "0000000000000000000000000");
            return await PrintSSRSReportByPathAsync(info, context);
        }
        public static async Task<ReportViewer> PrintReport(string reportId, ReportInfo info, DapperContext context)
        {
            await SetStandardParametersForReport(info, context);
            info.SSRSPath = ArchivoFuncs.RutaSSRS(reportId, context);
            return await PrintSSRSReportByPathAsync(info, context);
        }
        /// <summary>
        /// parms[0] is the report file id, and each later element is "Name.Value". For example,
        /// "Order.2" adds parameter Order with value 2. A value containing a dot keeps only the
        /// text before the second dot, and an element without a dot throws.
        /// </summary>
        public static async Task<ReportViewer> PrintGenericReport(string[] parms, ReportInfo info, DapperContext context)
        {
            info = info ?? new ReportInfo(true);
            await SetStandardParametersForReport(info, context);
            var reportId = parms.FirstOrDefault();
            for (var i = 1; i < parms.Length; i++)
            {
                var parmActual = parms[i].Split('.');
                info.AddParameter(parmActual[0], parmActual[1]);
            }
            info.SSRSPath = ArchivoFuncs.RutaSSRS(reportId, context);

            return await PrintSSRSReportByPathAsync(info, context);
        }
        public static async Task<ReportViewer> PrintGenericReport(string reportId, ReportInfo info, DapperContext context)
        {
            info = info ?? new ReportInfo(true);
            await SetStandardParametersForReport(info, context);
            info.SSRSPath = ArchivoFuncs.RutaSSRS(reportId, context);
            return await PrintSSRSReportByPathAsync(info, context);
        }
        /// <summary>
        /// Resolves the report assigned to the third party, or the company default, for this report
        /// type. When none is found, the error is recorded in info and an empty viewer is returned.
        /// </summary>
        public static async Task<ReportViewer> PrintGenericReport(ReportesEmpresa reportType, decimal idTercero, ReportInfo info, DapperContext context)
        {

            var reportId = await GetGenericReportId(reportType, idTercero, context);

            info.EstadoValidar.HandleError(
            reportId.IsNullOrEmptyOrWhiteSpace(),
            Errors.REPORTES_ReporteGenericoNoAsignado,
            new[] { reportType.ToString() });

            return reportId.IsNullOrEmptyOrWhiteSpace() ? new ReportViewer() : await PrintGenericReport(reportId, info, context);
        }
        /// <summary>
        /// Sets BitEstadoImpreso and increments IntNumeroCopias inside a transaction, updating only
        /// those two columns. A missing document or a failed update rolls back and is recorded in
        /// info.EstadoValidar rather than thrown.
        /// </summary>
        public static async Task MarcarDocumentoImpreso(string idDoc, ReportInfo info, DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                dpCx.BeginTransaction();
                try
                {
                    // WithNoLock reads the row without waiting for shared locks held by other
                    // transactions.
                    var doc = (await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>().Where(idDoc, "StrIdDocumento").WithNoLock().FirstOrDefaultAsync<Merlin_MovimientoDocumentosFacturacion_Enc>());
                    doc.BitEstadoImpreso = true;
                    doc.IntNumeroCopias += 1;
                    await dpCx.UpdateAsync(
                        doc,
                        doc.GetMemberNames(g => new { g.IntNumeroCopias, g.BitEstadoImpreso })
                        );
                    dpCx.Commit();
                }
                catch (Exception ex)
                {
                    dpCx.Rollback();
                    info.EstadoValidar.AddInconsistencia("", info.Parameters.ToString() ?? "", ex);
                }
            }
        }
        /// <summary>
        /// Builds the viewer and, for PDF requests, renders it into info.PdfObject. Any exception
        /// is recorded in info.EstadoValidar and an empty viewer is returned.
        /// </summary>
        public static async Task<ReportViewer> PrintSSRSReportByPathAsync(ReportInfo info, DapperContext context)
        {

            try
            {
                await SetReportServerInfo(info, context);
                var Viewer = new ReportViewer();

                Viewer = await GetViewer(info, context);
                // A copy count of 0 is treated as 1.
                Viewer.PrinterSettings.Copies = info.Copies == 0 ? (short)1 : info.Copies;

                if (info.PrintToPdf)
                {
                    // Local mode renders from LocalReport, and every other mode renders from
                    // ServerReport.
                    info.PdfObject = info.Modo == ReportInfo.ModoProceso.Local ? Viewer.LocalReport.Render("PDF") : Viewer.ServerReport.Render("PDF");
                }
                return Viewer;
            }
            catch (Exception ex)
            {
                info.EstadoValidar.AddInconsistencia("ReportFuncs.PrintSSRSReportByPathAsync()", ex.ExceptionFormat("ReportFuncs.PrintSSRSReportByPathAsync()"));
                return new ReportViewer();
            }
        }
        /// <summary>
        /// Prints a clinical history file with a local RDLC and in-memory tables. The template id
        /// is read from the history XML, the template's print file gives the report path, and the
        /// body and prescription parts become both parameters and data sources.
        /// </summary>
        public static async Task<ReportViewer> PrintHistoryFileByFileId(string FileId, ReportInfo info, DapperContext context)
        {
            var PrnSettings = new System.Drawing.Printing.PrinterSettings();
            var ReportId = string.Empty;
            info = info ?? new ReportInfo(true);
            info.Modo = ReportInfo.ModoProceso.LocalWithLocalDataSources;

            XmlDocument XmlDatos = ArchivoFuncs.ObtenerArchivoHistoria(FileId, HistoriaXmlType.CABECERA, false, context);
            XmlDatos = ReportsAuxHistoria.TransformHistoryFileForSSRSXML(XmlDatos);
            // The first child of the first node holds the template id as decimal text. For
            // example, "15.00" or "15,00" becomes 15. Any other format makes int.Parse throw.
            string Idplantilla = XmlDatos.FirstChild.FirstChild.InnerText.Replace(".00", "");
            Idplantilla = Idplantilla.Replace(",00", "");
            int IdPlantilla = int.Parse(Idplantilla);
            using (var dpCx = context.CloneOrDefault())
            {

                var Plantilla = await dpCx.Select<Merlin_Plantillas>().Where(IdPlantilla, "NumIdPlantilla").FirstOrDefaultAsync<Merlin_Plantillas>();
                // A template id with no Merlin_Plantillas row is recorded as an inconsistency and
                // returns null instead of a viewer.
                if (Plantilla == null)
                {
                    info.EstadoValidar.AddInconsistencia(Labels.REPORTES_Reportes, string.Format(Errores.REPORTS_ReporteHistoriaClinicaNoAsignado, IdPlantilla));
                    return null;
                }

                ReportId = Plantilla.StrArchivoImpresion;

                ComponentesHistoria Comps = new ComponentesHistoria(FileId);


                info.SSRSPath = await ArchivoFuncs.Ruta(ReportId, context);
                // The true flag hides these parameters from the viewer's prompt area.
                info.Parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("XMLHistoria", Comps.Cuerpo.Values, true));
                info.Parameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("XMLPrescription", Comps.Prescripcion.Values, true));

                // The data source names must match the dataset names inside the history RDLC.
                info.LocalDataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("XMLHistoria", XmlParser.BuildDataTableFromXml("XMLHistoria", Comps.Cuerpo.ValuesForDataTable)));
                info.LocalDataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("XMLPrescription", XmlParser.BuildDataTableFromXml("XMLPrescription", Comps.Prescripcion.Values)));
                return await GetViewer(info, context);
            }


        }

        /// <summary>
        /// Receives the module and document type ids read from the billing header in
        /// SetSSRSPathByDocIdAsync.
        /// </summary>
        private class DocPrintInfo
        {
            public int IntIdmodulo { get; set; }
            public int IntIdDocumento { get; set; }
        }

        #endregion
    }
}
