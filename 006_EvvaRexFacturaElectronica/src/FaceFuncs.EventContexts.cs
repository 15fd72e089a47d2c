/*
 * Private context classes that carry shared state through the DIAN event flow, the per-document
 * event records, the purchase notification's command states and the test-set builder.
 * SendEventQueueContext holds the queue entry, process state, notification and send context. Its
 * ProcesarEnvioAsync either hands off to a SendEventGenerationContext, which points back at it, to
 * regenerate the event, or only queries DIAN for its status. EventoPorDocumentoState uses
 * EventoPorDocumentoContext to find the acknowledgement module, enabling it first if needed, and
 * then creates the event row inside a transaction. CommandStatesContext copies four command states
 * onto a notification and closes the notification when a rejection or a full confirmation is
 * reached. SetPruebasBuilder picks a prefix by set type, then either resends a stored compressed
 * document list or generates the documents step by step before recording their numbering ranges
 * and pushing each one.
 */
using Newtonsoft.Json;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.FacturaElectronica.DianFaceService;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// The caller sets every field, since there is no constructor. ConsultarEstadoEventoAsync
        /// and PermiteContinuarAsync read queueInfo without a null check. ObtenerInfoColaAsync,
        /// ActualizarNotificacionAsync and InicializarNotificacionAsync all need sendContext and
        /// its parameters.
        /// </summary>
        private sealed class SendEventQueueContext
        {
            /// <summary>
            /// The send-queue row of the event document. Its EstadoValidar collects the
            /// inconsistencies that PermiteContinuarAsync inspects and that
            /// ConsultarEstadoEventoAsync records.
            /// </summary>
            public EvvaRex_FACE_SendQueue queueInfo;
            /// <summary>
            /// Process state handed to GetDocumentInfo and to signing. ActualizarNotificacionAsync
            /// copies its inconsistencies into the notification.
            /// </summary>
            public EstadoProceso estadoCliente;
            public NotificationInfo notification;
            public TimeCounter timer;
            public EventoFacturaElectronica eventType;
            /// <summary>
            /// Read only by ActualizarNotificacionAsync. A null value counts as a failure, since it
            /// never equals "00".
            /// </summary>
            public string statusCode;
            public SendEventContext sendContext;

            /// <summary>
            /// When the entry is approved and already marked sent, neither branch runs and the
            /// empty instance is returned.
            /// </summary>
            internal async Task<EvvaRex_FACE_SendQueue> ProcesarEnvioAsync(bool forzarConsultar = false)
            {
                // The back-reference lets GenerarFirmarYEmpaquetarAsync read queueInfo,
                // estadoCliente, notification and sendContext from this object.
                var generation = new SendEventGenerationContext();
                generation.queueContext = this;
                generation.tmpDocInfo = new EvvaRex_FACE_SendQueue();

                // Unless a status query is forced, a missing or unapproved queue entry means the
                // event document has not been accepted yet, so it is generated, signed and packed
                // again. When the entry is approved but not yet marked sent, only its status is
                // queried.
                if (!forzarConsultar && (queueInfo == null || !queueInfo.Aprobado))
                {
                    await generation.GenerarFirmarYEmpaquetarAsync();
                }
                else if (!queueInfo.Enviado)
                {
                    await ConsultarEstadoEventoAsync();
                }
                // When only the status is queried, tmpDocInfo is still the empty instance created
                // above, not the queue entry that was queried.
                return generation.tmpDocInfo;
            }

            internal async Task ConsultarEstadoEventoAsync()
            {
                // The client is built from the queue entry's validation state plus the context and
                // environment in the send parameters, and the using block disposes it after the
                // status call.
                using (WcfDianCustomerServicesClient cl = await GetWcfClient(queueInfo.EstadoValidar, sendContext.parameters.context, sendContext.parameters.ambiente))
                {
                    try
                    {
                        // Status is requested by the UUID stored on the queue entry, so the event
                        // must have been generated and stored before a status query makes sense.
                        var response = await cl.GetStatusEventAsync(queueInfo.UUID);
                        // The response is handed on with the queue entry, its validation state,
                        // the shared timer and the notification.
                        await ProcesarDianResponse(queueInfo, queueInfo.EstadoValidar, sendContext.dpCx, timer, response, notification, true);
                    }
                    catch (Exception getStatusEventEx)
                    {
                        // A failure of the status call or of processing its response is recorded
                        // on the queue entry instead of propagating. A failure while creating the
                        // client happens outside this try and reaches the caller.
                        queueInfo.EstadoValidar.AddInconsistencia("", $"FaceFuncs.GetStatus({queueInfo.StrIdDocumento})", getStatusEventEx);
                    }
                }
            }

            /// <summary>
            /// Returns true when there are no inconsistencies. Example: two inconsistencies, one of
            /// them "already sent", give false, because the count must be exactly 1.
            /// </summary>
            internal async Task<bool> PermiteContinuarAsync()
            {
                var permite = false;
                if (queueInfo.EstadoValidar.TieneInconsistencias)
                {
                    if (queueInfo.EstadoValidar.TieneInconsistencias
                        && queueInfo.EstadoValidar.HasError(Errors.FACE_DocumentoYaEnviadoDian)
                        && queueInfo.EstadoValidar.CantidadInconsistencias == 1)
                    {
                        // The only inconsistency allowed through is "document already sent"; in
                        // that case it is cleared from the notification so the flow can go on to
                        // query status instead of failing.
                        permite = true;
                        // Only the notification's inconsistencies are removed here;
                        // queueInfo.EstadoValidar still holds its entry.
                        await LocalNotificationFuncs.SaveChangesAsync(notification.RemoveInconsistences());
                    }
                }
                else
                {
                    permite = true;
                }
                return permite;
            }

            /// <summary>
            /// Works like bill preparation: a document with no queue row is pushed once and read
            /// again. The result of the second read is returned as it is, null included.
            /// </summary>
            internal async Task<EvvaRex_FACE_SendQueue> ObtenerInfoColaAsync()
            {
                var tmpqueueInfo = await GetDocumentInfo(sendContext.dpCx, estadoCliente, sendContext.parameters.infoEvento.StrIdDocumento);
                if (tmpqueueInfo == null)
                {
                    await EngineFuncs.Push(sendContext.parameters.infoEvento.StrIdDocumento, null, sendContext.dpCx);
                    tmpqueueInfo = await GetDocumentInfo(sendContext.dpCx, estadoCliente, sendContext.parameters.infoEvento.StrIdDocumento);
                }
                return tmpqueueInfo;
            }

            internal async Task ActualizarNotificacionAsync()
            {
                // The inconsistencies are copied before the status is chosen, so an error
                // notification carries the reasons for it.
                notification.AddInconsistences(estadoCliente);

                // For the POS support document acknowledgement, a success ends the notification
                // and marks it for deletion, and the purchase state is not reprocessed. Every
                // other event keeps the notification open and updates the purchase state.
                if (eventType != EventoFacturaElectronica.EventoApro_AcusRecib_DocSopPOS)
                {
                    // "00" is the only status code treated as success.
                    if (statusCode != "00")
                    {
                        notification.ChangeToError(Labels.FACE_ErrorEnviadoDocumentoElectronico);
                    }
                    else
                    {
                        notification.ChangeToStarted(Labels.FACE_DocumentoElectronicEnviado);
                    }
                    await LocalNotificationFuncs.SaveChangesAsync(notification);
                    // The purchase state is reprocessed by the base document id after the
                    // notification is saved, whether the status code was a success or not.
                    await ProcesarEstadoCompraAsync(sendContext.parameters.infoEvento.StrIdDocumentoBase, sendContext.dpCx);
                }
                else
                {
                    if (statusCode == "00")
                    {
                        notification.ChangeToEndedAndMarkToDelete(Labels.FACE_DocumentoElectronicEnviado);
                    }
                    else
                    {
                        notification.ChangeToError(Labels.FACE_ErrorEnviadoDocumentoElectronico);
                    }
                    await LocalNotificationFuncs.SaveChangesAsync(notification);
                }
            }

            internal async Task<NotificationInfo> InicializarNotificacionAsync()
            {
                // The POS acknowledgement event uses the send-event notification, and every other
                // event uses the validate-sent-document notification. Both are keyed by the base
                // document, cleared of old inconsistencies, given a placeholder description and
                // saved.
                if (eventType == EventoFacturaElectronica.EventoApro_AcusRecib_DocSopPOS)
                {
                    return await LocalNotificationFuncs.SaveChangesAsync(
                        LocalNotificationFuncs.ChangeDescriptionTo(
                            LocalNotificationFuncs.RemoveInconsistences(
                                LocalNotificationFuncs.Get(Notification.FaceEnviarEventoADian, sendContext.parameters.infoEvento.StrIdDocumentoBase, sendContext.dpCx)), "...."));
                }
                return await LocalNotificationFuncs.SaveChangesAsync(
                    LocalNotificationFuncs.ChangeDescriptionTo(
                        LocalNotificationFuncs.RemoveInconsistences(
                            LocalNotificationFuncs.Get(Notification.FaceValidarDocumentoEnviadoADian, sendContext.parameters.infoEvento.StrIdDocumentoBase, sendContext.dpCx)), "...."));
            }
        }

        /// <summary>
        /// tmpDocInfo receives the queue row read after packing and is what ProcesarEnvioAsync
        /// returns.
        /// </summary>
        private sealed class SendEventGenerationContext
        {
            public EvvaRex_FACE_SendQueue tmpDocInfo;
            public SendEventQueueContext queueContext;

            internal async Task GenerarFirmarYEmpaquetarAsync()
            {
                var sendContext = queueContext.sendContext;

                // The event document is built for the event's own id in the chosen environment.
                // InfoEvento is set in the initializer, before Generar runs.
                FACE_Doc_Evento doc = new FACE_Doc_Evento(sendContext.parameters.infoEvento.StrIdDocumento, sendContext.parameters.ambiente, null, sendContext.dpCx) { InfoEvento = sendContext.parameters.infoEvento };
                // The event document must be generated before it is signed and packed.
                await doc.Generar();

                // queueContext.queueInfo can be null here, since ProcesarEnvioAsync takes this
                // path when no queue entry exists.
                await SignAndPackDocAsync(queueContext.queueInfo, doc, queueContext.estadoCliente, sendContext.dpCx, queueContext.notification);

                // The push happens after signing so the queue entry read back below reflects the
                // packed document.
                await EngineFuncs.Push(sendContext.parameters.infoEvento.StrIdDocumento, null, sendContext.dpCx);

                tmpDocInfo = await GetDocumentInfo(sendContext.dpCx, queueContext.estadoCliente, sendContext.parameters.infoEvento.StrIdDocumento);
                // The event document's own validation results are added to the notification after
                // the queue row is read, and the notification is saved.
                await LocalNotificationFuncs.SaveChangesAsync(queueContext.notification.AddInconsistences((IValidable)doc));
            }
        }

        /// <summary>
        /// Plain input for the event-per-document flow. context is the caller's context, used for
        /// pushing and for enabling the module, while database work goes through
        /// EventoPorDocumentoContext.dpCx.
        /// </summary>
        private sealed class EventoPorDocumentoParameters
        {
            public string idDoc;
            public EventoFacturaElectronica evento;
            public DapperContext context;
            public IValidable vld;
            public CapturarEtiquetaInfo etiquetaInfo;
        }

        private sealed class EventoPorDocumentoContext
        {
            /// <summary>
            /// Cache key under which the module parameters for this transaction are looked up.
            /// </summary>
            private const int TransaccionRadianAcuseRecibo = 57;

            public DapperContext dpCx;
            public EventoPorDocumentoParameters parameters;

            internal async Task<Merlin_ParametrosEmpresa_x_Modulo> ObtenerModuloRadianAsync()
            {
                var moduloAppResponse = await Cache.GetAsync<Merlin_ParametrosEmpresa_x_Modulo>(TransaccionRadianAcuseRecibo, dpCx, false);

                // Enabling is attempted when nothing is cached or the cached entry has no document
                // id. The re-read is returned even if it is still incomplete; CrearEventoAsync
                // then fails inside its try and rolls back.
                if (moduloAppResponse == null || moduloAppResponse.IntIdDocumento == null)
                {
                    await HabilitarRadianAsync(parameters.context);
                    moduloAppResponse = await Cache.GetAsync<Merlin_ParametrosEmpresa_x_Modulo>(TransaccionRadianAcuseRecibo, dpCx, true);
                }
                return moduloAppResponse;
            }
        }

        /// <summary>
        /// existe is the event row. Null means no row exists yet; CrearEventoAsync fills it in and
        /// ActualizarFechaEventoAsync reads it.
        /// </summary>
        private sealed class EventoPorDocumentoState
        {
            public EvvaRex_FACE_EventosPorDocumento existe;
            public EventoPorDocumentoContext eventoContext;

            internal async Task<EvvaRex_FACE_EventosPorDocumento> CrearEventoAsync()
            {
                // A document number is reserved only when no event row exists yet.
                if (existe == null)
                {
                    var moduloAppResponse = await eventoContext.ObtenerModuloRadianAsync();
                    // Reserving the next document number and inserting the event share one
                    // transaction, so a failure leaves neither the number nor the row behind.
                    eventoContext.dpCx.BeginTransaction();
                    try
                    {
                        var newDoc = await EngineFuncs.GetNextDocumentIdAsync(moduloAppResponse.IntIdDocumento.Value, eventoContext.dpCx);
                        // The event date comes from the server clock. StrIdDocumentoBase points
                        // the event at the document it refers to.
                        existe = new EvvaRex_FACE_EventosPorDocumento()
                        {
                            StrIdDocumento = newDoc.StrIdDocumento,
                            IdEvento = (int)eventoContext.parameters.evento,
                            FechaEvento = await SrvFuncs.NowOnServerAsync(eventoContext.dpCx),
                            StrIdDocumentoBase = eventoContext.parameters.idDoc
                        };
                        await eventoContext.dpCx.InsertAsync<EvvaRex_FACE_EventosPorDocumento>(existe);
                        eventoContext.dpCx.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Resetting to null skips the push block below, so a failed creation
                        // returns null with the error recorded in the caller's validation state.
                        existe = null;
                        eventoContext.parameters.vld.EstadoValidar.AddInconsistencia("", "", null, ex);
                        eventoContext.dpCx.Rollback();
                    }
                }

                // This runs for an existing event too, so a repeated call re-pushes it and saves
                // the tag info again.
                if (existe != null)
                {
                    await EngineFuncs.Push(existe.StrIdDocumento, null, eventoContext.parameters.context);

                    if (eventoContext.parameters.etiquetaInfo != null)
                    {
                        await TagExtensions.SaveInfoCaptura(existe, eventoContext.parameters.etiquetaInfo, eventoContext.dpCx);
                    }
                }
                return existe;
            }

            /// <summary>
            /// Refreshes the event date only while the event sits in the queue unapproved. With no
            /// queue row, or an approved one, the stored date stays as it is.
            /// </summary>
            internal async Task ActualizarFechaEventoAsync()
            {
                if (existe == null)
                {
                    return;
                }

                var estaEnCola = await eventoContext.dpCx.Select<EvvaRex_FACE_SendQueue>()
                    .Where(x => x.StrIdDocumento == existe.StrIdDocumento)
                    .FirstOrDefaultAsync();
                if (estaEnCola != null && !estaEnCola.Aprobado)
                {
                    existe.FechaEvento = await SrvFuncs.NowOnServerAsync(eventoContext.dpCx);
                    await eventoContext.dpCx.UpdateAsync<EvvaRex_FACE_EventosPorDocumento>(existe);
                }
            }
        }

        /// <summary>
        /// Holds the four command states and the purchase notification they are written to.
        /// </summary>
        private sealed class CommandStatesContext
        {
            public CommandState acuseState;
            public CommandState recibState;
            public CommandState aceptState;
            public CommandState rechaState;
            public NotificationInfo notification;

            /// <summary>
            /// Returns to the starting point, where acknowledgement is the only enabled command.
            /// </summary>
            internal void ReiniciarEstados()
            {
                acuseState = CommandState.Enabled;
                recibState = CommandState.Disabled;
                aceptState = CommandState.Disabled;
                rechaState = CommandState.Disabled;
            }

            internal async Task GuardarEstadosAsync()
            {
                notification
                    .ChangeCommandState(NCOperations.AcuseRecibo, acuseState)
                    .ChangeCommandState(NCOperations.ReciboBienServicio, recibState)
                    .ChangeCommandState(NCOperations.Aceptacion, aceptState)
                    .ChangeCommandState(NCOperations.Rechazo, rechaState);

                // A rejection closes the notification with a manual-close command. Confirmation
                // needs acknowledgement, receipt and acceptance all executed, and then the
                // notification is marked for deletion. When both apply, the second change comes
                // after the first.
                if (rechaState == CommandState.Executed)
                {
                    notification.ChangeToEnded(Labels.COMPRAS_DocRechazado).AddManualCloseCommand();
                }
                if (aceptState == CommandState.Executed && recibState == CommandState.Executed && acuseState == CommandState.Executed)
                {
                    notification.ChangeToEndedAndMarkToDelete(Labels.COMPRAS_DocConfirmado);
                }
                // The notification is saved once, after the command states and any closing change
                // have all been applied.
                await LocalNotificationFuncs.SaveChangesAsync(notification);
            }
        }

        private sealed partial class SetPruebasBuilder
        {
            /// <summary>
            /// tipoSet picks the branch in EnviarSetDePruebas. prefijoSet and codigoAutorizacion
            /// are overwritten by the branch method, so values set beforehand do not survive.
            /// </summary>
            public Enums.TipoSetPruebas tipoSet;
            public string prefijoSet;
            public string codigoAutorizacion;
            public EvvaRex_FACE_SetPruebas setPruebas;
            /// <summary>
            /// The generated documents that the later steps read. prepareTransmisionTest stores
            /// them compressed, and the resend branch restores them from there.
            /// </summary>
            public List<DocumentosGenerados> Documentos;
            /// <summary>
            /// Its IsValid result decides whether each later generation and send step runs.
            /// </summary>
            public IValidable estado;
            public NotificationInfo notification;
            public DapperContext context;
            /// <summary>
            /// Read only by POS invoice generation.
            /// </summary>
            public int idTipoTrans;

            internal async Task EnviarSetDePruebas()
            {
                // Any other set type falls through with nothing sent.
                switch (tipoSet)
                {
                    case Enums.TipoSetPruebas.FacturacionElectronica:
                        await EnviarSetDePruebasFacturacionElectronicaAsync();
                        break;
                    case Enums.TipoSetPruebas.DocumentoSoportePOS:
                        await EnviarSetDePruebasDocumentoSoporteElectronicoPOSAsync();
                        break;
                }
            }

            internal async Task EnviarSetDePruebasFacturacionElectronicaAsync()
            {
                // This prefix is handed to invoice generation for the electronic invoicing set.
                prefijoSet = "SETP";
                codigoAutorizacion = "18760000001";

                await EnviarSetDePruebasAsync();
            }

            internal async Task EnviarSetDePruebasDocumentoSoporteElectronicoPOSAsync()
            {
                // This prefix is handed to POS invoice generation.
                prefijoSet = "EPOS";
                codigoAutorizacion = "18760000001";

                await EnviarSetDePruebasDocumentoSoportePOSAsync();
            }

            internal async Task EnviarSetDePruebasAsync()
            {
                // A stored list means the documents were already generated. They are unzipped,
                // deserialized and sent again, without generating anything or running
                // prepareTransmisionTest.
                if (setPruebas.ListaDocumentos != null)
                {
                    Documentos = JsonConvert.DeserializeObject<List<DocumentosGenerados>>(Zipper.UnzipBase64String(setPruebas.ListaDocumentos));
                    await EnviarSetPruebasAsync();
                }
                else
                {
                    // Each generation step runs only while the state is still valid, so the first
                    // failure stops the rest. The error notification is then saved once.
                    await GenerarPruebasEnvio(Enums.TipoSetPruebas.FacturacionElectronica);
                    // A credit-note step follows the invoices only in the electronic invoicing
                    // set.
                    if (estado.IsValid) await GenerarPruebasEnvioNotaCredito();
                    if (estado.IsValid) await GenerarPruebasEnvioNotaDebito();
                    if (estado.IsValid) await prepareTransmisionTest();
                    if (estado.IsValid) await EnviarSetPruebasAsync();

                    if (!estado.IsValid)
                    {
                        // The error uses the description of the test-set send error, together with
                        // estado's inconsistencies in lite form.
                        await LocalNotificationFuncs.SaveChangesAsync(notification.ChangeToError(Errors.FACE_ErrorEnviandoSetDePruebas.Descripcion).AddInconsistencesLite(estado));
                    }
                }
            }

            internal async Task EnviarSetDePruebasDocumentoSoportePOSAsync()
            {
                if (setPruebas.ListaDocumentos != null)
                {
                    Documentos = JsonConvert.DeserializeObject<List<DocumentosGenerados>>(Zipper.UnzipBase64String(setPruebas.ListaDocumentos));
                    await EnviarSetPruebasAsync();
                }
                else
                {
                    await GenerarPruebasEnvio(Enums.TipoSetPruebas.DocumentoSoportePOS);
                    // The POS set has no credit-note step. Its error notification is saved only
                    // when the first generation fails, not when a later step fails.
                    if (estado.IsValid)
                    {
                        // POS invoices are generated here, after GenerarPruebasEnvio has created
                        // the document type.
                        await GenerarPruebasEnvioDocumentoSoportePOSFactura();
                        if (estado.IsValid) await GenerarPruebasEnvioNotaDebito();
                        if (estado.IsValid) await prepareTransmisionTest();
                        if (estado.IsValid) await EnviarSetPruebasAsync();
                    }
                    else
                    {
                        await LocalNotificationFuncs.SaveChangesAsync(notification.ChangeToError(Errors.FACE_ErrorEnviandoSetDePruebas.Descripcion).AddInconsistencesLite(estado));
                    }
                }
            }

            internal async Task prepareTransmisionTest()
            {
                // Documents are split by module into invoices, credit notes and debit notes, to
                // compute each numbering range.
                var facturas = Documentos.Where(x => x.Module == Modules.NotaEntregaDctoDetalle);
                var notasCr = Documentos.Where(x => x.Module == Modules.DevolucionDctoDetalle);
                var notasDb = Documentos.Where(x => x.Module == Modules.DebitosDctoDetalle);

                // Each numbering range is set only when that module has documents. Otherwise the
                // stored range keeps its previous value.
                if (facturas.Count() > 0)
                {
                    // Example: invoice numbers 990, 991 and 992 give a range from 990 to 992.
                    setPruebas.NumInicialFactura = (from m in Documentos.Where(x => x.Module == Modules.NotaEntregaDctoDetalle) select m.NumDoc).Min();
                    setPruebas.NumFinalFactura = (from m in Documentos.Where(x => x.Module == Modules.NotaEntregaDctoDetalle) select m.NumDoc).Max();
                }
                if (notasCr.Count() > 0)
                {
                    setPruebas.NumInicialNotaCr = (from m in Documentos.Where(x => x.Module == Modules.DevolucionDctoDetalle) select m.NumDoc).Min();
                    setPruebas.NumFinalNotaCr = (from m in Documentos.Where(x => x.Module == Modules.DevolucionDctoDetalle) select m.NumDoc).Max();
                }
                if (notasDb.Count() > 0)
                {
                    setPruebas.NumInicialNotaDb = (from m in Documentos.Where(x => x.Module == Modules.DebitosDctoDetalle) select m.NumDoc).Min();
                    setPruebas.NumFinalNotaDb = (from m in Documentos.Where(x => x.Module == Modules.DebitosDctoDetalle) select m.NumDoc).Max();
                }

                // Status is reset to 0 and the document list is saved compressed, so a later run
                // takes the resend branch.
                setPruebas.Status = 0;
                // Reference loops are ignored during serialization so the document objects can be
                // stored without failing on cyclic graphs.
                setPruebas.ListaDocumentos = Zipper.ZipToBase64String(JsonConvert.SerializeObject(Documentos, new JsonSerializerSettings() { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }));
                // Only the listed columns are updated, so other fields of the test set row keep
                // their stored values.
                await context.UpdateAsync(setPruebas, setPruebas.GetMemberNames(g => new
                {
                    g.NumInicialFactura,
                    g.NumFinalFactura,
                    g.NumInicialNotaCr,
                    g.NumFinalNotaCr,
                    g.NumInicialNotaDb,
                    g.NumFinalNotaDb,
                    g.Status,
                    g.ListaDocumentos
                }));

                // Each document is pushed tagged with the test set id only after the set row is
                // updated.
                foreach (var item in Documentos)
                {
                    // Documents are pushed one by one in list order. A failure stops the remaining
                    // pushes after the set row has already been saved.
                    await EngineFuncs.Push(item.IdDocumento, setPruebas.Id, context);
                }
            }

            /// <summary>
            /// Creates the document type, resolution and concepts the set needs; the electronic
            /// invoicing set then generates its invoices (the POS set generates them apart).
            /// </summary>
            internal async Task GenerarPruebasEnvio(Enums.TipoSetPruebas tipo)
            {
                // The document type is created for both set types. Invoice generation follows only
                // for the electronic invoicing set, and only while estado is still valid.
                await CrearTipoDocumentoAsync(tipo);
                if (tipo == Enums.TipoSetPruebas.FacturacionElectronica && estado.IsValid)
                    await GenerarFacturasSetDePruebas(prefijoSet, setPruebas, Documentos, estado, notification, context);
            }

            /// <summary>
            /// Each step receives the builder's own Documentos, estado and notification, the same
            /// objects the later steps read.
            /// </summary>
            internal Task GenerarPruebasEnvioNotaCredito() => GenerarNotaCreditoSetDePruebas(setPruebas, Documentos, estado, notification, context);

            internal Task GenerarPruebasEnvioNotaDebito() => GenerarNotaDebitoSetDePruebas(setPruebas, Documentos, estado, notification, context);

            /// <summary>
            /// Unlike the other steps, POS invoice generation also receives the prefix and
            /// idTipoTrans.
            /// </summary>
            internal Task GenerarPruebasEnvioDocumentoSoportePOSFactura() => GenerarFacturasPOSSetDePruebas(prefijoSet, idTipoTrans, setPruebas, Documentos, estado, notification, context);
        }
    }
}
