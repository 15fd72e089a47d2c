/*
 * Two groups of engine functions live here: collection (acopio) sheets and document voiding. For
 * acopio, a pickup row with a nonzero received quantity becomes a finalized purchase remision,
 * saved in one transaction with the pickup's confirmation, and the sheet header's confirmed flag
 * is recomputed from its pickup rows. For voiding, the public AnularDocumentoAsync overloads load
 * the header and hand it to the overload taking the header object. That overload runs the
 * voidability checks, the permission check and the cause check, voids and updates status inside
 * one transaction, then reapplies portfolio for documents that cross the voided one. Problems are
 * collected in the header's EstadoValidar rather than thrown, except when no header is given;
 * dummy documents skip the permission error and status update and are deleted after commit.
 */
using Dapper;
using EvvaRex.BussinessObjects.Cartera;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Cartera;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EngineRepository = EvvaRex.Modelos.DataRepository.EngineRepository;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        #region Acopio
        //Actualiza el campo PlanillaAcopioConfirmada, dependiendo si todo el detalle se ha confirmado
        public static async Task<bool> ActualizarEstadoConfirmadoPlanillaAcopio(string idPlanilla, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                // The batch counts all pickup rows of the sheet and the confirmed ones; the flag
                // is 1 only when both counts match and at least one row exists. For example, 3
                // rows with 2 confirmed gives 0, 3 of 3 gives 1, and a sheet with no rows stays 0.
                string cmd = @"declare  @RegistrosTotales int 
       , @RegistrosConfirm int 
       , @Confirmada bit 
select @RegistrosTotales = count(*) 
   from Acopio_Recogidas 
   where StrIdDocumento = @StrIdDocumento 
select @RegistrosConfirm = count(*) 
   from Acopio_Recogidas 
   where StrIdDocumento = @StrIdDocumento 
       and RecogidaConfirmada = 1 
set @Confirmada = 0 
if @RegistrosTotales = @RegistrosConfirm and @RegistrosTotales > 0 
   set @Confirmada = 1 
select @Confirmada 
";
                // The batch ends with a single select, so First reads that one bit.
                bool confirmada = (await dpCx.QueryAsync<bool>(cmd, new { StrIdDocumento = idPlanilla })).First();
                // The header object carries only the key and the computed flag, and only
                // PlanillaAcopioConfirmada is named as the member to update.
                var planilla = new Merlin_MovimientoDocumentosFacturacion_Enc() { StrIdDocumento = idPlanilla, PlanillaAcopioConfirmada = confirmada };
                var resultUpdt = await dpCx.UpdateAsync(planilla, planilla.GetMemberNames(g => g.PlanillaAcopioConfirmada));
                return confirmada;
            }
        }

        /// <summary>
        /// Returns null when nothing was received, after marking the pickup confirmed; otherwise
        /// returns the engine document, whose EstadoValidar holds any inconsistency from creation,
        /// item setup or saving.
        /// </summary>
        public static async Task<EngineDocument> GenerarRemisionCompraAcopio(Acopio_Recogidas recogida, DapperContext context)
        {
            // A pickup with zero received needs no remision, but it is still marked confirmed so
            // it counts toward the sheet confirmation computed in
            // ActualizarEstadoConfirmadoPlanillaAcopio.
            if (recogida.QRecibida == 0)
            {
                using (DapperContext dpCx = context.CloneOrDefault())
                {
                    recogida.RecogidaConfirmada = true;
                    var resultUpdt = await dpCx.UpdateAsync(recogida, recogida.GetMemberNames(g => new { g.RecogidaConfirmada }));
                }
                return null; //Sin remisión
            }
            // The sheet header supplies the date, acopio warehouse, id and number used below.
            var doc = await EngineRepository.GetDocHeaderAsync(recogida.StrIdDocumento, context);
            var docDefinition = GetDocDefinitionRemisionCompra();
            // A real, non-dummy document that finalizes on save, issued to the pickup's third
            // party.
            docDefinition.Config.ModoDummie = EngineDocumentMode.NO_Dummie;
            docDefinition.Config.ModoProcesamiento = ModoProcesamiento.Finaliza;
            docDefinition.Config.IdTercero = recogida.NumIdtercero;
            var document = await CreateDocument(docDefinition.Config, context);
            // The sheet date moved to the start of its day plus one minute, e.g. a sheet at 14:30
            // gives 00:01 of that day; Value throws if the sheet has no date.
            document.Header.DatFechaDocumento = doc.DatFechaDocumento.Value.InicioDelDia().AddMinutes(1);
            document.Header.DatFechaVencimiento = document.Header.DatFechaDocumento;
            // If creation reported inconsistencies, the document is returned without an item and
            // unsaved.
            if (!document.Header.EstadoValidar.TieneInconsistencias)
            {
                document.Header.StrObservacionDocumento = $"Remisión generada al confirmar la planilla {recogida.StrIdDocumento}, del {doc.DatFechaDocumento.ToBritish().Trim()}";
                // The item is the pickup's concept with the received quantity, priced at the
                // pickup's billing value, which must be non-null.
                var detalle = await AddItem(document, recogida.NumIdConcepto, recogida.QRecibida);
                await ModificarValorUnitario(document, detalle, recogida.NumValorFacturacion.Value);
                detalle.IntIdBodega = doc.IntIdbodegaAcopio;
                if (!detalle.EstadoValidar.TieneInconsistencias)
                {
                    using (DapperContext dpCx = context.CloneOrDefault())
                    {
                        // Saving the remision and updating the pickup are committed or rolled back
                        // together.
                        using (var transaction = dpCx.BeginTransaction())
                        {
                            try
                            {
                                // Characters 4 to 8 of the sheet id with zeros removed, then the
                                // sheet number; e.g. id segment "00123" becomes "123". A sheet id
                                // shorter than 8 characters throws here and is handled by the
                                // catch below.
                                detalle.StrObservacionConcepto = $"{detalle.Merlin_ConceptosFacturacion.StrDescripcionConcepto}. {doc.StrIdDocumento.Substring(3, 5).Replace("0", "")}-{doc.NumDocumentonumero}, {doc.DatFechaDocumento.ToBritish().Trim()}.";
                                // Saved on dpCx so it joins the open transaction; the new document
                                // id is stored on the pickup.
                                recogida.StrIdDocumentoRemision = await SaveProgramaticDocumentInExternalContext(document, dpCx);
                                recogida.RecogidaConfirmada = true;
                                var resultUpdt = await dpCx.UpdateAsync(recogida, recogida.GetMemberNames(g => new { g.StrIdDocumentoRemision, g.RecogidaConfirmada }));
                                // Sets the flag on the loaded header object only; the stored
                                // column is written by ActualizarEstadoConfirmadoPlanillaAcopio.
                                doc.PlanillaAcopioConfirmada = true;
                                transaction.Commit();
                            }
                            catch (Exception ex)
                            {
                                // Errors are reported on the returned document instead of
                                // propagating, and the rollback undoes both the remision and the
                                // pickup update.
                                document.Header.EstadoValidar.AddInconsistencia("", "", ex);
                                transaction.Rollback();
                            }
                        }
                    }
                }
            }
            return document;
        }

        /// <summary>
        /// Returns every pickup row of the sheet, in no set order; an unknown id gives an empty
        /// list.
        /// </summary>
        public static async Task<List<Acopio_Recogidas>> GetDetallePlanillaAcopio(string idPlanilla, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                string cmd = "select *   from Acopio_Recogidas    where StrIdDocumento = @StrIdDocumento ";
                var recogidas = (await dpCx.QueryAsync<Acopio_Recogidas>(cmd, new { StrIdDocumento = idPlanilla })).ToList();
                return recogidas;
            }
        }

        #endregion Acopio

        #region Anulación de documentos

        /// <summary>
        /// Retorna el encabezado de un documento basado en el id del documento
        /// </summary>
        /// <param name="idDocumento">id del documento a modificar</param>
        /// <param name="context">conexión sql</param>
        /// <returns></returns>
        public static async Task<Merlin_MovimientoDocumentosFacturacion_Enc> GetDocHeaderByIdAsync(string idDocumento, DapperContext context)
        {
            // Reads without locks; returns null when no header has that id.
            using (var dpCx = context.Clone())
            {
                var doc = await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>()
                    .Where(x => x.StrIdDocumento == idDocumento).WithNoLock().FirstOrDefaultAsync();
                return doc;
            }
        }

        /// <summary>
        /// A blank or unknown id returns an empty EstadoProceso instead of an error. Because no
        /// file id is passed on, voiding by id always carries the missing-image warning from
        /// EsAnulableAsync.
        /// </summary>
        public static async Task<EstadoProceso> AnularDocumentoAsync(string idDocumento, string observaciones, DapperContext context)
        {
            if (idDocumento.IsNullOrEmptyOrWhiteSpace())
                return new EstadoProceso();
            using (var dpCx = context.Clone())
            {
                var doc = await GetDocHeaderByIdAsync(idDocumento, dpCx);
                if (doc is not null)
                {
                    await AnularDocumentoAsync(doc, observaciones, null, context);
                    return doc.EstadoValidar;
                }
                return new EstadoProceso();
            }
        }

        /// <summary>
        /// Same flow, but the outcome is merged into the caller's validable when one is given; an
        /// unknown id leaves doc null, so the called overload throws.
        /// </summary>
        public static async Task<EstadoProceso> AnularDocumentoAsync(IValidable validable, string idDocumento, string observaciones, string idArchivo, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var doc = await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>()
                    .Where(x => x.StrIdDocumento == idDocumento).WithNoLock().FirstOrDefaultAsync();
                await AnularDocumentoAsync(doc, observaciones, idArchivo, context);
                validable?.EstadoValidar.JoinSimple(doc.EstadoValidar);
                return doc.EstadoValidar;
            }
        }

        public static async Task AnularDocumentoAsync(Merlin_MovimientoDocumentosFacturacion_Enc? doc, string observaciones, string idArchivo, DapperContext context)
        {
            if (doc is null)
                throw new EvvaRexException(Errors.DOCUMENTO_NoIndicasteElDocumentoAnular.Descripcion, null);
            string? idDocumento = doc.StrIdDocumento;
            // Dummy status is read first because it suppresses the permission and closed-date
            // errors, lets voiding go on despite inconsistencies and replaces the status update
            // with deletion.
            bool esDummie = await DocEsDummieByIdAsync(doc.StrIdDocumento, context);

            // EsAnulableAsync and RevisarCausaAnulacion record problems in EstadoValidar; the
            // decision to proceed is made below.
            await EsAnulableAsync(doc, observaciones, idArchivo, context);
            doc.EstadoValidar.HandleError(!esDummie && !await SeguFuncs.AuthorizeAsync(doc, SecurityFlags.Anulate, AuthorizeMode.AsUser, context), Errors.DOCUMENTO_SinPermisoParaAnular);
            RevisarCausaAnulacion(doc, observaciones, esDummie);
            if (!doc.EstadoValidar.TieneInconsistencias || esDummie)
            {
                // The crossing documents are listed before voiding; docsQueCruzan is the list used
                // for portfolio reprocessing.
                var DocsAfectados = await DocumentosAfectadosAnular(idDocumento, context);
                using (var dpCx = context.CloneOrDefault())
                {
                    var docsQueCruzan = await DocumentosAfectadosAnular(idDocumento, dpCx);
                    dpCx.BeginTransaction();
                    try
                    {
                        // The full document is logged before anything is voided, except for dummy
                        // documents.
                        if (!esDummie)
                            await LogFullDocumentAsync(idDocumento, LogEvents.BeforeAulate, context);
                        await AnularAux(doc, dpCx);
                        // If AnularAux left inconsistencies, a general voiding error naming the
                        // document is added and the transaction is rolled back.
                        doc.EstadoValidar.HandleError(doc.EstadoValidar.TieneInconsistencias, Errors.DOCUMENTO_ErroAlAnular, new object[] { idDocumento });
                        if (!doc.EstadoValidar.TieneInconsistencias)
                        {
                            await ActualizarEstado(doc, observaciones, idArchivo, esDummie, dpCx);
                            // Commit happens before the dummy deletion and portfolio reprocessing,
                            // which run on other connections from context.
                            dpCx.Commit();
                            if (esDummie)
                            {
                                using (var dpCxDummie = context.Clone())
                                {
                                    // A dummy document's header is deleted outright once the
                                    // voiding is committed.
                                    await dpCxDummie.DeleteAsync(doc);
                                }
                            }
                            // Each document that crossed the voided one has its portfolio
                            // reapplied so its balances reflect the voiding.
                            await ReprocesarCarteraVinculados(doc, docsQueCruzan, idDocumento, context);
                        }
                        else
                            dpCx.Rollback();
                    }
                    catch (Exception e)
                    {
                        dpCx.Rollback();
                        // Any exception becomes an inconsistency with the formatted voiding error,
                        // so callers read failures from EstadoValidar.
                        doc.EstadoValidar.AddInconsistencia(string.Format(Errors.DOCUMENTO_ErroAlAnular.Descripcion, idDocumento), e.Message, e);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the distinct final documents, via dbo.GetDocFinalByDocKey, of movement rows that
        /// cross docId, leaving out docId's own rows; an empty list means nothing references it.
        /// </summary>
        public static async Task<List<string>> DocumentosAfectadosAnular(string docId, DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                string cmd = @"select distinct dbo.GetDocFinalByDocKey(StrIdDocumento) 
    from Merlin_Movimientos 
    where StrIdDocumentoCruce = @idDoc and StrIdDocumento != @idDoc 
";
                var docsAfectados = (await dpCx.QueryAsync<string>(cmd, new { idDoc = docId })).ToList();
                return docsAfectados;
            }
        }

        /// <summary>
        /// Records blocking errors and warnings on doc: an electronic document already sent to
        /// DIAN, the state checks of the document and of its linked document, and a warning when no
        /// image file is given.
        /// </summary>
        public static async Task EsAnulableAsync(Merlin_MovimientoDocumentosFacturacion_Enc doc, string observaciones, string idArchivo, DapperContext context)
        {
            // The sent status is queried only for electronic (FACE) documents.
            bool esFace = await EsDocumentoFace(doc.StrIdDocumento, Modules.CarteraCxP, context.CloneOrDefault());
            bool enviado = false;
            if (esFace)
                enviado = await DocumentoFaceEnviado(doc.StrIdDocumento, context.CloneOrDefault());
            doc.EstadoValidar.HandleError(enviado && esFace, Errors.FACE_DocumentoYaEnviadoDian);
            // GetIdDocVinculado also adds the linked-document warning when a link exists.
            string? IdDocVinculado = await GetIdDocVinculado(doc, context);
            await RevisarEstadoDocumento(doc, context);
            if (IdDocVinculado is not null)
            {
                // The linked header is read and checked with the same rules, and its
                // inconsistencies are merged into doc.
                var docVinculado = await context.Select<Merlin_MovimientoDocumentosFacturacion_Enc>()
                    .Where(x => x.StrIdDocumento == IdDocVinculado).WithNoLock().FirstOrDefaultAsync();
                if (docVinculado is not null)
                {
                    await RevisarEstadoDocumento(docVinculado, context);
                    doc.EstadoValidar.JoinSimple(docVinculado.EstadoValidar);
                }
            }
            doc.EstadoValidar.HandleError(idArchivo.IsNullOrEmptyOrWhiteSpace(), Errors.DOCUMENTO_AnularSinImagenDocumento, null, TipoInconsistencia.WARNING);
        }

        /// <summary>
        /// Overload for an engine document, checking its header with the document's own context.
        /// </summary>
        public static async Task RevisarEstadoDocumento(EngineDocument doc)
        {
            await RevisarEstadoDocumento(doc.Header, doc.Context);
        }

        /// <summary>
        /// Runs every check in turn; each adds its own inconsistency and none stops the later ones,
        /// so the caller sees all problems at once.
        /// </summary>
        public static async Task RevisarEstadoDocumento(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
        {
            EstadoProceso estadoValidar = doc.EstadoValidar;
            bool esDummie = await DocEsDummieByDocObjectAsync(doc, context);
            // Closed periods block only non-dummy documents; Value throws if the document has no
            // date.
            estadoValidar.HandleError(!esDummie && await SrvFuncs.IsDateClosed(doc.DatFechaDocumento.Value, context), Errors.GENERAL_FechaCerrada, new object[] { doc.DatFechaDocumento.ToBritish() });
            doc.EstadoValidar.HandleError(doc.Contabilizado, Errors.CONTABILIDAD_DocumentoYaContabilizado);
            var docsAfectados = await DocumentosAfectadosAnular(doc.StrIdDocumento, context);
            // Any document still crossing this one blocks voiding, and the quoted list of ids goes
            // into the message.
            doc.EstadoValidar.HandleError(docsAfectados.Count() > 0, Errors.DOCUMENTO_AfectadoPorOtrosDocumentos, new object[] { docsAfectados.StringListToString(false, "'") });
            await DocumentoEnCorteX(doc, context);
            await CheckAF(doc, context);
            await CheckSalidasLotes(doc, context);
            await CheckSalidasSeriales(doc, context);
            await CheckProyeccionesFinancieras(doc, context);
            await CheckAcopio(doc, context);
            await CheckEventosResolucion085(doc, context);
        }

        /// <summary>
        /// Loads the header by id and checks it; an unknown id passes null on to the checks.
        /// </summary>
        public static async Task RevisarEstadoDocumento(string idDoc, DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                var doc = await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>()
                    .Where(x => x.StrIdDocumento == idDoc).WithNoLock().FirstOrDefaultAsync();
                await RevisarEstadoDocumento(doc, context);
            }
        }

        #endregion Anulación de documentos

        #region Generales

        /// <summary>
        /// Reads this document's StrIdDocumentoVinculado from the database; a non-null value adds a
        /// warning and is returned for the caller to check.
        /// </summary>
        public static async Task<string?> GetIdDocVinculado(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                string? IdDOcVinvulante = await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>("StrIdDocumentoVinculado")
                    .Where(doc.StrIdDocumento, nameof(Merlin_MovimientoDocumentosFacturacion_Enc.StrIdDocumento), FilterType.Text)
                    .FirstOrDefaultAsync<string>();
                doc.EstadoValidar.HandleError(IdDOcVinvulante != null, Errors.DOCUMENTO_AnularConVinvulante, null, TipoInconsistencia.WARNING);
                return IdDOcVinvulante;
            }
        }

        #endregion Generales

        #region Privadas

        /// <summary>
        /// Dummy documents get no status change here, since the caller deletes them after commit.
        /// </summary>
        private static async Task ActualizarEstado(Merlin_MovimientoDocumentosFacturacion_Enc doc, string observaciones, string idArchivo, bool esDummie, DapperContext context)
        {
            if (!esDummie)
            {
                // Marks the document voided first, then clears the automatic crossing flag and
                // updates the acopio sheet, all on the caller's transactional connection.
                await AnularDocumento(doc, context, observaciones, idArchivo);
                await ActualizarEstadoCruceInformeEstadoCuenta(doc, context);
                await ActualizarEstadoPlanillaAcopio(doc, context);
            }
        }

        /// <summary>
        /// A voided document no longer counts as crossed automatically in the account statement of a
        /// public-utility subscriber (DocumentoCruceAutomaticoESP).
        /// </summary>
        private static async Task ActualizarEstadoCruceInformeEstadoCuenta(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
        {
            // Runs on the given context, so the change is part of the caller's voiding
            // transaction; the in-memory header is updated to match.
            await context.ExecuteAsync("update Merlin_MovimientoDocumentosFacturacion_Enc set DocumentoCruceAutomaticoESP = 0 where StrIdDocumento = @StrIdDocumento",
                new { doc.StrIdDocumento });
            doc.DocumentoCruceAutomaticoESP = false;
        }

        /// <summary>
        /// The voided document itself is skipped, and each other document's module is looked up
        /// because the portfolio is applied per module.
        /// </summary>
        private static async Task ReprocesarCarteraVinculados(IValidable validable, List<string> docsAfectados, string idDocAnulado, DapperContext context)
        {
            foreach (string docAfectado in docsAfectados)
            {
                if (docAfectado != idDocAnulado)
                {
                    Modules mod = await GetModuleIdByDocAsync(docAfectado, context);
                    await CarteraFuncs.AplicarDocumentoEnCarteraAsync(docAfectado, mod, null, context);
                }
            }
        }

        #endregion Privadas
    }
}
