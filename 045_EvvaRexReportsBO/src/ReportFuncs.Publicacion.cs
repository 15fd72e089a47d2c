/*
 * Moves report files between the local database, the cloud customer-care service and the SSRS
 * server. Publishing zips a JSON ReportModel to the service. Cloud sync first asks which reports
 * changed since the SSRS_LastCloudUpdate parameter, then downloads each one and stores it as a
 * file. RDL files are published to SSRS, and their data source credentials are reset to None. The
 * uploader helpers create SSRS folders one segment at a time and push reports or PNG resources as
 * catalog items. Every SSRS call goes through a proxy from GetService, built from the cached
 * SSRS_* parameters.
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
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Zipper = EvvaRex.Modelos.Shared.Zipper;

using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Admin;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Api2.CustomerCareClient;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.Search;
using static EvvaRex.BussinessObjects.ReportsBO.ReportFuncs;
using FileManager = EvvaRex.BussinessObjects.FilesBO;
namespace EvvaRex.ReportsBO
{
    public static partial class ReportFuncs
    {
        /// <summary>
        /// Pairs the request sent to the cloud service with the list of report models it returned,
        /// so ImportReports can work through them.
        /// </summary>
        public class UpdateRequest
        {
            public ReportRequest Request { get; set; }
            public List<ReportModel> UpdatedReports { get; set; }
        }

        // Core procedures for reports managment
        #region MODULO DE COMUNICACIÓN ENTRE MERLIN ONLINE V Y MERLIN DESKTOP
        public static async Task PublishReportToCustomerCareService(string reportId, DapperContext context)
        {
            // context.Files is disposed when this block ends, including when the database or
            // parameter check below skips the upload.
            using (context.Files)
            {
                // Uploads only when the context is connected to the named transactional database
                // and the BitBdArchivosMerlin parameter is true. Otherwise the method returns
                // without contacting the service.
                if (context.Cx.Database == "EvvaRexMerlin_Transaccional" && await Cache.GetParm<bool>("BitBdArchivosMerlin",context))
                {
                    InfoArchivo info = await ArchivoFuncs.GetInfoArchivoAsync(reportId, context);

                    // The report's name, SSRS path and description travel as a JSON string in
                    // ReportModel.Name. ImportReports deserializes that same string back into
                    // CloudReportNameStruct.
                    var nameStruct = new CloudReportNameStruct
                    {
                        Name = info.StrNombre,
                        DefaultPath = info.StrRuta,
                        Description = info.StrDescripcion
                    };

                    string resultadoS = null;
                    string localResultObject = null;

                    CustCareClient svc = ServicesFactory.GetCustCareService(ResponseStyle.Compressed);
                    try
                    {
                        // ReferenceLoopHandling.Ignore drops any self-referencing members instead
                        // of failing serialization.
                        var name = Newtonsoft.Json.JsonConvert.SerializeObject(nameStruct, new Newtonsoft.Json.JsonSerializerSettings()
                        {
                            ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore

                        });
                        // The id is trimmed so it can be matched against the trimmed ids that
                        // ImportVfpReport compares on the way back.
                        var report = new ReportModel
                        {
                            Hash = Labels.GENERAL_ReportRequest,
                            Id = info.IntIdArchivo.Trim(),
                            Name = name,
                            Url = $"https://www.reports-portal.example/descargas/{info.StrNombre.Trim()}",
                            Base64 = info.Base64File,
                            UpdatedDate = DateTime.Now.FinDelDia(999)
                        };
                        resultadoS = Newtonsoft.Json.JsonConvert.SerializeObject(report, new Newtonsoft.Json.JsonSerializerSettings()
                        {
                            ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore
                        });
                        // The service expects the JSON zipped and Base64-encoded, and it answers
                        // in the same form. The reply is unzipped, then read as an
                        // EvvaRexSoaResult whose Result is itself a JSON string.
                        var respuesta = await svc.UpdateReportAsync(resultadoS.ZipToBase64String());
                        var result = Newtonsoft.Json.JsonConvert.DeserializeObject<EvvaRexSoaResult>(respuesta.UnzipBase64String());
                        var resultS = result.Result as string;
                        if (resultS != null)
                            localResultObject = Newtonsoft.Json.JsonConvert.DeserializeObject<string>(resultS);
                    }
                    catch (Exception) { }
                }

            }


        }
        /// <summary>
        /// Runs discovery and import in sequence. An exception from discovery propagates before any
        /// import starts.
        /// </summary>
        public static async Task UpdteCloudReports(EstadoProceso estado, DapperContext context)
        {
            await ImportReports(estado, await DiscoverUpdatedReports(estado, context), context);
        }
        public static async Task<UpdateRequest> DiscoverUpdatedReports(EstadoProceso estado, DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                // The request identifies the customer by the trimmed StrNit parameter. It asks
                // only for reports changed after the ANSI date stored in SSRS_LastCloudUpdate,
                // which ImportReports advances after a clean run.
                var request = new ReportRequest()
                {
                    Hash = Labels.GENERAL_ReportRequest,
                    CustomerIdentification = (await Cache.GetParm<string>("StrNit", dpCx)).Trim(),
                    LastUpdatedAnsiDate = (await Cache.GetParm<string>("SSRS_LastCloudUpdate", dpCx)).Trim()
                };
                var updateRequest = new UpdateRequest
                {
                    Request = request,
                    UpdatedReports = new List<ReportModel>()
                };
                var reports = new List<ReportModel>();
                string resultadoS = null;
                // Progress messages go to the listener named by estado, so the caller's UI can
                // follow the sync.
                await MessengerHelper.SendInfoServicio(Labels.GENERAL_ConsultandoReportesActualizados, estado.EventType, estado.ListenerGuid, context);
                CustCareClient svc = ServicesFactory.GetCustCareService(ResponseStyle.Compressed);
                try
                {
                    resultadoS = Newtonsoft.Json.JsonConvert.SerializeObject(request, new Newtonsoft.Json.JsonSerializerSettings()
                    {
                        ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore
                    });
                    var respuesta = await svc.GetUpdatedReportsAsync(resultadoS.ZipToBase64String());
                    var result = Newtonsoft.Json.JsonConvert.DeserializeObject<EvvaRexSoaResult>(respuesta.UnzipBase64String());
                    var resultS = result.Result as string;
                    if (resultS != null)
                        updateRequest.UpdatedReports = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ReportModel>>(resultS);
                }
                catch (Exception ex)
                {
                    // The error is recorded on the caller's estado and rethrown, so no import runs
                    // and the last-update marker stays.
                    estado.AddInconsistencia("", $"ReportiFuncs.DiscoverUpdatedReports()", ex);
                    throw;
                }


                // Reports the count, or a "nothing new" label when the list is empty, before
                // returning the request.
                await MessengerHelper.SendInfoServicio(
                    updateRequest.UpdatedReports.Count == 0 ?
                Labels.GENERAL_NoSeEncontroReportesNuevosOActualizados :
                $"{string.Format(Labels.GENERAL_SeEncontroReportesNuevos, updateRequest.UpdatedReports.Count)}",
                estado.EventType,
                estado.ListenerGuid,
                context
                );
                return updateRequest;
            }
        }
        /// <summary>
        /// Imports every discovered report, continuing past individual failures. The
        /// SSRS_LastCloudUpdate marker advances only if every report imported cleanly, so a failed
        /// report is offered again on the next sync.
        /// </summary>
        public static async Task ImportReports(EstadoProceso estado, UpdateRequest request, DapperContext context)
        {
            // The server date is captured before the loop. Reports changed in the cloud while the
            // import runs therefore stay newer than the marker.
            var updatedDate = await FechasHelper.SrvDateAsync(context);
            var errors = false;
            var rptNumber = 1;
            var rdlReports = new List<string>();
            // An empty list skips the loop, leaves errors false, and still advances the marker.
            foreach (var report in request.UpdatedReports)
            {
                try
                {
                    var fileType = ArchivoFuncs.GetFileTypeFromId(report.Id);
                    var reportInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<CloudReportNameStruct>(report.Name);
                    await MessengerHelper.SendInfoServicio($"{string.Format(Labels.GENERAL_ImportandoReporte, reportInfo.Name, rptNumber++, request.UpdatedReports.Count)}", estado.EventType, estado.ListenerGuid, context);
                    var reportData = await GetCloudReport(report.Id, context);

                    // Once errors is true, later imports still run, but their result can no longer
                    // clear the flag.
                    if (!errors)
                        errors = !await ImportByFileType(reportData, reportInfo, estado, fileType, context);
                    else
                        await ImportByFileType(reportData, reportInfo, estado, fileType, context);
                    // A report is added only after ImportByFileType returned without throwing, so
                    // reports whose import threw are not given the credential reset.
                    if (fileType == FileType.RDL)
                        rdlReports.Add(report.Id);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", $"ReportFuncs.ImportReports()", ex);
                    errors = true;
                }

            }

            // ToANSI(false) writes the same string format that DiscoverUpdatedReports trims and
            // sends as LastUpdatedAnsiDate.
            if (!errors)
                await Cache.UpdateParmAsync("SSRS_LastCloudUpdate", updatedDate.ToANSI(false), context);
            // Runs even after errors, so every RDL report that reached this point gets its data
            // source credentials set to None.
            await SetCredentialsToNone(estado, rdlReports, context);
        }
        /// <summary>
        /// Dispatches on the file type derived from the report id. Types other than RDL and PRG
        /// return false, which ImportReports counts as a failure and which keeps the update marker
        /// unchanged.
        /// </summary>
        private static async Task<bool> ImportByFileType(ReportModel reportData, CloudReportNameStruct reportInfo, EstadoProceso estado, FileType fileType, DapperContext context)
        {
            var imported = false;
            switch (fileType)
            {
                case FileType.RDL:
                    imported = await ImportRdlReport(reportData, reportInfo, estado, context);
                    break;
                case FileType.PRG:
                    imported = await ImportVfpReport(reportData, reportInfo, estado, context);
                    break;
                default:
                    break;
            }

            return imported;
        }
        /// <summary>
        /// Writes the Base64 payload to a temporary file, stores it through CreateFileAsync under
        /// the cloud id, and then deletes the temporary copy.
        /// </summary>
        private static async Task<bool> ImportVfpReport(ReportModel reportData, CloudReportNameStruct reportInfo, EstadoProceso estado, DapperContext context)
        {
            await MessengerHelper.SendInfoServicio($"{string.Format(Labels.GENERAL_CreandoActualizandoArchivo, reportInfo.Name)}", estado.EventType, estado.ListenerGuid, context);
            var info = new InfoArchivo
            {
                IntIdArchivo = reportData.Id,
                Base64File = reportData.Base64,
                StrNombre = reportData.Name,
                StrNombreFisico = reportData.Name
            };
            var docPath = FileHelper.TemporalFile(reportInfo.Name).LocalPath;
            ArchivoFuncs.UnZipFileToPath(info, docPath);
            var id = await ArchivoFuncs.CreateFileAsync(context, FileType.PRG, docPath, reportInfo.DefaultPath, reportInfo.Description, false, reportData.Id, true);

            File.Delete(docPath);
            // Success means the file store returned the same id the cloud sent. Both sides are
            // compared after trimming the returned id.
            return id.Trim() == reportData.Id;
        }
        /// <summary>
        /// Unzips the RDL bytes into a temporary file and stores it under the cloud id with the
        /// default path and description carried in the name JSON. It then publishes it to the SSRS
        /// server, whose result becomes the import result.
        /// </summary>
        private static async Task<bool> ImportRdlReport(ReportModel reportData, CloudReportNameStruct reportInfo, EstadoProceso estado, DapperContext context)
        {


            var data = EvvaRex.Modelos.Shared.Zipper.UnzipFileToBytes(reportData.Base64);
            var docPath = FileHelper.TemporalFile(reportInfo.Name).LocalPath;
            File.WriteAllBytes(docPath, data);

            await MessengerHelper.SendInfoServicio($"{string.Format(Labels.GENERAL_CreandoActualizandoArchivo, reportInfo.Name)}", estado.EventType, estado.ListenerGuid, context);

            await ArchivoFuncs.CreateFileAsync(context, FileType.RDL, docPath, reportInfo.DefaultPath, reportInfo.Description, false, reportData.Id, false);
            // PublicarReporte reads the stored file back by id. The CreateFileAsync call above
            // must therefore complete first.
            return await PublicarReporte(estado, reportData.Id, context);
        }
        /// <summary>
        /// Downloads one report by id from the cloud service. When the service returns no string
        /// result or the call throws, an empty ReportModel is returned.
        /// </summary>
        public static async Task<ReportModel> GetCloudReport(string reportId, DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                var request = new ReportRequest()
                {
                    Hash = Labels.GENERAL_ReportRequest,
                    CustomerIdentification = (await Cache.GetParm<string>("StrNit", dpCx)).Trim(),
                    ReportId = reportId

                };


                var report = new ReportModel();
                string resultadoS = null;
                CustCareClient svc = ServicesFactory.GetCustCareService(ResponseStyle.Compressed);
                try
                {
                    resultadoS = Newtonsoft.Json.JsonConvert.SerializeObject(request, new Newtonsoft.Json.JsonSerializerSettings()
                    {
                        ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore
                    });
                    var respuesta = await svc.GetReportAsync(resultadoS.ZipToBase64String());
                    var result = Newtonsoft.Json.JsonConvert.DeserializeObject<EvvaRexSoaResult>(respuesta.UnzipBase64String());
                    var resultS = result.Result as string;
                    // The service's Result holds a JSON string of a ReportModel whose Base64 field
                    // carries the zipped file.
                    if (resultS != null)
                        report = Newtonsoft.Json.JsonConvert.DeserializeObject<ReportModel>(resultS);
                }
                catch (Exception ex)
                {
                    EstadoProceso EstadoValidar = new EstadoProceso();
                    EstadoValidar.AddInconsistencia("", $"ReportiFuncs.DiscoverUpdatedReports()", ex);
                }

                return report;
            }
        }
        #endregion

        #region UPLOADER FUNCS
        /// <summary>
        /// Publishes an image file as the company's first logo, under the fixed name from
        /// GetLogoPath, into the SSRS images folder. That name is the one
        /// SetStandardParametersForDocument passes to reports in its Image parameter.
        /// </summary>
        public static async Task PublicarLogoEmpresa(string imageId, DapperContext context)
        {
            using (context.Files)
            {
                EstadoProceso EstadoValidar = new EstadoProceso();
                await PublicarArchivoEnServidor(EstadoValidar, imageId, ReportParmsAllowed.Resource, context, await GetLogoPath(context));
            }
        }
        public static async Task PublicarLogo2Empresa(string imageId, DapperContext context)
        {
            using (context.Files)
            {
                EstadoProceso EstadoValidar = new EstadoProceso();
                await PublicarArchivoEnServidor(EstadoValidar, imageId, ReportParmsAllowed.Resource, context, await GetLogo2Path(context));
            }
        }
        public static async Task PublicarLogoSede(string imageId, int sedeId, DapperContext context)
        {
            using (context.Files)
            {
                EstadoProceso EstadoValidar = new EstadoProceso();
                await PublicarArchivoEnServidor(EstadoValidar, imageId, ReportParmsAllowed.Resource, context, await GetLogoSedePath(sedeId, context));
            }
        }
        /// <summary>
        /// Publishes a stored report file to the SSRS folder given by its stored path and returns
        /// whether the catalog item was created. Any error is added to estado.
        /// </summary>
        public static async Task<bool> PublicarReporte(EstadoProceso estado, string reportId, DapperContext context)
        {
            using (context.Files)
                return await PublicarArchivoEnServidor(estado, reportId, ReportParmsAllowed.Report, context);
        }
        /// <summary>
        /// comoNombre overrides the published file name. When it is null, the stored file name is
        /// used.
        /// </summary>
        public static async Task PublicarImagen(string imageId, DapperContext context, string comoNombre = null)
        {
            using (context.Files)
                await PublicarArchivoEnServidor(new EstadoProceso(), imageId, ReportParmsAllowed.Resource, context, comoNombre);
        }
        /// <summary>
        /// Returns the SSRS catalog item type found at the given server path.
        /// </summary>
        public static async Task<string> GetSSRSItemType(string ssrsPath, DapperContext context)
        {

            using (var dpCx = context.CloneOrDefault())
            {
                ReportService2010.ReportingService2010 _service = await GetService(dpCx);
                string type = _service.GetItemType(ssrsPath);
                return type;
            }
        }
        /// <summary>
        /// Looks for a report the third party has assigned to the company document of this report
        /// type, and falls back to the company-wide file id. For example, if tercero 123 has its
        /// own row for that StrIdDocumento, its StrIdArchivo is returned instead of the company
        /// default.
        /// </summary>
        public static async Task<string> GetGenericReportId(ReportesEmpresa reportType, decimal idTercero, DapperContext context)
        {
            var reportId = string.Empty;
            using (var dpCx = context.CloneOrDefault())
            {
                var reporteEmpresa = await dpCx.Select<Merlin_ParametrosEmpresa_Documentos_Informes>().Where((int)reportType, "IdReporte").FirstOrDefaultAsync<Merlin_ParametrosEmpresa_Documentos_Informes>();

                // reporteEmpresa is dereferenced here, so a report type with no company row throws
                // rather than returning an empty id.
                var customReportQ = await dpCx.Select<Merlin_Terceros_Documentos_Informes>().Where(idTercero, "NumIdTercero").Where(reporteEmpresa.StrIdDocumento, "StrIdDocumento").FirstOrDefaultAsync<Merlin_Terceros_Documentos_Informes>();
                if (customReportQ != null)
                    reportId = customReportQ.StrIdArchivo;
                else
                    reportId = reporteEmpresa.StrIdArchivo;
            }
            return reportId;
        }
        /// <summary>
        /// Uploads a stored file to SSRS as a catalog item of the given type and returns true only
        /// when the upload call completes. Failures are logged to estado and return false.
        /// </summary>
        private static async Task<bool> PublicarArchivoEnServidor(EstadoProceso estado, string idArchivo, ReportParmsAllowed tipo, DapperContext context, string comoNombre = null)
        {
            var status = false;
            ReportService2010.ReportingService2010 service = null;
            try
            {
                service = await GetService(context);
                await MessengerHelper.SendInfoServicio(
                    $"{string.Format(Labels.GENERAL_PublicandoArchivoEnServidorDeReportesLocal, idArchivo, service.Url)}",
                    estado.EventType,
                    estado.ListenerGuid,
                    context
                    );
                InfoArchivo info = await ArchivoFuncs.GetInfoArchivoAsync(idArchivo, context);
                string rutaRelativa = string.Empty;

                ReportService2010.Property[] properties = null;
                string name;
                switch (tipo)
                {
                    // Resources go into the "/imagenes" folder as PNG, keeping their extension in
                    // the name. For example, Logo1Empresa_900.png stays Logo1Empresa_900.png.
                    case ReportParmsAllowed.Resource:
                        rutaRelativa = await CheckSSRSFolder("/imagenes/", context);
                        properties = new ReportService2010.Property[] { new ReportService2010.Property { Name = "MimeType", Value = "image/png" } };
                        name = System.IO.Path.GetFileName(comoNombre?.Trim() ?? info.StrNombre.Trim());
                        break;
                    // Reports go into the folder built from the file's stored path, and the
                    // extension is removed, so Ventas.rdl is published as Ventas.
                    case ReportParmsAllowed.Report:
                        rutaRelativa = await CheckSSRSFolder(info.StrRuta, context);
                        name = System.IO.Path.GetFileNameWithoutExtension(comoNombre?.Trim() ?? info.StrNombre.Trim());
                        break;
                    default:
                        rutaRelativa = await CheckSSRSFolder(info.StrRuta, context);
                        name = System.IO.Path.GetFileNameWithoutExtension(comoNombre?.Trim() ?? info.StrNombre.Trim());
                        break;
                }



                byte[] infoArchivo = await ArchivoFuncs.GetBytesFromStoredFileByIdAsync(info.IntIdArchivo, context);

                ReportService2010.Warning[] warnings;
                // The type enum's name is used as the SSRS item type, for example "Report" or
                // "Resource". The true argument overwrites an existing item of the same name.
                ReportService2010.CatalogItem report = service.CreateCatalogItem(tipo.ToString(), name, rutaRelativa, true, infoArchivo, properties, out warnings);
                status = true;
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", $"ReportFuncs.PublicarArchivoEnServidor()", ex);
            }
            return status;
        }
        /// <summary>
        /// Resets credentials for each cloud report id by resolving its SSRS path. A failure on one
        /// report is logged with its id, and the loop goes on to the next.
        /// </summary>
        public static async Task SetCredentialsToNone(EstadoProceso estado, List<string> rdlReports, DapperContext context)
        {
            foreach (var item in rdlReports)
            {
                try
                {
                    await SetCredentialsToNone(ReportParmsAllowed.Report, ArchivoFuncs.RutaSSRS(item, context), context);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", $"SetCredentialsToNone.({item})", ex);
                }
            }
        }
        /// <summary>
        /// Only the Report type is handled; any other type returns without contacting SSRS.
        /// </summary>
        public static async Task SetCredentialsToNone(ReportParmsAllowed tipo, string ssrsPath, DapperContext context)
        {


            switch (tipo)
            {
                case ReportParmsAllowed.Report:
                    using (context.CloneOrDefault())
                    {
                        var client = await GetService(context);

                        var itemSource = client.GetItemDataSources(ssrsPath);
                        var ds = itemSource.FirstOrDefault();


                        if (ds != null)
                        {
                            // Only the first data source of the report is examined. It is changed
                            // only when it is an inline definition whose credentials are not
                            // already None.
                            var dsDef = ds.Item as ReportService2010.DataSourceDefinition;
                            if (dsDef != null)
                                if (dsDef.CredentialRetrieval != ReportService2010.CredentialRetrievalEnum.None)
                                {

                                    // Credentials are set to None and the stored user name and
                                    // password are cleared, so SSRS stops asking for or storing
                                    // credentials for this source.
                                    dsDef.CredentialRetrieval = ReportService2010.CredentialRetrievalEnum.None;
                                    dsDef.UserName = null;
                                    dsDef.Password = null;
                                    // The updated definition is written back under the data source
                                    // name "EvvaRex".
                                    client.SetItemDataSources(ssrsPath, new ReportService2010.DataSource[] { new ReportService2010.DataSource { Item = dsDef, Name = "EvvaRex" } });
                                }

                        }

                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Turns a disk-style relative path into an SSRS folder path, creating each folder level on
        /// the way. For example, "..\Reportes\Ventas" becomes "/Reportes/Ventas", splits into "",
        /// "Reportes" and "Ventas", and yields "/Reportes/ventas".
        /// </summary>
        public static async Task<string> CheckSSRSFolder(string discRelativePath, DapperContext context)
        {
            // "..\" is replaced before ".\" because the shorter pattern would otherwise consume
            // the tail of the longer one.
            discRelativePath = discRelativePath.Replace("..\\", "/");
            discRelativePath = discRelativePath.Replace(".\\", "/");
            discRelativePath = discRelativePath.Replace("\\", "/");
            EstadoProceso estadoFolders = new EstadoProceso(discRelativePath);
            char[] sep = { '/' };
            string[] Folders = discRelativePath.Split(sep);
            string RutaParcial = "/";
            // Empty segments, from leading, trailing or doubled separators, are skipped. The first
            // segment is appended as it is, while later segments are trimmed and lowercased before
            // being appended.
            foreach (string folder in Folders)
            {
                if (!string.IsNullOrEmpty(folder))
                {
                    estadoFolders.Join(await RSCreateFolder(folder, RutaParcial, folder, false, context));
                    if (RutaParcial == "/")
                        RutaParcial += folder;
                    else
                        RutaParcial += $"/{folder.Trim().ToLower()}";
                }
            }

            return RutaParcial;
        }
        /// <summary>
        /// Creates one SSRS folder under Ruta and records the outcome in a new EstadoProceso.
        /// Folders that already exist are recorded only as information, so repeated calls are
        /// harmless.
        /// </summary>
        private static async Task<EstadoProceso> RSCreateFolder(string Nombre, string Ruta, string Desc, bool Hidden, DapperContext context, bool setCredentials = false)
        {
            EstadoProceso EstadoCrear = new EstadoProceso(Nombre);
            // Avoids a double slash when the parent is the root. For example, Ruta "/" with Nombre
            // "A" gives "/A", and Ruta "/A" with Nombre "B" gives "/A/B".
            string FullPath = $"{Ruta.Trim()}{(Ruta == "/" ? "" : "/")}{Nombre.Trim()}";
            try
            {
                ReportService2010.ReportingService2010 _service = await GetService(context);
                _service.CreateFolder(Nombre, Ruta, FolderProps(Desc, Hidden));
                if (setCredentials)
                    _service.SetPolicies(FullPath, Policies(FullPath, await Cache.GetParm<string>("SSRS_DefaultUser", context)));
            }
            catch (System.Web.Services.Protocols.SoapException soapEx)
            {
                // Other SOAP faults are recorded as normal inconsistencies, while any non-SOAP
                // exception is recorded only as information.
                if (soapEx.Message.Contains("ItemAlreadyExistsException"))
                    EstadoCrear.AddInconsistencia("", soapEx.Message, TipoInconsistencia.Informacion);
                else
                    EstadoCrear.AddInconsistencia("", soapEx.Message);
            }
            catch (Exception OtraEx)
            {
                EstadoCrear.AddInconsistencia("", OtraEx.Message, TipoInconsistencia.Informacion);
            }
            return EstadoCrear;
        }
        /// <summary>
        /// Builds a single policy that gives the user the SSRS "Browser" role on the item.
        /// </summary>
        private static ReportService2010.Policy[] Policies(string Item, string UserName)
        {
            ReportService2010.Policy policy = new ReportService2010.Policy()
            {
                GroupUserName = UserName,

            };
            ReportService2010.Role Rol = new ReportService2010.Role()
            {
                Name = "Browser"
            };

            policy.Roles = new ReportService2010.Role[] { Rol };

            return new ReportService2010.Policy[] { policy };
        }
        /// <summary>
        /// Folder properties are sent as strings, with Hidden as "True" or "False".
        /// </summary>
        private static ReportService2010.Property[] FolderProps(string Description, bool Hidden)
        {
            return new ReportService2010.Property[] {
                            new ReportService2010.Property{ Name="Description", Value=Description  },
                            new ReportService2010.Property{ Name="Hidden", Value=Hidden ? "True" : "False" }
                        };
        }
        /// <summary>
        /// Creates a new SOAP proxy on every call from the cached SSRS_DefaultUser,
        /// SSRS_DefaultuserPassword and SSRS_ServiceUrl parameters. Each caller therefore gets its
        /// own proxy with the current settings.
        /// </summary>
        public static async Task<ReportService2010.ReportingService2010> GetService(DapperContext context)
        {
            var SSRS_user = await Cache.GetParm<string>("SSRS_DefaultUser", context);
            var SSRS_pwd = await Cache.GetParm<string>("SSRS_DefaultuserPassword", context);
            var _service = new ReportService2010.ReportingService2010();
            _service.Url = await Cache.GetParm<string>("SSRS_ServiceUrl", context);
            _service.Credentials = new NetworkCredential(SSRS_user, SSRS_pwd);
            return _service;
        }
        #endregion
    }
}
