/*
 * Generates, confirms and prints POS sales documents: electronic invoices, transfers of a sale to
 * receivables, and remissions. Each works on a cloned Dapper context and its own transaction. The
 * two electronic flows resolve the document type with RevisarTipoDocElectrAsync, load the document
 * from cache and run validity-gated stages before Commit. After Commit they hand off to
 * PostprocesarDocumentoPosElectronicoAsync, which fills print data through GetPrintInfo and starts
 * a background send for electronic documents. Validation results return to the caller merged into
 * InfoUbicacion.EstadoValidar. Smaller helpers return the receivables summary, comanda print
 * components and cached POS query scripts.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Cartera;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Cartera;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Logging;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Tesoreria;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Serilog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using static EvvaRex.BussinessObjects.DataRepository.SrvFuncs;
using static EvvaRex.BussinessObjects.FInjection.DocumentosElectronicos;
using static EvvaRex.BussinessObjects.Notifications.LocalNotificationFuncs;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Resolves the electronic document type first; the rest runs only if the model then has no
        /// inconsistencies. It collects payment, confirms, stamps server dates, queues the
        /// notification, commits and post-processes. The returned info carries the merged
        /// validation state of the document and its header.
        /// </summary>
        private static async Task<InfoUbicacion> GenerarElectronica(DocModel model, DapperContext context)
        {
            var info = new InfoUbicacion();
            // dpCx holds the transaction; RevisarTipoDocElectrAsync is given the original context
            // and clones its own.
            using (var dpCx = Cx.Clone(context))
            {
                var chProfiler = Log.Logger.ChildStep("Inicia Revisión tipo de documento electrónico para POS");
                var idTipoDoc = await RevisarTipoDocElectrAsync(model, info, context);
                chProfiler.CompleteStep();

                // commited records whether Commit ran, so the catch rolls back only uncommitted
                // work. An exception from post-processing after Commit leaves the confirmed
                // document in place and is only recorded as an inconsistency.
                var commited = false;
                if (model.TieneInconsistencias == false)
                {
                    var doc = await Cache.GetDocFromCache(model.DocInfo.StrIdDocumento, dpCx);

                    // idTipoDoc.Value is read only inside the no-inconsistencies branch. The
                    // header is written only when the stored type differs: stored 5 and resolved 7
                    // sets it to 7; stored 7 skips the call.
                    if (doc.Header.IntIdDocumentoConfirmar != idTipoDoc.Value)
                    {
                        chProfiler = Log.Logger.ChildStep("EngineFuncs.SetHeaderValue");
                        await SetHeaderValue(doc, nameof(Merlin_MovimientoDocumentosFacturacion_Enc.IntIdDocumentoConfirmar), idTipoDoc.Value);
                        chProfiler.CompleteStep();
                    }

                    dpCx.BeginTransaction();
                    try
                    {
                        // Each stage runs only while doc.IsValid. If a stage marks the document
                        // invalid, the second check falls to the Rollback branch instead of
                        // committing.
                        if (doc.IsValid)
                        {
                            /// Recaudar... 
                            chProfiler = Log.Logger.ChildStep("Inicia Recaudo documento POS electrónico");
                            // Only payment lines with a positive amount are collected. Lines of 0
                            // and 50000 send just the 50000 line.
                            await RecaudarDocumentoPos(doc, model.MovimientoCaja.Where(x => x.NumValor > 0).ToList().ToObservableCollection(), dpCx);
                            chProfiler.CompleteStep();
                            /// ... recaudar finalizado

                            chProfiler = Log.Logger.ChildStep("Inicia ConfirmarDocumentoEnContextoExterno");
                            await ConfirmarDocumentoEnContextoExterno(doc, dpCx, true);
                            chProfiler.CompleteStep();
                        }

                        if (doc.IsValid)
                        {
                            chProfiler = Log.Logger.ChildStep("Inicia actualización fechas documento POS electrónico y commit");
                            // All three dates take the database server's current time. Only those
                            // three columns are written back.
                            var fecha = await dpCx.NowOnServerAsync();
                            doc.Header.DatFechaRecaudo = fecha;
                            doc.Header.DatFechaDocumento = fecha;
                            doc.Header.DatFechaVencimiento = fecha;
                            await dpCx.UpdateAsync(doc.Header, doc.Header.GetMemberNames(x => new { x.DatFechaRecaudo, x.DatFechaDocumento, x.DatFechaVencimiento }));
                            Log.Logger.TiempoTranscurrido("dpCx.UpdateAsync");

                            // The notification is queued inside the transaction, before Commit.
                            await NotificarEnviandoDian(doc, dpCx);
                            chProfiler.CompleteStep();

                            dpCx.Commit();
                            commited = true;

                            // Post-processing runs after Commit with no cash receipt, so only the
                            // invoice is printed.
                            await PostprocesarDocumentoPosElectronicoAsync(info, doc, null, dpCx);
                        }
                        else
                            dpCx.Rollback();
                    }
                    catch (Exception ex)
                    {
                        if (commited == false)
                            dpCx.Rollback();
                        doc.Header.EstadoValidar.AddInconsistencia(ex);
                    }

                    // Both document-level and header-level inconsistencies are merged, including
                    // those from the rollback and exception paths.
                    info.EstadoValidar.JoinSimple(doc);
                    info.EstadoValidar.JoinSimple(doc.Header);
                }
                return info;
            }
        }

        /// <summary>
        /// Runs after Commit. It decides whether the document is electronic and fills print data
        /// for the invoice, plus the cash receipt when docReciboCaja is not null. For electronic
        /// documents it also prepares the bill and starts a background send.
        /// </summary>
        private static async Task PostprocesarDocumentoPosElectronicoAsync(InfoUbicacion info, EngineDocument doc, EngineDocument docReciboCaja, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                var step = Log.Logger.ChildStep("PostprocesarDocumentoPosElectronicoAsync", ChildMode.Thread);

                // Enviar a la DIAN
                var isElectronic = await EsDocElectronicoAsync(doc.Header.StrIdDocumento, dpCx);
                // The second check runs only when the first one answers false. A document counts
                // as electronic if either check says so.
                if (isElectronic == false)
                    isElectronic = await EsNotaVentaFace(doc.Header.StrIdDocumento, dpCx);

                if (isElectronic)
                {
                    // Preparation is awaited before print data is gathered and before the
                    // background send is started.
                    await PrepareBillForSendAsync(doc.Header.StrIdDocumento, dpCx);
                    if (docReciboCaja == null)
                    {
                        // GetPrintInfo nests its profiling step under the invoice context's
                        // ProfilerId when that is set.
                        doc.Context.ProfilerId = step;
                        await GetPrintInfo(info, doc, null);
                    }
                    else
                    {
                        docReciboCaja.Context.ProfilerId = step;
                        /* El recibo de caja también debe ir como documento electrónico "Junto" con la factura */
                        await GetPrintInfo(info, doc, docReciboCaja);
                    }
                        
                    // This profiling step covers only starting the send task, not the send itself.
                    var child = Log.Logger.ChildStep(step, "Enviar a la DIAN en segundo plano.");

                    Task t;
                    // The task is started and never awaited, so a failure in sending is not seen
                    // here and the caller gets its print info without waiting for the tax
                    // authority. The send runs on its own cloned context, disposed when the send
                    // ends.
                    var sendCx = Cx.Clone(dpCx);
                    t = new Task(async () => {
                        using (sendCx)
                        {
                            try
                            {
                                await SendBillSyncFuncAsync(doc.Header.StrIdDocumento, sendCx);
                            }
                            catch (Exception ex)
                            {
                                Log.Logger.Error(ex, "Error enviando documento electrónico {IdDocumento}", doc.Header.StrIdDocumento);
                            }
                        }
                    });
                    t.Start();
                    child.CompleteStep();
                }
                else
                {
                    // Non-electronic documents get print data only; nothing is prepared or sent.
                    if (docReciboCaja == null)
                    {
                        await GetPrintInfo(info, doc, null);
                    } else
                    {
                        /* El recibo de caja también debe ir junto a la factura */
                        await GetPrintInfo(info, doc, docReciboCaja);
                    }
                }
            }
        }

        /// <summary>
        /// Moves a POS sale to receivables. A gate is checked first, then the document type is
        /// resolved. Inside one transaction the document is prepared for receivables, confirmed,
        /// registered as a document to collect and notified, then committed. After Commit the sale
        /// is applied to receivables and any partial payment is turned into a cash receipt, which
        /// is printed together with the invoice.
        /// </summary>
        private static async Task<InfoUbicacion> GenerarTrasladoPosElectronico(DocModel model, DapperContext context)
        {
            var info = new InfoUbicacion();

            using (var dpCx = Cx.Clone(context))
            {
                // When the gate declines, the empty info is returned before any document is loaded
                // or transaction opened.
                if (!await SeguirConTrasladoAsync(model, info, context))
                    return info;

                var idTipoDoc = await RevisarTipoDocElectrAsync(model, info, context);
                var commited = false;

                if (model.TieneInconsistencias == false)
                {
                    var doc = await Cache.GetDocFromCache(model.DocInfo.StrIdDocumento, dpCx);
                    if (doc.Header.IntIdDocumentoConfirmar != idTipoDoc.Value)
                        await SetHeaderValue(doc, nameof(Merlin_MovimientoDocumentosFacturacion_Enc.IntIdDocumentoConfirmar), idTipoDoc.Value);

                    dpCx.BeginTransaction();
                    try
                    {
                        if (doc.IsValid)
                        {
                            // The three validity checks form a chain: a failure in preparation
                            // skips confirmation and leads to Rollback.
                            await PrepareDocParaTrasladoaCxC(doc, model, dpCx);
                        }

                        if (doc.IsValid)
                        {
                            await ConfirmarDocumentoEnContextoExterno(doc, dpCx, true);
                        }

                        if (doc.IsValid)
                        {
                            // Registration uses the header's document id and contract id, inside
                            // the same transaction.
                            await DarDeAltaEnDocsXCobrar(doc.Header.StrIdDocumento, doc.Header.NumIdContrato, dpCx);

                            await NotificarEnviandoDian(doc, dpCx);
                            dpCx.Commit();
                            commited = true;

                            // Runs after Commit and outside the transaction, so failures here
                            // cannot undo the confirmed document; they are caught below and
                            // recorded without a Rollback.
                            await AplicarDocumentoEnCartera(doc, model);

                            // This is given the original context, not dpCx. It returns null when
                            // there is no positive payment or no collection happened, and then
                            // post-processing prints the invoice alone.
                            EngineDocument docrecibo = await AplicarAbonoParcialPorTraslado(doc, model, context);

                            await PostprocesarDocumentoPosElectronicoAsync(info, doc, docrecibo, dpCx);
                        }
                        else
                            dpCx.Rollback();
                    }
                    catch (Exception ex)
                    {
                        if (commited == false)
                            dpCx.Rollback();
                        doc.Header.EstadoValidar.AddInconsistencia(ex);
                    }

                    // Only the header's validation state is merged here.
                    info.EstadoValidar.JoinSimple(doc.Header);
                }
                return info;
            }
        }

        /// <summary>
        /// Loads the InvoicingDocumentReady notification for this document, strips its added
        /// options and changes its description. It then attaches a SendElectronicDocument API
        /// command carrying the document id and a null template, and saves. Each call in the chain
        /// receives the previous call's result, innermost first.
        /// </summary>
        private static async Task NotificarEnviandoDian(this EngineDocument doc, DapperContext dpCx)
        {
            var apiModel = new ApiGenericModel(dpCx.GetCredentials());
            apiModel.Add(ApiParm.IdDocumento, doc.Header.StrIdDocumento);
            // Casting null to string gives the argument a type, so Add can resolve which overload
            // to use.
            apiModel.Add(ApiParm.Plantilla, (string)null);
            await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddApiCommand(LocalNotificationFuncs.ChangeDescriptionTo(
                                    LocalNotificationFuncs.RemoveAddedOptions(
                                        LocalNotificationFuncs.Get(Notification.InvoicingDocumentReady, doc.Header.StrIdDocumento, dpCx)
                                    ), "Solicitando envío de documento electrónico."), NCOperations.SendElectronicDocument, apiModel), null);
        }

        /// <summary>
        /// Applies the same electronic check as post-processing. For an electronic document it
        /// prepares the bill and schedules the send in the background. A non-electronic document
        /// returns without doing anything.
        /// </summary>
        private static async Task EnviarDian(string idDoc, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var isElectronic = await EsDocElectronicoAsync(idDoc, dpCx);
                if (isElectronic == false)
                    isElectronic = await EsNotaVentaFace(idDoc, dpCx);
                if (isElectronic)
                {
                    await PrepareBillForSendAsync(idDoc, dpCx);
                    Task t;
                    // Started and never awaited: this method returns as soon as the document is
                    // prepared, and the send runs later on its own cloned context.
                    var sendCx = Cx.Clone(dpCx);
                    t = new Task(async () => { 
                        using (sendCx)
                        {
                            try
                            {
                                // The send begins at least 500 ms after the task starts. Errors
                                // are logged with the document id instead of being thrown.
                                await Task.Delay(500);
                                await SendBillSyncFuncAsync(idDoc, sendCx); 
                            }
                            catch (Exception ex)
                            {
                                Log.Logger.Error(ex, "Error enviando documento electrónico {IdDocumento}", idDoc);
                            }
                        }
                    });
                    t.Start();
                }
            }
        }

        /// <summary>
        /// Sends using the document's own id and context.
        /// </summary>
        private static async Task EnviarDian(EngineDocument doc)
        {
            await EnviarDian(doc.Header.StrIdDocumento, doc.Context);
        }

        /// <summary>
        /// Uses the model's IdTipoDocPosElectronico when present. Otherwise it picks the invoicing
        /// document type for the sede of this machine's station. A null result is flagged through
        /// HandleError with the unassigned-type error. The model's state is merged into info, and
        /// the possibly null id is returned.
        /// </summary>
        private static async Task<int?> RevisarTipoDocElectrAsync(DocModel model, InfoUbicacion info, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                int? tmpIdTipoDoc = model.IdTipoDocPosElectronico;
                if (tmpIdTipoDoc == null)
                {
                    // Station parameters are looked up in the cache by the context's machine name.
                    var estacionParms = await Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(context.MachineName, dpCx);
                    tmpIdTipoDoc = await DocumentTypeSelectorAsync(Modules.Facturacion, estacionParms.IdSede, dpCx);
                }
                // HandleError receives the condition, so the error is recorded only when no type
                // was found by either route.
                model.HandleError(tmpIdTipoDoc == null, Errors.FACTURACION_TipoDocFacturacionPOSElectronicoSinAsignar);

                info.EstadoValidar.JoinSimple(model);
                return tmpIdTipoDoc;
            }
        }

        /// <summary>
        /// Replaces both lists in info with fresh ones, then adds the invoice followed by the
        /// optional receipt. Each list ends with zero, one or two entries in that order.
        /// </summary>
        private static async Task GetPrintInfo(InfoUbicacion info, EngineDocument docInvoice, EngineDocument docReciboCaja)
        {
            var step = docInvoice?.Context.ProfilerId == null 
                ? Log.Logger.ChildStep("GetPrintInfo()", ChildMode.Thread)
                : Log.Logger.ChildStep(docInvoice?.Context.ProfilerId, "GetPrintInfo()", ChildMode.Thread).Id;

            info.InfoDocumentos = new List<Merlin_MovimientoDocumentosFacturacion_Enc>();
            info.InfoImpresion = new List<DocumentPrintingData>();

            // Skips a null document. Otherwise it gets the document to print through GetPrintIDoc
            // and appends its header data and its printing data, read with that document's own
            // context.
            async Task AgregarDatosImpresion(EngineDocument document)
            {
                if (document == null)
                    return;
                ///
                /// Mucho cuidado con hacer cambios en la estructura de los datos de impresión, toda la información aquí se cachea!!!
                /// Si se realizan cambios, hay que borrar la información del zip del control, para forzar una actualización esto no debería
                /// hacerse, al menos no en producción porque implica enviar data pesada, para pruebas controladas sí está bien.
                ///
                var docEnWork = GetPrintIDoc(document);
                info.InfoDocumentos.Add(await docEnWork.Header.GetDataAsync(docEnWork.Header));
                info.InfoImpresion.Add(await GetDocPrintingDataAsync(docEnWork.Header.StrIdDocumento, docEnWork.Context));
            }

            await AgregarDatosImpresion(docInvoice);

            /// Caso de documento electrónico y remisión
            var structure = Log.Logger.ChildStep(step, "GetData(docReciboCaja)", ChildMode.Thread);
            await AgregarDatosImpresion(docReciboCaja);
            structure.CompleteStep();
            step.CompleteStep();
        }

        /// <summary>
        /// A positive total is applied and awaited; any other total is started as an unawaited
        /// task. Payments of 30000 and 20000 sum to 50000 and are awaited. All-zero payments run in
        /// the background.
        /// </summary>
        private static async Task AplicarDocumentoEnCartera(EngineDocument doc, DocModel model)
        {
            /* Solo si el valor recaudado no es cero, es decir, recaudo de contado */
            if (model.MovimientoCaja.Sum(x => x.NumValor)> 0) {
                await CarteraFuncs.AplicarDocumentoEnCarteraAsync(doc.Header.StrIdDocumento, Modules.POS, doc.Context);
            } else
            {
                /* Acá no es necesario saber cuando se termina el proceso */
                Task t;
                t = new Task(async () => { 
                    await CarteraFuncs.AplicarDocumentoEnCarteraAsync(doc.Header.StrIdDocumento, Modules.POS, doc.Context); });
                t.Start();
            }
        }

        /// <summary>
        /// Usado en la generación CxC para traslado a Cartera.
        /// </summary>
        public static async Task<EngineDocument> AplicarAbonoParcialPorTraslado(EngineDocument doc, DocModel model, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var movCaja = new ObservableCollection<Merlin_MediosPago>(model.MovimientoCaja.Where(x => x.NumValor > 0).ToList());
                // With no positive payment lines nothing is collected, and null is returned.
                if (movCaja.Count > 0)
                {
                    var tmpTes = await GetTesoreriaByDocAsync(doc.Header.StrIdDocumento, dpCx);
                    if (tmpTes.CuentasXCobrar.Detalle.Count > 0)
                    {
                        var docObject = await GetDocumentAbonoParcialPOS(doc, movCaja);
                        tmpTes.Documento = docObject;
                        if (await RecaudarAbonoParcialAsync(tmpTes, dpCx, false, true, true)) // producción no en secuencial ==> generateBothOrNone
                        {
                            // The budget confirmation and the receipt confirmation run only after
                            // the collection succeeded.
                            await ConfirmandoPresupuestoAbonoDeudaInicial(doc.Header);
                            await ConfirmarDocumentoEnContextoExterno(docObject, dpCx, true);

                            /// Ronda 1 ==> doc, en RecaudarAbonoParcialAsync el abono parcial actualiza el valor pago y sus campos, actualizar
                            await dpCx.UpdateAsync(doc.Header, doc.Header.GetMemberNames(x => new { x.NumValorPago, x.NumValorPendiente, x.NumValorCambio }));
                            Log.Logger.TiempoTranscurrido("UpdateAsync docObject");
                            // The receipt header is written only when the treasury collection info
                            // has no inconsistencies. The receipt is returned either way once
                            // collection succeeded.
                            if (((EvvaRex.Modelos.Shared.Base.IValidable)tmpTes.RecaudoTesoreria.Informacion).NoTieneInconsistencias)
                            {
                                await (docObject.Header as IDataWriter).UpdateAsync(docObject.Header);
                            }

                            return docObject;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// In a single transaction, stamps the server time as the document and due date, writes the
        /// date columns, confirms the document, commits and then fills print data. An invalid
        /// cached document is rolled back. Exceptions are recorded on the model rather than the
        /// header.
        /// </summary>
        public static async Task<InfoUbicacion> GenerarRemisionDesdePos(DocModel model, DapperContext context)
        {
            InfoUbicacion info = new InfoUbicacion();
            using (DapperContext dpCx = Cx.Clone(context))
            {
                try
                {
                    dpCx.BeginTransaction();
                    var doc = await Cache.GetDocFromCache(model.DocInfo.StrIdDocumento, dpCx);
                    if (doc.IsValid)
                    {
                        // The server's time is used instead of the local clock.
                        DateTime fecha = await dpCx.NowOnServerAsync();
                        doc.Header.DatFechaDocumento = fecha;
                        doc.Header.DatFechaVencimiento = fecha;                        
                        await dpCx.UpdateAsync(doc.Header, doc.Header.GetMemberNames(x => new { x.DatFechaRecaudo, x.DatFechaDocumento, x.DatFechaVencimiento }));
                        await ConfirmarDocumentoEnContextoExterno(doc, dpCx, true);
                        dpCx.Commit();

                        await GetPrintInfo(info, doc, null);
                    }
                    else
                        dpCx.Rollback();
                }
                catch (Exception ex)
                {
                    model.EstadoValidar.AddInconsistencia(ex);
                    dpCx.Rollback();
                }
            }
            return info;
        }

        /// <summary>
        /// Returns the summarized receivables balance for the document's contract. An empty summary
        /// is returned when the POS third party id is null, the model or its DocInfo is null, or
        /// the contract equals the POS third party. For example, a sale to the generic POS customer
        /// gets an empty summary.
        /// </summary>
        public static async Task<SaldoCarteraResumido> ObtenerEstadoCarteraPosAsync(DocModel doc, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var terceroPos = await GetTerceroPosId(dpCx);
                if (terceroPos != null && doc != null && doc.DocInfo != null && doc.DocInfo.NumIdContrato != terceroPos.Value)
                    return await CarteraFuncs.GetResumenCarteraCxCByTercAsync(doc.DocInfo.NumIdContrato, doc.DocInfo.StrIdDocumento, dpCx);
                else
                    return new SaldoCarteraResumido();
            }
        }

        /// <summary>
        /// For Automatic options the comanda is built first. Then its printing data is loaded and
        /// split into printable components, and it is marked as printed before the components are
        /// returned.
        /// </summary>
        public static async Task<List<ComandaPrintInfo>> GetInfoImpresionComandaAsync(string idComanda, PrintVersionOptions opciones, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                if (opciones == PrintVersionOptions.Automatic)
                    await ConstruirComandaAsync(idComanda, PrintVersionOptions.Automatic, dpCx);

                IValidable vld = new Validable();

                ComandaPrintingData data = await GetComandaPrintingData(idComanda, dpCx);
                List<ComandaPrintInfo> comandaComponents = OPosFuncs.BuildComanda(data);

                // Marking happens after the components are built.
                await MarcarDocImpresoAsync(vld, idComanda, dpCx);
                return comandaComponents;
            }
        }

        /// <summary>
        /// Maps a script id to POS query text, cached under the view name passed to
        /// CtrlPetitionsForPosCache. Only Detalle uses the context. Any unlisted id returns an
        /// empty string.
        /// </summary>
        private static async Task<String> GetScript(IdScript idScript, DapperContext context)
        {
            switch (idScript)
            {
                case IdScript.Detalle: return await CtrlPetitionsForPosCache("ViewPagePOS", async () => await GetDetalleViewForPosAsync(context));
                case IdScript.Encabezado: return CtrlPetitionsForPosCache("ViewCabezalPOS", () => QueryEncabezadoDocumento());
                case IdScript.Impuestos: return CtrlPetitionsForPosCache("ViewImpuestoPOS", () => QueryImpuestosDocumento());
                case IdScript.MovimientoCaja: return CtrlPetitionsForPosCache("ViewMovimientoPOSCaja", () => QueryMediosPagoDocumento());
                case IdScript.Subtotales: return CtrlPetitionsForPosCache("ViewResumenValoresDetallePOS", () => QuerySubTotalesDocumento());
                case IdScript.NumeroDeCopias: return CtrlPetitionsForPosCache("DefViewNumeroDeCopias", () => QueryCopiasFactura());
                case IdScript.MaterialesProduccion: return CtrlPetitionsForPosCache("DefViewMaterialesProduccion", () => GetMaterialesProduccionViewForPos());
                case IdScript.Mensajes: return CtrlPetitionsForPosCache("DefViewMensajes", () => GetMensajesViewForPos());
                case IdScript.DetalleRemision: return CtrlPetitionsForPosCache("ViewPagePOSRemision", () => GetMaterialesProduccionViewForPos());
                case IdScript.ImpuestosRemision: return CtrlPetitionsForPosCache("ViewImpuestoPOSRemision", () => GetImpuestosViewForPosRemision());
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Looks up printing data by the document's id, using its own context.
        /// </summary>
        public static async Task<DocumentPrintingData> GetDocPrintingDataAsync(EngineDocument doc)
        {
            return await GetDocPrintingDataAsync(doc.Header.StrIdDocumento, doc.Context);
        }

    }
}
