/*
 * Builds and configures report viewers for a reporting service, either remote against the report
 * server or local from report definition files, and keeps every viewer it opens in
 * ReportsCollection. Either constructor fixes the credential and then calls init, which reads the
 * server and service URLs, creates the SOAP catalog proxy and a default viewer. Later calls depend
 * on that state. Print methods work out a report path, from company or contract configuration, a
 * document's module or a clinical-history template, and then pass it on to PrintDocumentBySSRSPath
 * or PrintLocalReportWithParms. The upload methods rebuild a folder chain on the server before
 * storing a report definition. Most failures are added to EstadoValidar instead of thrown, so
 * callers must check it after each call.
 */
#region Using 

using Dapper;
using Merlin.Reports.Import.Tools;
using Microsoft.Reporting.WinForms;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Archivos;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Models;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Attributes;
using EvvaRex.Modelos.Transaccional.Model;
using EvvaRex.Recursos.Imagenes;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Printing;
using System.Threading.Tasks;
using System.Web.Services.Protocols;
using System.Xml;

#endregion

namespace EvvaRex.ReportsBO
{
    /// <summary>
    /// The service proxy, credential, URLs and the PrintToPdf and DontRenderToScreen flags are set
    /// on the instance and read by every print and upload method, so set the flags before calling a
    /// print method.
    /// </summary>
    public class ReportsV1 : EvvaRexViewModelBase
    {
        #region Private Properties

        /// <summary>
        /// SOAP catalog proxy created in init from ServiceUrl and Credential; it stays null if
        /// building it throws, and every folder, policy, definition and upload call goes through
        /// it.
        /// </summary>
        private ReportService2010.ReportingService2010 _Service;

        /// <summary>
        /// Holds the last definition deserialized by LoadReport; LoadReport returns this field, so
        /// when the server returns no bytes the previous value comes back.
        /// </summary>
        private Report _report;

        private ReportViewer _reportViewer;

        private DapperContext db { get; set; }

        /// <summary>
        /// When true, ViewerSettings leaves out print layout and percent zoom, and
        /// PrintDocumentBySSRSPath renders the report to PDF into PdfObject.
        /// </summary>
        private bool _PrintToPdf;

        /// <summary>
        /// Only PrintDocumentBySSRSPath reads this flag, and it only stops the viewer from being
        /// added to ReportsCollection.
        /// </summary>
        private bool _DontRenderToScreen;

        /// <summary>
        /// Each PDF render overwrites this, so it holds only the most recent document.
        /// </summary>
        private byte[] _PdfObject;

        /// <summary>
        /// Holds the viewers opened by this instance, with their print settings; DisposeOldReports
        /// releases them and then swaps in a new empty list.
        /// </summary>
        private List<ReportsCollectionItem> _ReportsCollection;

        #endregion

        #region WPF properties

        /// <summary>
        /// Lista de reportes abiertos
        /// </summary>
        public List<ReportsCollectionItem> ReportsCollection
        {
            get => _ReportsCollection; set
            {
                SetProperty(ref _ReportsCollection, value);
            }
        }

        public EstadoProceso Estado { get; set; }

        public ReportViewer reportViewer
        {
            // Unlike the other public properties, the setter assigns the field directly instead of
            // calling SetProperty, so no change notification is raised.
            get => _reportViewer;
            set
            {
                _reportViewer = value;
            }
        }

        public bool PrintToPdf
        {
            get => _PrintToPdf;
            set
            {
                SetProperty(ref _PrintToPdf, value);
            }
        }

        public bool DontRenderToScreen
        {
            get => _DontRenderToScreen;
            set
            {
                SetProperty(ref _DontRenderToScreen, value);
            }
        }

        public byte[] PdfObject
        {
            get => _PdfObject;
            set
            {
                SetProperty(ref _PdfObject, value);
            }
        }

        /// <summary>
        /// Base URL of the report server, given to every remote viewer; new Uri in ViewerSettings
        /// throws if it is empty or malformed.
        /// </summary>
        private string ServerUrl { get; set; }

        private string ServiceUrl { get; set; }

        /// <summary>
        /// The same credential goes to the SOAP proxy, to remote viewers and, by user name, to the
        /// folder policies and error messages.
        /// </summary>
        private System.Net.NetworkCredential Credential { get; set; }

        private ReportService2010.Role[] Roles { get; set; }

        #endregion

        /// <summary>
        /// Credential is built from the company parameters before init runs because init passes it
        /// to the proxy and the viewer. A missing ad-hoc permission only records an inconsistency,
        /// so construction still finishes.
        /// </summary>
        public ReportsV1(DapperContext dbContext)
        {
            db = dbContext;

            var user = ParametrosEmpresa.ParametroEmpresa("SSRS_DefaultUser");
            var password = ParametrosEmpresa.ParametroEmpresa("SSRS_DefaultuserPassword");
            Credential = new System.Net.NetworkCredential(user, password);

            ReportsAdHoc();

            init();
        }


        [SecurityOptions("Reports",
            "Reports AD Hoc* Indica si se permite a el usuario la ejecuición de reportes AD-HOC ",
            "ReportsAdHoc"
            , defaultValue: true
            )]
        public void ReportsAdHoc()
        {
            // IsAllowed is checked against the SecurityOptions entry above; a refusal adds an
            // inconsistency and nothing is thrown.
            if (!IsAllowed()) EstadoValidar.AddInconsistencia(Labels.REPORTES_Reportes, Errores.REPORTES_UsuarioSinPermisoAdHoc);
        }

        /// <summary>
        /// This constructor skips the ad-hoc permission check; with no credential it casts the
        /// process default credentials to NetworkCredential.
        /// </summary>
        public ReportsV1(DapperContext dbContext, System.Net.NetworkCredential credential = null)
        {
            db = dbContext;

            if (credential != null) Credential = credential;
            else Credential = (System.Net.NetworkCredential)System.Net.CredentialCache.DefaultCredentials;

            init();
        }

        /// <summary>
        /// ReportsCollection is reset here, so each constructor starts with no open viewers. A
        /// failure while building the proxy or viewer is recorded with ServerUrl in the message.
        /// </summary>
        void init()
        {
            ServerUrl = ParametrosEmpresa.ParametroEmpresa("SSRS_ServerUrl");
            ServiceUrl = ParametrosEmpresa.ParametroEmpresa("SSRS_ServiceUrl");

            ReportsCollection = new List<ReportsCollectionItem>();

            try
            {
                _Service = new ReportService2010.ReportingService2010
                {
                    Url = ServiceUrl,
                    Credentials = Credential,
                };

                reportViewer = ViewerSettings(false);
            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia(Labels.REPORTES_Reportes, string.Format(Errores.REPORTES_ConfiguracionIncompleta, ServerUrl), ex);
            }
        }

        /// <summary>
        /// A caller can pass an existing viewer to reconfigure it instead of getting a new one.
        /// Credential and parameter prompts are always hidden, and miniatura hides the whole
        /// toolbar for thumbnail viewers.
        /// </summary>
        public ReportViewer ViewerSettings(bool miniatura, ReportViewer Viewer = null)
        {
            if (Viewer == null) Viewer = new ReportViewer();
            Viewer.ProcessingMode = ProcessingMode.Remote;
            Viewer.ServerReport.ReportServerUrl = new Uri(ServerUrl);
            Viewer.ServerReport.ReportServerCredentials.NetworkCredentials = Credential;

            if (!PrintToPdf)
            {
                Viewer.SetDisplayMode(DisplayMode.PrintLayout);
                Viewer.ZoomMode = ZoomMode.Percent;
            }

            Viewer.ShowCredentialPrompts = false;
            Viewer.ShowParameterPrompts = false;

            if (miniatura)
                Viewer.ShowToolBar = false;

            return Viewer;
        }

        /// <summary>
        /// One data source credential named "EvvaRex" is sent, built from the static Credentials
        /// user and password. The report server applies it only to a data source with that same
        /// name in the report.
        /// </summary>
        public void SendDSCredentials(ReportViewer Viewer)
        {
            DataSourceCredentialsCollection credentials = new DataSourceCredentialsCollection();
            DataSourceCredentials c = new DataSourceCredentials
            {
                UserId = Credentials.usuario,
                Password = Credentials.password,
                Name = "EvvaRex"
            };
            credentials.Add(c);
            Viewer.ServerReport.SetDataSourceCredentials(credentials);
        }

        /// <summary>
        /// The test report path comes from the SSRS_ReportTest company parameter. Any failure,
        /// whether a bad path, bad credentials or an unreachable server, is recorded as a
        /// credentials message with the user name and that path.
        /// </summary>
        public void ProbarConexion()
        {
            // Starts empty so the error message still has a value if reading the parameter itself
            // throws.
            var ServerReport = string.Empty;

            try
            {
                ServerReport = ParametrosEmpresa.ParametroEmpresa("SSRS_ReportTest");
                LoadReport(ServerReport);
            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia(Labels.REPORTES_Reportes, string.Format(Errores.REPORTES_CredencialesNoValidas, Credential.UserName, ServerReport), ex);
            }
        }

        /// <summary>
        /// Creates a folder named "Prueba" at the root, hidden set to false, with the Browser
        /// policy for the current user. An already existing folder comes back as an informational
        /// entry.
        /// </summary>
        public EstadoProceso CrearEstructuraDeDirectorios()
        {

            EstadoProceso proceso = new EstadoProceso();

            proceso.Join(RSCreateFolder("Prueba", "/", "Carpeta para verificar si la estructura de directorio de l servicio existe.", false, true));

            return proceso;

        }

        /// <summary>
        /// Creates one folder and, when setCredentials is true, assigns the single Browser policy
        /// from Policies to it. SOAP and other errors are returned in the EstadoProceso instead of
        /// thrown.
        /// </summary>
        public EstadoProceso RSCreateFolder(string Nombre, string Ruta, string Desc, bool Hidden, bool setCredentials = false)
        {
            EstadoProceso estado = new EstadoProceso(Nombre);

            // Worked example: Ruta "/" with Nombre "Ventas" gives "/Ventas", and Ruta "/Informes"
            // gives "/Informes/Ventas". Only this path is trimmed; CreateFolder gets Nombre and
            // Ruta untrimmed.
            var path = $"{Ruta.Trim()}{ (Ruta == "/" ? "" : "/") }{Nombre.Trim()}";

            try
            {
                _Service.CreateFolder(Nombre, Ruta, FolderProps(Desc, Hidden));
                if (setCredentials)
                    _Service.SetPolicies(path, Policies(path, Credential.UserName));
            }
            catch (SoapException e)
            {
                // An already existing folder is recorded with type Informacion, which lets callers
                // such as TestSSRSFolder walk into existing folders. Other SOAP errors use the
                // default type.
                if (e.Message.Contains("ItemAlreadyExistsException"))
                    estado.AddInconsistencia("", e.Message, TipoInconsistencia.Informacion);
                else
                    estado.AddInconsistencia("", e.Message);

            }
            catch (Exception ex)
            {

                // Non-SOAP failures are recorded as real inconsistencies.
                estado.AddInconsistencia("", ex.Message);
            }

            return estado;
        }

        /// <summary>
        /// Builds two catalog properties; Hidden is written as the text "True" or "False" because
        /// catalog property values are strings.
        /// </summary>
        public ReportService2010.Property[] FolderProps(string Description, bool Hidden)
        {
            ReportService2010.Property desc = new ReportService2010.Property();
            desc.Name = "Description";
            desc.Value = Description;

            ReportService2010.Property hide = new ReportService2010.Property();
            hide.Name = "Hidden";
            hide.Value = (Hidden) ? "True" : "False";

            ReportService2010.Property[] properties = new ReportService2010.Property[] { desc, hide };

            return properties;
        }

        /// <summary>
        /// Builds one policy that gives UserName the "Browser" role. The ListRoles call reaches the
        /// server, so a connection failure here throws into RSCreateFolder's catch.
        /// </summary>
        public ReportService2010.Policy[] Policies(string Item, string UserName)
        {
            Roles = _Service.ListRoles("All", null);

            ReportService2010.Policy policies = new ReportService2010.Policy();
            policies.GroupUserName = UserName;
            ReportService2010.Role roleEmpleado = new ReportService2010.Role();
            roleEmpleado.Name = "Browser";
            policies.Roles = new ReportService2010.Role[]
            {
                roleEmpleado
            };

            ReportService2010.Policy[] policyList = new ReportService2010.Policy[]
            {
                policies
            };
            return policyList;
        }

        /// <summary>
        /// Fetches the item definition and deserializes it into Report. Exceptions from the service
        /// are not caught here, and ProbarConexion relies on that to detect a bad connection.
        /// </summary>
        public Report LoadReport(string ReportUrl)
        {
            byte[] b = _Service.GetItemDefinition(ReportUrl);
            if (b != null)
            {
                System.Xml.Serialization.XmlSerializer xser = new System.Xml.Serialization.XmlSerializer(typeof(Report));
                using (MemoryStream ms = new MemoryStream(b))
                {
                    _report = (Report)xser.Deserialize(ms);
                }
            }
            return _report;
        }

        /// <summary>
        /// Resolves the report file through IdGenericReport and binds exactly one data source under
        /// DataSetname. The stored item has an empty path and no parameters because the report is
        /// local.
        /// </summary>
        public ReportViewer PrintLocalGenericReport(ReportesEmpresa reportType, Merlin_Contratos tercero, object ReportDataSet, string DataSetname, ReportParameters ParametrosImpresion, bool AddToReportsCollection = true)
        {

            var genericRptParms = IdGenericReport(reportType, tercero);

            System.Drawing.Printing.PrinterSettings printerSettings = new System.Drawing.Printing.PrinterSettings();
            // The cast to short throws an overflow exception only in a checked context; otherwise
            // a copy count above 32767 wraps.
            printerSettings.Copies = (short)ParametrosImpresion.NumeroCopias;

            ReportViewer viewer = new ReportViewer();
            viewer.ProcessingMode = ProcessingMode.Local;
            viewer.ShowRefreshButton = false;
            viewer.SetDisplayMode(DisplayMode.PrintLayout);
            viewer.LocalReport.ReportPath = EvvaRex.FileManager.Archivo.Ruta(genericRptParms.IdReport);

            ReportDataSource rds = new ReportDataSource(DataSetname, ReportDataSet);
            // Clearing first ensures the report sees only the one data source passed in.
            viewer.LocalReport.DataSources.Clear();
            viewer.LocalReport.DataSources.Add(rds);

            if (AddToReportsCollection)
                ReportsCollection.Add(new ReportsCollectionItem(viewer, string.Empty, ParametrosImpresion, new ReportParameter[] { }, printerSettings));


            return viewer;
        }


        /// <summary>
        /// Local report setup in which parameters are set before the data sources are added and
        /// RefreshReport comes last. Any exception records an inconsistency and returns a new blank
        /// viewer, which is not added to ReportsCollection.
        /// </summary>
        public ReportViewer PrintLocalReportWithParms(string ReportId, ReportParameter[] Parametros, ReportDataSource[] RDSs, ReportParameters ParametrosImpresion, bool AddToReportsCollection = true)
        {
            try
            {
                System.Drawing.Printing.PrinterSettings printerSettings = new System.Drawing.Printing.PrinterSettings();


                ReportViewer viewer = new ReportViewer();
                viewer.ProcessingMode = ProcessingMode.Local;
                viewer.ShowRefreshButton = true;
                viewer.SetDisplayMode(DisplayMode.PrintLayout);

                // External images are enabled so the local report can load images referenced by
                // path or URL.
                viewer.LocalReport.EnableExternalImages = true;
                viewer.LocalReport.ReportPath = EvvaRex.FileManager.Archivo.Ruta(ReportId);

                viewer.LocalReport.SetParameters(Parametros);
                viewer.ShowToolBar = true;

                // An empty array adds no data source, and a null array throws inside Count() and
                // ends in the catch below.
                if (RDSs.Count() > 0)
                {
                    foreach (var item in RDSs)
                    {
                        viewer.LocalReport.DataSources.Add(item);
                    }
                }

                if (AddToReportsCollection)
                    ReportsCollection.Add(new ReportsCollectionItem(viewer, string.Empty, ParametrosImpresion, Parametros, printerSettings));

                viewer.RefreshReport();

                return viewer;
            }
            catch (Exception ex)
            {
                // Any failure is recorded as an inconsistency and an empty viewer is returned.
                var mbj = ex.Message;
                EstadoValidar.AddInconsistencia(Labels.REPORTES_Reportes, mbj, ex);
            }

            return new ReportViewer();
        }

        /// <summary>
        /// A contract-specific or company-wide report id is resolved first. A blank id records an
        /// inconsistency and returns a blank viewer instead of contacting the server.
        /// </summary>
        public ReportViewer PrintGenericReport(ReportesEmpresa reportType, Merlin_Contratos tercero, ReportParameter[] Parameters, bool miniatura, ReportParameters ParametrosImpresion)
        {
            var genericRptParms = IdGenericReport(reportType, tercero);
            if (string.IsNullOrEmpty(genericRptParms.IdReport.Trim()))
            {
                EstadoValidar.AddInconsistencia(Labels.REPORTES_Reportes, reportType + ": " + Errores.REPORTES_ReporteGenericoNoAsignado);
                return new ReportViewer();
            }

            return PrintDocumentByReportId(genericRptParms, Parameters, miniatura, ParametrosImpresion);
        }

        /// <summary>
        /// The company configuration row for reportType is read through Dapper, and First throws if
        /// none exists. With a contract, that contract's own document reports are loaded through EF
        /// and the first one whose StrIdDocumento matches the company row wins. Otherwise the
        /// company StrIdArchivo is used. ShowPrompts always comes from the company row.
        /// </summary>
        GenericReportParms IdGenericReport(ReportesEmpresa reportType, Merlin_Contratos tercero)
        {
            var IdReporte = string.Empty;

            using (var ctx = Credentials.Db)
            {
                var ReporteEmpresa = db.Cx.Query<Merlin_ParametrosEmpresa_Documentos_Informes>(@"select * from Merlin_ParametrosEmpresa_Documentos_Informes    Where IdReporte = @IdReporte ", new { IdReporte = reportType }).First();

                if (tercero != null)
                {
                    // FirstOrDefault gives null if the contract number is not found, and the next
                    // line then throws.
                    var contrato = ctx.Merlin_Contratos.Include(i => i.Merlin_Terceros_Documentos_Informes).FirstOrDefault(x => x.NumIdContrato == tercero.NumIdContrato);

                    var DocInformesTercero = contrato.Merlin_Terceros_Documentos_Informes.Where(x => x.StrIdDocumento == ReporteEmpresa.StrIdDocumento);
                    if (DocInformesTercero.Count() > 0)
                        IdReporte = DocInformesTercero.First().StrIdArchivo;
                    else
                        IdReporte = ReporteEmpresa.StrIdArchivo;
                }
                else
                    IdReporte = ReporteEmpresa.StrIdArchivo;

                return new GenericReportParms()
                {
                    IdReport = IdReporte,
                    ShowPrompts = ReporteEmpresa.ShowParametererPrompts
                };
            }
        }

        /// <summary>
        /// Static variant that needs no instance: the company row is read through EF, and the
        /// contract's Merlin_Terceros_Documentos_Informes collection must already be loaded on
        /// tercero, which must not be null.
        /// </summary>
        public static string IdGenericReportStatic(ReportesEmpresa reportType, Merlin_Contratos tercero)
        {

            var IdReporte = string.Empty;

            using (var ctx = Credentials.Db)
            {
                var ReporteEmpresa = ctx.Merlin_ParametrosEmpresa_Documentos_Informes.Where(y => y.IdReporte == reportType).First();

                var DocInformesTercero = tercero.Merlin_Terceros_Documentos_Informes.Where(x => x.StrIdDocumento == ReporteEmpresa.StrIdDocumento);
                if (DocInformesTercero.Count() > 0)
                    IdReporte = DocInformesTercero.First().StrIdArchivo;
                else
                    IdReporte = ReporteEmpresa.StrIdArchivo;
            }
            return IdReporte;
        }

        /// <summary>
        /// Maps the document's module number to a server report path, honoring the alternate-format
        /// flag, and passes the document id as the single StrIdDocumento parameter.
        /// </summary>
        public async Task<ReportViewer> PrintDocumentByDocId(string DocumentId, bool usarFormatoAlterno, bool miniatura, ReportParameters ParametrosImpresion)
        {
            var reportPath = string.Empty;

            var DocType = Credentials.Db.Merlin_MovimientoDocumentosFacturacion_Enc.Where(x => x.StrIdDocumento == DocumentId).Select(x => x.IntIdModulo).First();

            reportPath = FileManager.Archivo.RutaSSRS((Modules)DocType, usarFormatoAlterno);

            GenericReportParms rptParms = new GenericReportParms()
            {
                ReportPath = reportPath
            };

            var paramDocId = new ReportParameter[]
            {
                new ReportParameter("StrIdDocumento", DocumentId),
            };

            return PrintDocumentBySSRSPath(rptParms, paramDocId, miniatura, ParametrosImpresion);
        }

        /// <summary>
        /// Renders one document straight to PDF without adding it to ReportsCollection. The bytes
        /// are stored in PdfObject and returned, and on failure the method records an inconsistency
        /// and returns null.
        /// </summary>
        public byte[] PrintDocumentToPdf(string documentId, bool usarFormatoAlterno)
        {

            var reportPath = string.Empty;

            string strSel = @"select IntIdModulo    from Merlin_MovimientoDocumentosFacturacion_Enc    where StrIdDocumento = @StrIdDocumento ";
            var DocType = db.Cx.Query<int?>(strSel, new { StrIdDocumento = documentId }).FirstOrDefault();

            // The module lookup yields null when no header row matches, and .Value then throws
            // before the try block.
            reportPath = FileManager.Archivo.RutaSSRS((Modules)DocType.Value, usarFormatoAlterno, db: db);


            // Passing true only hides the toolbar, since this viewer is never shown.
            ReportViewer viewer = ViewerSettings(true);

            viewer.ServerReport.ReportPath = reportPath;

            try
            {
                viewer.ServerReport.SetParameters(new ReportParameter("StrIdDocumento", documentId));
                viewer.ProcessingMode = ProcessingMode.Remote;

                var exts = viewer.ServerReport.ListRenderingExtensions();

                PdfObject = viewer.ServerReport.Render("PDF");

                return PdfObject;
            }
            catch (Exception e)
            {
                EstadoValidar.AddInconsistencia("", e.Message, e);
            }

            return null;

        }

        /// <summary>
        /// Prints up to four invoices in one report. For example, ["A","B"] sets StrIdDocumento "A"
        /// and StrIdDocumento2 "B", and slots 3 and 4 get the fixed filler string. Entries after
        /// the fourth are ignored, and an empty list sends null in the first slot.
        /// </summary>
        public ReportViewer PrintFacturaAutomatica(List<string> docsList, bool usarFormatoAlterno, bool miniatura, ReportParameters ParametrosImpresion)
        {
            // The no-change-tracking context is held open for the whole print call and disposed
            // when it ends.
            using (var disalbeDetectChanges = Credentials.DbNoDetectChanges)
            {

                var reportPath = string.Empty;

                string[] docs = docsList.ToArray();

                var StrIdDocumento = docs.Count() > 0 ? docs[0] : null;
                var StrIdDocumento2 = docs.Count() > 1 ? docs[1] : null;
                var StrIdDocumento3 = docs.Count() > 2 ? docs[2] : null;
                var StrIdDocumento4 = docs.Count() > 3 ? docs[3] : null;

                reportPath = FileManager.Archivo.RutaSSRS(Modules.Facturacion, usarFormatoAlterno);

                GenericReportParms rptParms = new GenericReportParms()
                {
                    ReportPath = reportPath
                };

                var paramDocId = new ReportParameter[]
                {
            new ReportParameter("StrIdDocumento", StrIdDocumento),
            new ReportParameter("StrIdDocumento2", StrIdDocumento2 ?? "0000000000000000000000000"),
            new ReportParameter("StrIdDocumento3", StrIdDocumento3 ?? "0000000000000000000000000"),
            new ReportParameter("StrIdDocumento4", StrIdDocumento4 ?? "0000000000000000000000000")
                };

                var Reporte = PrintDocumentBySSRSPath(rptParms, paramDocId, miniatura, ParametrosImpresion);

                return Reporte;
            }
        }

        /// <summary>
        /// All remote printing converges here. SetParameters is validated by the server, so a wrong
        /// name or value throws into the catch. The viewer is returned even after a failure,
        /// already configured, and only a successful run adds it to ReportsCollection.
        /// </summary>
        public ReportViewer PrintDocumentBySSRSPath(GenericReportParms genericRptParms, ReportParameter[] Parameters, bool miniatura, ReportParameters ParametrosImpresion, bool AddToReportsCollection = true)
        {

            System.Drawing.Printing.PrinterSettings printerSettings = new System.Drawing.Printing.PrinterSettings();
            printerSettings.Copies = (short)ParametrosImpresion.NumeroCopias;

            ReportViewer viewer = ViewerSettings(miniatura);

            viewer.ServerReport.ReportPath = genericRptParms.ReportPath;

            try
            {
                viewer.ServerReport.SetParameters(Parameters);
                if (PrintToPdf)
                {
                    var exts = viewer.ServerReport.ListRenderingExtensions();
                    PdfObject = viewer.ServerReport.Render("PDF");
                }

                // This overrides the hidden prompts set by ViewerSettings, using the configuration
                // row's ShowPrompts; it is false when the caller built the parameters itself.
                viewer.ShowParameterPrompts = genericRptParms.ShowPrompts;

                if (AddToReportsCollection && !DontRenderToScreen)
                    ReportsCollection.Add(new ReportsCollectionItem(viewer, genericRptParms.ReportPath, ParametrosImpresion, Parameters, printerSettings));
            }
            catch (Exception e)
            {

                EstadoValidar.AddInconsistencia("", e.Message, e);
            }

            return viewer;
        }

        /// <summary>
        /// Prints a clinical-history file locally from the template recorded inside its XML. The
        /// two data sets and the two parameters use the names XMLHistoria and XMLPrescription,
        /// which must match the report definition.
        /// </summary>
        public ReportViewer PrintHistoryFileByFileId(string FileId, bool AddToReportsCollection, ReportParameters ParametrosImpresion)
        {

            System.Drawing.Printing.PrinterSettings printerSettings = new System.Drawing.Printing.PrinterSettings();
            XmlDocument xml;


            string reportPath = string.Empty;
            xml = FileManager.Archivo.ObtenerArchivoHistoria(FileId);
            xml = ReportsAuxHistoria.TransformHistoryFileForSSRSXML(xml);
            // The template number may carry a decimal suffix in either separator style: "12.00" or
            // "12,00" both become "12" and then 12. Any other non-integer text makes int.Parse
            // throw.
            string SelectedPlantilla = xml.FirstChild.FirstChild.InnerText.Replace(".00", "");
            SelectedPlantilla = SelectedPlantilla.Replace(",00", "");
            int selectedPlantilla = int.Parse(SelectedPlantilla);

            var rptHistoria = db.Cx.Query<Merlin_Plantillas>(@"select * from Merlin_Plantillas
                Where NumIdPlantilla = @NumIdPlantilla
                ", new { NumIdPlantilla = selectedPlantilla })
                    .FirstOrDefault();
            // Unlike the other print methods, a missing template returns null instead of a blank
            // viewer.
            if (rptHistoria == null)
            {
                EstadoValidar.AddInconsistencia(Labels.REPORTES_Reportes, String.Format(Errores.REPORTS_ReporteHistoriaClinicaNoAsignado, selectedPlantilla));
                return null;
            }

            reportPath = rptHistoria.StrArchivoImpresion;

            var comps = new ComponentesHistoria(FileId, true);

            ReportParameter param = new ReportParameter("XMLHistoria", comps.Cuerpo.Values);
            ReportParameter param2 = new ReportParameter("XMLPrescription", comps.Prescripcion.Values);

            param.Visible = true;
            param2.Visible = true;

            var reportParameters = new ReportParameter[]{
                param,
                param2
                };

            // The history data table is built from ValuesForDataTable, while the prescription
            // table uses the same Values text passed as its parameter.
            var ob = XmlParser.BuildDataTableFromXml("XMLHistoria", comps.Cuerpo.ValuesForDataTable);

            var ob2 = XmlParser.BuildDataTableFromXml("XMLPrescription", comps.Prescripcion.Values);

            ReportDataSource xmlHistoria = new ReportDataSource("XMLHistoria", ob);
            ReportDataSource xmlPrescription = new ReportDataSource("XMLPrescription", ob2);
            var rdsArr = new ReportDataSource[] { xmlHistoria, xmlPrescription };

            var viewer = PrintLocalReportWithParms(reportPath, reportParameters, rdsArr, ParametrosImpresion, AddToReportsCollection);

            return viewer;

        }

        /// <summary>
        /// Sets ReportPath on the caller's object, so the passed instance is changed.
        /// </summary>
        public ReportViewer PrintDocumentByReportId(GenericReportParms reportParms, ReportParameter[] Parms, bool miniatura, ReportParameters ParametrosImpresion)
        {
            reportParms.ReportPath = FileManager.Archivo.RutaSSRS(reportParms.IdReport);
            return PrintDocumentBySSRSPath(reportParms, Parms, miniatura, ParametrosImpresion);
        }


        #region Metodos SSRS

        /// <summary>
        /// parms[0] is the report id, and each later entry has the form "Name.Value" split on '.'.
        /// Only the first two pieces count, so "Codigo.A.B" gives name "Codigo" and value "A". An
        /// entry without '.' throws, and so does an empty array. The viewer is not returned and is
        /// reached only through ReportsCollection.
        /// </summary>
        public void PrintGenericReport(string[] parms)
        {
            var IdDocumento = parms.FirstOrDefault();

            List<ReportParameter> ReportsParm = new List<ReportParameter>();

            for (int i = 1; i < parms.Length; i++)
            {
                var splParms = parms[i].Split('.');

                ReportsParm.Add(new ReportParameter(splParms[0], splParms[1]));
            }

            var rptParms = new GenericReportParms()
            {
                IdReport = parms[0]
            };
            PrintDocumentByReportId(rptParms, ReportsParm.ToArray(), false,new ReportParameters());
        }

        /// <summary>
        /// Each viewer's local-report sandbox domain is released, and errors are ignored one viewer
        /// at a time so a single failure does not stop the rest.
        /// </summary>
        public void DisposeOldReports()
        {
            if (ReportsCollection != null)
            {
                foreach (var item in ReportsCollection)
                {
                    try { item.Viewer.LocalReport.ReleaseSandboxAppDomain(); }
                    catch (Exception)
                    {
                    }

                }
            }

            // The list is replaced, not cleared, so a bound view gets a property change
            // notification.
            ReportsCollection = new List<ReportsCollectionItem>();
        }

        /// <summary>
        /// Mirrors the relative folder path on the server, then uploads the file's bytes under the
        /// file name minus its extension, so "Ventas.rdl" becomes report "Ventas". Nothing is
        /// uploaded if building the folder chain recorded inconsistencies.
        /// </summary>
        public void UploadSSRSReport(string RutaFisica, string RutaRelativa)
        {
            var estado = TestSSRSFolder(RutaRelativa);

            if (!estado.TieneInconsistencias)
            {
                var rutaTestFolder = estado.ObjetoAnalizadoAdjunto as string;


                FileStream fs = File.OpenRead(RutaFisica);
                byte[] b = new byte[fs.Length];

                FileInfo fi = new FileInfo(RutaFisica);

                var reportName = fi.Name.Replace(fi.Extension, string.Empty);


                fs.Read(b, 0, (int)fs.Length);
                fs.Close();

                UploadSSRSReport(rutaTestFolder, b, reportName);
            }

        }

        /// <summary>
        /// Runs on a thread-pool task. It reads the stored definition, turns it into UTF-8 XML
        /// bytes, mirrors the archive's StrRuta as server folders and uploads the definition under
        /// the first version's file name without extension.
        /// </summary>
        public async Task UploadSSRSReport(string IdArchivo)
        {
            await Task.Factory.StartNew(() =>
            {
                using (var ctx = Credentials.DbArchivos)
                {

                    EvvaRex.FileManager.SqlBinaryHandler sqlBinaryHandler = new EvvaRex.FileManager.SqlBinaryHandler();
                    var rDefinition = sqlBinaryHandler.GetBinaryData(IdArchivo);

                    var ss = sqlBinaryHandler.CleanVFPErrorForUTF8(rDefinition);

                    // Every occurrence of the text's first character is replaced by a space, and
                    // Trim then removes those at the ends.
                    ss = ss.Replace(ss[0], ' ').Trim();

                    // Rewrites this one field name in the definition text before upload.
                    ss = ss.Replace("StrSeparadorMensajesAutom ticos", "StrSeparadorMensajesAutomaticos");

                    byte[] def = null;

                    // Text that starts with '<' is taken as XML; anything else is treated as
                    // Base64, decoded with code page 65001 and re-encoded as UTF-8.
                    if (ss[0] == '<')
                    {
                        def = System.Text.Encoding.UTF8.GetBytes(ss);
                    }
                    else
                    {
                        var byteTemp = System.Text.Encoding.GetEncoding(65001).GetString(Convert.FromBase64String(ss));

                        def = System.Text.Encoding.UTF8.GetBytes(byteTemp);
                    }

                    // FirstOrDefault yields null when the archive id is not found, and the next
                    // line then throws inside the task.
                    var work = ctx.Merlin_Archivos.Include(i => i.Merlin_Versiones).Where(x => x.IntIdArchivo == IdArchivo).FirstOrDefault();
                    var estado = TestSSRSFolder(work.StrRuta);
                    if (!estado.TieneInconsistencias)
                    {
                        var ruta = estado.ObjetoAnalizadoAdjunto as string;
                        UploadSSRSReport(ruta, def, Path.GetFileNameWithoutExtension(work.Merlin_Versiones.FirstOrDefault().StrNombre));
                    }

                }
            });
        }

        /// <summary>
        /// RutarelativaTransformada is the server folder path returned by TestSSRSFolder in
        /// ObjetoAnalizadoAdjunto.
        /// </summary>
        void UploadSSRSReport(string RutarelativaTransformada, byte[] ReportDefinition, string ReportName)
        {

            try
            {
                // Overwrite is true, so an existing report with the same name is replaced; any
                // failure is recorded as an inconsistency.
                var errores = _Service.CreateCatalogItem("Report", ReportName, RutarelativaTransformada, true, ReportDefinition, null, out _);
            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia(Labels.REPORTES_Reportes, ex.Message, ex);
            }
        }

        /// <summary>
        /// Turns a relative path into a chain of server folders, creating each segment under the
        /// path built so far. The resulting server path is returned in ObjetoAnalizadoAdjunto.
        /// </summary>
        EstadoProceso TestSSRSFolder(string RutaRelativa)
        {

            // The "..\" replacement runs before ".\" so both relative prefixes collapse to "/";
            // for example "..\Informes\Ventas" becomes "/Informes/Ventas", and the empty segments
            // are skipped below.
            RutaRelativa = RutaRelativa.Replace(@"..\", "/");
            RutaRelativa = RutaRelativa.Replace(@".\", "/");
            RutaRelativa = RutaRelativa.Replace(@"\", "/");
            var estadoTest = new EstadoProceso(RutaRelativa);

            string[] subs = RutaRelativa.Split('/');


            // Worked example: "/Informes/Ventas/Mensual" creates Informes at "/", Ventas at
            // "/Informes" and Mensual at "/Informes/ventas", and returns
            // "/Informes/ventas/mensual". Folders keep their original case when created, but the
            // accumulated path lowercases every segment after the first.
            string currentPath = "/";
            foreach (var item in subs)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    estadoTest.Join(RSCreateFolder(item, currentPath, item, false, false));
                    if (currentPath == "/") currentPath += item;
                    else currentPath += $"/{item.Trim().ToLower()}";
                }
            }

            estadoTest.ObjetoAnalizadoAdjunto = currentPath;

            return estadoTest;
        }



        #endregion

        /// <summary>
        /// Gets both local and connected queues from the given print server and wraps them in an
        /// ObservableCollection for binding.
        /// </summary>
        public static ObservableCollection<PrintQueue> GetPrintQueues(PrintServer printServer)
        {


            var returnQueues = new ObservableCollection<PrintQueue>(printServer.GetPrintQueues(
                new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections }
            ));
            return returnQueues;
        }

        public static List<string> GetPapersFromPrinter(string printerName)
        {
            // Create a print document
            System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();

            // Set the printer name
            pd.PrinterSettings.PrinterName = printerName;

            // Get the list of paper sizes (it actually returns a collection)
            List<string> papers = new List<string>();
            // Only display names are returned, so callers select paper by name and not by size.
            foreach (System.Drawing.Printing.PaperSize ps in pd.PrinterSettings.PaperSizes)
            {
                papers.Add(ps.PaperName);
            }
            return papers;
        }
    }
}
