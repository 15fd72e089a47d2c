/*
 * Drives electronic payroll transmission for a report period. A review worker checks the queued
 * test-set documents and stores an enablement flag once enough documents of both module kinds are
 * approved. A period-level sender requires that flag, validates common data, builds payroll info
 * and hands it to SendNominaIndividualAsync. A per-document sender reads a response from
 * NominaFuncs.SimularRespuestaDian and, for error codes 71 and FAB59, renumbers the document and
 * regenerates its XML. Progress and errors show up as local notifications, built by chaining
 * LocalNotificationFuncs calls and persisted with SaveChangesAsync, while NominaFuncs sets and
 * clears the transmitting and transmitted marks around each period send.
 */
using Dapper;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Nomina;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Common.Extensions;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using Serilog;
using Serilog.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using static EvvaRex.BussinessObjects.Notifications.LocalNotificationFuncs;

namespace EvvaRex.FacturaElectronica
{
    /* Verbos
     * Generar XML
     * Validar
     * Enviar
     */
    public static partial class FaceFuncs
    {
        /// <summary>
        /// Re-checks every send-queue row tied to the configured test set id, verifies the ones not
        /// yet approved and counts the approved ones per module. Errors are recorded on
        /// validable.EstadoValidar rather than thrown, and periodoReporte appears only in that
        /// error text.
        /// </summary>
        public static async void RevisarEnvioNominaElectronica(this DapperContext context, string periodoReporte, IValidable validable)
        {
            try
            {
            // Works on a clone of the caller's context that is disposed when the check ends; every
            // read and write below, including cache parameters and notifications, goes through the
            // clone.
            using (var dpCx = Cx.Clone(context))
            {
                // Sets the review worker notification to busy with a status-query description. The
                // saved instance is kept and handed to VerificarDocumento for each document.
                var notificacion = await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeDescriptionTo(LocalNotificationFuncs.SetWorkerBussy(LocalNotificationFuncs.Get(Notification.WorkerRevisarEnvioNominaElectronica, dpCx)), Labels.GENERAL_ConsultandoEstadoEnLaDian));

                // The test set id comes from the cached parameter FACE_NM_IdSetPruebasNomina, and
                // only queue rows whose SetPruebasId equals that value are examined.
                var idSet = await Cache.GetParmAsync<string>("FACE_NM_IdSetPruebasNomina", dpCx);
                var docs = await dpCx.Select<EvvaRex_FACE_SendQueue>().Where(x => x.SetPruebasId == idSet).ToListAsync();
                // Approved counters split by module: a document whose module is
                // DocumentoSoporteNomina adds to dsAprobados, and a document of any other module
                // adds to ajAprobados.
                int dsAprobados = 0;
                int ajAprobados = 0;
                // 3. Consultar estado
                foreach (var doc in docs)
                {
                    // Re-reads the notification for each document and appends the document id to
                    // the description, so progress shows which document is being checked.
                    await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeDescriptionTo(LocalNotificationFuncs.Get(Notification.WorkerRevisarEnvioNominaElectronica, dpCx), Labels.GENERAL_ConsultandoEstadoEnLaDian + ": " + doc.StrIdDocumento));

                    // Only unapproved rows are verified, always against the Habilitacion
                    // environment. Aprobado is read again afterwards, so a row that this
                    // verification marks approved is counted in the same pass.
                    if (!doc.Aprobado)
                        await VerificarDocumento(doc, validable.EstadoValidar, dpCx, Ambiente.Habilitacion, notificacion);
                    if (doc.Aprobado)
                    {
                        // The module is looked up from the document id, because the queue row
                        // itself does not tell support documents from adjustments.
                        var mod = await EngineFuncs.GetModuleIdByDocAsync(doc.StrIdDocumento, dpCx);
                        if (mod == Modules.DocumentoSoporteNomina)
                            dsAprobados++;
                        else
                            ajAprobados++;
                    }
                }

                // Marcar set como completo si al menos hay cuatro de ambos
                if (dsAprobados >= 4 && ajAprobados >= 4)
                {
                    // Both counters must reach four. For example, 5 support documents and 3
                    // adjustments leave the set incomplete and take the retry branch. Once
                    // complete, FACE_NM_HabilitacionCompleta is stored as true, and the period
                    // sender checks that flag before it transmits anything.
                    await Cache.UpdateParmAsync("FACE_NM_HabilitacionCompleta", true, dpCx);
                    // On completion, the notification is ended and marked for deletion with 120,
                    // described as enabled, and its worker is re-enabled.
                    await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.EnableWorker(LocalNotificationFuncs.ChangeDescriptionTo(LocalNotificationFuncs.ChangeToEndedAndMarkToDelete(LocalNotificationFuncs.Get(Notification.WorkerRevisarEnvioNominaElectronica, dpCx), 120), Labels.NOMINA_Habilitada)));
                    // A success entry is added so the caller's validation state reports
                    // enablement. When the thresholds are not met, the else branch instead puts
                    // the notification into error-and-retry with 90 and the enablement error text.
                    validable.EstadoValidar.AddInconsistencia("", Labels.NOMINA_Habilitada, TipoInconsistencia.Exito);
                }
                else
                    await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeDescriptionTo(
                        LocalNotificationFuncs.ChangeToErrorAndRetry(LocalNotificationFuncs.Get(Notification.WorkerRevisarEnvioNominaElectronica, dpCx), 90), Errores.GENERAL_ErrorHabilitandoDian
                    ));

            }
            }
            catch (Exception e)
            {
                // Any exception from cache, database or notification calls becomes an
                // inconsistency tagged with the method name and period, so the caller learns of
                // failures only through EstadoValidar.
                validable.EstadoValidar.AddInconsistencia("", "FaceFuncs.RevisarEnvioNominaElectronica(" + periodoReporte + ")", e);
            }
        }

        // Parte de la etapa 2
        public static async void EnviarNominaIndividual(this DapperContext context, string periodDeReporte, Ambiente ambiente)
        {
            // Sends the payroll of one report period through a cloned context. Work starts only
            // when no cycle of the period is transmitted or transmitting, or when the summary
            // still holds an unapproved entry; otherwise the method ends without touching any
            // notification.
            using (var dpCx = Cx.Clone(context))
            {
                // Obtener el resumen de documentos
                var resumen = await NominaFuncs.GetResumenEnvioNominaElectronicaAsync(periodDeReporte, dpCx);

                // Cycles are read synchronously and filtered by the electronic payroll report
                // period that matches periodDeReporte.
                var ciclos = dpCx.Select<Merlin_nm_CiclosDeNomina>().Where(x => x.PeriodoReporteNominaElectronica == periodDeReporte).ToList();
                // Example: one cycle already Transmitiendo with every summary row approved makes
                // the condition false and nothing happens. The same cycle with one unapproved
                // summary row lets the send run again.
                if (ciclos.Count(x => x.NominaElectronicaTransmitida || x.Transmitiendo) == 0 || resumen.Count(x => !x.Aprobado) > 0)
                {
                    // Sending requires the enablement flag set by RevisarEnvioNominaElectronica.
                    // Without it, the period notification is described with the not-enabled error,
                    // set to error, its worker disabled and it is marked for deletion with 0.
                    if (!Cache.GetParm<bool>("FACE_NM_HabilitacionCompleta", dpCx))
                    {
                        await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.MarkToDelete(LocalNotificationFuncs.DisableWorker(LocalNotificationFuncs.ChangeToError(
                            LocalNotificationFuncs.ChangeDescriptionTo(LocalNotificationFuncs.Get(Notification.WorkerEnviarNominaIndividual, periodDeReporte, dpCx),
                            Errors.NOMINA_NominaElectronicaSinHabilitar.Descripcion)
                        )), 0));
                        // Clears the transmitting mark before returning, so the period is left
                        // unmarked when sending was refused.
                        NominaFuncs.DesMarcarTransmitiendo(periodDeReporte, dpCx);
                        return;
                    }

                    // The transmitting mark is set before any work, so a later call for the same
                    // period finds Transmitiendo in the check above. Each exit below (validation
                    // failure, success, payroll inconsistencies, exception) clears it again.
                    NominaFuncs.MarcarTransmitiendo(periodDeReporte, dpCx);
                    // Collects the inconsistencies from common-data validation, payroll gathering
                    // and sending. This is what the error notifications below display.
                    var vld = new Validable();
                    try
                    {
                        // Creates a fresh period notification, strips its added options, titles it
                        // as sending, sets its worker to the review worker name and attaches an
                        // API command that triggers a worker with the period as parameter. This
                        // instance is passed to payroll gathering and closed on success.
                        var notification = await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddApiCommand(LocalNotificationFuncs.SetWorker(LocalNotificationFuncs.NewTitle(LocalNotificationFuncs.RemoveAddedOptions(LocalNotificationFuncs.Create(Notification.WorkerEnviarNominaIndividual, periodDeReporte, dpCx)), Labels.NOMINA_EnviandoNominaDian), "WorkerRevisarEnvioNominaElectronica"),
                            NCOperations.TriggerWorker, new ApiGenericModel(dpCx.GetCredentials()).Add(ApiParm.WrkNomina_PeriodoReporte, periodDeReporte))
                        );

                        // Info comun
                        var infoComun = await GetInfoComun(dpCx);
                        // Common data is validated before any payroll data is read. Any
                        // inconsistency stops the send, shows the inconsistencies on a disabled
                        // error notification and clears the transmitting mark.
                        await ValidateInfoComunAsync(vld, infoComun, dpCx);
                        // NIT Informante, Fecha y Hora envio
                        if (vld.EstadoValidar.TieneInconsistencias)
                        {
                            await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.DisableWorker(LocalNotificationFuncs.AddInconsistences(LocalNotificationFuncs.ChangeToError(LocalNotificationFuncs.Get(Notification.WorkerEnviarNominaIndividual, periodDeReporte, dpCx)), vld)));
                            NominaFuncs.DesMarcarTransmitiendo(periodDeReporte, dpCx);
                            return;
                        }
                        // Payroll info is built with the caller's context rather than the clone,
                        // passing 0 and the NominaElectronica module. It records its problems in
                        // vld, which the next check reads.
                        var infoNomina = await GetInfoNominaFromEvvaRexAsync(vld, periodDeReporte, context, 0, Modules.NominaElectronica, notification);

                        if (!vld.EstadoValidar.TieneInconsistencias)
                        {
                            // Approved summary rows supply their trimmed user NITs as the test-set
                            // list. For example, three approved rows give a three-item list, while
                            // none gives an empty list that is passed as null.
                            List<string> setDePruebasDocumentoSoporte = resumen.Where(x => x.Aprobado).Select(x => x.StrNitUsuario.Trim()).ToList();
                            await SendNominaIndividualAsync(vld, infoNomina, setDePruebasDocumentoSoporte.Count > 0 ? setDePruebasDocumentoSoporte : null, dpCx, ambiente, false);

                            // After sending, the transmitted mark is set and the transmitting mark
                            // cleared through the caller's context. The notification is then ended
                            // with 15, marked for deletion and given a manual close command.
                            NominaFuncs.MarcarTransmitido(periodDeReporte, context);
                            NominaFuncs.DesMarcarTransmitiendo(periodDeReporte, context);
                            await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddManualCloseCommand(LocalNotificationFuncs.ChangeToEndedAndMarkToDelete(notification, 15)));

                            // Broadcasts a review message keyed by the period, with the period
                            // also as its payload.
                            Messenger.Default.Send(new GenericMessage(MessageType.RevisarEnvioNominaElectronica, periodDeReporte, periodDeReporte), periodDeReporte);
                        }
                        else
                            NominaFuncs.DesMarcarTransmitiendo(periodDeReporte, dpCx);
                    }
                    catch (Exception e)
                    {
                        // The exception is recorded under its own label text, the transmitting
                        // mark is cleared and the period notification is switched to a disabled
                        // error showing the collected inconsistencies.
                        vld.EstadoValidar.AddInconsistencia("", "FaceFuncs.Nomina.GetTaskEnviarNominaEvvaRex(" + periodDeReporte + ")", e);
                        NominaFuncs.DesMarcarTransmitiendo(periodDeReporte, dpCx);
                        await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddInconsistences(LocalNotificationFuncs.DisableWorker(LocalNotificationFuncs.ChangeToError(LocalNotificationFuncs.Get(Notification.WorkerEnviarNominaIndividual, periodDeReporte, dpCx))), vld));
                    }
                }
            }
        }

        /// <summary>
        /// Closes the period send notification as ended (marked for deletion with 60), disables its
        /// worker and sets the sent description, then lets NominaFuncs mark the period as sent.
        /// Both steps use the given context directly, without cloning.
        /// </summary>
        public static async Task MarcarNominaElectronicaEnviadaAsync(this DapperContext dpCx, string periodoReporte)
        {
            await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeDescriptionTo(LocalNotificationFuncs.DisableWorker(LocalNotificationFuncs.ChangeToEndedAndMarkToDelete(LocalNotificationFuncs.Get(Notification.WorkerEnviarNominaIndividual, periodoReporte, dpCx), 60)), Labels.FACE_DocumentoEnviadoDian));
            await NominaFuncs.MarcarNominaElectronicaEnviadaAsync(periodoReporte, dpCx);
        }

        /// <summary>
        /// Finds queue rows of the period whose response contains "error" in any letter case; the
        /// null check keeps ToLower from running on rows without a response.
        /// </summary>
        private static async Task RevisarDocumentosConError(this DocumentValidation validationFile, string periodoReporte, DapperContext dpCx)
        {
            //Revisar errores por envio enviados el periodoReporte revisar en cual de estos se generaron los errores por envio
            var conError = await dpCx.Select<EvvaRex_FACE_SendQueue>().Where(x => x.PeriodoReporte == periodoReporte && x.Response != null && x.Response.ToLower().Contains("error")).ToListAsync();

            // With no matching rows nothing is written, so the notification keeps whatever state
            // it had.
            if (conError.Count > 0)
            {
                var detalleEnvio = new EstadoProceso();
                foreach (var item in conError)
                {
                    // Each failed row contributes two details: the Obj of its latest status log
                    // entry and its raw response, both wrapped in exceptions so they display as
                    // error details.
                    LogItem ultimaRespuesta = LoggerHelper.GetLastLogItem(item.StatusLog);
                    detalleEnvio.AddInconsistencia("", Labels.NOMINA_ErrorEnviandoNomina, null, new Exception(ultimaRespuesta.Obj.ToString()));
                    detalleEnvio.AddInconsistencia("", Labels.GENERAL_InformacionAdicional, null, new Exception(item.Response));
                }
                // The period notification becomes a disabled error with the send-error
                // description, the collected details and an API command that re-triggers the
                // worker with the period.
                await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddApiCommand(LocalNotificationFuncs.AddInconsistences(LocalNotificationFuncs.ChangeDescriptionTo(LocalNotificationFuncs.DisableWorker(LocalNotificationFuncs.ChangeToError(LocalNotificationFuncs.Get(Notification.WorkerEnviarNominaIndividual, periodoReporte, dpCx))), Errors.NOMINA_ErrorEnviandoNomina.Descripcion), detalleEnvio),
                    NCOperations.TriggerWorker, new ApiGenericModel(dpCx.GetCredentials()).Add(ApiParm.WrkNomina_PeriodoReporte, periodoReporte)));
            }
        }

        /// <summary>
        /// Sends one payroll document and classifies the response. It returns the document id on
        /// success, for a substitution note, for a failure without an error id, or after no
        /// response or an unhandled error code. It returns "99" for an internal test rejection,
        /// "71" or "103" once the document was renumbered and its XML regenerated, and null when
        /// that renumbering could not finish. Only the no-response and unhandled-error paths reach
        /// the tail that stores the queue row.
        /// </summary>
        private static async Task<string> EnviarNominaIndividual(DapperContext context, Ambiente ambiente, FACENominaInfo info, TipoNotaAjusteNomina tipoNota)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // The queue row starts with the document id, the payroll's report period and the
                // requested note type. Later branches fill the sent flag, dates, log and response,
                // and may replace TipoNota.
                EvvaRex_FACE_SendQueue docInfo = new EvvaRex_FACE_SendQueue
                {
                    StrIdDocumento = info.StrIdDocumento,
                    PeriodoReporte = info.Nomina.PeriodoReporteNominaElectronica,
                    TipoNota = (int)tipoNota
                };

                // Started before the send so that log entries can include elapsed time.
                var timer = new TimeCounter();
                timer.StartCounting();

                // Local helper for internal test rejections. It records a rejection inconsistency,
                // sets this document's notification to error using the caller's context and
                // returns "99" without storing the queue row.
                async Task<string> RechazarPruebasInternasAsync()
                {
                    docInfo.Enviado = false;
                    docInfo.FechaEnviado = DateTime.Now;
                    info.EstadoValidar.AddInconsistencia("", "99: RECHAZADO PRUEBAS INTERNAS EVVAREX", TipoInconsistencia.Rechazo);
                    await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddInconsistences(LocalNotificationFuncs.ChangeToError(LocalNotificationFuncs.SetContext(LocalNotificationFuncs.Get(Notification.WorkerEnviarNominaIndividual, docInfo.StrIdDocumento, context), context)), info.EstadoValidar));
                    return "99";
                }

                // Enviar el documento
                var notification = await LocalNotificationFuncs.SaveChangesAsync(SaveInconsistence(LocalNotificationFuncs.AddApiCommand(LocalNotificationFuncs.ChangeDescriptionTo(LocalNotificationFuncs.Create(Notification.WorkerEnviarNominaIndividual, docInfo.StrIdDocumento, dpCx),
                    Labels.NOMINA_EnviandoNominaDian + ": " + docInfo.StrIdDocumento), NCOperations.TriggerWorker, new ApiFilterModel(dpCx.GetCredentials())
                    .Add(ApiParm.WrkNomina_NumeroDeDocumento, docInfo.StrIdDocumento), null), new Exception("Enviando nomina: " + docInfo.StrIdDocumento)));

                // => Se convirtio en una Nota de ajuste a reemplazar el documento.
                if (tipoNota == TipoNotaAjusteNomina.Sustituir)
                {
                    // A substitution note only broadcasts a report update for the document, keyed
                    // by period, and returns its id. It reads no response, stores no queue row and
                    // leaves EstadoDIANNomina unchanged.
                    Messenger.Default.Send(new GenericMessage(MessageType.ActualizarReporteNomina, docInfo.StrIdDocumento, docInfo.StrIdDocumento.ToUpper()), info.Nomina.PeriodoReporteNominaElectronica);
                    return docInfo.StrIdDocumento;
                }

                // The response comes from NominaFuncs.SimularRespuestaDian for the document id.
                // Its Exitoso, HayError, ErrorId and Response fields drive every branch below.
                var resp = EvvaRex.BussinessObjects.Nomina.NominaFuncs.SimularRespuestaDian(docInfo.StrIdDocumento);

                // When the FACE_NM_PruebasInternasNomina parameter is true and the response
                // succeeded, a random draw rejects about one document in five: Next(0, 100) yields
                // 0 to 99, and the 20 values from 0 to 19 take the rejection path.
                if (Cache.GetParm<bool>("FACE_NM_PruebasInternasNomina", dpCx) != null && Cache.GetParm<bool>("FACE_NM_PruebasInternasNomina", dpCx) == true && resp.Exitoso)
                {
                    var rnd = new Random();
                    var random = rnd.Next(0, 100);

                    if (random < 20)
                        return await RechazarPruebasInternasAsync();
                }

                // The send date is set on the queue row for every remaining path.
                docInfo.FechaEnviado = DateTime.Now;

                // With no response, a replacement payroll gets TipoNota Eliminar, which the tail
                // uses to move it to the electronic payroll error records. The log gets an
                // unanswered entry with elapsed time, and the payroll state becomes Error.
                if (resp == null)
                {
                    if (info.Nomina.TipoNomina == TipoNomina.Reemplazo)
                        docInfo.TipoNota = (int)TipoNotaAjusteNomina.Eliminar;

                    docInfo.StatusLog = LoggerHelper.UpdateLog(
                        string.Format("Documento enviado a MerlinAPI sin responder ({0}:{1})",
                        docInfo.StrIdDocumento,
                        timer.GetExecutionTimeAsDateTime().ToString()
                        ),
                        false,
                        info.Nomina.PeriodoReporteNominaElectronica,
                        "Error desconocido",
                        docInfo.StrIdDocumento,
                        ""
                    );

                    info.Nomina.EstadoDIANNomina = EstadoDIANNomina.Error;
                }
                else
                {
                    // Success needs both Exitoso and no HayError; a response that is successful
                    // but flags an error goes to the error branches.
                    if (resp.Exitoso && !resp.HayError)
                    {
                        info.Nomina.EstadoDIANNomina = EstadoDIANNomina.Exitoso; // Unico destino exitoso

                        docInfo.StatusLog = LoggerHelper.UpdateLog(
                            string.Format("Documento enviado a MerlinAPI correctamente: {0}", docInfo.StrIdDocumento),
                            true,
                            info.Nomina.PeriodoReporteNominaElectronica,
                            "",
                            docInfo.StrIdDocumento,
                            timer.TotalExecutionTime.ToString()
                        );

                        docInfo.Enviado = true;
                        // The payroll's send date is converted with ToDateTimeColombia, while the
                        // queue row keeps plain DateTime.Now.
                        info.Nomina.FechaEnvioNominaElectronica = DateTime.Now.ToDateTimeColombia();

                        Log.Warning("Documento requerido por facturacion: " + info.Nomina.NumeroDeDocumento + ": " + docInfo.StrIdDocumento);

                        // Marks the document as sent using period, document number and id. The
                        // notification is then described as accepted, and this path returns
                        // without storing the queue row.
                        await dpCx.MarcarNominaElectronicaEnviadaAsync(info.Nomina.PeriodoReporteNominaElectronica, info.Nomina.NumeroDeDocumento, docInfo.StrIdDocumento);

                        await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeDescriptionTo(LocalNotificationFuncs.Get(Notification.WorkerEnviarNominaIndividual, docInfo.StrIdDocumento, dpCx),
                            Labels.NOMINA_SolicitudEnviarNominaAceptada + ": " + docInfo.StrIdDocumento));

                        // The acceptance message carries the queue row's id and the info id in
                        // upper case, keyed by the period.
                        Messenger.Default.Send(new GenericMessage(MessageType.RevisarNominaAceptada, docInfo.StrIdDocumento, info.StrIdDocumento.ToUpper()), info.Nomina.PeriodoReporteNominaElectronica);
                        return docInfo.StrIdDocumento;
                    }
                    else
                    {
                        // A failure without an ErrorId logs a null-error entry, sets the Error
                        // state and gives info a new Guid as StrIdDocumento. The returned value is
                        // still the original id kept on docInfo.
                        if (resp.ErrorId == null)
                        {
                            docInfo.StatusLog = LoggerHelper.UpdateLog(
                            string.Format("Documento enviado a MerlinAPI con error(nulo) {0}:{1}", docInfo.StrIdDocumento, timer.GetExecutionTimeAsDateTime().ToString()),
                            false,
                            info.Nomina.PeriodoReporteNominaElectronica,
                            "",
                            docInfo.StrIdDocumento,
                            timer.TotalExecutionTime.ToString());

                            info.Nomina.EstadoDIANNomina = EstadoDIANNomina.Error;

                            info.StrIdDocumento = Guid.NewGuid().ToString();

                            return docInfo.StrIdDocumento;
                        }

                        switch (resp.ErrorId)
                        {
                            // Code 71 is logged as an already existing document, with a success
                            // flag in the status log.
                            case "71":
                                {
                                    var respuesta = resp.Response;
                                    Log.Warning("Documento enviado a MerlinAPI ya existente (C71): " + info.Nomina.StrIdDocumento + " =>> " + resp.Response);
                                    docInfo.StatusLog = LoggerHelper.UpdateLog(string.Format("Documento enviado a MerlinAPI ya existente: {0}={1}", info.Nomina.StrIdDocumento, respuesta), true,
                                        info.Nomina.PeriodoReporteNominaElectronica, "71 - Documento ya existente", docInfo.StrIdDocumento, timer.TotalExecutionTime.ToString());

                                    // The stored XML is read for its CUNE and NumeroCUNEAnterior
                                    // values, and the result is split on "::::" with empty pieces
                                    // dropped. Renumbering goes ahead only with exactly two
                                    // pieces; for example, text such as "A::::B" gives two.
                                    var docManager = new DocumentManager(info.Nomina.StrIdDocumento);
                                    Attachment adjunto = docManager.Get(FileType.Xml);
                                    // En Xpath el primer elemento es 1
                                    string[] parts = Utils.GetXmlContent(false, System.Text.Encoding.UTF8.GetString(adjunto.Data), "//CUNE", "//NumeroCUNEAnterior").Split(new[] { "::::" }, StringSplitOptions.RemoveEmptyEntries);

                                    // Verificar que el error sea de numerico de cune y/o secuencia anteriores 
                                    if (parts.Length == 2)
                                    {
                                        // TipoNota becomes Sustituir. The payroll document's
                                        // consecutive gets "-E" plus the adjustment type code
                                        // appended, so the old number stays distinct from the one
                                        // generated next.
                                        docInfo.TipoNota = (int)TipoNotaAjusteNomina.Sustituir;

                                        //marcailo como replace -> genera el 1, pone el consecutivo con sufijo, calcula otro sec, genera el 2 y marcalo como enviado a replace
                                        var docNom = await dpCx.SelectByStringIdAsync<Merlin_nm_DocumentoDeNomina>(info.Nomina.StrIdDocumento);
                                        docNom.ConsecutivoDoc += "-E" + info.Nomina.TipoNominaAjuste.ToCode("0", 1);

                                        // Existia en la dian, pendiente enviar el json de datos a anular vía merlinapi
                                        EvvaRex_FEBD febd = await dpCx.SelectByPropertyAsync<EvvaRex_FEBD>(new List<string>(), "IdDocumento", info.Nomina.StrIdDocumento);
                                        // parts[0] must parse as a 64-bit integer, or
                                        // Convert.ToInt64 throws into the caller. parts[1] is set
                                        // as the unique code, and both send flags are cleared on
                                        // the FEBD row.
                                        febd.SecuenciaNumerica = Convert.ToInt64(parts[0]);
                                        febd.SecuenciaPrefijo = "666";
                                        febd.CodigoUnicoFactElec = parts[1];
                                        febd.GuardarEnMerlinCore = false;
                                        febd.EnviadoDIAN = false;

                                        // The suffixed consecutive is saved and the FEBD row
                                        // deleted before a new sequence is requested for the
                                        // document.
                                        await dpCx.UpdateAsync(docNom);
                                        await dpCx.DeleteAsync(febd);

                                        // Generar nuevo sec
                                        var nvoSec = await EngineFuncs.GenerateSecuenciaAsync(info.Nomina.StrIdDocumento, true, false, dpCx);
                                        // On success, the new electronic consecutive replaces the
                                        // suffixed one, and the payroll billing data is inserted
                                        // if no FEBD row exists again, or updated otherwise. On
                                        // failure the case returns null, with the suffix and
                                        // deletion already saved.
                                        if (nvoSec.Exitoso)
                                        {
                                            docNom.ConsecutivoDoc = nvoSec.Resultado.ConsecDocElectronico;
                                            await dpCx.UpdateAsync(docNom);
                                            if (await dpCx.SelectByPropertyAsync<EvvaRex_FEBD>(new List<string>(), "IdDocumento", info.Nomina.StrIdDocumento) == null)
                                                await dpCx.InsertAsync(info.Nomina.DatosFacturacionElectronica);
                                            else
                                                await dpCx.UpdateAsync(info.Nomina.DatosFacturacionElectronica);

                                            // Volver a generar el xml con los datos nuevoss
                                            var fileGen = await NominaFuncs.GenerarXmlNominaAsync(info, dpCx);
                                            // Only regenerated XML with data is added to the
                                            // document's files and saved. After that, info gets a
                                            // new Guid, the notification notes the replacement, a
                                            // report update is broadcast, and "71" is returned.
                                            if (fileGen.Data != null)
                                            {
                                                docManager.Add(fileGen);
                                                docManager.Save();

                                                info.StrIdDocumento = Guid.NewGuid().ToString();

                                                await LocalNotificationFuncs.SaveChangesAsync(SaveInconsistence(LocalNotificationFuncs.ChangeDescriptionTo(LocalNotificationFuncs.Get(Notification.WorkerEnviarNominaIndividual, docInfo.StrIdDocumento, dpCx), Labels.NOMINA_Reemplazado + ": " + docInfo.StrIdDocumento), new Exception(Labels.NOMINA_Reemplazado)));
                                                Messenger.Default.Send(new GenericMessage(MessageType.ActualizarReporteNomina, docInfo.StrIdDocumento, docInfo.StrIdDocumento.ToUpper()), info.Nomina.PeriodoReporteNominaElectronica);

                                                return "71";

                                            }
                                        }
                                        return null;
                                    }
                                    // When the XML does not give exactly two pieces, nothing is
                                    // changed and null is returned.
                                    return null;
                                }
                            default:
                                {
                                    // Any other error id is logged with its response, the response
                                    // text is kept on the queue row (RevisarDocumentosConError
                                    // finds it when that text contains "error"), and the state
                                    // becomes Error.
                                    var respuesta = resp.Response;
                                    docInfo.StatusLog = LoggerHelper.UpdateLog(string.Format("Documento enviado a MerlinAPI con error {0}: {1}", resp.ErrorId, respuesta), false,
                                        info.Nomina.PeriodoReporteNominaElectronica, resp.ErrorId + " - No existente", docInfo.StrIdDocumento, timer.TotalExecutionTime.ToString());

                                    docInfo.Response = respuesta;
                                    info.Nomina.EstadoDIANNomina = EstadoDIANNomina.Error;

                                    switch (resp.ErrorId)
                                    {
                                        case "FAB59": // Debe indicar un tipo de ajuste
                                            {
                                                // FAB59 follows the same renumbering as code 71 but
                                                // reads no CUNE values. It also deletes the
                                                // electronic document record when present, and
                                                // resets the billing data note type to 0 before
                                                // saving.
                                                var docManager = new DocumentManager(info.Nomina.StrIdDocumento);
                                                docManager.Get(FileType.Xml);
                                                // Stays 0, so GenerateSecuenciaAsync below receives
                                                // false for that flag.
                                                int tipoNotaAjuste = 0;
                                                docInfo.TipoNota = (int)TipoNotaAjusteNomina.Sustituir;

                                                //marcailo como replace -> genera el 1, pone el consecutivo con sufijo, calcula otro sec, genera el 2 y marcalo como enviado a replace
                                                var docNom = await dpCx.SelectByStringIdAsync<Merlin_nm_DocumentoDeNomina>(info.Nomina.StrIdDocumento);
                                                docNom.ConsecutivoDoc += "-E" + info.Nomina.TipoNominaAjuste.ToCode("0", 1);

                                                // Existia pendiente de ser enviado a la dina antes.. eliminar registro de EvvaRex_FEBD
                                                EvvaRex_FEBD febd = await dpCx.SelectByPropertyAsync<EvvaRex_FEBD>(new List<string>(), "IdDocumento", info.Nomina.StrIdDocumento);
                                                Merlin_fe_DocumentoElectronico docElect = await dpCx.SelectByPropertyAsync<Merlin_fe_DocumentoElectronico>(new List<string>(), "IdDocumento", info.Nomina.StrIdDocumento);

                                                // Either lookup may return null, and each delete
                                                // runs only when its row was found.
                                                if (febd != null)
                                                    await dpCx.DeleteAsync(febd);
                                                if (docElect != null)
                                                    await dpCx.DeleteAsync(docElect);

                                                if (febd != null)
                                                {
                                                    febd.GuardarEnMerlinCore = false;
                                                    febd.EnviadoDIAN = false;
                                                }

                                                await dpCx.UpdateAsync(docNom);
                                                if (febd != null)
                                                    await dpCx.DeleteAsync(febd);

                                                // Generar nuevo sec
                                                var nvoSec = await EngineFuncs.GenerateSecuenciaAsync(info.Nomina.StrIdDocumento, true, tipoNotaAjuste > 0, dpCx);
                                                if (nvoSec.Exitoso)
                                                {
                                                    // The new consecutive is saved, and the billing data
                                                    // is inserted or updated depending on whether an
                                                    // FEBD row exists. Regenerated XML with data is then
                                                    // saved, info gets a new Guid, the replacement is
                                                    // notified and broadcast, and "103" is returned.
                                                    docNom.ConsecutivoDoc = nvoSec.Resultado.ConsecDocElectronico;
                                                    await dpCx.UpdateAsync(docNom);

                                                    // Marcar como bandera, el nuevo registro debe ser marca el tipo nota en 1...
                                                    info.Nomina.DatosFacturacionElectronica.TipoNota = 0;

                                                    if (await dpCx.SelectByPropertyAsync<EvvaRex_FEBD>(new List<string>(), "IdDocumento", info.Nomina.StrIdDocumento) == null)
                                                        await dpCx.InsertAsync(info.Nomina.DatosFacturacionElectronica);
                                                    else
                                                        await dpCx.UpdateAsync(info.Nomina.DatosFacturacionElectronica);

                                                    // Volver a generar el xml con los datos nuevoss
                                                    var fileGen = await NominaFuncs.GenerarXmlNominaAsync(info, dpCx);
                                                    if (fileGen.Data != null)
                                                    {
                                                        docManager.Add(fileGen);
                                                        docManager.Save();

                                                        info.StrIdDocumento = Guid.NewGuid().ToString();

                                                        await LocalNotificationFuncs.SaveChangesAsync(SaveInconsistence(LocalNotificationFuncs.ChangeDescriptionTo(LocalNotificationFuncs.Get(Notification.WorkerEnviarNominaIndividual,
                                                            docInfo.StrIdDocumento, dpCx), Labels.NOMINA_Reemplazado + ": " + docInfo.StrIdDocumento), new Exception(Labels.NOMINA_Reemplazado)));

                                                        Messenger.Default.Send(new GenericMessage(MessageType.ActualizarReporteNomina, docInfo.StrIdDocumento, docInfo.StrIdDocumento.ToUpper()), info.Nomina.PeriodoReporteNominaElectronica);

                                                        //Se indica que es el tipo nota DEVOLUCION = 103 por primera vez, falta sustituir el documento...
                                                        return "103";
                                                    }
                                                }
                                                // Reached when the sequence or the XML generation
                                                // fails; the deletions and the suffix stay saved.
                                                return null;
                                            }
                                        default:
                                            {
                                                // Any other error id replaces the status log with a
                                                // shorter entry that has no elapsed time, then falls
                                                // out of both switches to the common tail.
                                                docInfo.StatusLog = LoggerHelper.UpdateLog(string.Format("Documento enviado a MerlinAPI con error {0}",
                                                   docInfo.StrIdDocumento), false, info.Nomina.PeriodoReporteNominaElectronica, resp.ErrorId + " - No existente", docInfo.StrIdDocumento, "");
                                                break;
                                            }
                                    }
                                    break;
                                }
                        }
                    }
                }

                // Tail for the no-response and unhandled-error paths. An individual payroll in
                // Error is marked sent through the overload with a trailing 0, and a replacement
                // flagged Eliminar is moved with its state text by MovToErroresElectNom.
                if (info.Nomina.TipoNomina == TipoNomina.Individual && info.Nomina.EstadoDIANNomina == EstadoDIANNomina.Error)
                    await dpCx.MarcarNominaElectronicaEnviadaAsync(info.Nomina.PeriodoReporteNominaElectronica, info.Nomina.NumeroDeDocumento, docInfo.StrIdDocumento, 0);
                else if (info.Nomina.TipoNomina == TipoNomina.Reemplazo && docInfo.TipoNota == (int)TipoNotaAjusteNomina.Eliminar)
                    await dpCx.MovToErroresElectNom(info.Nomina.StrIdDocumento, docInfo.StrIdDocumento, info.Nomina.EstadoDIANNomina.ToString());
                // The queue row is stored here and the original document id is returned for both
                // tail paths.
                await dpCx.InsertIgnoreAsync(docInfo);
                return docInfo.StrIdDocumento;
            }
        }
    }
}
