/*
 * Helpers that list company reports from the database, publish a stored report file to the
 * customer care web service in chunks, download and import updated reports from that service, and
 * build FastReport print jobs. Cloud sync runs in order: DiscoverUpdatedReports asks for reports
 * changed since the SSRS_LastCloudUpdate parameter, then ImportReports saves each file and moves
 * that parameter forward only after an error-free run that found something. Service messages are
 * zipped JSON, and replies unzip to an EvvaRexSoaResult. Progress and errors go to a shared
 * NotificationInfo, and the fluent extensions fill a ReportInfoFR, queue it in a ReportHolder and
 * hand the holder to PrinterHandler.
 */
using Newtonsoft.Json;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.Notifications;
using static EvvaRex.BussinessObjects.PlatformObjects;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Api2.CustomerCareClient;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.CustomerCare;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Printing.FastReport;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using static EvvaRex.BussinessObjects.FilesBO.FileHelper;

namespace EvvaRex.BussinessObjects.ReportsBO
{
   /// <summary>
   /// Stateless static helpers; every database call works on a cloned context that is disposed
   /// before the method returns.
   /// </summary>
   public static class ReportFuncs
   {
      public static async Task<List<IReport>> GetMisreportes(DapperContext context)
      {
         //Mapping using ClonOrDefalt returns a copy of the context is is passed as parameter.
         using (var dpCx = context.CloneOrDefault())
         {
            //Cosultando los informes del servidor
            var inf = new Merlin_ParametrosEmpresa_Documentos_Informes();
            // Only rows flagged ReporteDotNet are turned into report objects; other rows are
            // ignored.
            var misReportes = await dpCx.Select<Merlin_ParametrosEmpresa_Documentos_Informes>().Where(x => x.ReporteDotNet == true).ToListAsync();

            var reports = new List<IReport>();
            // Reports are built one after another on the same cloned context, so the result keeps
            // the database row order and one failing factory call ends the whole listing with that
            // exception.
            foreach (var report in misReportes)
            {
               //Esta función retorna el reporte en base a un Id que es su llave primaria en la tabla de tipo enum ReportesEmpresa
               reports.Add(await ReportFactory.GetReportById((ReportesEmpresa)report.IdReporte, dpCx));
            }
            return reports;
         }
      }

      /// <summary>
      /// Returns the company report row whose IdReporte equals the enum's numeric value, or null
      /// when no row matches.
      /// </summary>
      public static async Task<Merlin_ParametrosEmpresa_Documentos_Informes> GetReporteEmpresaById(ReportesEmpresa id, DapperContext context)
      {
         using (var dpCx = context.CloneOrDefault())
         {
            //Cosultando los informes del servidor
            var intId = (int)id;
            var inf = new Merlin_ParametrosEmpresa_Documentos_Informes();
            // The enum is cast to int beforehand so the query compares against the integer
            // IdReporte column.
            var miReporte = await dpCx.Select<Merlin_ParametrosEmpresa_Documentos_Informes>().Where(x => x.IdReporte == intId).FirstOrDefaultAsync();
            return miReporte;
         }
      }

      /// <summary>
      /// Publishing only happens on the EvvaRexMerlin_Transaccional database with the
      /// BitBdArchivosMerlin parameter on; otherwise it returns false without calling the service.
      /// True means every chunk got a valid reply in the same pass.
      /// </summary>
      public static async Task<bool> PublishReportToCustomerCareService(string reportId, DapperContext context)
      {
         if (context.Cx.Database == "EvvaRexMerlin_Transaccional" && await Cache.GetParmAsync<bool>("BitBdArchivosMerlin", context))
         {
            var info = await ArchivoFuncs.GetInfoArchivoAsync(reportId, context);

            // Name, path and description travel as one JSON string in the Name field;
            // ImportReports deserializes that field back into CloudReportNameStruct, so both sides
            // must keep the same shape.
            string name = JsonConvert.SerializeObject(new CloudReportNameStruct()
            {
               Name = info.StrNombre,
               DefaultPath = info.StrRuta,
               Description = info.StrDescripcion
            }, new JsonSerializerSettings
            {
               ReferenceLoopHandling = ReferenceLoopHandling.Ignore
            });


            using (EvvaRexWebApiCustomerCare svc = ServicesFactory.GetCustomerService())
            {
               // The file's Base64 content is cut into numbered chunks that are sent as separate
               // UpdateReportAsync calls.
               var parts = SplitToUpdate(info, name);

               //Tratar de actualizar maximo 20 veces todos los que no se han actualizado.
               for (int i = 0; i < 20; i++)
               {
                  // Each pass sends only chunks still marked unsent, each wrapped in an
                  // ApiGenericModel and zipped before sending.
                  foreach (var report in parts.Where(x => !x.Sent))
                  {
                     //Ahora cada servicio recibe un ApiGenericModel
                     try
                     {
                        var model = new ApiGenericModel(string.Empty).AddObject(report);
                        var zJson = Zipper.ToZJsonLegacyString(model);

                        string respuesta = await svc.UpdateReportAsync(zJson);

                        // The reply is a Base64 zipped string that must be unzipped before it
                        // parses as an EvvaRexSoaResult.
                        var result = JsonConvert.DeserializeObject<EvvaRexSoaResult>(respuesta.UnzipBase64String());


                        if (result.Result is string resultS)
                        {
                           var localResultObject = JsonConvert.DeserializeObject<string>(resultS);
                        }

                        // A chunk is marked Sent only when the call returns, the response
                        // parses and the result is valid.
                        if (result.IsValid)
                           report.Sent = true;

                        // The 200 ms pause runs only after a call that did not throw, so failing
                        // chunks are retried in the same pass without a delay.
                        await Task.Delay(200);//Pausa de cortesia con el servidor...

                     }
                     catch (Exception)
                     {
                     }
                  }

                  // If any chunk failed, every chunk is marked unsent again, so the next pass
                  // resends the whole file; at most 20 passes run.
                  if (parts.Where(x => !x.Sent).Count() == 0)
                     break;
                  else
                  {
                     parts.ForEach(o => o.Sent = false);
                  }
               }

               // After the loop this is true only when the last pass sent all chunks; for example,
               // 3 chunks with one failing on every pass return false after 20 passes.
               return parts.Where(x => !x.Sent).Count() == 0;
            }
         }        
         else return false;
      }

      /// <summary>
      /// Runs discovery and then import in sequence; import also runs when nothing was found, which
      /// just closes the notification.
      /// </summary>
      public static async Task UpdteCloudReports(NotificationInfo notification, DapperContext context, string identification = null)
      {
         var updateRequest = await DiscoverUpdatedReports(notification, context, identification);

         await ImportReports(updateRequest, notification, context, identification);        
      }


      /// <summary>
      /// Asks the service for reports changed since the stored last-update date and returns them
      /// with the request; on a failed call or an invalid reply the list stays empty and the
      /// problem is added to the notification.
      /// </summary>
      public static async Task<UpdateRequest> DiscoverUpdatedReports(NotificationInfo notification, DapperContext context, string identification = null)
      {
         using (var dpCx = context.CloneOrDefault())
         {
            // The customer id is the given identification or, when null, the StrNit parameter,
            // trimmed in both cases.
            ReportRequest request = new ReportRequest()
            {
                     Hash = "YOUR_CUSTOMER_CARE_HASH",
                     CustomerIdentification = (identification ?? await Cache.GetParmAsync<string>("StrNit", dpCx)).Trim(),
                     LastUpdatedAnsiDate = (await Cache.GetParmAsync<string>("SSRS_LastCloudUpdate", dpCx)).Trim()
            };

            var updateRequest = new UpdateRequest()
            {
               Request = request,
               UpdatedReports = new List<ReportModel>()
            };

            var reports = new List<ReportModel>();
            
            await notification.AddNewLineToDescription("Consultando si hay reportes actualizados en https://services.reportcloud.example").SaveChangesAsync();


            using (EvvaRexWebApiCustomerCare svc = ServicesFactory.GetCustomerService())
            {
               try
               {
                  // The request is sent as zipped JSON; the reply is unzipped and parsed before
                  // IsValid is checked.
                  string respuesta = await svc.GetUpdatedReportsAsync(request.ToZJson());
                  var result = JsonConvert.DeserializeObject<EvvaRexSoaResult>(respuesta.UnzipBase64String());

                  if (result.IsValid)
                  {
                     // The report list is read only when Result is a string holding JSON.
                     if (result.Result is string resultS)
                        updateRequest.UpdatedReports = JsonConvert.DeserializeObject<List<ReportModel>>(resultS);
                  }
                  else
                  {
                     notification.AddInconsistences(result.EstadoValidar);
                  }
               }
               catch (Exception ex)
               {
                  notification.AddInconsistences(ex);
               }
            }

            // This message is saved together with the close command by the SaveChangesAsync
            // further down.
            notification.AddNewLineToDescription(updateRequest.UpdatedReports.Count == 0 ?
               "No se encontró reportes nuevos o actualizados." :
               $"Se encontró {updateRequest.UpdatedReports.Count}, reportes nuevos o actualizados. "); ;

            // With nothing to import, the user gets a manual close command right away.
            if (updateRequest.UpdatedReports.Count == 0)
               notification.AddManualCloseCommand();

            await notification.SaveChangesAsync();

            return updateRequest;
         }
      }

      /// <summary>
      /// Imports each discovered report in order, reporting progress on the notification, and
      /// advances SSRS_LastCloudUpdate only when no report failed.
      /// </summary>
      public static async Task ImportReports(UpdateRequest request, NotificationInfo notification, DapperContext context, string identification)
      {
         // Reports whose id maps to one of these file types are skipped entirely.
         var deprecated = new List<FileType>()
                           {
                                 FileType.DocMerlin,
                                 FileType.XlsMerlin
                           };

         // The server time is read before any import, so the stored last-update date is the moment
         // the run started.
         var updatedDate = await SrvFuncs.NowOnServerAsync(context);

         // Stays true once set; later reports are still imported but their results no longer
         // change it.
         bool errors = false;
         // Counts every discovered report, including skipped ones; with 5 reports where the third
         // is skipped, progress reads 1, 2, 4 and 5 of 5.
         int rptNumber = 1;
         var rdlReports = new List<string>();
         foreach (var report in request.UpdatedReports)
         {
            try
            {
               // The file type comes from the report id alone, before the payload is downloaded.
               var fileType = ArchivoFuncs.GetFileTypeFromId(report.Id);

               if (!deprecated.Contains(fileType))//Excluimos los archivos doc y xls en general.
               {
                  // Name holds the JSON written by PublishReportToCustomerCareService, carrying
                  // name, default path and description.
                  var reportInfo = JsonConvert.DeserializeObject<CloudReportNameStruct>(report.Name);

                  await notification.AddNewLineToDescription($"Importando reporte {reportInfo.Name} ({rptNumber} de {request.UpdatedReports.Count}).").SaveChangesAsync();
                  
                  // Each file is downloaded separately by id after the list is known.
                  var reportData = await GetCloudReport(report.Id, context, identification);

                  // An import that returns false sets errors; after that, later imports run only
                  // for their side effects.
                  if(!errors)                     
                        errors = ! await ImportByFileType(reportData, reportInfo, notification, fileType, context);
                  else
                        await ImportByFileType(reportData, reportInfo, notification, fileType, context);

                  if (fileType == FileType.XlsMerlin)
                     rdlReports.Add(report.Id);
               }               
            }
            catch (Exception ex)
            {
               // A failing report is logged on the notification and counted as an error, and the
               // loop goes on with the next report.
               notification.AddInconsistences(ex);
               errors = true;
            }

            rptNumber++;
         }

         // The date update and the finished message both depend on a run with no errors, and the
         // date update also needs at least one discovered report. The close
         // command is added and other commands removed in every case.
         if (!errors)
         {
            //Cambiamos la fecha de última actualización.
            if (request.UpdatedReports.Count > 0)
               await Cache.UpdateParmAsync("SSRS_LastCloudUpdate", updatedDate.ToANSI(), context);

            // The finished message replaces the whole description only on an error-free run;
            // otherwise the logged progress and inconsistencies stay visible.
            notification.ChangeDescriptionTo("Importar reportes finalizado!!!");
         }

         // Every run ends with only the manual close command left on the notification.
         await notification.AddManualCloseCommand().RemoveCommands().SaveChangesAsync();
      }

      /// <summary>
      /// Excel, document and other files are imported as plain files; Sql and any other type return
      /// false, which ImportReports counts as an error and so keeps the last-update date unchanged.
      /// </summary>
      private static async Task<bool> ImportByFileType(ReportModel reportData, CloudReportNameStruct reportInfo, NotificationInfo notification, FileType fileType, DapperContext context)
      {
         var imported = false;
         switch (fileType)
         {
            case FileType.ExcelMerlin:
               imported = await ImportNonRdlFiles(reportData, fileType, reportInfo, notification, context);
               break;
            case FileType.DocMerlin:
               imported = await ImportNonRdlFiles(reportData, fileType, reportInfo, notification, context);
               break;
            case FileType.OtherMerlin:
               imported = await ImportNonRdlFiles(reportData, fileType, reportInfo, notification, context);
               break;
            case FileType.Sql:
               break;
            default:
               break;
         }

         return imported;
      }

      /// <summary>
      /// Writes the downloaded payload to a temporary file, stores it through ArchivoFuncs under
      /// the cloud id with the default path and description from the cloud name data, and deletes
      /// the temporary file.
      /// </summary>
      private static async Task<bool> ImportNonRdlFiles(ReportModel reportData, FileType type, CloudReportNameStruct reportInfo, NotificationInfo notification, DapperContext context)
      {
         await notification.AddNewLineToDescription($"Creando o actualizando el archivo {reportInfo.Name}").SaveChangesAsync();

         var info = new InfoArchivo()
                                   {
                                      IntIdArchivo = reportData.Id,
                                      Base64File = reportData.Base64,
                                      StrNombre = reportData.Name,
                                      StrNombreFisico = reportData.Name,
                                   };

         // The temporary file is named after the report name from the cloud data.
         string docPath = TemporalFile($"{reportInfo.Name}").LocalPath;
         ArchivoFuncs.UnZipFileToPath(info, docPath);


         string id =  await ArchivoFuncs.CreateFileAsync(context, type, docPath, reportInfo.DefaultPath, reportInfo.Description, false, reportData.Id);

         File.Delete(docPath);

         // Success means the stored file came back with the same id the cloud sent, ignoring
         // trailing spaces.
         return id.Trim() == reportData.Id;
      }

      /// <summary>
      /// Downloads one report by id for the current customer; the result stays a new empty
      /// ReportModel when the call throws or Result is not a string.
      /// </summary>
      public static async Task<ReportModel> GetCloudReport(string reportId, DapperContext context, string identification)
      {
         using (var dpCx = context.CloneOrDefault())
         {
            ReportRequest request = new ReportRequest()
            {
               Hash = "YOUR_CUSTOMER_CARE_HASH",
               CustomerIdentification = (identification ?? await Cache.GetParmAsync<string>("StrNit", dpCx)).Trim(),
               ReportId = reportId
            };

            ReportModel report = new ReportModel();            

            using (EvvaRexWebApiCustomerCare svc = ServicesFactory.GetCustomerService())
            {
               try
               {
                  string respuesta = await svc.GetReportAsync(request.ToZJson());
                  var result = JsonConvert.DeserializeObject<EvvaRexSoaResult>(respuesta.UnzipBase64String());               

                  if (result.Result is string resultS)
                     report = JsonConvert.DeserializeObject<ReportModel>(resultS);
               }
               catch (Exception ex)
               {
                  EstadoProceso EstadoValidar = new EstadoProceso();
                  EstadoValidar.AddInconsistencia(
                     "",
                     "ReportiFuncs.DiscoverUpdatedReports()",
                     ex
                 );
               }
            }

            return report;
         }
      }
      
      /// <summary>
      /// Returns the file id to print for a company report type: the customer's own file when one
      /// is set up for idTercero and the report's document, otherwise the company default. Returns
      /// null after recording an error when the report row is missing or has no file assigned.
      /// </summary>
      public static async Task<string> GetGenericReportId(this IValidable vld,ReportesEmpresa reportType, decimal idTercero, DapperContext context)
      {
         string reportId = string.Empty;

         using (var dpCx = context.CloneOrDefault())
         {
            var reporteEmpresa = await dpCx.Select<Merlin_ParametrosEmpresa_Documentos_Informes>().
                                                Where((int)reportType, "IdReporte", FilterType.Eq).FirstOrDefaultAsync();



            // Registers a missing-report error carrying the report type name when no company row
            // exists.
            vld.EstadoValidar.HandleError(reporteEmpresa == null,
                                          Errors.REPORTES_NoSeEncontroReporteEnSuServidor,
                                          new object[] { reportType.ToString() });

            // A row without a file id is recorded as a minor inconsistency.
            vld.EstadoValidar.HandleError(reporteEmpresa != null && reporteEmpresa.StrIdArchivo.IsNullOrEmptyOrWhiteSpace(),
                                          Errors.REPORTES_ReporteGenericoNoAsignado, null, TipoInconsistencia.Leve, null, false);


            // Stopping here keeps the following query from reading StrIdDocumento on a null row.
            if (vld.EstadoValidar.HasAnyOfThisErrors(new List<Error>() {
               Errors.REPORTES_NoSeEncontroReporteEnSuServidor,
               Errors.REPORTES_ReporteGenericoNoAsignado
            }))
               return null;

            //Miramos si existe un reporte de tipo personalizado para el tercero dado
            var customReportQ = await dpCx.Select<Merlin_Terceros_Documentos_Informes>()
               .Where(idTercero, "NumIdTercero", FilterType.Eq, Where.Inicio)
               .Where(reporteEmpresa.StrIdDocumento, "StrIdDocumento", FilterType.Eq, Where.Inicio)
            .FirstOrDefaultAsync();

            if(customReportQ != null)
               reportId = customReportQ.StrIdArchivo;
            else
               reportId = reporteEmpresa.StrIdArchivo;
         }

         return reportId;
      }

      /// <summary>
      /// Builds a data source string by removing the persist-security and Entity Framework parts
      /// from the context's connection string.
      /// </summary>
      private static string GetDataSourceParameter(DapperContext context)
      {
         string pms = context.ConnectionString.Replace("persist security info=True;", "");
         pms = pms.Replace(";MultipleActiveResultSets=True;App=EntityFramework", "");
         
         return pms;
      }

      #region Report Parameters

      /// <summary>
      /// Logo file names are keyed by the trimmed StrNit parameter; a value of 123 gives
      /// Logo1Empresa_123.png.
      /// </summary>
      public static async Task<string> GetLogoPath(DapperContext context)
      {
         var nit = (await Cache.GetParmAsync<string>("StrNit", context)).Trim();
         return $"Logo1Empresa_{nit}.png";
      }

      public static async Task<string> GetLogo2Path(DapperContext context)
      {
         var nit = (await Cache.GetParmAsync<string>("StrNit", context)).Trim();
         return $"Logo2Empresa_{nit}.png";
      }

      /// <summary>
      /// Branch logos add the branch id before the NIT; branch 3 with NIT 123 gives
      /// LogoSede_3_123.png.
      /// </summary>
      public static async Task<string> GetLogoSedePath(int sedeId, DapperContext context)
      {
         var nit = (await Cache.GetParmAsync<string>("StrNit", context)).Trim();
         return $"LogoSede_{sedeId}_{nit}.png";
      }

      /// <summary>
      /// Adds the document id under the parameter enum name, IdDocumento by default, creating the
      /// dictionary on first use.
      /// </summary>
      public static ReportInfoFR AddDocIdParameter(this ReportInfoFR info, string value, ParmsAllowed parameter = ParmsAllowed.IdDocumento)
      {
         // Parameters must be null or a Dictionary<string, object>; the same key added twice makes
         // Dictionary.Add throw.
         info.Parameters = (Dictionary<string, object>)info.Parameters ?? new Dictionary<string, object>();
         ((Dictionary<string, object>)info.Parameters).Add(parameter.ToString(), value);
         return info;
      }

      public static ReportInfoFR UseAlternateFormat(this ReportInfoFR info)
      {
         info.UsarFormatoAlterno = true;
         return info;
      }

      /// <summary>
      /// To use the ParameterFields inside the report, the parameters must follow the same order of the report or use FastReport Macro Syntax like [ThisParameterName]
      /// </summary>
      public static ReportInfoFR AddParameter(this ReportInfoFR info, ParmsAllowed parameter, string value)
      {
         info.Parameters = (Dictionary<string, object>)info.Parameters ?? new Dictionary<string, object>();
         ((Dictionary<string, object>)info.Parameters).Add(parameter.ToString(), value);
         return info;
      }
      /// <summary>
      /// To use the ParameterFields inside the report, the parameters must follow the same order of the report or use FastReport Macro Syntax like [ThisParameterName]
      /// </summary>
      public static ReportInfoFR AddParameter(this ReportInfoFR info, ParmsAllowed parameter, bool value)
      {
         // Booleans are passed as "1" or "0" strings.
         AddParameter(info, parameter, value == true ? "1" : "0");
         return info;
      }

      /// <summary>
      /// To use the ParameterFields inside the report, the parameters must follow the same order of the report or use FastReport Macro Syntax like [ThisParameterName]
      /// </summary>
      public static ReportInfoFR AddParameter(this ReportInfoFR info, ParmsAllowed parameter, decimal value)
      {
         // decimal.ToString uses the current culture, so 12.5 can become "12,5" under a culture
         // with a comma separator.
         AddParameter(info, parameter, value.ToString());
         return info;
      }

      /// <summary>
      /// To use the ParameterFields inside the report, the parameters must follow the same order of the report or use FastReport Macro Syntax like [ThisParameterName]
      /// </summary>
      public static ReportInfoFR AddParameter(this ReportInfoFR info, ParmsAllowed parameter, DateTime value, DatePart datePart = DatePart.DateOnly)
      {
         // Dates are turned into ANSI text through ToAnsiPlain, by default with the date part
         // only.
         AddParameter(info, parameter, value.ToAnsiPlain(datePart));
         return info;
      }

      /// <summary>
      /// To use the ParameterFields inside the report, the parameters must follow the same order of the report or use FastReport Macro Syntax like [ThisParameterName]
      /// </summary>
      public static ReportInfoFR AddParameter(this ReportInfoFR info, ParmsAllowed parameter, int value)
      {
         AddParameter(info, parameter, value.ToString());
         return info;
      } 
      #endregion

      /// <summary>
      /// Queues a report printed from a document id, creating the queue on first use; a null holder
      /// throws.
      /// </summary>
      public static ReportHolder AddDocumentReport(this ReportHolder holder, ReportInfoFR info, string title)
      {
         if (holder == null)
            throw new ArgumentNullException("ReportHolder is required");

         holder.Reports = (holder.Reports) ?? new AsyncObservableCollection<PrintInfo>();
         holder.Reports.Add(new PrintInfo() { Info = info, Method = PrintMethod.FromDocumentId, Title = title });

         return holder;
      }

      /// <summary>
      /// Queues an already built PrintInfo as is, creating the queue on first use.
      /// </summary>
      public static ReportHolder AddPrintInfoItem(this ReportHolder holder, PrintInfo info)
      {
         holder.Reports = (holder.Reports) ?? new AsyncObservableCollection<PrintInfo>();
         holder.Reports.Add(info);
         return holder;
      }

      /// <summary>
      /// Returns the new ReportInfoFR instead of the holder so the caller can keep setting its
      /// parameters and output.
      /// </summary>
      public static ReportInfoFR AddGenericReportByFileId (this ReportHolder holder,  string fileId, string title)
      {
         var info = new ReportInfoFR(false)
         {
            FileId = fileId
         };

         AddGenericReport(holder, info, title);

         return info;
      }


      /// <summary>
      /// Resolves the file id through GetGenericReportId, with the holder as validator, and titles
      /// the entry with the trimmed cached report description; on a lookup error the queued info
      /// has a null FileId.
      /// </summary>
      public static async Task<ReportInfoFR> AddGenericReport(this ReportHolder holder, ReportesEmpresa reporteEmpresa,
            decimal idTercero,             
             DapperContext context)
      {

         string id = await GetGenericReportId(holder, reporteEmpresa, idTercero, context);

         var reporte = await Cache.GetAsync<Merlin_ParametrosEmpresa_Documentos_Informes>((int)reporteEmpresa, context); 

         var reportInfoFR = new ReportInfoFR(false)
         {
            FileId = id,
         };
         AddGenericReport(holder, reportInfoFR, reporte.StrDescripcion.Trim());        


         return reportInfoFR;
      }

      /// <summary>
      /// Queues a report printed from its ReportInfoFR; title defaults to empty.
      /// </summary>
      public static ReportHolder AddGenericReport(this ReportHolder holder, ReportInfoFR info, string title = "")
      {
         if (holder == null)
            throw new ArgumentNullException("ReportHolder is required");

         holder.Reports = (holder.Reports) ?? new AsyncObservableCollection<PrintInfo>();
         holder.Reports.Add(new PrintInfo() { Info = info, Method = PrintMethod.FromReportInfo, Title=title });

         return holder;
      }

      /// <summary>
      /// The interactive and programmatic builders differ only in the constructor flag: true here,
      /// false below.
      /// </summary>
      public static ReportInfoFR GetInteraciveReportInfo()
      {
         return new ReportInfoFR(true);
      }

      public static ReportInfoFR GetProgramaticReportInfo()
      {
         return new ReportInfoFR(false);
      }

      /// <summary>
      /// PDF output with no path clears FilePath, so no earlier path is reused.
      /// </summary>
      public static ReportInfoFR ToPdf(this ReportInfoFR info)
      {
         info.PrintToPdf = true;
         info.FilePath = null;
         return info;
      }

      /// <summary>
      /// Excel output turns PDF off and sets the target path.
      /// </summary>
      public static ReportInfoFR ToExcel (this ReportInfoFR info, string excelPath)
      {
         info.PrintToPdf = false;
         info.FilePath = excelPath;
         return info;
      }

      public static ReportInfoFR ToPdf(this ReportInfoFR info, string pdfPath)
      {
         info.PrintToPdf = true;
         info.FilePath = pdfPath;
         return info;
      }      
      /// <summary>
      /// These wrappers pass the holder or document id straight to PrinterHandler and return its
      /// result unchanged.
      /// </summary>
      public static async Task ToPrinter(this ReportHolder holder, PrintSettings printSettings, DapperContext context)
      {
         await PrinterHandler.ToPrinter(holder, printSettings, context);
      }

      public static async Task GenPDFAsync(this ReportHolder holder, PrintSettings printSettings, DapperContext context)
      {
         await PrinterHandler.GenPDFAsync(holder, printSettings, context);
      }

      public static async Task<byte[]> PrintDocumentToPDFByIdAsync(IValidable validable, string idDoc, PrintSettings printSettings, DapperContext context)
      {
         return await PrinterHandler.PrintDocumentToPDFByIdAsync(validable, idDoc, printSettings, context);
      }

      public static async Task GenDocumentToPDFByIdAsync(IValidable validable, string idDoc, string path, DapperContext context)
      {
         await PrinterHandler.GenDocumentToPDFByIdAsync(validable, idDoc, path, context);
      }

      public static async Task<string> GetFormatIdAsync(this ReportHolder holder, PrintSettings printSettings, DapperContext context)
      {
         return await PrinterHandler.GetFormatIdAsync(holder, printSettings, context);
      }

      public static async Task<byte[]> GenPDFBytesAsync(this ReportHolder holder, PrintSettings printSettings, DapperContext context)
      {
         return await PrinterHandler.GenPDFBytesAsync(holder, printSettings, context);
      }

      public static async Task GenExcelAsync(this ReportHolder holder, PrintSettings printSettings, DapperContext context)
      {
         await PrinterHandler.GenExcelAsync(holder, printSettings, context);
      }

      /// <summary>
      /// Builds one upload model per Base64 piece; all share the id, name, download link and
      /// end-of-today date, and Base64 stays null because each piece travels in Chunck.
      /// </summary>
      private static List<ReportModel> SplitToUpdate(InfoArchivo info, string name)
      {
         var reports = new List<ReportModel>();

         // The Base64 text is split into pieces by the Split(20_000) extension.
         var chuncks = info.Base64File.Split(20_000);

         for (int i = 0; i < chuncks.Count; i++)
         {
            // Part runs from 1 and TotalParts is the piece count, so three pieces become parts 1,
            // 2 and 3 of 3.
            var report = new ReportModel()
            {
               Hash = "YOUR_CUSTOMER_CARE_HASH",
               Id = info.IntIdArchivo.Trim(),
               Name = name,
               Url = $"https://www.downloads.example/descargas/{info.StrNombre.Trim()}",
               Base64 = null,
               UpdatedDate = DateExtensions.FinDelDia(DateTime.Now),
               Chunck = chuncks[i],
               Part = i + 1,
               TotalParts = chuncks.Count              
            };

            reports.Add(report);
         }

         return reports;
      }

      /// <summary>
      /// Carries the discovery request together with the reports it found from
      /// DiscoverUpdatedReports to ImportReports.
      /// </summary>
      public class UpdateRequest
      {
         public ReportRequest Request { get; set; }
         public List<ReportModel> UpdatedReports { get; set; }
      }
   }
}
