/*
 * Generates the documents of an electronic-invoicing test set and records the result on the
 * test-set row. It creates invoices (standard or POS), then credit and debit notes that each point
 * at an earlier entry, and finally stores the number ranges and the document list. All generators
 * share the caller's Documentos list and estado validation state, adding one DocumentosGenerados
 * entry per saved document. The note generators read Documentos[i], so invoices must be generated
 * first, and ActualizarSetPruebas comes last because it aggregates the whole list. Progress and
 * inconsistencies are written to the NotificationInfo returned by ObtenerNotificacionSetPruebas.
 */
using Dapper;
using Newtonsoft.Json;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using QRCoder;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;


namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {

       
        #region Set de Pruebas ----> 10/10/2022
        /// <summary>
        /// Loads the test-set notification on a cloned context, sets its description to the
        /// "generating invoices" label, saves it and returns it so the generators can append
        /// progress to the same record.
        /// </summary>
        public static async Task<NotificationInfo> ObtenerNotificacionSetPruebas(DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var notif = await LocalNotificationFuncs.Get(Notification.FACE_NotificacionesSetPruebas, dpCx)
                    .ChangeDescriptionTo(Labels.FACE_GenerandoFactuasSetPruebas)
                    .SaveChangesAsync();
                return notif;
            }
        }

        #region Facturas de Venta Set de Pruebas
        public static async Task GenerarFacturasSetDePruebas(string prefijoSet, EvvaRex_FACE_SetPruebas setPruebas, List<DocumentosGenerados> Documentos, IValidable estado, NotificationInfo notification, DapperContext context)
        {
            // The document type found by the set's prefix supplies IntIdDocumento for the
            // configuration below.
            Merlin_TiposDocumentos tDocFE = (await TipoDocFuncs.GetTipoDocByPrefijoAsync(prefijoSet, context));

            #region Obtener Config
            // Built once and reused by every CreateDocument call in the loop, so all invoices
            // share the same third party, document type, modules and tag.
            var docDef = EngineFuncs.GetDocDefinitionFacturaVentaEstandar();
            { docDef.Config.ModoDummie = EngineDocumentMode.DocumentoReal; }
            { docDef.Config.ModoProcesamiento = ModoProcesamiento.Forzado; }
            { docDef.Config.IdTercero = (decimal)setPruebas.IdTercero; }
            { docDef.Config.Module = Modules.FACE_Facturacion; }
            { docDef.Config.Credentials = UserCredentials.Serialized; }
            { docDef.Config.FlagsModule = Modules.Venta; }
            { docDef.Config.IdTipoDocumento = tDocFE.IntIdDocumento; }
            { docDef.Config.Tags = new List<EvvaRexTags>() { Tags.FACETipoOperacionFactura.Estandar }; }
            #endregion

            using (var dpCx = context.CloneOrDefault())
            {
                #region ViewModel
                var vm = new EvvaRexViewModelBase();
                #endregion
                var docs = new List<EngineDocument>();

                #region Guardar en Base de datos
                // Runs QFacturasTotales times; with zero, no invoice is created but the final
                // notification update still happens.
                for (var i = 0; i < setPruebas.QFacturasTotales; i++)
                {

                    // Appends one dot per iteration as visible progress, so three invoices add
                    // "..." to the description, each saved at once.
                    await notification.AddToDescription(".")
                        .SaveChangesAsync();

                    // Each invoice gets its own connection from CloneCx rather than sharing dpCx
                    // directly.
                    var doc = await EngineFuncs.CreateDocument(docDef.Config, dpCx.CloneCx());
                    // Header validation results are merged into the shared estado before anything
                    // is added to the document.
                    estado.EstadoValidar.JoinSimple(await doc.Config.Behavior.ValidateEnc(doc.Header, doc));

                    // The check reads the accumulated state, so any error other than
                    // DOCUMENTO_Confirmando ends the loop before an item is added, including one
                    // joined earlier.
                    if (estado.EstadoValidar.HasErrorsExcept(Errors.DOCUMENTO_Confirmando)) break;
                    // Each invoice carries exactly one unit of the set's item, priced at 1000 by
                    // the next call, so a line is 1 × 1000.
                    var det = await EngineFuncs.AddItem(doc, (decimal)setPruebas.IdItem!, 1m);
                    await EngineFuncs.ModificarValorUnitario(doc, det, 1000m);
                    docs.Add(doc);


                    // Validity is checked before saving here, so an invalid invoice is not saved
                    // and not added to Documentos. Its state is merged and generation stops.
                    if (!doc.IsValid)
                    {

                        estado.EstadoValidar.JoinSimple(doc.GetEstado());
                        break;
                    }

                    await EngineFuncs.SaveProgramaticDocument(doc, false);

                    // These entries are what the note generators index and what
                    // ActualizarSetPruebas aggregates by Module and NumDoc.
                    Documentos.Add(new DocumentosGenerados
                    {
                        IdDocumento = doc.Header.StrIdDocumento,
                        Module = docDef.Config.Module,
                        NumDoc = doc.Header.NumDocumentonumero
                    });

                    // DOCUMENTO_Confirmando is dropped before merging so it does not count as an
                    // inconsistency in estado.
                    EstadoProceso errors = doc.Errors;
                    errors.RemoveError(Errors.DOCUMENTO_Confirmando);
                    estado.EstadoValidar.JoinSimple(errors);

                }
                estado.EstadoValidar.JoinSimple(estado);
                // Reports the accumulated inconsistencies and then appends the "invoices
                // generated" label on a new line.
                await notification.AddInconsistences(estado)
                                  .AddNewLineToDescription(Labels.FACE_FactuasSetPruebasGeneradas)
                                  .SaveChangesAsync();

                #endregion
            }
        }
        #endregion Facturas de Venta Set de Pruebas
        #region Facturas de Venta POS Set de Pruebas
        /// <summary>
        /// Same flow as the standard invoice generator, but for POS invoices. idTipoTrans is
        /// written into each header as IntIdConceptoTransaccional, and totals and the cash check
        /// run before saving.
        /// </summary>
        public static async Task GenerarFacturasPOSSetDePruebas(string prefijoSet, int idTipoTrans, EvvaRex_FACE_SetPruebas setPruebas, List<DocumentosGenerados> Documentos, IValidable estado, NotificationInfo notification, DapperContext context)
        {
            Merlin_TiposDocumentos tDocEPOS = (await TipoDocFuncs.GetTipoDocByPrefijoAsync(prefijoSet, context));

            #region Obtener Config
            var docDef = EngineFuncs.GetDocDefinitionFacturaPOS();
            { docDef.Config.ModoDummie = EngineDocumentMode.DocumentoReal; }
            { docDef.Config.ModoProcesamiento = ModoProcesamiento.Forzado; }
            { docDef.Config.IdTercero = (decimal)setPruebas.IdTercero; }
            { docDef.Config.Module = Modules.FACE_Facturacion; }
            { docDef.Config.Credentials = UserCredentials.Serialized; }
            { docDef.Config.FlagsModule = Modules.Venta; }
            { docDef.Config.IdTipoDocumento = tDocEPOS.IntIdDocumento; }
            { docDef.Config.Tags = new List<EvvaRexTags>() { Tags.FACETipoOperacionFactura.Estandar }; }
            #endregion

            using (var dpCx = context.Clone())
            {
                #region ViewModel
                var vm = new EvvaRexViewModelBase();
                #endregion
                var docs = new List<EngineDocument>();

                #region Guardar en Base de datos
                for (var i = 0; i < setPruebas.QFacturasTotales; i++)
                {

                    await notification.AddToDescription(".")
                        .SaveChangesAsync();

                    // Uses dpCx.Clone for each document, where the standard generator uses
                    // CloneCx.
                    var doc = await EngineFuncs.CreateDocument(docDef.Config, dpCx.Clone());
                    estado.EstadoValidar.JoinSimple(await doc.Config.Behavior.ValidateEnc(doc.Header, doc));
                    // Set after ValidateEnc, so the header validation above runs before this value
                    // is present.
                    await doc.SetHeaderValue("IntIdConceptoTransaccional", idTipoTrans);

                    if (estado.EstadoValidar.HasErrorsExcept(Errors.DOCUMENTO_Confirmando)) break;
                    var det = await EngineFuncs.AddItem(doc, (decimal)setPruebas.IdItem!, 1m);
                    await EngineFuncs.ModificarValorUnitario(doc, det, 1000m);
                    // Totals are computed before the cash validation so that check sees the final
                    // document value.
                    await doc.TotalizarDocumentoInteractivo();
                    await EngineFuncs.ValidarValorGeneralCaja(doc, true);
                    await EngineFuncs.SaveProgramaticDocument(doc, false);

                    // Checked only after SaveProgramaticDocument, so an invoice found invalid here
                    // has already gone through the save call. It is not recorded in Documentos.
                    if (!doc.IsValid)
                    {

                        estado.EstadoValidar.JoinSimple(doc.GetEstado());
                        break;
                    }

                    docs.Add(doc);

                    Documentos.Add(new DocumentosGenerados
                    {
                        IdDocumento = doc.Header.StrIdDocumento,
                        Module = docDef.Config.Module,
                        NumDoc = doc.Header.NumDocumentonumero
                    });

                    EstadoProceso errors = doc.Errors;
                    errors.RemoveError(Errors.DOCUMENTO_Confirmando);
                    estado.EstadoValidar.JoinSimple(errors);

                }
                estado.EstadoValidar.JoinSimple(estado);
                await notification.AddInconsistences(estado)
                                  .AddNewLineToDescription(Labels.FACE_FactuasSetPruebasGeneradas)
                                  .SaveChangesAsync();

                #endregion
            }
        }
        #endregion Facturas de Venta POS Set de Pruebas

        #region Notas de Credito Set de Pruebas
        /// <summary>
        /// Creates QNotasCrTotales credit notes, each for one unit at 100 and each crossing the
        /// Documentos entry at the same index.
        /// </summary>
        public static async Task GenerarNotaCreditoSetDePruebas(EvvaRex_FACE_SetPruebas setPruebas, List<DocumentosGenerados> Documentos, IValidable estado, NotificationInfo notification, DapperContext context)
        {
            #region Obtener Config
            using (var dpCx = context.Clone())
            {


                #region ViewModel
                var vm = new EvvaRexViewModelBase();
                #endregion

                // Starts a new description line for this phase; no per-note dot is added, unlike
                // the invoice loops.
                await notification.AddNewLineToDescription(Labels.FACE_GenerandoNotasCreditoSetPruebas)
                                  .SaveChangesAsync();

                for (var i = 0; i < setPruebas.QNotasCrTotales; i++)
                {

                    // A fresh definition is built on every iteration because the cross-reference
                    // fields differ per note.
                    var docDef = EngineFuncs.GetDocDefinitionNotaCreditoVentas();
                    {
                        // Removes VerificarValorNotaCredito from the Reg concept's detail
                        // validations of this definition only.
                        docDef.Config.Behavior.DetBehavior.Concept(IConceptTypes.Reg).RemoveValidation(EngineFuncs.VerificarValorNotaCredito);
                    }
                    { docDef.Config.ModoDummie = EngineDocumentMode.DocumentoReal; }
                    { docDef.Config.ModoProcesamiento = ModoProcesamiento.Forzado; }
                    { docDef.Config.IdTercero = (decimal)setPruebas.IdTercero; }
                    { docDef.Config.Module = Modules.FACE_NotasCredito; }
                    { docDef.Config.IdDocumentoCruce = Documentos[i].IdDocumento; }
                    { docDef.Config.DocumentoBaseNota = Documentos[i].IdDocumento; }
                    { docDef.Config.Credentials = UserCredentials.Serialized; }
                    { docDef.Config.FlagsModule = Modules.CarteraCliente; }
                    { docDef.Config.Tags = new List<EvvaRexTags>() { Tags.FACE_TipoOperacionNotaCredito.NotaCreditoQueReferenciaUnaFacturaElectronica, Tags.FACEConceptonotascredito.Otros }; }
                    var doc = await EngineFuncs.CreateDocument(docDef.Config, dpCx.Clone());
                    // One unit at unit value 100 per note.
                    var det = await EngineFuncs.AddItem(doc, (decimal)setPruebas.IdItem!, 1m);
                    await EngineFuncs.ModificarValorUnitario(doc, det, 100m);
                    await EngineFuncs.SaveProgramaticDocument(doc, false);
                    // DOCUMENTO_NotasDevolucionesYaConfirmadas is removed from both header and
                    // document, and DOCUMENTO_Confirmando from the document, ahead of the IsValid
                    // check.
                    doc.Header.RemoveError(Errors.DOCUMENTO_NotasDevolucionesYaConfirmadas);
                    doc.RemoveError(Errors.DOCUMENTO_NotasDevolucionesYaConfirmadas);
                    doc.RemoveError(Errors.DOCUMENTO_Confirmando);
                    if (!doc.IsValid)
                    {

                        // A failing note merges its state and stops the remaining notes, while the
                        // notes already saved stay in Documentos.
                        estado.EstadoValidar.JoinSimple(doc.GetEstado());
                        break;
                    }

                    Documentos.Add(new DocumentosGenerados
                    {
                        IdDocumento = doc.Header.StrIdDocumento,
                        Module = docDef.Config.Module,
                        NumDoc = doc.Header.NumDocumentonumero
                    });

                    // Successful notes contribute the result of EstadoDocumento rather than
                    // doc.Errors, as the invoice loops use.
                    estado.EstadoValidar.JoinSimple(EngineFuncs.EstadoDocumento(doc));
                }
                await notification.AddInconsistences(estado)
                                  .AddNewLineToDescription(Labels.FACE_NotasCreditoSetPruebasGeneradas)
                                  .SaveChangesAsync();
            }
            #endregion
        }
        #endregion Notas de Credito Set de Pruebas
        #region Notas de Debito Set de Pruebas
        /// <summary>
        /// Creates QNotasDbTotales debit notes following the same per-note flow as credit notes,
        /// under FACE_NotasDebito with CarteraProveedor flags and debit-note tags.
        /// </summary>
        public static async Task GenerarNotaDebitoSetDePruebas(EvvaRex_FACE_SetPruebas setPruebas, List<DocumentosGenerados> Documentos, IValidable estado, NotificationInfo notification, DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                #region ViewModel
                var vm = new EvvaRexViewModelBase();

                #endregion

                #region Obtener Config
                // The validation removal and error clearing done for credit notes are not applied
                // here, so any error left after saving reaches the IsValid check.
                await notification.AddNewLineToDescription(Labels.FACE_GenerandoNotasDebitoSetPruebas)
                                  .SaveChangesAsync();

                for (var i = 0; i < setPruebas.QNotasDbTotales; i++)
                {

                    var docDef = EngineFuncs.GetDocDefinitionNotaDebitoVentas();
                    { docDef.Config.ModoDummie = EngineDocumentMode.DocumentoReal; }
                    { docDef.Config.ModoProcesamiento = ModoProcesamiento.Forzado; }
                    { docDef.Config.IdTercero = (decimal)setPruebas.IdTercero; }
                    { docDef.Config.Module = Modules.FACE_NotasDebito; }
                    { docDef.Config.IdDocumentoCruce = Documentos[i].IdDocumento; }
                    { docDef.Config.DocumentoBaseNota = Documentos[i].IdDocumento; }
                    { docDef.Config.Credentials = UserCredentials.Serialized; }
                    { docDef.Config.FlagsModule = Modules.CarteraProveedor; }
                    { docDef.Config.Tags = new List<EvvaRexTags>() { Tags.FACE_TipoOperacionNotaDebito.NotaDebitoQueReferenciaUnaFacturaElectronica, Tags.FACEConceptonotadebito.Otro }; }


                    var doc = await EngineFuncs.CreateDocument(docDef.Config, dpCx.Clone());
                    var det = await EngineFuncs.AddItem(doc, (decimal)setPruebas.IdItem!, 1m);
                    // Same one-unit line at unit value 100 as the credit notes.
                    await EngineFuncs.ModificarValorUnitario(doc, det, 100m);
                    await EngineFuncs.SaveProgramaticDocument(doc, false);

                    if (!doc.IsValid)
                    {

                        estado.EstadoValidar.JoinSimple(doc.GetEstado());
                        break;
                    }

                    Documentos.Add(new DocumentosGenerados
                    {
                        IdDocumento = doc.Header.StrIdDocumento,
                        Module = docDef.Config.Module,
                        NumDoc = doc.Header.NumDocumentonumero
                    });

                    // Merges each saved note's state, the same way the credit-note loop does.
                    estado.EstadoValidar.JoinSimple(EngineFuncs.EstadoDocumento(doc));
                }

                // Reports inconsistencies gathered in estado across all phases so far, then
                // appends the "debit notes generated" label.
                await notification.AddInconsistences(estado)
                                  .AddNewLineToDescription(Labels.FACE_NotasDebitoSetPruebasGeneradas)
                                  .SaveChangesAsync();

                #endregion
            }
        }
        #endregion Notas de Debito Set de Pruebas

        /// <summary>
        /// Writes the outcome of generation back to the test set: number ranges per document kind,
        /// a reset status and the serialized list. It then pushes every generated document against
        /// the set's Id.
        /// </summary>
        public static async Task ActualizarSetPruebas(EvvaRex_FACE_SetPruebas setPruebas, List<DocumentosGenerados> Documentos, DapperContext context)
        {
            // Each range is the Min and Max of NumDoc over the entries of one module; invoices
            // 101, 102, 103 give 101 and 103.
            setPruebas.NumInicialFactura = Documentos.Where(x => x.Module == Modules.FACE_Facturacion).Min(m => m.NumDoc);
            setPruebas.NumFinalFactura = Documentos.Where(x => x.Module == Modules.FACE_Facturacion).Max(m => m.NumDoc);
            setPruebas.NumInicialNotaCr = Documentos.Where(x => x.Module == Modules.FACE_NotasCredito).Min(m => m.NumDoc);
            setPruebas.NumFinalNotaCr = Documentos.Where(x => x.Module == Modules.FACE_NotasCredito).Max(m => m.NumDoc);
            setPruebas.NumInicialNotaDb = Documentos.Where(x => x.Module == Modules.FACE_NotasDebito).Min(m => m.NumDoc);
            setPruebas.NumFinalNotaDb = Documentos.Where(x => x.Module == Modules.FACE_NotasDebito).Max(m => m.NumDoc);
            // The status goes back to SinEstado after each generation.
            setPruebas.Status = (int)FaceTestSetState.SinEstado;
            // The list is serialized to JSON with reference loops ignored, and the text is passed
            // through ZipToBase64String before it is stored.
            setPruebas.ListaDocumentos = JsonConvert.SerializeObject(Documentos, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }).ZipToBase64String();
            using (var dpCx = context.Clone())
            {
                // Only the eight listed columns are updated, so other fields of setPruebas in
                // memory are not written.
                await dpCx.UpdateAsync(setPruebas, setPruebas.GetMemberNames(
                    m => new
                    {
                        m.NumInicialFactura,
                        m.NumFinalFactura,
                        m.NumInicialNotaCr,
                        m.NumFinalNotaCr,
                        m.NumInicialNotaDb,
                        m.NumFinalNotaDb,
                        m.Status,
                        m.ListaDocumentos
                    })
                );

            }
            // Runs after the update, on the original context, and pushes each document in list
            // order with the set's Id.
            foreach (var item in Documentos)
            {

                await item.IdDocumento.Push(setPruebas.Id, context);
            }
        }
        #endregion Set de Pruebas ----> 10/10/2022


    }
}
