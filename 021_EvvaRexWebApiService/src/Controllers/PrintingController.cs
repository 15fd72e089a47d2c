/*
 * Serves printing data over HTTP: each action opens a DapperContext from the caller's credentials,
 * calls engine or report functions, and returns the result and an EstadoProceso combined by
 * ResultPack.Pack. Errors raised inside an action's try block are recorded as inconsistencies on
 * the state instead of being thrown, so the caller still gets a packed response whose data is null
 * or false. Some actions take credentials and parameters from the query string; others take one
 * body string that FromZJson turns into an ApiGenericModel carrying Creds and named parameters.
 * Invoices requested by number are resolved to a document id from the company id, a document type
 * prefix and the number.
 */
using Newtonsoft.Json;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.ABH;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.BussinessObjects.ReportsBO;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http;

namespace EvvaRex.WebApi.Service.Controllers {
    public class PrintingController : ApiController {

        [HttpGet]
        [Route("PrintAbhInvoice")]
        public async Task<string> PrintAbhInvoice(string creds, string invoiceId) {
            // The context lives only for this request; it is disposed after the result is packed.
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds)) {
                UserCredentials cred = Infraestructure.GetUserCredentials(creds);
                // Stays null when the lookup throws, so the response carries null data plus the
                // recorded inconsistency.
                DocumentPrintingData facturaPrintingData = null;
                var estado = new EstadoProceso();


                try {

                    facturaPrintingData = await EngineFuncs.GetDocPrintingDataAsync(invoiceId, dpCx);
                } catch (Exception e) {
                    estado.AddInconsistencia("", "PrintingController.PrintAbhInvoice()", e);
                }
                return ResultPack.Pack(facturaPrintingData, estado);
            }
        }

        [HttpGet]
        [Route("PrintAbhInvoiceByDocNumber")]
        public async Task<string> PrintAbhInvoiceByDocNumber(string creds, decimal invoiceNumber) {
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds)) {
                UserCredentials cred = Infraestructure.GetUserCredentials(creds);
                DocumentPrintingData facturaPrintingData = null; 
                EstadoProceso estado = new EstadoProceso();
                try {
                    // The station is looked up in the cache by the machine name in the
                    // credentials, and its site (IdSede, which may be null) chooses the billing
                    // document type below.
                    int? sede = (await Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(cred.MachineName, dpCx)).IdSede;
                    int? idTipoDoc = await EngineFuncs.DocumentTypeSelectorAsync(Modules.Facturacion, sede, dpCx);
                    // The id is built from three cached values: the company id, the prefix of the
                    // selected document type and the requested number.
                    string invoiceId = Modelos.DataRepository.DocumentsRepository.DocId((await Cache.GetAsync<InfoEmpresa>("", dpCx)).IntIdEmpresa,
                                                          (await Cache.GetAsync<Merlin_TiposDocumentos>(idTipoDoc.ToString(), dpCx)).StrPrefijoDocumento, invoiceNumber);
                    facturaPrintingData = await EngineFuncs.GetDocPrintingDataAsync(invoiceId, dpCx);
                } catch (Exception e) {
                    estado.AddInconsistencia("", "PrintingController.PrintAbhInvoice()", e);
                }
                return ResultPack.Pack(facturaPrintingData, estado);
            }
        }

        [HttpPost]
        [Route("GetInfoTirillaByDoc")]
        public async Task<string> GetInfoTirillaByDoc([FromBody]string genericModel)
        {
            // Parsing happens before the try block, so a malformed body or a failing context setup
            // throws instead of producing a packed inconsistency.
            var model = genericModel.FromZJson<ApiGenericModel>(); 
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {

                DocumentPrintingData documentPrintingData = null;
                var estado = new EstadoProceso();
                try
                {
                    documentPrintingData = await EngineFuncs.GetDocPrintingDataAsync(model.Get<string>(ApiParm.IdDocumento), dpCx);
                } catch (Exception e) {
                    estado.AddInconsistencia("", "SvcName.GetInfoTirillaByDoc()", e);
                }
                return ResultPack.Pack(documentPrintingData, estado);


            }
        }

        [HttpPost]
        [Route("GetInfoComandaTirillaByDoc")]
        public async Task<string> GetInfoComandaTirillaByDoc([FromBody] string genericModel) {
            var model = genericModel.FromZJson<ApiGenericModel>();
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(model.Creds)) {

                List<ComandaPrintInfo> infoComanda = null;
                var estado = new EstadoProceso();
                try {
                    var idDoc = model.Get<string>(ApiParm.IdDocumento);
                    // The print version comes from Get<int>() called without a parameter name and
                    // is cast to PrintVersionOptions.
                    var option = (PrintVersionOptions)model.Get<int>();
                    infoComanda = await EngineFuncs.GetInfoImpresionComandaAsync(idDoc, option, dpCx);
                } catch (Exception e) {
                    estado.AddInconsistencia("", "SvcName.GetInfoComandaTirillaByDoc()", e);
                }
                return ResultPack.Pack(infoComanda, estado);


            }
        }

        [HttpPost]
        [Route("ImprimirComandaAbh")]
        public async Task<string> ImprimirComandaAbh([FromBody] string genericModel) {
            var model = genericModel.FromZJson<ApiGenericModel>();
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(model.Creds)) {

                EstadoProceso estado = new EstadoProceso(); 
                try {
                    var idDoc = model.Get<string>(ApiParm.IdDocumento);
                    var option = (PrintVersionOptions)model.Get<int>();
                    // On success the state returned by GenerarComandaAsync replaces the local one;
                    // if the call throws, the error goes on the original empty state.
                    estado = await EngineFuncs.GenerarComandaAsync(idDoc, option, dpCx);
                } catch (Exception e) {
                    estado.AddInconsistencia("", "PrintingController.ImprimirComandaAbh()", e);
                }
                // The state is sent both as the payload and as the process status.
                return ResultPack.Pack(estado, estado);
            }
        }

        [HttpPost]
        [Route("GetAbhDocumentPrintInfo")]
        public async Task<string> GetAbhDocumentPrintInfo([FromBody] string creds, string prefijo, decimal numero)
        {
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds)) {

                DocumentPrintingData printData = null;
                var estado = new EstadoProceso();
                try {

                    // Unlike the number-based GET action, the machine name is read from the
                    // context's credentials rather than from a parsed credentials string.
                    int? sede = (await Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(dpCx.Credentials.MachineName, dpCx)).IdSede;
                    int? idTipoDoc = await EngineFuncs.DocumentTypeSelectorAsync(Modules.Facturacion, sede, dpCx);
                    // A blank prefix falls back to the prefix of the site's default billing
                    // document type; otherwise the given prefix is trimmed, so " FV " becomes
                    // "FV".
                    var strPrefijoFinal = prefijo.IsNullOrEmptyOrWhiteSpace() ? (await Cache.GetAsync<Merlin_TiposDocumentos>(idTipoDoc.ToString(), dpCx)).StrPrefijoDocumento : prefijo.Trim();
                    var idEmpresa = (await Cache.GetAsync<InfoEmpresa>("", dpCx)).IntIdEmpresa;
                    string invoiceId = Modelos.DataRepository.DocumentsRepository.DocId(idEmpresa, strPrefijoFinal, numero);
                    // Runs before the printing data is read and shares this action's estado, so
                    // whatever it records is returned with the data.
                    await UbicacionFuncs.PrintFacturaABH(estado, invoiceId, 0, context: dpCx);
                    printData = await EngineFuncs.GetDocPrintingDataAsync(invoiceId, dpCx);
                } catch (Exception e) {
                    estado.AddInconsistencia("", "SvcName.GetAbhDocumentPrintInfo()", e);
                }
                return ResultPack.Pack(printData, estado);
            }
        }

        [HttpPost]
        [Route("GetInfoCorteXTirilla")]
        public async Task<string> GetInfoCorteXTirilla([FromBody]string genericModel)
        {
            var model = genericModel.FromZJson<ApiGenericModel>();
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {

                List<PrintingRow> corteXInfo = null;
                var estado = new EstadoProceso();
                try
                {
                    // The corte is identified by the ItemId parameter, read as a decimal.
                    var parm = model.Get<decimal>(ApiParm.ItemId);
                    corteXInfo = await EngineFuncs.GetCorteXPrintingDataAsync(parm, dpCx);
                } catch (Exception e) {
                    estado.AddInconsistencia("", "PrintingController.GetInfoCorteXTirilla()", e);
                }
                return ResultPack.Pack(corteXInfo, estado);


            }
        }

        [HttpGet]
        [Route("MarcarDocumentoImpreso")]
        public async Task<string> MarcarDocumentoImpreso(string creds, string idDocumento)
        {
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds))
            {

                // Remains false when marking throws, and the error is reported through the
                // validation state.
                var returnName = false;
                // MarcarDocImpresoAsync receives this Validable and can record its own validation
                // results in EstadoValidar, which is what the response returns.
                var vld = new Validable();
                try
                {
                    returnName = await EngineFuncs.MarcarDocImpresoAsync(vld, idDocumento, dpCx);
                } catch (Exception e) {
                    vld.EstadoValidar.AddInconsistencia("", "PrintigController.MarcarDocumentoImpreso()", e);
                }
                return ResultPack.Pack(returnName, vld.EstadoValidar);
            }
        }

        [HttpPost]
        [Route("UpdateReportDefinitions")]
        public async Task<string> UpdateReportDefinitions([FromBody] string creds, string senderGuid) {
            using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds)) {
                var returnName = true;
                // The credentials are reparsed from the context and assigned back; this same
                // object later supplies the CustomerId for the background refresh.
                var tmpCredentials = dpCx.GetCredentials().FromZJson<UserCredentials>();
                dpCx.Credentials = tmpCredentials;
                // The notification is fetched and saved with its new description before any work
                // starts; this step sits outside the try block, so a failure here throws.
                var notification = await LocalNotificationFuncs.Get(Notification.ConsultarReportes, dpCx).ChangeDescriptionTo(Labels.GENERAL_ConsultandoReportesActualizados).SaveChangesAsync();
                EstadoProceso estado = new EstadoProceso();
                var info = new NotificationInfo(); 
                try {
                    // The request does not wait for this task; true in the response only means the
                    // refresh was started, and cloud reports are updated before desktop report
                    // files are fetched. The task works on its own copy of the context, which the
                    // request disposes when it returns.
                    Task t = Task.Run(async () => {
                        using var taskCx = dpCx.Clone();
                        var timer = new TimeCounter();
                        // Cloud report definitions are updated first for the customer in the
                        // parsed credentials, and the desktop report files are fetched only after
                        // that finishes.
                        await ReportFuncs.UpdteCloudReports(notification, taskCx, tmpCredentials.CustomerId);
                        await ArchivoFuncs.GetFrReportsForDesktopAsync(true, taskCx, notification);
                    });
                    returnName = true;
                } catch (Exception e) {
                    estado.AddInconsistencia("", "PrintingController.UpdateReportDefinitions()", e);
                }
                // Runs right after the task is started, not after it ends: only errors from
                // starting it are attached, and the notification gets a manual close command.
                await LocalNotificationFuncs.AddInconsistences(notification, estado).AddManualCloseCommand().SaveChangesAsync();
                // The response carries true unless starting the background task threw.
                return ResultPack.Pack(returnName, estado);
            }
        }

    }
}
