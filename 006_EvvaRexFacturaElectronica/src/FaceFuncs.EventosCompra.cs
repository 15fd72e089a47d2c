/*
 * Runs the electronic-invoicing send cycle and the events on received invoices for the partial
 * FaceFuncs class. For a billing cycle, PushDocuments queues the electronic-invoice documents that
 * have no send-queue row yet, then reloads the unsent ones into the container. SendDocuments hands
 * that list to the batch path or the one-by-one path. In the one-by-one path each document is
 * status-checked, built as UBL 2.1, signed and packed, sent, and its queue row updated. Events
 * such as acknowledgment, claim, receipt of goods and express or tacit acceptance are generated
 * and sent by SendEventUpdateStatusSync, and ProcesarEstadoCompraAsync turns approved events into
 * command states on a notification. Most methods clone the DapperContext for their own work, and
 * many failures are caught and recorded as inconsistencies in EstadoProceso objects rather than
 * rethrown.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.FacturaElectronica.DianFaceService;
using EvvaRex.FacturaElectronica.Enums;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Notifications;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using QRCoder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;
using DocumentResponseType = UblSharp.CommonAggregateComponents.DocumentResponseType;
using PaymentTermsType = UblSharp.CommonAggregateComponents.PaymentTermsType;
using ResponseType = UblSharp.CommonAggregateComponents.ResponseType;
using Evento = EvvaRex.Modelos.Shared.FACE.Evento;
#pragma warning disable CS0168, CS0219, CS0252, CS0472
namespace EvvaRex.FacturaElectronica {
    public static partial class FaceFuncs {
        /// <summary>
        /// Fills DocumentListToSend with the cycle's documents whose resolution is of the
        /// electronic-invoicing type and that have at least one send-queue row with Enviado = 0.
        /// The resolution type list is concatenated into the SQL text, while the cycle id is bound
        /// as a parameter.
        /// </summary>
        private static async Task GetDocumentsToSend(FaceDocumentsContainer container, DapperContext context) {
            // Holds the one qualifying resolution type as trimmed text; StringListToString is
            // given a quote character so the value can sit inside the SQL IN list.
            List<string> tiposResFace = new List<string> { ((int)TipoResolucionFacturacion.FacturacionElectronica).ToString().Trim() };
            string cmd = @"select StrIdDocumento as IdDocumento,IntIdModulo as Module,NumDocumentonumero as NumDoc
                    from Merlin_MovimientoDocumentosFacturacion_Enc
                    where IdCicloFacturaESP = @IdCicloFacturaESP
                        and IntIdResolucion in (select IntIdResolucion
                                                   from Merlin_TiposDocumentos_Resoluciones 
                                                   where TipoResolucion in (" + tiposResFace.StringListToString(true, "'") + @"))
                        and StrIdDocumento in (select distinct StrIdDocumento from EvvaRex_FACE_SendQueue where Enviado = 0) ";
            using(DapperContext dpCx = container.Context.CloneOrDefault()) {
                container.DocumentListToSend = (await dpCx.QueryAsync<DocumentosGenerados>(cmd, new { IdCicloFacturaESP = container.Ciclo })).ToList();
            }
        }
        /// <summary>
        /// Selects the cycle's electronic-invoice documents that have no send-queue row at all and
        /// pushes each one. It then calls GetDocumentsToSend so DocumentListToSend reflects the
        /// queue after the pushes. Because the filter is "not in" over every queue row, a document
        /// that is already queued is skipped here, whether or not it was sent.
        /// </summary>
        private static async Task PushDocuments(FaceDocumentsContainer container) {
            using(DapperContext dpCx = container.Context.CloneOrDefault()) {
                List<string> tiposResFace = new List<string> { ((int)TipoResolucionFacturacion.FacturacionElectronica).ToString().Trim() };
                string cmd = @"select StrIdDocumento as IdDocumento,IntIdModulo as Module,NumDocumentonumero as NumDoc
                    from Merlin_MovimientoDocumentosFacturacion_Enc
                    where IdCicloFacturaESP = @IdCicloFacturaESP
                        and IntIdResolucion in (select IntIdResolucion
                                                   from Merlin_TiposDocumentos_Resoluciones 
                                                   where TipoResolucion in (" + tiposResFace.StringListToString(true, "'") + @"))
                        and StrIdDocumento not in (select distinct StrIdDocumento from EvvaRex_FACE_SendQueue) ";
                container.DocumentListToPush = (await dpCx.QueryAsync<DocumentosGenerados>(cmd, new { IdCicloFacturaESP = container.Ciclo })).ToList();
                foreach(DocumentosGenerados doc in container.DocumentListToPush) {
                    // Pushes run one after another, each awaited, using the container's own
                    // context rather than the clone.
                    await EngineFuncs.Push(doc.IdDocumento, context: container.Context);
                }
                // Must come after the loop so documents queued by the pushes above can be picked
                // up as pending sends.
                await GetDocumentsToSend(container, container.Context);
            }
        }
        /// <summary>
        /// For each document in holder.DocumentList, reads its queue info, builds the UBL 2.1
        /// document and starts signing and packing it. ToSendList is reset and then filled in the
        /// same order as DocumentList. The signing tasks overlap with building the next document
        /// and with each other, and the method blocks until all of them finish.
        /// </summary>
        public static async Task SendBillAsync(FaceDocumentsContainer holder, FACEDocInfoComun infoComun) {
            List<IFaceDoc> faceDocs = new List<IFaceDoc>();
            List<string> xmlPaths = new List<string>();
            List<Task> firmados = new List<Task>();
            holder.ToSendList = new List<EvvaRex_FACE_SendQueue>();
            using(DapperContext dpCx = holder.Context.CloneOrDefault()) {
                dpCx.BeginTransaction();
                foreach(DocumentosGenerados doc in holder.DocumentList) {
                    EvvaRex_FACE_SendQueue docInfo = await GetDocumentInfoByState(dpCx, false, holder.EstadoValidar, doc.IdDocumento);
                    holder.ToSendList.Add(docInfo);
                    IFaceDoc tmpDoc = await BuildUbl21DocAsync(docInfo, infoComun, holder.EstadoValidar, holder.Context);
                    faceDocs.Add(tmpDoc);
                    // Records the XML file name and starts the sign-and-pack task without awaiting
                    // it. It passes a null context, so the signing does not use the transaction
                    // opened on dpCx.
                    void calcFirmaSincronico(EvvaRex_FACE_SendQueue infoFirma, IFaceDoc docFirma) {
                        xmlPaths.Add(infoFirma.NombreArchivoXML);
                        firmados.Add(SignAndPackDocAsync(infoFirma, docFirma, holder.EstadoValidar, null));
                    }
                    calcFirmaSincronico(docInfo, tmpDoc);
                }
                // Blocks the thread until every signing task ends; a failure in any of them
                // surfaces here as an AggregateException.
                Task.WaitAll(firmados.ToArray());
            }
        }
        /// <summary>
        /// Loads the cycle's common info once. When the FACE_EnvioFacturasEnLote parameter is true
        /// the batch path is used; otherwise documents go one by one.
        /// </summary>
        private static async Task SendDocuments(FaceDocumentsContainer container) {
            FACEDocInfoComun infoComun = await FACERepository.GetInfoComunCiclo(container.Ciclo, container.Context);
            if(await Cache.GetParmAsync<bool>("FACE_EnvioFacturasEnLote", container.Context))
                await SendDocumentsBatch(container, infoComun);
            else
                await SedDocumentsOneByOne(container, infoComun);
        }
        private static Task SendDocumentsBatch(FaceDocumentsContainer container, FACEDocInfoComun infoComun) {
            return Task.Run(async () => {
                await Cache.GetParmAsync<bool>("FACE_EnvioFacturasEnLote", container.Context);
            });
        }
        /// <summary>
        /// Sends each document of DocumentListToSend in sequence. An exception on one document is
        /// recorded as an inconsistency that names it, and the loop continues with the next.
        /// ListenerGuid is set first so the shared EstadoValidar is tied to the sender's guid.
        /// </summary>
        private static async Task SedDocumentsOneByOne(FaceDocumentsContainer container, FACEDocInfoComun infoComun) {
            TimeCounter timer = new TimeCounter();
            container.EstadoValidar.ListenerGuid = container.SenderGuid;
            List<Task> tareas = new List<Task>();
            foreach(DocumentosGenerados docId in container.DocumentListToSend) {
                try {
                    EvvaRex_FACE_SendQueue docInfo = await GetDocumentInfoByState(container.Context, false, container.EstadoValidar, docId.IdDocumento);
                    await SendBillSync(container, docInfo, infoComun);
                } catch(Exception ex) {
                    container.EstadoValidar.AddInconsistencia("", $"FaceFuncs.Ciclo.SedDocumentsOneByOne({docId})", ex);
                }
            }
            // Checks inconsistencies from any source, including ones present before this call, and
            // adds one summary error with the elapsed seconds measured by the timer.
            if(container.EstadoValidar.TieneInconsistencias)
                container.EstadoValidar.AddInconsistencia(container.EstadoValidar.TieneInconsistencias, "", Errores.FACE_ErrorEnDocumentoElectronico + " (" + timer.ElapsedTimeSeconds() + ")", TipoInconsistencia.Error);
        }
        /// <summary>
        /// Marks the document's notification as in process, then works with a per-document
        /// EstadoProceso so that TieneInconsistencias reflects only this document. Its contents are
        /// merged into container.EstadoValidar after each stage.
        /// </summary>
        private static async Task SendBillSync(FaceDocumentsContainer container, EvvaRex_FACE_SendQueue docInfo, FACEDocInfoComun infoComun) {
            await LocalNotificationFuncs.ChangeToInProcess(LocalNotificationFuncs.Get(Notification.FaceDocument, docInfo.StrIdDocumento, container.Context)).AddNewLineToDescription(Labels.FACE_EnviandoDocumento ?? "").SaveChangesAsync();
            EstadoProceso estadoEsteDocumento = new EstadoProceso { ListenerGuid = container.SenderGuid };
            using(DapperContext dpCx = container.Context.Clone()) {
                // Queries the current status first; the document is skipped only when it comes
                // back both approved and sent.
                await GetStatus(docInfo, dpCx, Ambiente.LanretixProd);
                if(!docInfo.Aprobado || !docInfo.Enviado) {
                    IFaceDoc doc = await BuildUbl21DocAsync(docInfo, infoComun, estadoEsteDocumento, dpCx);
                    // Generado is set once the build has run, even if the build reported
                    // inconsistencies.
                    docInfo.Generado = true;
                    container.EstadoValidar.JoinSimple(estadoEsteDocumento);
                    if(!estadoEsteDocumento.TieneInconsistencias) {
                        await SignAndPackDocAsync(docInfo, doc, estadoEsteDocumento, dpCx);
                        if(estadoEsteDocumento.TieneInconsistencias)
                            container.EstadoValidar.JoinSimple(estadoEsteDocumento);
                    }
                    // Sending happens only when neither the build nor the signing left
                    // inconsistencies on this document's state.
                    if(!estadoEsteDocumento.TieneInconsistencias) {
                        await SendBillSync(docInfo, estadoEsteDocumento, dpCx);
                        container.EstadoValidar.JoinSimple(estadoEsteDocumento);
                        // The queue row is written after the send, so it carries the state left by
                        // the send and its response handling.
                        await UpdateSendQueue(dpCx, docInfo);
                    }
                }
            }
        }
        /// <summary>
        /// The returned Task is constructed but not started; the caller must call Start(). The Task
        /// completes when the event has been sent, and any exception surfaces through it.
        /// </summary>
        public static Task GenerarEventoFacturaCompra(string idDocumento, EventoFacturaElectronica evento, CapturarEtiquetaInfo etiquetaInfo, DapperContext context) {
            // Narrows the capture info to the selected labels before passing it to GetEvento. It
            // then reads the billing environment from the clone and sends the event with that
            // environment.
            return new Task(() => Task.Run(async () => {
                CapturarEtiquetaInfo etiqueta = etiquetaInfo.GetEtiquetasSeleccionadas();
                IValidable vld = new Validable();
                using(DapperContext dpCx = context.Clone()) {
                    Ambiente ambiente = await GetAmbienteFacturacion(dpCx);
                    EvvaRex_FACE_EventosPorDocumento documentoEvento = await vld.GetEvento(idDocumento, evento, etiqueta, dpCx);
                    await SendEventUpdateStatusSync(documentoEvento, ambiente, dpCx);
                }
            }).GetAwaiter().GetResult());
        }
        /// <summary>
        /// Maps an event enum value to its Dian event descriptor. Any value without a case returns
        /// null, so callers must handle null.
        /// </summary>
        public static Evento GetInfoEvento(EventoFacturaElectronica evento) {
            switch(evento) {
            case EventoFacturaElectronica.AcuseRecibo:
                return Dian.AcuseRecibo;
            case EventoFacturaElectronica.Reclamo:
                return Dian.Reclamo;
            case EventoFacturaElectronica.RecepcionBienes:
                return Dian.RecepcionBienes;
            case EventoFacturaElectronica.AceptacionExpresa:
                return Dian.AceptacionExpresa;
            case EventoFacturaElectronica.AceptacionTacita:
                return Dian.AceptacionTacita;
            default:
                return null;
            }
        }
        /// <summary>
        /// Runs the pending RADIAN enablement only while FACE_RADIAN_HabilitacionCompleta is false;
        /// once that parameter is true the call does nothing. Both the clone and the caller's
        /// context are passed on.
        /// </summary>
        public static async Task HabilitarRadianAsync(DapperContext context) {
            using(DapperContext dpCx = context.Clone()) {
                if(!await Cache.GetParmAsync<bool>("FACE_RADIAN_HabilitacionCompleta", dpCx)) {
                    await HabilitarRadianPendienteAsync(dpCx, context);
                }
            }
        }
        /// <summary>
        /// Returns a note only for tacit acceptance, and null for every other event. The sworn
        /// statement includes the invoice id, the CUDE taken from FaceUUID, and the name and
        /// trimmed NIT of the first third party. It is converted with a length argument of 10000.
        /// An empty Terceros list makes First() throw InvalidOperationException.
        /// </summary>
        public static List<TextType> GetNotaAceptacionTacita(FACE_Doc_Evento doc) {
            if(doc.InfoEvento.IdEvento == (int)EventoFacturaElectronica.AceptacionTacita) {
                Merlin_Contratos adquirente = doc.DocInfo.Terceros.First();
                string nota = "Manifiesto bajo la gravedad de juramento que transcurridos 3 días hábiles contados desde la creación del Recibo de bienes y servicios relacionados en la factura "
                    + FaceFuncsGen.GetDocumentId(doc.DocInfo.EncabezadoDoc)
                    + " con CUDE " + doc.DocInfo.EncabezadoDoc.FaceUUID
                    + ", el adquirente " + adquirente.StrNombreUsuario
                    + " identificado con NIT " + doc.DocInfo.Terceros.First().StrNitUsuario.Trim()
                    + " no manifestó expresamente la aceptación o rechazo de la referida factura, ni reclamó en contra de su contenido.";
                return FACE_CalcsHelper.StringToTextType(nota, 10000);
            }
            return null;
        }
        /// <summary>
        /// Picks the response builder by event, with tacit acceptance getting its own, and then
        /// completes either result the same way. The single response is wrapped in a one-element
        /// list.
        /// </summary>
        public static async Task<List<DocumentResponseType>> GetDocumentResponse(FACE_Doc_Evento doc) {
            DocumentResponseType response;
            if(doc.InfoEvento.IdEvento == (int)EventoFacturaElectronica.AceptacionTacita)
                response = await GetDocumentResponseAceptacionTacita(doc);
            else
                response = await GetDocumentResponseEvento(doc);
            await CompletarDocumentResponse(doc, response);
            return new List<DocumentResponseType> { response };
        }
        /// <summary>
        /// Asks DIAN for the event status by the document's UUID and processes the reply against
        /// the document's notification, with the final flag set to true. Errors from the call or
        /// its processing are recorded on the info's own EstadoValidar. Creating the client is
        /// outside the try.
        /// </summary>
        public static async Task GetEventStatus(EvvaRex_FACE_SendQueue info, DapperContext context, Ambiente ambiente) {
            using(DapperContext dpCx = context.Clone()) {
                TimeCounter timer = new TimeCounter();
                DianResponse response = null;
                EstadoProceso estadoInfo = ((BaseModel)info).EstadoValidar;
                using(WcfDianCustomerServicesClient cl = await GetWcfClient(estadoInfo, context, ambiente)) {
                    try {
                        response = await cl.GetStatusEventAsync(info.UUID);
                        await ProcesarDianResponse(info, estadoInfo, dpCx, timer, response, LocalNotificationFuncs.Get(Notification.FaceDocument, info.StrIdDocumento, context), true);
                    } catch(Exception ex) {
                        estadoInfo.AddInconsistencia("", "FaceFuncs.GetStatus(" + info.StrIdDocumento + ")", ex);
                    }
                }
            }
        }
        /// <summary>
        /// Loads the notification and queue info, marks the event state, and generates the event
        /// document. The zip is sent only if generation returned true and both the XML and zip file
        /// names are set. Returns the status code from ProcesarDianResponse, or null when nothing
        /// was sent or the send threw.
        /// </summary>
        public static async Task<string> SendEventUpdateStatusSync(EvvaRex_FACE_EventosPorDocumento infoEvento, Ambiente ambiente, DapperContext context) {
            using(DapperContext dpCx = context.Clone()) {
                TimeCounter timer = new TimeCounter();
                EventoFacturaElectronica eventType = (EventoFacturaElectronica)infoEvento.IdEvento;
                NotificationInfo notification = await GetNotificacionEvento(infoEvento, eventType, dpCx);
                EstadoProceso estadoCliente = new EstadoProceso();
                string statusCode = null;
                EvvaRex_FACE_SendQueue queueInfo = await GetQueueInfoEvento(infoEvento, dpCx);
                // Updates the event state with false before generation starts.
                await ActualizarEstadoEvento(infoEvento, notification, estadoCliente, false, dpCx);
                if(await GenerarDocumentoEvento(infoEvento, queueInfo, eventType, estadoCliente, notification, ambiente, dpCx) && queueInfo.NombreArchivoXML != null && queueInfo.NombreArchivoZip != null) {
                    try {
                        await notification.ChangeDescriptionTo(Labels.FACE_EnviandoDocumento).ChangeToStarted().SaveChangesAsync();
                        // Uses the client for the ambiente that was passed, the same one used
                        // to generate the document.
                        using(WcfDianCustomerServicesClient cl = await GetWcfClient(estadoCliente, context, ambiente)) {
                            if(!estadoCliente.TieneInconsistencias) {
                                // The zip is read whole from the cloud drive root joined with the
                                // queue's zip file name, and its bytes form the request.
                                string ruta = Path.Combine(await GetCloudDrivePath(context), queueInfo.NombreArchivoZip);
                                DianResponse response = await cl.SendEventUpdateStatusAsync(File.ReadAllBytes(ruta));
                                statusCode = await ProcesarDianResponse(queueInfo, estadoCliente, context, timer, response, notification, false);
                            } else {
                                estadoCliente.JoinSimple(estadoCliente);
                            }
                        }
                    } catch(Exception ex) {
                        // Appends the exception to the queue's status log with the current local
                        // time, so the failure is kept on the row that GuardarResultadoEvento
                        // saves next.
                        queueInfo.StatusLog = LoggerHelper.WriteToLog(queueInfo.StatusLog, queueInfo.StrIdDocumento, DateTime.Now, ex);
                        estadoCliente.AddInconsistencia("", "FaceSoapHelper.SendEventUpdateStatusSync()", ex);
                    }
                    // Runs whether the send succeeded or threw, so the outcome and elapsed time
                    // are always stored once a document was generated.
                    await GuardarResultadoEvento(infoEvento, queueInfo, estadoCliente, notification, statusCode, timer, dpCx);
                }
                return statusCode;
            }
        }
        /// <summary>
        /// Derives enable, disable or done states for the acknowledgment, receipt, acceptance and
        /// claim commands from the approved events, and saves them on the notification. Only the
        /// first event of each type is used. The checks run in a fixed order, and later ones
        /// overwrite earlier ones. For example, with acknowledgment and receipt approved,
        /// acknowledgment and receipt are Done while acceptance and claim are Enable. An approved
        /// claim then sets everything to Done except acceptance, which becomes Disable.
        /// </summary>
        public static async Task ProcesarEstadoCompraAsync(string idDoc, DapperContext context) {
            using(DapperContext dpCx = context.Clone()) {
                NotificationInfo notification = LocalNotificationFuncs.Get(Notification.RadianEstadoCompra, idDoc, dpCx);
                List<EvvaRex_FACE_EventosPorDocumento> eventos = await EngineFuncs.GetEventosPorDocumentoAsync(idDoc, dpCx);
                EvvaRex_FACE_EventosPorDocumento acuse = eventos.Where(x => x.IdEvento == (int)EventoFacturaElectronica.AcuseRecibo).FirstOrDefault();
                EvvaRex_FACE_EventosPorDocumento recib = eventos.Where(x => x.IdEvento == (int)EventoFacturaElectronica.RecepcionBienes).FirstOrDefault();
                EvvaRex_FACE_EventosPorDocumento recha = eventos.Where(x => x.IdEvento == (int)EventoFacturaElectronica.Reclamo).FirstOrDefault();
                EvvaRex_FACE_EventosPorDocumento acept = eventos.Where(x => x.IdEvento == (int)EventoFacturaElectronica.AceptacionExpresa).FirstOrDefault();
                CommandState acuseState, recibState, aceptState, rechaState;
                void initEstados() {
                    acuseState = CommandState.Enable;
                    recibState = CommandState.Disable;
                    aceptState = CommandState.Disable;
                    rechaState = CommandState.Disable;
                }
                async Task guardarEstados() {
                    notification.Estados = new { Acuse = acuseState, Recib = recibState, Acept = aceptState, Recha = rechaState };
                    await LocalNotificationFuncs.SaveChangesAsync(notification);
                }
                initEstados();
                // A missing event, or one whose queue row is not approved, leaves the states from
                // the earlier steps unchanged.
                if(acuse != null && acuse.EvvaRex_FACE_SendQueue.Aprobado) {
                    acuseState = CommandState.Done;
                    recibState = CommandState.Enable;
                    rechaState = CommandState.Disable;
                }
                if(recib != null && recib.EvvaRex_FACE_SendQueue.Aprobado) {
                    recibState = CommandState.Done;
                    aceptState = CommandState.Enable;
                    rechaState = CommandState.Enable;
                }
                if(acept != null && acept.EvvaRex_FACE_SendQueue.Aprobado) {
                    aceptState = CommandState.Done;
                    rechaState = CommandState.Disable;
                }
                if(recha != null && recha.EvvaRex_FACE_SendQueue.Aprobado) {
                    acuseState = CommandState.Done;
                    recibState = CommandState.Done;
                    aceptState = CommandState.Disable;
                    rechaState = CommandState.Done;
                }
                await guardarEstados();
            }
        }
        /// <summary>
        /// Loads the test set for setId and saves its notification before working out the
        /// transaction type and prefix for the set type. Only electronic-invoice sets also take the
        /// authorization code from settings; credit and debit note sets leave it empty. Other set
        /// types keep 0 and empty strings. If no set is found, FirstOrDefault returns null and
        /// reading TipoSet throws NullReferenceException.
        /// </summary>
        public static async Task HabilitarFacturacionElectronicaAsync(string setId, DapperContext context) {
            int idTipoTrans = 0;
            string prefijoSet = string.Empty;
            string codigoAutorizacion = string.Empty;
            Validable estado = new Validable();
            List<DocumentosGenerados> Documentos = new List<DocumentosGenerados>();
            List<EvvaRex_FACE_SetPruebas> setPruebasList = await FACERepository.GetTestSets(context.Clone(), setId);
            EvvaRex_FACE_SetPruebas setPruebas = setPruebasList.FirstOrDefault();
            TipoSetPruebas tipoSet = (TipoSetPruebas)setPruebas.TipoSet;
            async Task<NotificationInfo> obtenerNotificacion() {
                return await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.Get(Notification.FaceSetPruebas, setId, context));
            }
            async Task procesarSet() {
                switch(tipoSet) {
                case TipoSetPruebas.FacturacionElectronica:
                    idTipoTrans = (int)Habilitar.Transacciones.Factura;
                    prefijoSet = HabilitarSettings.Prefijo;
                    codigoAutorizacion = FacturaElectronicaSettings.NumeroResolucion;
                    break;
                case TipoSetPruebas.NotaCredito:
                    idTipoTrans = (int)Habilitar.Transacciones.NotaCredito;
                    prefijoSet = HabilitarSettings.PrefijoNotaCredito;
                    break;
                case TipoSetPruebas.NotaDebito:
                    idTipoTrans = (int)Habilitar.Transacciones.NotaDebito;
                    prefijoSet = HabilitarSettings.PrefijoNotaDebito;
                    break;
                }
            }
            NotificationInfo notification = await obtenerNotificacion();
            await procesarSet();
        }
    }
}
