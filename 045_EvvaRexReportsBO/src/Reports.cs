/*
 * Wraps a report server's web service and a WinForms report viewer so the application can print,
 * preview, export and upload server reports. The constructor reads the service user and password
 * from company parameters and builds the credential. It then calls init, which creates the service
 * client and a default viewer from that credential. Print requests resolve a report path from a
 * report type, a contract, a document id or a file id. They configure a viewer through
 * ViewerSettings and end in PrintDocumentBySSRSPath, which sets parameters, optionally renders a
 * PDF and keeps the viewer in ReportsCollection. Uploads first build the folder chain on the
 * server with TestSSRSFolder and RSCreateFolder, then create the catalog item.
 */
using Microsoft.Reporting.WinForms;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Attributes;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Printing;
using System.Text;
using System.Threading.Tasks;
using ReportService2010;
using System.Xml.Serialization;
using EvvaRex.Modelos.Archivos;
using static EvvaRex.Tools.Dapper.Cx;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.Modelos.Shared.Transaccional;
using ReportParameters = EvvaRex.BussinessObjects.ReportsBO.ReportParameters;

namespace EvvaRex.ReportsBO
{
    [IsSecured("Reports", SecurityModules.NONE, "Reports * Gestion de reportes para SSRS")]
    public class Reports : EvvaRexViewModelBase
    {
        #region Propiedades del ViewModel
        /// <summary>
        /// Web service client created in init; it stays null if that construction throws, and every
        /// folder, policy, definition and upload call goes through it.
        /// </summary>
        ReportingService2010 _Service;
        private string ServerUrl { get; set; }
        private string ServiceUrl { get; set; }
        /// <summary>
        /// Report server login built in the constructor from company parameters; used both for the
        /// service client and for each viewer's server connection.
        /// </summary>
        private NetworkCredential Credential { get; set; }
        private EvvaRexEntities db { get; set; }
        private Report _report;
        private ReportViewer _reportViewer;
        public EstadoProceso Estado { get; set; }
        /// <summary>
        /// Filled with the server's role list each time Policies runs.
        /// </summary>
        private Role[] Roles { get; set; }
        #endregion
        #region Propiedades de SilOp


        /// <summary>
        /// Default viewer created by init; print methods build their own viewers instead of reusing
        /// this one.
        /// </summary>
        public ReportViewer reportViewer
        {
            get { return _reportViewer; }
            set { _reportViewer = value; }
        }

        private bool _PrintToPdf;
        /// <summary>
        /// Must be set before a viewer is configured or a report is printed: it changes
        /// ViewerSettings' layout choice and makes PrintDocumentBySSRSPath render a PDF into
        /// PdfObject.
        /// </summary>
        public bool PrintToPdf
        {
            get { return _PrintToPdf; }
            set { SetProperty(ref _PrintToPdf, value); }
        }

        private bool _DontRenderToScreen;
        /// <summary>
        /// When true, printed viewers are not added to ReportsCollection, so nothing is queued for
        /// display.
        /// </summary>
        public bool DontRenderToScreen
        {
            get { return _DontRenderToScreen; }
            set { SetProperty(ref _DontRenderToScreen, value); }
        }

        private byte[] _PdfObject;
        /// <summary>
        /// Holds the PDF bytes of the last report rendered while PrintToPdf was true; it is
        /// overwritten on each such print.
        /// </summary>
        public byte[] PdfObject
        {
            get { return _PdfObject; }
            set { SetProperty(ref _PdfObject, value); }
        }

        #endregion


        #region Contructor

        /// <summary>
        /// Credential must exist before init runs, because init hands it to the service client and
        /// to the default viewer. A missing ad hoc permission only records an inconsistency and
        /// does not stop construction.
        /// </summary>
        public Reports(EvvaRexEntities dbContext)
        {
            db = dbContext;
            string user = EvvaRex.Modelos.Transaccional.ParametrosEmpresa.ParametroEmpresa<string>("SSRS_DefaultUser");
            string password = EvvaRex.Modelos.Transaccional.ParametrosEmpresa.ParametroEmpresa<string>("SSRS_DefaultuserPassword");
            Credential = new NetworkCredential(user, password);

            ReportsAdHoc();
            init();
        }

        [SecurityOptions("Reports", "Reports AD Hoc* Indica si se permite a el usuario la ejecuición de reportes AD-HOC ", "ReportsAdHoc", true)]
        public void ReportsAdHoc()
        {
            // The permission check records a validation inconsistency instead of throwing, so
            // callers must inspect EstadoValidar to learn that ad hoc reports are not allowed.
            if (!IsAllowed("ReportsAdHoc"))
                EstadoValidar.AddInconsistencia(Labels.REPORTES_Reportes,
                Errores.REPORTES_UsuarioSinPermisoAdHoc);
        }

        private void init()
        {
            ServerUrl = EvvaRex.Modelos.Transaccional.ParametrosEmpresa.ParametroEmpresa<string>("SSRS_ServerUrl");
            ServiceUrl = EvvaRex.Modelos.Transaccional.ParametrosEmpresa.ParametroEmpresa<string>("SSRS_ServiceUrl");
            // The collection is created before the try block so it is non-null even when the
            // service or viewer setup fails.
            ReportsCollection = new List<ReportsCollectionItem>();
            try
            {
                _Service = new ReportingService2010() { Url = ServiceUrl, Credentials = Credential };
                reportViewer = ViewerSettings(false);
            }
            catch (Exception ex)
            {
                // A bad or empty server URL makes the Uri constructor in ViewerSettings throw; the
                // failure is recorded with the server URL in the message.
                EstadoValidar.AddInconsistencia(Labels.REPORTES_Reportes,
                    String.Format(Errores.REPORTES_ConfiguracionIncompleta, ServerUrl), ex);
            }



        }

        #endregion



        #region Métodos


        #region Métodos para gestionar la comunicación con SSRS

        /// <summary>
        /// Inicializa una instancia de la clase ReportViewer con valores predeterminados para la comunicación con SSRS.
        /// </summary>
        public ReportViewer ViewerSettings(bool miniatura, ReportViewer Viewer = null)
        {
            // Passing an existing viewer reconfigures it in place; otherwise a new one is created
            // and returned.
            if (Viewer == null)
                Viewer = new ReportViewer();
            Viewer.ProcessingMode = ProcessingMode.Remote;
            Viewer.ServerReport.ReportServerUrl = new Uri(ServerUrl);
            Viewer.ServerReport.ReportServerCredentials.NetworkCredentials = Credential;

            // Print layout and page-width zoom are applied only when not exporting to PDF, so
            // PrintToPdf must be set before this runs.
            if (PrintToPdf == false)
            {
                // Para Imprimir de manera directa el formilario de impresión viene en modo de visualización, o sea no se hace preview.
                Viewer.SetDisplayMode(DisplayMode.PrintLayout);
                Viewer.ZoomMode = ZoomMode.PageWidth;//OJO ESTE SETTING AFECTA LA CALIDAD DE IMPRESION DE LOS REPORTES CON IMAGENES
            }
            Viewer.ShowCredentialPrompts = false; //Oculta las credenciales de aceso a datos.
            Viewer.ShowParameterPrompts = false; //Oculta las Parámetros pasados por el driver.

            // Thumbnail viewers hide the toolbar; other settings stay the same as for full-size
            // viewers.
            if (miniatura)
                Viewer.ShowToolBar = false;
            return Viewer;
        }




        /// <summary>
        /// Envia las credenciales de acceso a la BD al motor de SSRS.
        /// </summary>
        public void SendDSCredentials(ReportViewer Viewer)
        {
            // Uses the application's database login from Credentials, not the report server
            // Credential. The single entry is named "EvvaRex" and so applies only to a report data
            // source of that name.
            DataSourceCredentialsCollection dscrdcoll = new DataSourceCredentialsCollection();

            DataSourceCredentials dscrd = new DataSourceCredentials();
            dscrd.UserId = Credentials.usuario;
            dscrd.Password = Credentials.password;
            dscrd.Name = "EvvaRex";
            dscrdcoll.Add(dscrd);

            Viewer.ServerReport.SetDataSourceCredentials(dscrdcoll);
        }


        /// <summary>
        /// Prueba la conexión con el motor de reportes de SSRS a través de un reporte que suele estar dentro de la estructura de de directorios que se ha diseñado.
        /// </summary>
        public void ProbarConexion()
        {
            // Kept outside the try so the error message can name the report path even when loading
            // fails.
            var reporttest = String.Empty;
            try
            {
                reporttest = EvvaRex.Modelos.Transaccional.ParametrosEmpresa.ParametroEmpresa<string>("SSRS_ReportTest");

                // Success is shown only by the absence of an exception, since GetItemDefinition
                // throws when the path does not exist or access is denied.
                LoadReport(reporttest);
            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia(Labels.REPORTES_Reportes,
                    String.Format(Errores.REPORTES_CredencialesNoValidas, Credential.UserName, reporttest), ex);
            }
        }
        public EstadoProceso CrearEstructuraDeDirectorios()
        {
            EstadoProceso estadoResp = new EstadoProceso(null);
            // Creates a visible root folder named "Prueba" with the browse policy. When it already
            // exists the joined state carries an informative entry rather than an error.
            estadoResp.Join(RSCreateFolder("Prueba", "/", "Carpeta para verificar si la estructura de directorio de l servicio existe.", false, true));

            return estadoResp;
        }

        /// <summary>
        /// Crea una carpeta en el motor de SSRS
        /// </summary>
        public EstadoProceso RSCreateFolder(string Nombre, string Ruta, string Desc, bool Hidden, bool setCredentials = false)
        {
            EstadoProceso estadoResp = new EstadoProceso(Nombre);
            // Builds the full path of the new folder, for example Ruta "/" and Nombre "Ventas"
            // give "/Ventas", while Ruta "/Ventas" and Nombre "Notas" give "/Ventas/Notas".
            string item = string.Format("{0}{1}{2}", Ruta.Trim(), Ruta == "/" ? "" : "/", Nombre.Trim());
            try
            {
                _Service.CreateFolder(Nombre, Ruta, FolderProps(Desc, Hidden));
                // Policies are applied only after the folder has been created, since SetPolicies
                // needs the full item path.
                if (setCredentials)
                    _Service.SetPolicies(item, Policies(item, Credential.UserName));
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                // An existing folder is reported as informative, so callers such as TestSSRSFolder
                // can walk an already created path without getting errors.
                if (ex.Message.Contains("ItemAlreadyExistsException"))
                {
                    estadoResp.AddInconsistencia("", ex.Message, TipoInconsistencia.INFORMATIVA);
                }
                else
                {
                    estadoResp.AddInconsistencia("", ex.Message, TipoInconsistencia.ERROR);
                }
            }
            catch (Exception ex)
            {

                // Non-SOAP failures are recorded as errors too.
                estadoResp.AddInconsistencia("", ex.Message, TipoInconsistencia.ERROR);

            }

            return estadoResp;
        }
        /// <summary>
        /// Establece algunas propiedades de la carpeta en el motor de SSRS
        /// </summary>
        public Property[] FolderProps(string Description, bool Hidden)
        {
            Property descriptionProperty = new Property();
            descriptionProperty.Name = "Description";
            descriptionProperty.Value = Description;

            Property hiddenProperty = new Property();
            hiddenProperty.Name = "Hidden";
            // The service expects these property values as strings, so the flag is written as
            // "True" or "False".
            hiddenProperty.Value = Hidden ? "True" : "False";

            Property[] properties = new Property[2];
            properties[0] = descriptionProperty;
            properties[1] = hiddenProperty;

            return properties;
        }
        /// <summary>
        /// Establece las políticas de acceso a las carpetas que se vayan creando desde la herramienta de dibujo de SSRS
        /// </summary>
        public Policy[] Policies(string Item, string UserName)
        {
            // Queries the server for its roles on every call; the returned policy does not use
            // this list, it only refreshes the Roles field.
            Roles = _Service.ListRoles("All", null); //Roles server-side disponibles para la asignación.

            Policy subPolicy = new Policy();
            subPolicy.GroupUserName = UserName; //Usuario de dominio que servirá de host para el IIS server. https://docs.microsoft.com/en-us/sql/reporting-services/report-server/policies-element-rs?view=sql-server-2017

            Role browserRole = new Role();//Rol que se le asigna a el grupo que vea reportes.
            browserRole.Name = "Browser";

            // Grants only the Browser role, so the named user can view content in the folder.
            subPolicy.Roles = new Role[] { browserRole };

            return new Policy[] { subPolicy };

        }
        /// <summary>
        /// Carga un reporte del directorio de reportes por medio de un llamado al web service.
        /// Si el reporte no existe del lado del motor de reportes este método emitirá una exeption. 
        /// </summary>
        public Report LoadReport(string ReportUrl)
        {

            // Throws when the item does not exist, which is what ProbarConexion relies on.
            byte[] reportDefinition = _Service.GetItemDefinition(ReportUrl);

            if (reportDefinition != null)
            {
                XmlSerializer sr = new XmlSerializer(typeof(Report));

                using (MemoryStream ms = new MemoryStream(reportDefinition))
                {
                    // The definition bytes are deserialized into the Report type through XML
                    // serialization.
                    _report = (Report)sr.Deserialize(ms);
                }
            }

            // Returns the field, so a null definition leaves the previously loaded report, or
            // null, as the result.
            return _report;
        }

        #endregion



        #region Métodos para Generar un reporte genérico desde un tipo particular de documento hallado en el Enumerable


        /// <summary>
        /// Looks up which stored report file applies to the report type and optional contract. An
        /// empty id records an error and returns a blank viewer; otherwise printing goes through
        /// PrintDocumentByReportId.
        /// </summary>
        public ReportViewer PrintGenericReport(ReportesEmpresa reportType, Merlin_Contratos tercero,
            ReportParameter[] Parameters, bool miniatura, ReportParameters ParametrosImpresion)
        {
            var idReport = IdGenericReport(reportType, tercero);
            if (String.IsNullOrEmpty(idReport.IdReport.Trim()))
            {
                EstadoValidar.AddInconsistencia(
                    Labels.REPORTES_Reportes, $"{reportType.ToString()}: {Errores.REPORTES_ReporteGenericoNoAsignado}", TipoInconsistencia.ERROR);
                return new ReportViewer();
            }
            else
                return PrintDocumentByReportId(idReport, Parameters, miniatura, ParametrosImpresion);
        }

        private GenericReportParms IdGenericReport(ReportesEmpresa reportType, Merlin_Contratos tercero)
        {
            var IdReport = string.Empty;
            using (EvvaRexEntities db = Credentials.Db)
            {
                // First throws when the company has no configuration row for this report type, so
                // every report type used here needs one.
                Merlin_ParametrosEmpresa_Documentos_Informes ReporteEmpresa = db.Merlin_ParametrosEmpresa_Documentos_Informes.Where(y => y.IdReporte == (int)reportType).First();
                if (tercero != null)
                {
                    var ter = db.Merlin_Contratos.Include(i => i.Merlin_Terceros_Documentos_Informes).Where(x => x.NumIdContrato == tercero.NumIdContrato).FirstOrDefault();
                    // A contract-specific report for the same document id overrides the company
                    // default; without one the company's file id is used.
                    var reporteTer = ter.Merlin_Terceros_Documentos_Informes.Where(x => x.StrIdDocumento == ReporteEmpresa.StrIdDocumento);
                    if (reporteTer.Count() > 0)
                        IdReport = reporteTer.First().StrIdArchivo;
                    else
                        IdReport = ReporteEmpresa.StrIdArchivo;
                }
                else
                    IdReport = ReporteEmpresa.StrIdArchivo;
                // The prompt flag always comes from the company configuration row, even when a
                // contract override supplies the file id.
                var idDocumento = new GenericReportParms() { IdReport = IdReport, ShowPrompts = ReporteEmpresa.ShowParametererPrompts };
                return idDocumento;
            }
        }




        /// <summary>
        /// Same lookup as IdGenericReport but without a database reload of the contract: the
        /// contract's Merlin_Terceros_Documentos_Informes collection is read as passed in, so it
        /// must already be loaded, and tercero must not be null.
        /// </summary>
        public static string IdGenericReportStatic(ReportesEmpresa reportType, Merlin_Contratos tercero)
        {
            var IdReport = string.Empty;
            using (EvvaRexEntities db = Credentials.Db)
            {

                Merlin_ParametrosEmpresa_Documentos_Informes ReporteEmpresa = db.Merlin_ParametrosEmpresa_Documentos_Informes.Where(y => y.IdReporte == (int)reportType).First();
                var reporteTer = tercero.Merlin_Terceros_Documentos_Informes.Where(x => x.StrIdDocumento == ReporteEmpresa.StrIdDocumento);
                if (reporteTer.Count() > 0)
                    IdReport = reporteTer.First().StrIdArchivo;
                else
                    IdReport = ReporteEmpresa.StrIdArchivo;

            }
            return IdReport;
        }





        #endregion

        #region Métodos para Generar un reporte a partir de un IdDocumento continuo

        public async Task<ReportViewer> PrintDocumentByDocId(string DocumentId, bool usarFormatoAlterno, bool miniatura, ReportParameters ParametrosImpresion)
        {
            var reportPath = string.Empty;
            // First throws if no invoicing header matches the document id; the module id of the
            // document picks which report layout path is used.
            var DocType = Credentials.Db
                .Merlin_MovimientoDocumentosFacturacion_Enc
                .Where(x => x.StrIdDocumento == DocumentId)
                .Select(x => x.IntIdModulo).First();
            // Resolves the report path for that module, choosing the alternate layout when
            // usarFormatoAlterno is true.
            reportPath = await ArchivoFuncs.RutaSSRS((Modules)DocType, usarFormatoAlterno, EvvaRex.Tools.Dapper.Cx.DapperContextFromEfFactory.Invoke(db.Database.Connection.ConnectionString));
            var rptParms = new GenericReportParms { ReportPath = reportPath };

            var IdDocumento = new[]
            {
                new ReportParameter("StrIdDocumento", DocumentId),
            };
            // Marks the document as printed by updating only BitEstadoImpreso on the header with
            // that id. This write happens before the report is rendered below.
            using (var dpCx = EvvaRex.Tools.Dapper.Cx.DapperContextFromEfFactory.Invoke(Credentials.DbNoDetectChanges.Database.Connection.ConnectionString))
            {
                Merlin_MovimientoDocumentosFacturacion_Enc doc = new Merlin_MovimientoDocumentosFacturacion_Enc { StrIdDocumento = DocumentId, BitEstadoImpreso = true };
                await dpCx.UpdateAsync<Merlin_MovimientoDocumentosFacturacion_Enc>(doc, doc.GetMemberNames(g => new { g.BitEstadoImpreso }));
            }

            return PrintDocumentBySSRSPath(rptParms, IdDocumento, miniatura, ParametrosImpresion);
        }

        /// <summary>
        /// Imprimir un reporte por su ruta 
        /// </summary>
        public ReportViewer PrintDocumentBySSRSPath(GenericReportParms genericRptParms, ReportParameter[] Parameters, bool miniatura, ReportParameters ParametrosImpresion, bool AddToReportsCollection = true)
        {
            PrinterSettings PrinterS = new PrinterSettings();
            // The copy count is stored in the printer settings kept with the collection item; the
            // cast to short narrows NumeroCopias.
            PrinterS.Copies = (short)ParametrosImpresion.NumeroCopias;

            ReportViewer reportViewer = ViewerSettings(miniatura);
            reportViewer.ServerReport.ReportPath = genericRptParms.ReportPath;
            try
            {

                // Parameters are set before any rendering, so the PDF below is produced with them.
                // Any exception from here down is recorded in EstadoValidar and the viewer is
                // still returned.
                reportViewer.ServerReport.SetParameters(Parameters);

                if (PrintToPdf)
                {
                    var renderList = reportViewer.ServerReport.ListRenderingExtensions();
                    // Renders the whole report server-side to PDF bytes and stores them in
                    // PdfObject.
                    PdfObject = reportViewer.ServerReport.Render("PDF");
                }
                reportViewer.ShowParameterPrompts = genericRptParms.ShowPrompts;
                // Queued only when the caller allows it and the class is not in DontRenderToScreen
                // mode; each item keeps the viewer, path, print settings, parameters and printer
                // settings together.
                if (AddToReportsCollection && !DontRenderToScreen)
                    ReportsCollection.Add(new ReportsCollectionItem(reportViewer, genericRptParms.ReportPath, ParametrosImpresion, Parameters, PrinterS));



            }
            catch (Exception ex)
            {

                EstadoValidar.AddInconsistencia("", ex.Message, ex);


            }

            return reportViewer;
        }

        /// <summary>
        /// Imprime un reporte por su número de identificación y recibe adicionalmente los parámetros que este reporte necesite recibir.
        /// </summary>
        public ReportViewer PrintDocumentByReportId(GenericReportParms reportParms, ReportParameter[] Parms, bool miniatura, ReportParameters ParametrosImpresion)
        {
            // Converts the stored report file id into its server path before printing; a
            // reportParms object passed in has its ReportPath overwritten.
            reportParms.ReportPath = ArchivoFuncs.RutaSSRS(reportParms.IdReport, CloneOrDefault.Invoke(null));
            return PrintDocumentBySSRSPath(reportParms, Parms, miniatura, ParametrosImpresion);
        }

        /// <summary>
        /// The first element is the report file id and each later element has the form
        /// "name.value", for example "Fecha.2" becomes parameter Fecha with value "2". Splitting on
        /// '.' means only the text before the second dot is kept as the value.
        /// </summary>
        public void PrintGenericReport(string[] parms)
        {
            string IdReport = parms.FirstOrDefault();
            var parametros = new List<ReportParameter>();
            for (int i = 1; i < parms.Length; i++)
            {
                var parametro = parms[i].Split('.');
                parametros.Add(new ReportParameter(parametro[0], parametro[1]));
            }
            var reportParms = new GenericReportParms() { IdReport = parms[0] };
            // Prints as a full-size viewer with default print parameters, and the returned viewer
            // is discarded; with the default flags it is still added to ReportsCollection.
            PrintDocumentByReportId(reportParms, parametros.ToArray(), false, new ReportParameters());


        }

        #endregion

        /// <summary>
        /// Releases each queued viewer's local report sandbox, ignoring any failure per item, and
        /// then starts a fresh empty collection.
        /// </summary>
        public void DisposeOldReports()
        {
            if (ReportsCollection != null)
            {
                foreach (ReportsCollectionItem ri in ReportsCollection)
                {
                    try
                    {
                        ri.Viewer.LocalReport.ReleaseSandboxAppDomain();

                    }
                    catch (Exception)
                    {

                    }

                }
            }
            ReportsCollection = new List<ReportsCollectionItem>();

        }

        #region SSRS extras
        private List<ReportsCollectionItem> _ReportsCollection;
        public List<ReportsCollectionItem> ReportsCollection
        {
            get { return _ReportsCollection; }
            set { SetProperty(ref _ReportsCollection, value); }
        }

        /// <summary>
        /// Metodo que sube un reporte a SSRS no usa procesos asincronos
        /// </summary>
        /// <param name="RutaRelativa">VFP Path to file </param>
        /// <param name="RutaFisica">OS full path</param>
        public void UploadSSRSReport(string RutaFisica, string RutaRelativa)
        {

            // Ensures every folder in the relative path exists on the server before upload; the
            // resulting server path is returned in ObjetoAnalizadoAdjunto.
            EstadoProceso estado = TestSSRSFolder(RutaRelativa);
            if (!estado.TieneInconsistencias)
            {
                string SSRSpath = (estado.ObjetoAnalizadoAdjunto as string);
                var filestream = File.OpenRead(RutaFisica);
                var binaryContent = new byte[filestream.Length];
                FileInfo fInfo = new FileInfo(RutaFisica);
                // The report name is the file name with its extension removed, for example
                // "Factura.rdl" becomes "Factura".
                string reportName = fInfo.Name.Replace(fInfo.Extension, string.Empty);
                filestream.Read(binaryContent, 0, (int)filestream.Length);
                filestream.Close();
                UploadSSRSReport(SSRSpath, binaryContent, reportName);
            }
        }

        /// <summary>
        /// Metodo que sube un reporte a SSRS usa procesos asincronos
        /// </summary>
        public async Task UploadSSRSReport(string IdArchivo)
        {
            // Runs the whole load, conversion and upload on a background task so the caller can
            // await it.
            await Task.Factory.StartNew(() =>
            {
                using (EvvaRexArchivosEntities dbArchivos = Credentials.DbArchivos)
                {
                    var DbHande = new SqlBinaryHandler();
                    var binaryData = DbHande.GetBinaryData(IdArchivo);
                    // The stored file is turned into text before deciding its format; the field
                    // name without the accent replaces the accented one inside the definition.
                    var cleanReport = DbHande.CleanVFPErrorForUTF8(binaryData);
                    cleanReport = cleanReport.Replace(cleanReport[0], ' ').Trim();
                    cleanReport = cleanReport.Replace("StrSeparadorMensajesAutomáticos", "StrSeparadorMensajesAutomaticos");
                    byte[] reportContent = null;
                    // Text starting with '<' is taken as XML and encoded as UTF-8; anything else
                    // is treated as Base64, decoded, read as UTF-8 and re-encoded as UTF-8.
                    if (cleanReport[0] == '<')
                        reportContent = Encoding.UTF8.GetBytes(cleanReport);
                    else
                        reportContent = Encoding.UTF8.GetBytes(Encoding.GetEncoding(65001).GetString(Convert.FromBase64String(cleanReport)));

                    // The file record supplies the relative folder path; the name of its first
                    // version, without extension, becomes the report name.
                    var ArchivoReporte = (from x in dbArchivos.Merlin_Archivos.Include(i => i.Merlin_Versiones)
                                          where x.IntIdArchivo == IdArchivo
                                          select x).FirstOrDefault();
                    EstadoProceso estado = TestSSRSFolder(ArchivoReporte.StrRuta);
                    if (!estado.TieneInconsistencias)
                    {
                        string SSRSpath = (estado.ObjetoAnalizadoAdjunto as string);

                        UploadSSRSReport(SSRSpath, reportContent, Path.GetFileNameWithoutExtension(ArchivoReporte.Merlin_Versiones.FirstOrDefault().StrNombre));

                    }

                }
            });

        }

        /// <summary>
        /// RutarelativaTransformada is the server folder path produced by TestSSRSFolder, for
        /// example "/Ventas/facturas".
        /// </summary>
        private void UploadSSRSReport(string RutarelativaTransformada, byte[] ReportDefinition, string ReportName)
        {

            try
            {
                Warning[] warnings;
                // The true argument overwrites any existing report with the same name. Warnings
                // are discarded, and failures are recorded as inconsistencies.
                CatalogItem reportItem = _Service.CreateCatalogItem("Report", ReportName, RutarelativaTransformada, true, ReportDefinition, null, out warnings);

            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia("", ex.Message, ex);
            }

        }



        private EstadoProceso TestSSRSFolder(string RutaRelativa)
        {
            // Relative prefixes are turned into slashes before backslashes so that "..\" is not
            // first split into "." plus "/". For example "..\Ventas\Facturas" becomes
            // "/Ventas\Facturas" and then "/Ventas/Facturas".
            RutaRelativa = RutaRelativa.Replace(@"..\", @"/");
            RutaRelativa = RutaRelativa.Replace(@".\", @"/");
            RutaRelativa = RutaRelativa.Replace(@"\", @"/");
            EstadoProceso estado = new EstadoProceso(RutaRelativa);
            char[] separator = new char[] { '/' };
            string[] folders = RutaRelativa.Split(separator);
            string DirBase = "/";
            foreach (string Folder in folders)
            {

                // Empty segments from leading or doubled slashes are skipped. With
                // "/Ventas/Facturas", "Ventas" is created under "/" and DirBase becomes "/Ventas";
                // then "Facturas" is created under "/Ventas" and DirBase becomes
                // "/Ventas/facturas".
                if (!String.IsNullOrEmpty(Folder))
                {
                    estado.Join(RSCreateFolder(Folder, DirBase, Folder, false));
                    if (DirBase == "/")
                        DirBase += Folder;
                    else
                        DirBase += String.Format("/{0}", Folder.Trim().ToLower());
                }
            }
            // The final folder path is handed back through the state object so upload methods can
            // read it when no inconsistencies were recorded.
            estado.ObjetoAnalizadoAdjunto = DirBase;
            return estado;
        }

        /// <summary>
        /// Lists both local queues and connected network queues of the given print server.
        /// </summary>
        public static ObservableCollection<PrintQueue> GetPrintQueues(PrintServer printServer)
        {
            return new ObservableCollection<PrintQueue>(printServer.GetPrintQueues(new[] {
                EnumeratedPrintQueueTypes.Local,
                EnumeratedPrintQueueTypes.Connections }));
        }

        /// <summary>
        /// Returns the paper names the named printer reports in its settings, in the order the
        /// printer lists them.
        /// </summary>
        public static List<String> GetPapersFromPrinter(String printerName)
        {
            PrintDocument Document = new PrintDocument();
            Document.PrinterSettings.PrinterName = printerName;

            List<string> sizes = new List<string>();
            foreach (PaperSize size in Document.PrinterSettings.PaperSizes)
            {
                sizes.Add(size.PaperName);
            }

            return sizes;
        }
        #endregion

        #endregion
    }

}
