/*
 * Provides Web API endpoints for electronic invoicing and electronic payroll: test-set checks,
 * enabling, sending documents and payroll, invoice events, configuration checks, XML lookup and
 * buyer lookup. Each action reads credentials, either directly or from a compressed JSON
 * ApiGenericModel. It then opens a service context with Infraestructure.GetServiceContext, hands
 * the work to FaceFuncs or another business helper, and returns ResultPack.Pack of a value plus an
 * EstadoProceso. Exceptions are caught and added to that status with a label string instead of
 * being thrown to the client. Many actions start a Task and return at once, so their real outcome
 * reaches the caller through notifications or later queries, not through the response.
 */
using AutoMapper;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.CrossPlatform.Wpf;
using EvvaRex.FacturaElectronica;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using Cache = EvvaRex.BussinessObjects.CacheInfo.Cache;
using TimeCounter = EvvaRex.Modelos.Shared.Helpers.TimeCounter;

namespace EvvaRex.WebApi.Service.Controllers
{
    /// <summary>
    /// Groups the electronic invoicing and payroll endpoints; every action is an HTTP POST with an
    /// explicit route, and most repeat the same unpack, context, delegate, pack shape.
    /// </summary>
    public class FactEController : ApiController
    {        
        /// <summary>
        /// PlatformObjects.PrinterHandler is static and shared by every controller instance, so the
        /// null-coalescing assignment keeps the first handler created and only builds a
        /// WpfPrinterHandler when none is set yet.
        /// </summary>
        public FactEController()
        {
            PlatformObjects.PrinterHandler = 
                PlatformObjects.PrinterHandler ??
                new WpfPrinterHandler();
        }

        #region Crear, Actualizar, Consultar y Eliminar

        /// <summary>
        /// Starts a check of whether a test set was approved and replies right away with value 1
        /// and an empty status. The real result is written to the set's Aprobado flag and to a
        /// notification.
        /// </summary>
        [HttpPost]
        [Route("GetSetTestStatus")]
        public string GetSetTestStatus([FromBody]string creds, string setId)
        {
            // The Task constructor takes an Action, so this async lambda runs as an async void
            // delegate. Start returns immediately and the response does not wait for any of the
            // awaits inside.
            Task testTask = new System.Threading.Tasks.Task(async () =>
            {
                // The task opens its own context from the credentials, and the using disposes it
                // when the lambda ends.
                using var dpCx = await Infraestructure.GetServiceContext(creds);
                // Gets the existing test-set status notification, changes its text to say the
                // check is running, and saves it. The same notification object is passed on and
                // later turned into an error or a success.
                var notific = await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeDescriptionTo(LocalNotificationFuncs.Get(Notification.FACE_StatusSetPruebas, dpCx), "Revisando si el set de pruebas fue aprobado "));
                // The credentials object and ultimoIdDocumento take part in nothing below except
                // the log call, where ultimoIdDocumento is still empty.
                var cred = Infraestructure.GetUserCredentials(creds);
                var estado = new EstadoProceso();
                string ultimoIdDocumento = string.Empty;
                // Only the first matching test set is used. An empty result leaves setPruebas
                // null, which selects the not-found branch.
                var setPruebas = (await FACERepository.GetTestSets(dpCx, setId)).FirstOrDefault();
                // In this branch only the local estado gets the not-found message. The
                // notification keeps its running text because actualizarSetDePruebasAsync is never
                // reached.
                if (setPruebas == null)
                    estado.AddInconsistencia("", Errores.FACE_SetDePruebasNoEncontrado);
                else
                {
                    // The send method stored on the set chooses how the status is read.
                    // SendType.EvvaRex goes through FaceFuncs, and any other value asks the SOAP
                    // service by TrackId.
                    if (setPruebas.MetodoEnvio == (int)SendType.EvvaRex)
                    {
                        try
                        {
                            // FaceFuncs adds the outcome of the check to estado and may also
                            // report progress on the same notification.
                            await FaceFuncs.GetStatusSetPruebas(setId, estado, dpCx, notific);
                        }
                        catch (Exception ex)
                        {
                            estado.AddInconsistencia("", "", ex);
                            // The exception is appended to the set's StatusLog with the current
                            // time. That log is saved further down only when setPruebas is not
                            // null.
                            setPruebas.StatusLog = LoggerHelper.WriteToLog(setPruebas.StatusLog, ultimoIdDocumento, DateTime.Now, ex);
                            // Rolls back the work done on dpCx by the failed check before the
                            // approval flag is written.
                            dpCx.Rollback();
                        }
                        await actualizarSetDePruebasAsync(estado);
                    }
                    else
                    {
                        // The SOAP helper gets a separate clone of the context made through
                        // Cx.Clone, while the status query itself still runs on dpCx.
                        FaceSoapHelper soapHelper = new FaceSoapHelper(EvvaRex.Tools.Dapper.Cx.Clone.Invoke(dpCx));
                        var status = await soapHelper.GetSetPruebaStatus(null, dpCx, setPruebas.TrackId);
                        await actualizarSetDePruebasAsync(status);
                    }
                }
                // Saves only the StatusLog column at the end, so an error logged in the catch
                // above is stored along with the set. The field list keeps the other columns
                // untouched.
                if (setPruebas != null)
                    await dpCx.UpdateAsync(setPruebas,
                                        setPruebas.Fields(
                                            g => g.StatusLog));

                // Local function that turns a status into the stored approval flag and the final
                // notification. It reads setPruebas, notific and dpCx from the enclosing lambda.
                async Task actualizarSetDePruebasAsync(EstadoProceso status)
                {
                    // The acceptance message arrives as an inconsistency. If any description
                    // contains the acceptance text for this set's Id, for example "Set de prueba
                    // con identificador 7 se encuentra Aceptado." for Id 7, every entry is
                    // downgraded to Info so that it is reported as information rather than as a
                    // failure.
                    if (status.ListaInconsistencias.Where(x => x.Descripcion.Contains($"Set de prueba con identificador {setPruebas.Id} se encuentra Aceptado.")).Count() > 0)
                    {
                        foreach (var inconsistencia in status.ListaInconsistencias)
                        {
                            inconsistencia.Tipo = TipoInconsistencia.Info;
                        }
                    }
                    // TieneInconsistencias decides between the rejected and approved paths. Both
                    // paths update only the Aprobado column through GetMemberNames.
                    if (status.TieneInconsistencias)
                    {
                        setPruebas.Aprobado = false;
                        await dpCx.UpdateAsync(setPruebas,
                                                    setPruebas.GetMemberNames(
                                                        g => new { g.Aprobado }));
                        // Marks the notification as an error with the message that the set was not
                        // approved, attaches every inconsistency, and adds an OpenWindow action
                        // before saving it.
                        await LocalNotificationFuncs.SaveChangesAsync(
                            LocalNotificationFuncs.AddActionCommand(
                                LocalNotificationFuncs.AddInconsistences(LocalNotificationFuncs.ChangeToError(notific, "Set de pruebas NO fue aprobado "), status),
                            NCOperations.OpenWindow, null, null, null));
                    }
                    else
                    {
                        setPruebas.Aprobado = true;
                        await dpCx.UpdateAsync(setPruebas,
                                                    setPruebas.GetMemberNames(
                                                        g => new { g.Aprobado }));
                        // After approval the test-set data is cleaned up through FaceFuncs, which
                        // also receives the notification.
                        await FaceFuncs.LimpiarSetDePruebasAprobadoAsync(setId, notific, dpCx);
                        // On success the notification is marked ended and flagged for deletion. It
                        // keeps the Info entries and gets a manual close command.
                        await LocalNotificationFuncs.SaveChangesAsync(
                            LocalNotificationFuncs.AddManualCloseCommand(
                                LocalNotificationFuncs.AddInconsistences(LocalNotificationFuncs.ChangeToEndedAndMarkToDelete(notific, "Set de pruebas se aprobo"), status)));
                    }
                }
            });
            // Starting the task is what triggers the work; the value 1 and an empty status below
            // say nothing about the check's result.
            testTask.Start();
            return ResultPack.Pack(1, new EstadoProceso());                   
        }


            #region Set de pruebas
            /// <summary>
            /// Enables electronic invoicing for the given test set in the background and replies at
            /// once with 1 and an empty status. senderGuid is received but nothing here reads it.
            /// </summary>
            [HttpPost]
            [Route("SetDePruebas")]
            public string SetDePruebas([FromBody]string creds, string idSet, string senderGuid)
            {
                // As above, the async lambda runs as an Action. Errors from
                // HabilitarFacturacionElectronicaAsync never reach this response.
                Task taskSet = new System.Threading.Tasks.Task(async () =>
                {
                    using var dpCx = await Infraestructure.GetServiceContext(creds);
                    await FaceFuncs.HabilitarFacturacionElectronicaAsync(idSet, dpCx);

                });
                taskSet.Start();
                return ResultPack.Pack(1, new EstadoProceso());

            }
            #endregion
        #endregion

        #region Nomina electronica
        #region Envio de la nomina
        /// <summary>
        /// Answers whether payroll for a report period can be sent. It returns true only if none of
        /// that period's payroll cycles is already transmitted or currently transmitting.
        /// </summary>
        [HttpPost]
        [Route("SePuedeEnviarNomina")]
        public async Task<string> SePuedeEnviarNomina([FromBody] string genericModel)
        {
            ApiGenericModel paquetePeticion = genericModel.FromZJson<ApiGenericModel>();
            var creds = paquetePeticion.Creds;
            bool sePuede = false;
            using var dpCx = await Infraestructure.GetServiceContext(creds);
            // The report period travels in the ApiParm.Time slot of the generic model as a string.
            var peridoReporte = paquetePeticion.Get<string>(ApiParm.Time);
            EstadoProceso estado = new EstadoProceso();
            try
            {
                var ciclos = await dpCx.Select<Merlin_nm_CiclosDeNomina>()
                            .Where(x => x.PeriodoReporteNominaElectronica == peridoReporte)
                            .ToListAsync();
                // Example: a period with three cycles, one with Transmitiendo set, gives a count
                // of 1 and so false. A period with no cycles gives an empty list, a count of 0,
                // and true.
                sePuede = ciclos.Where(x => x.NominaElectronicaTransmitida || x.Transmitiendo).Count() == 0;
            }
            catch(Exception ex)
            {
                // If the query fails, sePuede keeps its initial false, so the caller sees "cannot
                // send" together with the error.
                estado.AddInconsistencia("", "FactEController.SePuedeEnviarNomina()", ex);
            }
            return ResultPack.Pack(sePuede, estado);
        }

        /// <summary>
        /// Starts the payroll deletion (elimination) process for one document in the background.
        /// The document id travels in the ApiParm.Time slot and the environment travels as an int
        /// cast to Ambiente.
        /// </summary>
        [HttpPost]
        [Route("EnviarNominaEliminacion")]
        public async Task<string> EnviarNominaEliminacion([FromBody] string genericModel)
        {
            ApiGenericModel paquetePeticion = genericModel.FromZJson<ApiGenericModel>();
            var creds = paquetePeticion.Creds;
            var idDocumentoEliminar = paquetePeticion.Get<string>(ApiParm.Time);
            var comentario = paquetePeticion.Get<string>(ApiParm.StringValueOne);
            var ambiente = paquetePeticion.Get<int>(ApiParm.IntValue);
            using var dpCx = await Infraestructure.GetServiceContext(creds);
            Merlin_nm_CiclosDeNomina ciclo = null;
            EstadoProceso estado = new EstadoProceso();
            try
            {
                // FaceFuncs returns the task unstarted. The null-conditional Start allows it to
                // return null, and then nothing runs and the response is still an empty status.
                Task taskEliminarNomina = FaceFuncs.GetTaskEliminarNomina(
                    idDocumentoEliminar,
                    comentario,
                    (Ambiente)ambiente,
                    dpCx);
                taskEliminarNomina?.Start();
            }
            catch(Exception ex)
            {
                // This catch only covers building and starting the task. An exception thrown
                // inside a started Task is stored on that Task and does not come back here.
                estado.AddInconsistencia("", "SvcName.EnviarNominaDeReemplazo()", ex);
            }
            // ciclo is never assigned, so the packed value is always null and only estado carries
            // information.
            return ResultPack.Pack(ciclo, estado);
        }

        /// <summary>
        /// Starts sending a replacement payroll document in the background, built from the document
        /// id, comment and environment in the generic model.
        /// </summary>
        [HttpPost]
        [Route("EnviarNominaDeReemplazo")]
        public async Task<string> EnviarNominaDeReemplazo([FromBody] string genericModel)
        {
            ApiGenericModel paquetePeticion = genericModel.FromZJson<ApiGenericModel>();
            var creds = paquetePeticion.Creds;
            var idDocumentoReemplazar = paquetePeticion.Get<string>(ApiParm.Time);
            var comentario = paquetePeticion.Get<string>(ApiParm.StringValueOne);
            var ambiente = paquetePeticion.Get<int>(ApiParm.IntValue);
            using var dpCx = await Infraestructure.GetServiceContext(creds);
            Merlin_nm_CiclosDeNomina ciclo = null;
            EstadoProceso estado = new EstadoProceso();
            try
            {
                // As with deletion, the task may be null. Any failure after Start stays inside the
                // task.
                Task taskReemplazo = FaceFuncs.GetTaskNominaDeReemplazo(
                    idDocumentoReemplazar,
                    comentario,
                    (Ambiente)ambiente,
                    dpCx);
                taskReemplazo?.Start();
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", "SvcName.EnviarNominaDeReemplazo()", ex);
            }
            // The packed ciclo is always null, so the response only reports problems found while
            // the task was being created.
            return ResultPack.Pack(ciclo, estado);
        }


        /// <summary>
        /// Starts sending one payroll period for a single third party, identified by the decimal in
        /// ApiParm.ValueDecimal, in the background.
        /// </summary>
        [HttpPost]
        [Route("EnviarNominaPorTercero")]
        public async Task<string> EnviarNominaPorTercero([FromBody] string genericModel)
        {
            ApiGenericModel paquetePeticion = genericModel.FromZJson<ApiGenericModel>();
            var creds = paquetePeticion.Creds;
            var periodoReporte = paquetePeticion.Get<string>(ApiParm.Time);
            var ambiente = paquetePeticion.Get<int>(ApiParm.IntValue);
            var ter = paquetePeticion.Get<decimal>(ApiParm.ValueDecimal);
            using var dpCx = await Infraestructure.GetServiceContext(creds);
            Merlin_nm_CiclosDeNomina ciclo = null;
            EstadoProceso estado = new EstadoProceso();
            try
            {
                // FaceFuncs builds the task for that period, third party and environment; it
                // starts only if it is not null.
                Task taskSendNomina = FaceFuncs.GetTaskEnviarNominaPorTercero(
                    periodoReporte,
                    ter,
                    (Ambiente)ambiente,
                    dpCx);
                taskSendNomina?.Start();
            }
            catch(Exception ex)
            {
                estado.AddInconsistencia("", "SvcName.EnviarNominaDeReemplazo()", ex);
            }
            return ResultPack.Pack(ciclo, estado);
        }

        /// <summary>
        /// Starts sending the whole payroll for a report period through FaceFuncs in the
        /// background, for the environment given as an int.
        /// </summary>
        [HttpPost]
        [Route("EnviarNominaSync")]
        public async Task<string> EnviarNominaSync([FromBody] string genericModel)
        {
            ApiGenericModel paquetePeticion = genericModel.FromZJson<ApiGenericModel>();
            var creds = paquetePeticion.Creds;
            var periodoReporte = paquetePeticion.Get<string>(ApiParm.Time);
            var ambiente = paquetePeticion.Get<int>(ApiParm.IntValue);
            using var dpCx = await Infraestructure.GetServiceContext(creds);
            Merlin_nm_CiclosDeNomina ciclo = null;
            EstadoProceso estado = new EstadoProceso();
            try
            {
                // Same pattern as the other payroll sends: a possibly null task, started here,
                // with the response sent before it finishes.
                Task taskSendNomina = FaceFuncs.GetTaskEnviarNominaEvvaRex(
                    periodoReporte,
                    (Ambiente)ambiente,
                    dpCx);
                taskSendNomina?.Start();
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", "FactE.EnviarNominaSync()", ex);
            }
            return ResultPack.Pack(ciclo, estado);
        }

        /// <summary>
        /// Starts payroll enabling from a stored Excel file and returns that file's physical name,
        /// or null if the file record does not exist.
        /// </summary>
        [HttpPost]
        [Route("SetPruebasNomina")]
        public async Task<string> SetPruebasNomina([FromBody] string genericModel)
        {
            ApiGenericModel paquetePeticion = genericModel.FromZJson<ApiGenericModel>();
            var creds = paquetePeticion.Creds;
            // This context is not under a using. The finally block below disposes it once the
            // response is built, so the background task must not depend on it.
            var dpCx = await Infraestructure.GetServiceContext(creds);
            try
            {

                string returnName = null;
                EstadoProceso estado = new EstadoProceso();
                try
                {
                    
                    // Creates the settings-status notification that the missing-file branch below
                    // later fetches and updates.
                    LocalNotificationFuncs.Create(Modelos.Shared.CentroDeNotificaciones.Notification.SettingsStatusHab, null, dpCx);

                    // Looks up the file record by a fixed key on the request context.
                    var info = await ArchivoFuncs.GetInfoArchivoAsync("Cloud(Excel)-2434", dpCx);
                    if (info != null)
                    {
                        // The background work opens a fresh context from the same credentials
                        // because dpCx is disposed in the finally as soon as this method returns.
                        Task t = new Task(async () =>
                        {
                            using var taskCx = await Infraestructure.GetServiceContext(creds);
                            string docPath;
                            // Unzips the stored file into a temporary path named after its
                            // physical name, and that path is then passed to the enabling routine.
                            docPath = FileHelper.TemporalFile(info.StrNombreFisico).LocalPath;
                            ArchivoFuncs.UnZipFileToPath(info, docPath);
                            // Enabling runs with a fixed year and month and a list holding the
                            // first and last day of that month. The test-set id is read from the
                            // FACE_NM_IdSetPruebasNomina parameter on the task's own context.
                            await FaceFuncs.HabilitarNominaElectronicaAsync(info, 2021, 11, docPath,
                                await Cache.GetParmAsync<string>("FACE_NM_IdSetPruebasNomina", taskCx),
                                taskCx, new List<DateTime> { { new DateTime(2021, 11, 1 ) }, { new DateTime(2021, 11, 30) } });
                        });
                        t.Start();
                        returnName = info.StrNombreFisico;

                    }
                    // HandleError records the missing-file error only when info is null. When the
                    // file exists, this and the next check do nothing.
                    estado.HandleError(info is null, Errors.Nomina_NoExisteArchivoDeExcelParaHabilitacion);
                    // When the file is missing, the notification created above is fetched again,
                    // marked to be deleted with the value 60, and its text is changed to the
                    // missing-file message.
                    if (estado.HasError(Errors.Nomina_NoExisteArchivoDeExcelParaHabilitacion))
                        await LocalNotificationFuncs.SaveChangesAsync(
                            LocalNotificationFuncs.ChangeDescriptionTo(
                                LocalNotificationFuncs.MarkToDelete(
                                    LocalNotificationFuncs.Get(Notification.SettingsStatusHab, dpCx), 60),
                            Errores.Nomina_NoExisteArchivoDeExcelParaHabilitacion));


                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "FactEController.SetPruebasNomina()", ex);
                }
                return ResultPack.Pack(returnName, estado);
            }
            finally
            {
                // Disposes the context on every path, including after the catch, since the try has
                // no using of its own.
                dpCx?.Dispose();
            }
        }

        /// <summary>
        /// Método que revisa si alguno de los ciclos del documento asociado ha sido habilitado
        /// </summary>
        [HttpPost]
        [Route("RevisarHabilitacionNomina")]
        public async Task<string> RevisarHabilitacionNomina([FromBody] string parameters)
        {
            ApiGenericModel paquetePeticion = parameters.FromZJson<ApiGenericModel>();
            var creds = paquetePeticion.Creds;
            using var dpCx = await Infraestructure.GetServiceContext(creds);
            string returnName = null;
            // A new empty contract object serves only as a holder whose EstadoValidar collects
            // errors for the response.
            Merlin_Contratos ter = new Merlin_Contratos();

            try
            {
                // The returned task is started here. Its outcome does not come back, and
                // returnName stays null.
                var t = FaceFuncs.RevisarHabilitacionNominaElectronicaAsync(ter, dpCx);
                t.Start();
            }
            catch (Exception ex)
            {
                // Errors from creating or starting the task are recorded on the holder's status,
                // which is what gets packed.
                ter.EstadoValidar.AddInconsistencia("", "FactEController.RevisarHabilitacionNomina()", ex);
            }
            return ResultPack.Pack(returnName, ter.EstadoValidar);
        }
        #endregion
        /// <summary>
        /// Método que me revisa si ya se transmitieron todos los ciclos de la nomina en un documento. Llamado desde service desktop
        /// </summary>
        [HttpPost]
        [Route("RevisarEnvioNomina")]
        public async Task<string> RevisarEnvioNomina([FromBody] string genericModel)
        {
            // Unlike the send endpoints, this one awaits the check, so the response comes only
            // after RevisarEnvioNomina has finished.
            ApiGenericModel paquetePeticion = genericModel.FromZJson<ApiGenericModel>();
            var creds = paquetePeticion.Creds;
            using var dpCx = await Infraestructure.GetServiceContext(creds);
            string returnName = null;
            EstadoProceso estado = new EstadoProceso();
            try
            {
                // The document id is read from the ApiParm.Time slot, like the other payroll
                // document ids in this class.
                var idDocumento = paquetePeticion.Get<string>(ApiParm.Time);
                await FaceFuncs.RevisarEnvioNominaElectronicaAsync(idDocumento, dpCx);
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", "SvcName.RevisarEnvioNomina()", ex);
            }
            return ResultPack.Pack(returnName, estado);
        }
        #endregion
        /// <summary>
        /// Sends the stored electronic document by mail and returns true only if no inconsistency
        /// was collected.
        /// </summary>
        [HttpPost]
        [Route("SendFaceDocToCustomer")]
        /// <summary>
        /// Envia un archivo de la factura al cliente
        /// </summary>
        public async Task<string> SendFaceDocToCustomer([FromBody] string parms)
        {
            ApiGenericModel paquetePeticion = parms.FromZJson<ApiGenericModel>();
            var creds = paquetePeticion.Creds;
            var docId = paquetePeticion.Get<string>(ApiParm.StringValueOne);
            using var dpCx = await Infraestructure.GetServiceContext(creds);
            bool returnName = true;
            EstadoProceso estado = new EstadoProceso();
            try
            {
                // A stub header with only the document id. SendDocByMail reports its problems
                // through this object's EstadoValidar.
                var doc = new Merlin_MovimientoDocumentosFacturacion_Enc()
                {
                    StrIdDocumento = docId
                };
                await FaceFuncs.SendDocByMail(doc, docId, dpCx);
                // Merges the stub's validation messages into estado, so returnName reflects
                // problems found during sending.
                estado.JoinSimple(doc.EstadoValidar);
                returnName = !estado.TieneInconsistencias;
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", "FactEController.SendDocToCustomer()", ex);
            }
            return ResultPack.Pack(returnName, estado);
        }


        /// <summary>
        /// Returns validation and sending info for one document. Credentials and document id are
        /// separate parameters instead of a generic model.
        /// </summary>
        [HttpPost]
        [Route("GetDocumentSentInfo")]
        /// <summary>
        /// Información de envío
        /// </summary>
        public async Task<string> GetDocumentSentInfo([FromBody]string creds, string docId)
        {
            FaceInfoDocValidation returnName = null;
            EstadoProceso estado = new EstadoProceso();
            try
            {
                using var dpCx = await Infraestructure.GetServiceContext(creds);
                // Default result with Enviado false. It is returned as-is when the lookup below
                // throws.
                returnName = new FaceInfoDocValidation()
                {
                    Enviado = false
                };
                try
                {
                    // On success the lookup result replaces the default object, and an Info entry
                    // "Consulta realizada" marks that the query ran.
                    returnName = await FaceFuncs.GetInfoValidacionByDocumentAsync(docId, dpCx);
                    estado.AddInconsistencia("", "Consulta realizada", "", TipoInconsistencia.Info);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "FactEController.GetDocumentSentInfo()", ex);
                }
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", "FactEController.GetDocumentSentInfo().Try()", ex);
            }
            return ResultPack.Pack(returnName, estado);
        }


        /// <summary>
        /// Checks whether a document was sent. FaceFuncs writes its findings into estado and
        /// returns the id of the last document it handled.
        /// </summary>
        [HttpPost]
        [Route("VerificarDocumentoEnviado")]
        public async Task<string> VerificarDocumentoEnviado([FromBody]string creds, string idDoc)
        {
            using var dpCx = await Infraestructure.GetServiceContext(creds);
            string ultimoIdDocumento = null;
            EstadoProceso estado = new EstadoProceso();
            try
            {
                ultimoIdDocumento = await FaceFuncs.VerificarDocumento(idDoc, estado, dpCx);
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", "FatE.VerificarDocumentosEnviados()", ex);
            }
            return ResultPack.Pack(ultimoIdDocumento, estado);
        }

        #region Uso master1.0
        /// <summary>
        /// Starts sending all electronic documents of a cycle in the background and always answers
        /// true with whatever errors occurred while starting.
        /// </summary>
        [HttpPost]
        [Route("EnviarDocumentosCicloESPSync")]
        public async Task<string> EnviarDocumentosCicloESPSync([FromBody]string creds, decimal ciclo, string senderGuid)
        {
            // The credentials are read and Crypt is called on them, and timer is created, but
            // neither object is used further in this method.
            var cred = Infraestructure.GetUserCredentials(creds);
            cred.Crypt();
            EstadoProceso estado = new EstadoProceso();
            TimeCounter timer = new TimeCounter();
            using var dpCx = await Infraestructure.GetServiceContext(creds);
            try
            {
                // The container bundles the request context, the cycle number and the sender id
                // for FaceFuncs, which returns an unstarted task.
                var holder = new FaceDocumentsContainer()
                {
                    Context = dpCx,
                    Ciclo = ciclo,
                    SenderGuid = senderGuid
                };
                var sendTask = FaceFuncs.EnviarDocumentosCiclo(holder);
                // The response always packs true once Start has been called, regardless of how the
                // send later turns out.
                sendTask.Start();
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", "FactE.EnviarDocumentosCicloESPSync()", ex);
            }
            return ResultPack.Pack(true, estado);
        }

        /// <summary>
        /// Same as the document send above but for the cycle's e-mails, with cycle and sender id
        /// read from the generic model.
        /// </summary>
        [HttpPost]
        [Route("EnviarCorreosCicloESPSync")]
        public async Task<string> EnviarCorreosCicloESPSync([FromBody] string parms)
        {
            ApiGenericModel paquetePeticion = parms.FromZJson<ApiGenericModel>();
            var creds = paquetePeticion.Creds;
            using var dpCx = await Infraestructure.GetServiceContext(creds);
            EstadoProceso estado = new EstadoProceso();
            try
            {
                // Ciclo and SenderGuid come from the ApiParm.Ciclo and ApiParm.SenderGuid slots
                // instead of query parameters.
                var holder = new FaceDocumentsContainer()
                {
                    Context = dpCx,
                    Ciclo = paquetePeticion.Get<decimal>(ApiParm.Ciclo),
                    SenderGuid = paquetePeticion.Get<string>(ApiParm.SenderGuid)
                };
                var sendTask = FaceFuncs.EnviarCorreosCiclo(holder);
                sendTask.Start();
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", "FactEController.EnviarCorreosCicloESPSync()", ex);
            }
            return ResultPack.Pack(true, estado);
        }
        #endregion

        #region Eventos de factura electrónica

        /// <summary>
        /// Starts generating an electronic invoice event, such as a purchase invoice event, in the
        /// background, and always answers true.
        /// </summary>
        [HttpPost]
        [Route("GenerarEventoFactura")]
        public async Task<string> GenerarEventoFactura([FromBody] string genericModel)
        {
            ApiGenericModel paquetePeticion = genericModel.FromZJson<ApiGenericModel>();
            var creds = paquetePeticion.Creds;
            using var dpCx = await Infraestructure.GetServiceContext(creds);
            bool returnName = true;
            EstadoProceso estado = new EstadoProceso();
            try
            {
                // The event type arrives as an int in ApiParm.IntValueTwo and is cast straight to
                // EventoFacturaElectronica without a range check.
                var tipoEvento = (EventoFacturaElectronica)paquetePeticion.Get<int>(ApiParm.IntValueTwo);
                var factura = paquetePeticion.Get<string>(ApiParm.StringValueOne);
                // A missing label payload is replaced by an empty string before parsing. The
                // Newtonsoft settings ignore $type names and skip null values, so only
                // CapturarEtiquetaInfo's own members are filled.
                var infoEtiqueta = (paquetePeticion.Get<string>(ApiParm.StringObjTwo) ?? string.Empty).FromZJson<CapturarEtiquetaInfo>(false, null, null, new Newtonsoft.Json.JsonSerializerSettings()
                {
                    TypeNameHandling = Newtonsoft.Json.TypeNameHandling.None,
                    NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore
                });
                // FaceFuncs returns the event task unstarted, and it is started here. Because the
                // call is not null-conditional, a null task would throw and be caught below.
                Task t = FaceFuncs.GenerarEventoFacturaCompra(factura, tipoEvento, infoEtiqueta, dpCx);
                t.Start();
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", "FactE.GenerarEventoFactura()", ex);
            }
            return ResultPack.Pack(returnName, estado);
        }

        /// <summary>
        /// Processes the purchase status for the value in StringValueOne and waits for it. The
        /// packed value stays true and errors are reported only in estado.
        /// </summary>
        [HttpPost]
        [Route("RevisarEstadoCompra")]
        public async Task<string> RevisarEstadoCompra([FromBody] string genericModel)
        {
            ApiGenericModel paquetePeticion = genericModel.FromZJson<ApiGenericModel>();
            var creds = paquetePeticion.Creds;
            using var dpCx = await Infraestructure.GetServiceContext(creds);
            bool returnName = true;
            EstadoProceso estado = new EstadoProceso();
            try
            {
                var parm = paquetePeticion.Get<string>(ApiParm.StringValueOne);
                await FaceFuncs.ProcesarEstadoCompraAsync(parm, dpCx);
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", "SvcName.RevisarEstadoCompra()", ex);
            }
            return ResultPack.Pack(returnName, estado);
        }
        #endregion
        #region Hace parte del proceso normal
        /// <summary>
        /// Carries the Obsolete attribute and returns no body. It generates the electronic
        /// document, stores its UUID on both the document header and the document info record, and
        /// reports errors only by throwing.
        /// </summary>
        [Obsolete("This method is obsolete and will be removed in future versions.")]
        [HttpPost]
        [Route("PrepareDocPosEnvioDian")]
        public async Task PrepareDocPosEnvioDian([FromBody]string parms)
        {
            ApiGenericModel paquetePeticion = parms.FromZJson<ApiGenericModel>();
            var creds = paquetePeticion.Creds;
            string idDocumento = paquetePeticion.Get<string>(ApiParm.StringValueOne);
            EstadoProceso estado = new EstadoProceso();
            using var dpCx = await Infraestructure.GetServiceContext(creds);
            // If no document info exists yet, the document is pushed through the engine first and
            // then read again, so docInfo is expected to exist after the second read.
            var docInfo = await FaceFuncs.GetDocumentInfo(dpCx, estado, idDocumento);
            if (docInfo is null)
                await EngineFuncs.Push(idDocumento, null, dpCx);

            docInfo = await FaceFuncs.GetDocumentInfo(dpCx, estado, idDocumento);
            IFaceDoc face;
            // Chooses a credit note document when EngineFuncs identifies a sales note, and an
            // invoice otherwise. Both use the billing environment read from the context.
            if (await EngineFuncs.EsNotaVentaFace(idDocumento, dpCx))
                face = new FACE_Doc_CreditNote(idDocumento, await FaceFuncs.GetAmbienteFacturacion(dpCx), null, dpCx);
            else
                face = new FACE_Doc_Invoice(idDocumento, await FaceFuncs.GetAmbienteFacturacion(dpCx), null, dpCx);

            // Generar must run before UUID is read, since the UUID copied below comes from the
            // generated document.
            await face.Generar();
            docInfo.UUID = face.UUID;
            // The stub header holds only the id and the new UUID. The member-name list limits the
            // update to the FaceUUID column, and the next update writes only UUID on the info
            // record.
            var doc = new Merlin_MovimientoDocumentosFacturacion_Enc()
            {
                StrIdDocumento = idDocumento,
                FaceUUID = face.UUID
            };
            await dpCx.UpdateAsync(doc, doc.GetMemberNames(g => g.FaceUUID));
            await dpCx.UpdateAsync(docInfo, docInfo.GetMemberNames(g => g.UUID));
        }

        /// <summary>
        /// Sends one bill in the background and replies at once with the empty status of a fresh
        /// Validable, so send errors never appear in this response.
        /// </summary>
        [HttpPost]
        [Route("EnviarDocumentoSync")]
        public async Task<string> EnviarDocumentoSync([FromBody]string parms)
        {
            ApiGenericModel paquetePeticion = parms.FromZJson<ApiGenericModel>();
            var creds = paquetePeticion.Creds;
            var idDocumento = paquetePeticion.Get<string>(ApiParm.StringValueOne);
            IValidable vld = new Validable();
            using var dpCx = await Infraestructure.GetServiceContext(creds);
            Task t = new Task(async () =>
            {
                // The request's context is disposed when it returns, so the task works on its own copy.
                using var taskCx = dpCx.Clone();
                var action = await FaceFuncs.SendBillSync(idDocumento, taskCx);
                // Printing is requested only when SendBillSync reports no follow-up action and the
                // FACE_ImprimirAlEnviar parameter is true. The print request goes out through
                // SignalR for the same document id.
                if (action == PostprocesoFaceAction.None)
                {
                    if (await Cache.GetParmAsync<bool>("FACE_ImprimirAlEnviar", taskCx))
                    {
                        await SignalRServerFuncs.RequestPrintDocumentById(idDocumento, taskCx);
                    }
                }
            });
            t.Start();
            return ResultPack.Pack(true, vld.EstadoValidar);

        }

        #endregion
        #region Configuración de la factura electrónica
        /// <summary>
        /// Checks the company's electronic invoicing configuration, collects every problem in
        /// estado and always packs 1. It also aligns the software provider parameters with the
        /// company's own identification.
        /// </summary>
        [HttpPost]
        [Route("ValidateFace")]
        public async Task<string> ValidateFace([FromBody]string creds)
        {
            using var dpCx = await Infraestructure.GetServiceContext(creds);
            var cred = Infraestructure.GetUserCredentials(creds);
            EstadoProceso estado = new EstadoProceso();
            try
            {
                // The company currency must carry the tags required by the FactE tag group; any
                // missing tag is added to estado.
                var monedaEmpresa = await Cache.GetParmAsync<int>("IntIdMoneda", dpCx);
                var moneda = await Cache.GetAsync<Merlin_Monedas>(monedaEmpresa, dpCx);
                await moneda.GroupTagRequerido(dpCx, EvvaRexTagsGroups.FactE, estado);

                // Validates the company's tags using the company id taken from a cached
                // InfoEmpresa record.
                var infoE = await Cache.GetAsync<InfoEmpresa>(15, dpCx);
                var empresa = new Merlin_ParametrosEmpresa() { IntIdEmpresa = infoE.IntIdEmpresa };
                estado.JoinSimple(await empresa.ValidarEtiquetas(dpCx));
                
                // NIT, check digit and ID type are normalized to trimmed strings. The two int
                // values are formatted with "G0", so a check digit of 7 becomes "7".
                string nit = (await Cache.GetParmAsync<string>(nameof(Cache.Parameter.StrNit), dpCx)).Trim();
                string dv = (await Cache.GetParmAsync<int>(nameof(Cache.Parameter.IntDigitoVerificacion), dpCx)).ToString("G0").Trim();
                string tipoDoc = (await Cache.GetParmAsync<int>(nameof(Cache.Parameter.IntIdTipoIdentificacion), dpCx)).ToString("G0").Trim();
                string nitProveedorTec = (await Cache.GetParmAsync<string>("FACE_SoftwareProviderId", dpCx));
                string dvNitProveedorTec = (await Cache.GetParmAsync<string>("FACE_SoftwareProviderIdDv", dpCx));
                string tipoDocProvider = (await Cache.GetParmAsync<string>("FACE_TipoDocumentoSoftwareProvider", dpCx));
                // If a provider value differs from the company's, it is overwritten. For example,
                // a company NIT "123" with provider id "456" updates the provider id to "123". A
                // null provider value would throw on Trim and end up in the catch.
                if (nit.Trim() != nitProveedorTec.Trim())
                    await Cache.UpdateParmAsync("FACE_SoftwareProviderId", nit, dpCx);
                if (dv != dvNitProveedorTec.Trim())
                    await Cache.UpdateParmAsync("FACE_SoftwareProviderIdDv", dv, dpCx);
                if (tipoDoc != tipoDocProvider.Trim())
                    await Cache.UpdateParmAsync("FACE_TipoDocumentoSoftwareProvider", tipoDoc, dpCx);
                if ((await Cache.GetParmAsync<string>("FACE_NombreDelSoftware", dpCx)).IsNullOrEmptyOrWhiteSpace())
                    estado.AddInconsistencia("", Errores.FACE_NombreSoftwareNoAsignado);
                if ((await Cache.GetParmAsync<string>("FACE_IdDelSoftware", dpCx)).IsNullOrEmptyOrWhiteSpace())
                    estado.AddInconsistencia("", Errores.FACE_IdSoftware);
                var softwarePin = (await Cache.GetParmAsync<string>("FACE_SoftwarePin", dpCx))?.Trim();
                // The PIN passes only if it is non-blank, exactly 5 characters and all digits.
                // "12345" passes, while "1234", "12a45" and null each add the PIN error.
                if (!(!(softwarePin.IsNullOrEmptyOrWhiteSpace()) && softwarePin.Length == 5 && softwarePin.IsOnlyNumbers()))
                {
                    estado.AddInconsistencia("", Errores.FACE_SoftwarePin);
                }
                var drivePath = (await Cache.GetParmAsync<string>("RutaFisicaCloudDrive", dpCx))?.Trim();
                // In these calls the boolean passed first is the failure condition for each check:
                // the cloud drive folder and the certificate file must exist, and the certificate
                // password must not be blank.
                estado.AddInconsistencia(!Directory.Exists(drivePath), "", Errores.FACE_CloudDriveNoConfigurado + ":" + drivePath);
                var certPath = await Cache.GetParmAsync<string>("FACE_RutaCertificado", dpCx);
                estado.AddInconsistencia(!File.Exists(certPath), "", Errores.FACE_CertificadoNoencontrado + ": " + certPath);
                var certPwd = await Cache.GetParmAsync<string>("FACE_ClaveCertificado", dpCx);
                estado.AddInconsistencia(certPwd.IsNullOrEmptyOrWhiteSpace(), "", Errores.FACE_CertificadoClaveNoConfigurada);
                var nitDian = await Cache.GetParmAsync<string>("FACE_NitEntidadControlGuvernamental", dpCx);
                // The government entity's NIT comes from a parameter, and a third party with that
                // identification must exist in the database.
                var terDian = await TerceroFuncs.GetByIdentificacionAsync(nitDian, dpCx);
                estado.AddInconsistencia(terDian is null, "", Errores.FACE_TerceroDianNoConfigurado);
                // The FACE element of the cached DNA object must have State true. The certificate
                // test result is merged last.
                estado.AddInconsistencia(!(await Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.DNA_FACE, dpCx)).State, "", Errores.FACE_FaceNoActivado);
                estado.JoinSimple(await FaceFuncs.TestCertificate(dpCx));
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", "SvcName.ValidateFace()", ex);
            }
            return ResultPack.Pack(1, estado);
        }

        /// <summary>
        /// Updates numbering ranges through FaceFuncs. The packed value is always false, so the
        /// caller must read estado to know how it went.
        /// </summary>
        [HttpPost]
        [Route("ImportarRangosNumeracion")]
        public async Task<string> ImportarRangosNumeracion([FromBody]string creds)
        {
            using var dpCx = await Infraestructure.GetServiceContext(creds);
            bool returnName = false;
            EstadoProceso estado = new EstadoProceso();
            try
            {
                estado.JoinSimple(await FaceFuncs.ActualizarRangosDeNumeracion(dpCx));
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", "FactEController.ImportarRangosNumeracion()", ex);
            }
            return ResultPack.Pack(returnName, estado);

        }

        /// <summary>
        /// Sends a sample electronic invoicing e-mail to the given address list, using either the
        /// cached mail settings or settings passed as JSON.
        /// </summary>
        [HttpPost]
        [Route("MailTest")]
        public async Task<string> MailTest([FromBody]string creds, string email, string emailSettings = null)
        {

            using var dpCx = await Infraestructure.GetServiceContext(creds);
            bool returnName = false;
            EstadoProceso estado = new EstadoProceso();
            try
            {
                // An address list that fails validation produces a "no e-mail registered"
                // inconsistency that shows the given text instead of sending.
                if (EmailGenerator.IsValidMailList(email))
                {
                    // A blank emailSettings argument selects the cached settings with key 1.
                    // Otherwise the JSON is deserialized with default Newtonsoft settings.
                    EmailSettings settings = emailSettings.IsNullOrEmptyOrWhiteSpace() ? await Cache.GetAsync<EmailSettings>(1, dpCx) : Newtonsoft.Json.JsonConvert.DeserializeObject<EmailSettings>(emailSettings);
                    EmailGenerator mailer = new EmailGenerator()
                    {
                        EmailSettingsLocal = settings,
                    };
                    // HTML body is forced on the chosen settings object because the label template
                    // is sent as HTML.
                    mailer.EmailSettingsLocal.IsBodyHtml = true;
                    var infoE = await Cache.GetAsync<InfoEmpresa>(1, dpCx);
                    mailer.AddRecipients(email);
                    mailer.MailSubject = $"{infoE.StrRazonSocial.Trim()}: Correo de prueba facturación electrónica";
                    // Fills the FACE_MailBody template with placeholder customer, document and
                    // number values plus the real trimmed company name, current date and location.
                    mailer.MailBody = string.Format(Labels.FACE_MailBody,
                        "Cliente de prueba",
                        infoE.StrRazonSocial.Trim(),
                        DateExtensions.ToBritish(DateTime.Now, true, true),
                        "Factura de Venta",
                        "XXXXXXXXXXX",
                        "https://www.evvarex.net",
                        "1111 11 11111",
                        infoE.StrUbicacionGeografica);
                    // Join merges the send result into estado. returnName is never set to true, so
                    // the packed value is false even after a successful send.
                    estado.Join(mailer.Send());
                }
                else
                {
                    estado.AddInconsistencia("", Labels.FACE_ClienteNoRegistraCorreo + ": " + email);
                }
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", "SvcName.ContractName()", ex);
            }
            return ResultPack.Pack(returnName, estado);

        }

        #endregion

        #region Visualización y consulta de xml de la factura
        /// <summary>
        /// Dado un uuid me consulta el xml
        /// </summary>
        [HttpPost]
        [Route("GetXmlByUUID")]
        public async Task<string> GetXmlByUUID([FromBody]string genericModel)
        {
            ApiGenericModel paquetePeticion = genericModel.FromZJson<ApiGenericModel>();
            var creds = paquetePeticion.Creds;
            using var dpCx = await Infraestructure.GetServiceContext(creds);
            string xmlContent = null;
            Validable validable = new Validable();
            try
            {
                // The UUID travels in StringValueThree, and the lookup always uses the
                // HabilitacionEnEmpresa environment.
                var uuid = paquetePeticion.Get<string>(ApiParm.StringValueThree);
                xmlContent = await FaceFuncs.GetXmlByUUIDAsync(validable, uuid, Ambiente.HabilitacionEnEmpresa, dpCx);
                // An empty or whitespace XML counts as an invalid-XML error even when the lookup
                // itself did not throw.
                validable.HandleError(xmlContent.IsNullOrEmptyOrWhiteSpace(), Errors.ARCHIVO_XmlNoValido);
            }
            catch (Exception ex)
            {
                validable.EstadoValidar.AddInconsistencia("", "FactEController.GetXmlByUUID()", ex);
            }
            return ResultPack.Pack(xmlContent, validable.EstadoValidar);
        }
        #endregion

        #region Funciones del receptor de facturación electrónica
        /// <summary>
        /// Dado un nit me verifica si el mismo se encuentra registrado en la DIAN y retorna los datos del mismo 
        /// </summary>
        [HttpPost]
        [Route("GetAdquiriente")]
        public async Task<string> GetAdquiriente([FromBody]string genericModel)
        {
            ApiGenericModel paquetePeticion = genericModel.FromZJson<ApiGenericModel>();
            var creds = paquetePeticion.Creds;
            // The contract object is read from the generic model and passed to
            // GetAdquirienteAsync. The response packs null and estado, not the contract itself.
            Merlin_Contratos ter = paquetePeticion.Get<Merlin_Contratos>();
            using var dpCx = await Infraestructure.GetServiceContext(creds);
            string returnName = null;
            EstadoProceso estado = new EstadoProceso();
            try
            {
                await FaceFuncs.GetAdquirienteAsync(ter, dpCx);
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", "FactEController.GetAdquiriente()", ex);
            }
            return ResultPack.Pack(returnName, estado);
        }
        #endregion
    }
}
