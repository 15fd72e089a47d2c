/*
 * Builds and sends an electronic-invoicing test set. It loads the set by id and checks that the
 * licence is active and that the customer, item, unit of measure, currencies, company and their
 * geographic codes carry the required tags. Then, inside one database transaction, it creates
 * invoices, credit notes and debit notes, or reuses the document list already stored on the set.
 * It pushes each document to the engine, commits, and hands the document ids to the agent for
 * sending. BuiltTestSet fills the shared fields (SetDePruebas, Context, Connection, Transaction,
 * Documentos, EstadoValidar) that the private helpers read, so it must run first. Errors are
 * gathered in EstadoValidar rather than thrown.
 */
using Newtonsoft.Json;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Facturacion;
using EvvaRex.Common;
using EvvaRex.Helpers;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Tags;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Transaccional;
using Errors = EvvaRex.Recursos.Lenguaje.Errores;
namespace EvvaRex.FacturaElectronica
{

    public class FACE_SetTestsHelper
    {
        /// <summary>
        /// Replaced in the constructor; ValidateParms uses Creds.Crypt() as the cache key argument
        /// for the licence lookup.
        /// </summary>
        UserCredentials Creds { get; set; } = new UserCredentials();
        public FACE_SetTestsHelper(string creds)
        {
            Creds = Cx.GetCredentials(creds);
        }

        public EvvaRex_FACE_SetPruebas SetDePruebas { get; set; }
        private Merlin_Contratos Tercero { get; set; }
        public Merlin_ConceptosFacturacion Item { get; set; }
        private IDbTransaction? Transaction { get; set; }
        private IDbConnection Connection { get; set; }
        private DapperContext Context { get; set; }
        public EstadoProceso EstadoValidar { get; set; }

        /// <summary>
        /// Returns the accumulated EstadoValidar. If the set id matches nothing, or the set is both
        /// generated and sent, nothing is built and only the validation state comes back.
        /// </summary>
        public async Task<EstadoProceso> BuiltTestSet(EvvaRexEntities context, string idSet, FaceAgent agent)
        {
            EstadoValidar = new EstadoProceso();

            using var dpCx = ConnectionHelper.DapperContextFromEfFactory(context);

            // FirstOrDefault yields null when no set matches the id; the next line turns that null
            // into an inconsistency.
            SetDePruebas = (await FACERepository.GetTestSets(ConnectionHelper.DapperContextFromEfFactory(context), idSet)).FirstOrDefault();

            EstadoValidar.AddInconsistencia(SetDePruebas == null, "", Errors.FACE_IdSetDePruebasNoEsValido);

            // The short-circuit keeps SetDePruebas from being read when it is null. A set that was
            // generated but not sent still enters, and BuildDocuments then reuses its stored list.
            if (!EstadoValidar.TieneInconsistencias && (!SetDePruebas.Generado || !SetDePruebas.Enviado))
            {
                // The helpers use these fields instead of parameters, so they must be set before
                // ValidateParms and BuildDocuments run.
                Context = dpCx;
                Connection = dpCx.Cx;
                Connection.Open();
                using var transaction = Connection!.BeginTransaction();
                Transaction = transaction;
                try
                {
                    await ValidateParms();
                    // Validation problems stop generation and sending, but the method still
                    // returns normally with those inconsistencies.
                    if (!EstadoValidar.TieneInconsistencias)
                    {
                        await BuildDocuments(dpCx);
                        transaction.Commit();
                        // Sending starts only after the commit, and it receives the ids in the
                        // order they sit in Documentos.
                        EstadoValidar.JoinSimple(await agent.SendDocuments(Documentos.Select(s => s.IdDocumento).ToList(), Enums.ModoEnvio.Set, null, dpCx, idSet));
                    }
                }
                catch (Exception ex)
                {
                    // The exception is recorded as an inconsistency instead of being rethrown, and
                    // the open transaction is rolled back.
                    EstadoValidar.AddInconsistencia("", "", ex);
                    transaction.Rollback();
                }
              
            }
            return EstadoValidar;
        }

        /// <summary>
        /// Fills Documentos and pushes every entry to the engine under the set's id. It takes one
        /// of two paths: it restores a stored list, or it generates new documents and writes their
        /// summary back to the set.
        /// </summary>
        private async Task BuildDocuments(DapperContext context)
        {
            // A stored list means documents were already generated for this set. Unzipping and
            // deserializing it avoids creating them twice.
            if (SetDePruebas.ListaDocumentos != null)
                Documentos = JsonConvert.DeserializeObject<List<DocumentosGenerados>>(SetDePruebas.ListaDocumentos.UnzipBase64String());
            else
            {
                // Invoices must be generated first, because the note generators look up invoices
                // by position in Documentos.
                Documentos = new List<DocumentosGenerados>();
                await GenerarFacturas(context);
                await GenerarNotasCr(context);
                await GenerarNotasDb(context);

                // Min and Max on an empty sequence of decimals throw InvalidOperationException, so
                // each document kind needs at least one generated document. For example, invoices
                // numbered 101, 102 and 103 give NumInicialFactura 101 and NumFinalFactura 103.
                SetDePruebas.NumInicialFactura = Documentos.Where(x => x.Module == Modules.FACETIVENTA).Min(m => m.NumDoc);
                SetDePruebas.NumFinalFactura = Documentos.Where(x => x.Module == Modules.FACETIVENTA).Max(m => m.NumDoc);
                SetDePruebas.NumInicialNotaCr = Documentos.Where(x => x.Module == Modules.FACENOTACREDITO).Min(m => m.NumDoc);
                SetDePruebas.NumFinalNotaCr = Documentos.Where(x => x.Module == Modules.FACENOTACREDITO).Max(m => m.NumDoc);
                SetDePruebas.NumInicialNotaDb = Documentos.Where(x => x.Module == Modules.FACENOTADEBITO).Min(m => m.NumDoc);
                SetDePruebas.NumFinalNotaDb = Documentos.Where(x => x.Module == Modules.FACENOTADEBITO).Max(m => m.NumDoc);
                SetDePruebas.Status = 0;
                // The serialized list is zipped into base64, the form the restore branch above
                // unzips.
                SetDePruebas.ListaDocumentos = Newtonsoft.Json.JsonConvert.SerializeObject(Documentos, new JsonSerializerSettings() { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }).ZipToBase64String();
                
                // Only the listed columns are updated; other columns of the set row are left as
                // they are.
                await Context.UpdateAsync(SetDePruebas, SetDePruebas.GetMemberNames(g => new { g.NumInicialFactura, g.NumFinalFactura, g.NumInicialNotaCr, g.NumFinalNotaCr, g.NumInicialNotaDb, g.NumFinalNotaDb, g.Status, g.ListaDocumentos }));
            }
          
            foreach (var item in Documentos)
            {
                await EngineFuncs.Push(item.IdDocumento, SetDePruebas.Id, context);
            }
        }

        /// <summary>
        /// Entries are held in generation order: invoices, then credit notes, then debit notes.
        /// </summary>
        List<DocumentosGenerados> Documentos { get; set; }

        /// <summary>
        /// The record kept per generated document. It is serialized into ListaDocumentos and later
        /// drives pushing, sending and the number ranges.
        /// </summary>
        class DocumentosGenerados
        {
            public string IdDocumento { get; set; }
            public Modules Module { get; set; }
            public decimal NumDoc { get; set; }
        }

        /// <summary>
        /// Creates QFacturasTotales standard sales invoices for the set's customer. Each one has
        /// the set's item with quantity 1 and unit value 1000.
        /// </summary>
        private async Task GenerarFacturas(DapperContext context)
        {
            EngineDocDefinition docDef = EngineFuncs.GetDocDefinitionFacturaVentaEstandar();
            docDef.Config.ModoDummie = EngineDocumentMode.Programatico;
            docDef.Config.ModoProcesamiento = ModoProcesamiento.Programatico;
            docDef.Config.IdTercero = SetDePruebas.IdTercero.Value;
            docDef.Config.Module = Modules.FACETIVENTA;
            docDef.Config.Credentials = UserCredentials.Serialized;
            docDef.Config.FlagsModule = Modules.VENTAS;
            docDef.Config.Tags = new List<EvvaRexTags>() { Tags.FACETipoOperacionFactura.Estandar };
            // Each document gets its own cloned connection from this context.
            using var dpCx = ConnectionHelper.CloneOrDefault(context);
            EvvaRexViewModelBase vm = new EvvaRexViewModelBase();
            MessengerHelper.SendLocalMessage(MsgEventTypes.LocalAppState, Recursos.Lenguaje.Labels.FACE_GenerandoFactuasSetPruebas, null, dpCx);
            List<EngineDocument> docs = new List<EngineDocument>();
            EstadoProceso estado = new EstadoProceso();
            for (int i = 0; i < SetDePruebas.QFacturasTotales; i++)
            {
                EngineDocument doc = await EngineFuncs.CreateDocument(docDef.Config, ConnectionHelper.CloneCx(dpCx));
                estado.JoinSimple(await doc.Config.Behavior.ValidateEnc(doc.Header, doc));
                // estado accumulates across iterations, so a problem reported by EstadoDocumento
                // for an earlier invoice also ends the loop here. The invoices already saved are
                // kept.
                if (estado.TieneInconsistencias)
                {
                    break;
                }
                var det = await EngineFuncs.AddItem(doc, SetDePruebas.IdItem.Value, 1);
                await EngineFuncs.ModificarValorUnitario(doc, det, 1000);
                docs.Add(doc);
                await EngineFuncs.SaveProgramaticDocument(doc, false);
                Documentos.Add(new DocumentosGenerados() { IdDocumento = doc.Header.StrIdDocumento, Module = docDef.Config.Module, NumDoc = doc.Header.NumDocumentonumero });
                estado.JoinSimple(EngineFuncs.EstadoDocumento(doc));

            }
            // Only the invoice generator merges its state into EstadoValidar.
            EstadoValidar.JoinSimple(estado);
            MessengerHelper.SendLocalMessage(MsgEventTypes.LocalAppState, Recursos.Lenguaje.Labels.FACE_FactuasSetPruebasGeneradas, null, dpCx);
        }

        #region helpers

        /// <summary>
        /// Creates QNotasCrTotales credit notes. Note i references Documentos[i], which is the i-th
        /// invoice because invoices were appended first. With two notes, they reference the first
        /// and second invoices, each with the item at quantity 1 and unit value 100.
        /// </summary>
        private async Task GenerarNotasCr(DapperContext context)
        {
            using var dpCx = ConnectionHelper.CloneOrDefault(context);
            EvvaRexViewModelBase vm = new EvvaRexViewModelBase();
            MessengerHelper.SendLocalMessage(MsgEventTypes.LocalAppState, Recursos.Lenguaje.Labels.FACE_GenerandoNotasCreditoSetPruebas, null, dpCx);

            EstadoProceso estado = new EstadoProceso();
            for (int i = 0; i < SetDePruebas.QNotasCrTotales; i++)
            {
                EngineDocDefinition docDef = EngineFuncs.GetDocDefinitionNotaCreditoVentas();
                // A fresh definition is fetched on each iteration, and this removes the
                // VerificarValorNotaCredito check from the inventory concept for that document
                // only.
                docDef.Config.Behavior.DetBehavior.Concept(IConceptTypes.Inventario).RemoveValidation(new Func<EngineDocument, IDetalleMovimiento, Task>(EngineFuncs.VerificarValorNotaCredito));
                docDef.Config.ModoDummie = EngineDocumentMode.Programatico;
                docDef.Config.ModoProcesamiento = ModoProcesamiento.Programatico;
                docDef.Config.IdTercero = SetDePruebas.IdTercero.Value;
                docDef.Config.Module = Modules.FACENOTACREDITO;
                docDef.Config.IdDocumentoCruce = Documentos[i].IdDocumento;
                docDef.Config.DocumentoBaseNota = Documentos[i].IdDocumento;
                docDef.Config.Credentials = UserCredentials.Serialized;
                docDef.Config.FlagsModule = Modules.NOTASCREDITO;
                docDef.Config.Tags = new List<EvvaRexTags>() { Tags.FACE_TipoOperacionNotaCredito.NotaCreditoQueReferenciaUnaFacturaElectronica, Tags.FACEConceptonotascredito.Otros };
                EngineDocument doc = await EngineFuncs.CreateDocument(docDef.Config, ConnectionHelper.CloneCx(dpCx));
                var det = await EngineFuncs.AddItem(doc, SetDePruebas.IdItem.Value, 1);
                await EngineFuncs.ModificarValorUnitario(doc, det, 100);
                await EngineFuncs.SaveProgramaticDocument(doc, false);
                Documentos.Add(new DocumentosGenerados() { IdDocumento = doc.Header.StrIdDocumento, Module = docDef.Config.Module, NumDoc = doc.Header.NumDocumentonumero });
                estado.JoinSimple(EngineFuncs.EstadoDocumento(doc));
            }
            MessengerHelper.SendLocalMessage(MsgEventTypes.LocalAppState, Recursos.Lenguaje.Labels.FACE_NotasCreditoSetPruebasGeneradas, null, dpCx);
        }

        /// <summary>
        /// Creates QNotasDbTotales debit notes with unit value 100. The index i counts from the
        /// start of Documentos, so while i is below the invoice count, debit note i references the
        /// i-th invoice, not a credit note.
        /// </summary>
        private async Task GenerarNotasDb(DapperContext context)
        {
            using var dpCx = ConnectionHelper.CloneOrDefault(context);
            EvvaRexViewModelBase vm = new EvvaRexViewModelBase();
            MessengerHelper.SendLocalMessage(MsgEventTypes.LocalAppState, Recursos.Lenguaje.Labels.FACE_GenerandoNotasDebitoSetPruebas, null, dpCx);

            EstadoProceso estado = new EstadoProceso();
            for (int i = 0; i < SetDePruebas.QNotasDbTotales; i++)
            {
                EngineDocDefinition docDef = EngineFuncs.GetDocDefinitionNotaDebitoVentas();
                docDef.Config.ModoDummie = EngineDocumentMode.Programatico;
                docDef.Config.ModoProcesamiento = ModoProcesamiento.Programatico;
                docDef.Config.IdTercero = SetDePruebas.IdTercero.Value;
                docDef.Config.Module = Modules.FACENOTADEBITO;
                docDef.Config.IdDocumentoCruce = Documentos[i].IdDocumento;
                docDef.Config.DocumentoBaseNota = Documentos[i].IdDocumento;
                docDef.Config.Credentials = UserCredentials.Serialized;
                docDef.Config.FlagsModule = Modules.NOTASDEBITO;
                docDef.Config.Tags = new List<EvvaRexTags>() { Tags.FACE_TipoOperacionNotaDebito.NotaDebitoQueReferenciaUnaFacturaElectronica, Tags.FACEConceptonotadebito.Otro };
                EngineDocument doc = await EngineFuncs.CreateDocument(docDef.Config, ConnectionHelper.CloneCx(dpCx));
                var det = await EngineFuncs.AddItem(doc, SetDePruebas.IdItem.Value, 1);
                await EngineFuncs.ModificarValorUnitario(doc, det, 100);
                await EngineFuncs.SaveProgramaticDocument(doc, false);
                Documentos.Add(new DocumentosGenerados() { IdDocumento = doc.Header.StrIdDocumento, Module = docDef.Config.Module, NumDoc = doc.Header.NumDocumentonumero });
                estado.JoinSimple(EngineFuncs.EstadoDocumento(doc));
            }
            MessengerHelper.SendLocalMessage(MsgEventTypes.LocalAppState, Recursos.Lenguaje.Labels.FACE_NotasDebitoSetPruebasGeneradas, null, dpCx);

        }
        #endregion
        /// <summary>
        /// Loads the customer and item, checks the licence, and asks each related entity to
        /// validate its tags. Results are added to EstadoValidar, and nothing throws for a missing
        /// tag.
        /// </summary>
        private async Task ValidateParms()
        {
            Tercero = await BussinessObjects.Tercero.TerceroFuncs.GetByIdAsync(SetDePruebas.IdTercero.Value, Context);
            // A stub holding only the id is enough for the tag check. The full item is loaded
            // below to read its unit of measure.
            Item = new Merlin_ConceptosFacturacion() {  NumIdConcepto = SetDePruebas.IdItem.Value};
            // The licence object comes from the cache; a false State records the not-activated
            // error.
            EstadoValidar.HandleError(!(await CacheHelper.GetNonDbObjectAsync<DnaObject>(DnaElements.Licence, Creds.Crypt(), Context)).State, Modelos.Shared.Base.Errors.FACE_FaceNoActivado, null, TipoInconsistencia.Error, null, false);
            FACE_PersonValidator personValidator =
                new FACE_PersonValidator(Context);

            EstadoValidar.Join(await personValidator.UbicacionGeograficaEtiquetada(Tercero.StrCodigoGeo));

            EstadoValidar.JoinSimple(await ((IEtiquetable)Tercero).ValidarEtiquetas(Context));

            EstadoValidar.JoinSimple(await ((IEtiquetable)Item).ValidarEtiquetas(Context));

            Item = await BussinessObjects.Items.ItemFuncs.GetItemAsync(Item.NumIdConcepto, Context);

            // The error message is formatted with the item's description so the user can tell
            // which item lacks a unit.
            EstadoValidar.HandleError(!Item.IntIdUM.HasValue, Modelos.Shared.Base.Errors.ITEMS_UnidadDeMedidaRequerida, new object[] { Item.StrDescripcionConcepto });

            // This guard keeps .Value from being read on a null unit id when the error above has
            // already been recorded.
            if (Item.IntIdUM.HasValue)
            {
                Merlin_UnidadesDeMedida um = new Merlin_UnidadesDeMedida() { IntIdUM = Item.IntIdUM.Value };
                EstadoValidar.JoinSimple(await ((IEtiquetable)um).ValidarEtiquetas(Context));
            }

            // Every currency returned here must pass the tag check, not just the one used by the
            // documents.
            List<Merlin_Monedas> monedas = await EngineRepository.GetMonedasDisponiblesAsync(Context);

            foreach (Merlin_Monedas moneda in monedas)
            {
                EstadoValidar.JoinSimple(await ((IEtiquetable)moneda).ValidarEtiquetas(Context));

            }

            // The company info is read from the cache with key 0. Both the company's tags and its
            // geographic code are validated.
            InfoEmpresa infoE = await CacheHelper.Get<InfoEmpresa>(0, Context);

            Merlin_ParametrosEmpresa empresa = new Merlin_ParametrosEmpresa() { IntIdEmpresa = infoE.IntIdEmpresa };
            EstadoValidar.JoinSimple(await ((IEtiquetable)empresa).ValidarEtiquetas(Context));
            EstadoValidar.JoinSimple(await personValidator.UbicacionGeograficaEtiquetada(infoE.StrCodigoGeo));
        }
    }
}
