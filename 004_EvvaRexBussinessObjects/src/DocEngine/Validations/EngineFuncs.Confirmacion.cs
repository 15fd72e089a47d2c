/*
 * Static helpers of the document engine that confirm documents, save single detail lines and
 * reapply prices when the customer (tercero) of a sales document changes. The confirmation paths
 * first check that the document is still a dummy, meaning unconfirmed, and validate it. They then
 * number it through SetDocumentId inside a transaction, write only the numbering fields of the
 * header and run the post-confirmation steps. The external-context variant leaves the transaction,
 * the post-confirmation steps and the unlock to its caller, and PostProcesoDocumento does those
 * last two. SetDocumentId and the confirmation paths hold the document's INPC lock while the
 * header is renumbered. Referenced documents are cached in doc.ReferencedDocuments, and saving a
 * line recomputes and stores the document totals in the same transaction as the line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using Microsoft.Data.SqlClient;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Enums;
using System.Reflection;
using EvvaRex.BussinessObjects.DataRepository;
using Dapper;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Modelos.Shared.Extensions.StringExtension;
using EvvaRex.Modelos.Shared.Extensions;
using Newtonsoft.Json;
using System.Net.Mail;

namespace EvvaRex.BussinessObjects.DocEngine.Validations;
public static partial class EngineFuncs
{
    #region SetId

    /// <summary>
    /// Retorna un documento referenciada
    /// </summary>
    /// <param name="doc"></param>
    /// <param name="idReferencedDoc"></param>
    /// <returns></returns>
    public static async Task<EngineReferencedDocument> GetReferencedDocument(EngineDocument doc, string idReferencedDoc)
    {
        // The lookup runs on its own connection, cloned from the document context and disposed
        // when the method ends.
        using var dpCx = Cx.CloneOrDefault(doc.Context);

        // Documents already looked up are cached in doc.ReferencedDocuments, matched by exact
        // string equality on StrIdDocumento, so a repeated id skips the database.
        var referencedDoc = doc.ReferencedDocuments.Where(x => x.StrIdDocumento == idReferencedDoc).FirstOrDefault();

        if (referencedDoc == null)
        {
            // One joined query reads the document's module and that module's inventory, remission
            // and order flags; with(nolock) reads without shared locks, so uncommitted rows can be
            // returned.
            var cmd = @"SELECT D.StrIdDocumento, D.IntIdModulo, M.BitAfectaInventario, M.BitRemisionesCompras, M.BitRemisionesVentas, M.DocMgr_OperacionValidaParaPedidos
    FROM Merlin_MovimientoDocumentosFacturacion_Enc AS D with(nolock) INNER JOIN
        Merlin_Modulos AS M with(nolock) ON D.IntIdModulo = M.IntIdModulo
    WHERE(D.StrIdDocumento = @StrIdDocumento) ";

            referencedDoc = (await dpCx.QueryAsync<EngineReferencedDocument>(cmd, new { StrIdDocumento = idReferencedDoc })).FirstOrDefault();

            // Only found documents are cached, so an id with no row returns null and is queried
            // again on every later call.
            if (referencedDoc != null)
                doc.ReferencedDocuments.Add(referencedDoc);
        }

        return referencedDoc;
    }
    /// <summary>
    /// Determina el tipo de documento a usar segun el modulo, sede seleccionada y preferencia de tipo de doc por usuario y modulo
    /// </summary>
    /// <param name="context"></param>
    /// <param name="modulo"></param>
    /// <param name="idSede"></param>
    public static async Task<int?> DocumentTypeSelectorAsync(Modules modulo, int? idSede, DapperContext context)
    {
        using var dpCx = Cx.CloneCx(context);

        // Modules in PosModules skip the lookup and get 0, which differs from the null the other
        // branch returns when nothing is configured.
        int? ret = 0;

        if (PosModules.Contains(modulo))
        {
        }
        else
        {
            // The stored procedure receives only the module; the inventory, remission and
            // file-system filters are all passed as null.
            var data = await dpCx.QueryAsync<(int?, string)>("D211_BuscarDocumentoXDefecto @DocMgr_IntIdModulo, @BitAfectaInventario, @BitRemisionesCompras, @BitRemisionesVentas, @IntIdDocumentoSistemaArchivos",
                new
                {
                    DocMgr_IntIdModulo = (int)modulo,
                    BitAfectaInventario = (int?)null,
                    BitRemisionesCompras = (int?)null,
                    BitRemisionesVentas = (int?)null,
                    IntIdDocumentoSistemaArchivos = (int?)null,
                });

            // With no rows, FirstOrDefault yields the default tuple (null, null), so the method
            // returns null; otherwise the first row's id is returned and its string column is
            // ignored.
            var firstData = data.FirstOrDefault();

            ret = firstData.Item1;
        }

        return ret;
    }

    #endregion


    #region Funcs


    /// <summary>
    /// Collects the tax rates of every detail line into one shared rate list, so the bases of a rate
    /// found on earlier lines add up with those of later ones.
    /// </summary>
    public static async Task AjustarImpuestoGeneral(EngineDocument doc)
    {
        var tasas = new List<TasasIncluidasEnDocumento>();

        // Progress is sized to the line count and advanced once per line, so it ends with the
        // loop; an empty detail starts and finishes at once.
        doc.Progreso.IniciarProgreso(doc.Detail.Count, string.Empty);

        foreach (var mov in doc.Detail)
        {
            doc.Progreso.ActualizarProgreso(string.Empty);

            AcumularTasasMovimiento(tasas, mov);
        }

        doc.Progreso.FinalizarProgreso();
    }

    #endregion

    #region Save

    /// <summary>
    /// Saves one detail line after an edit of field. A new line is inserted and a stored line is
    /// updated with the pending changed fields. The footer discounts and totals are then recomputed
    /// and stored in the same transaction, so the line and the totals commit or roll back together.
    /// </summary>
    public static async Task SaveDet(EngineDocument document, IDetalleMovimiento detalle, string field)
    {
        var crudOperation = CrudOperation.None;
        var logEvent = LogEvents.Creado;

        // Functional errors on the header are recorded on the line as an inconsistency, which the
        // next check then treats as a reason not to save.
        detalle.EstadoValidar.HandleError(document.TieneErroresFuncionales(), Modelos.Shared.Base.Errors.DOCUMENTO_NoSePuedeGuardarDetalleInconsistenciasEnc);

        if (!document.CanSaveRecords || detalle.EstadoValidar.TieneInconsistencias)
            return;

        using (var dpCx = Cx.Clone(document.Context))
        {
            dpCx.BeginTransaction();
            try
            {
                // A zero transaction number marks a line that was never stored; the insert links
                // it to the header's Id and marks it confirmed.
                if (detalle.NumIdTransaccion == 0)
                {
                    detalle.IdDoc = document.Header.Id;

                    detalle.RegistroConfirmado = true;

                    await dpCx.InsertAsync(detalle, false, null, document.Config.Behavior.DetBehavior.DetailAlias);

                    crudOperation = CrudOperation.Insert;
                }
                else
                {
                    // A copy of the pending list is extended, so the edited field is always
                    // written without being added to the document's own list. For example, pending
                    // {A, B} with field C updates A, B and C, while field A updates only A and B.
                    var fieldsToUpdate = document.FieldsToUpdateDetail.ToList();

                    if (!fieldsToUpdate.Contains(field))
                        fieldsToUpdate.Add(field);

                    await dpCx.UpdateAsync(detalle, fieldsToUpdate, null, document.Config.Behavior.DetBehavior.DetailAlias);

                    // The pending list is cleared after the update, so a later save starts from an
                    // empty pending set.
                    document.FieldsToUpdateDetail.Clear();

                    logEvent = LogEvents.Modificado;
                    crudOperation = CrudOperation.Update;
                }

                // Footer discounts, modified-invoice handling and totals are recomputed on the
                // open transaction, and the totals are saved before the single commit.
                await document.AjustarDescuentosRealesAPieFactura(dpCx);
                await document.FacturaModificada(dpCx);
                await document.AjustarTotalesGenerales(dpCx);
                await document.SaveTotales(dpCx);
                dpCx.Commit();

                // PostSave runs after Commit, so its work is outside the line's transaction.
                await detalle.PostSave(dpCx);


            }
            catch (Exception e)
            {
                // On failure the transaction is rolled back and the exception is recorded on both
                // the line and the document, tagged with the item description when one is loaded;
                // nothing is rethrown.
                dpCx.Rollback();
                detalle.EstadoValidar.AddInconsistencia("", $"BehaviorBase.SaveDet({detalle.Merlin_ConceptosFacturacion?.StrDescripcionConcepto ?? string.Empty})", e);
                document.EstadoValidar.AddInconsistencia("", $"BehaviorBase.SaveDet({detalle.Merlin_ConceptosFacturacion?.StrDescripcionConcepto ?? string.Empty})", e);
            }
            finally
            {
                // crudOperation is set right after the insert or update, before the totals and the
                // commit, so the callback also runs when a later step failed and was rolled back.
                // It does not run when the save was skipped or the insert or update itself threw.
                if (crudOperation != CrudOperation.None && document.ItemSavedCallback != null)
                {
                    await document.ItemSavedCallback?.Invoke(detalle, field, crudOperation);
                }
            }
        }
    }

    #endregion

    #region Legacy

    /// <summary>
    /// Switches the customer of a sales document and reapplies prices, discounts and reference
    /// checks to every line. It returns false when the mode change, the new customer's validation
    /// or the tagged-list step fails. Otherwise it returns whether the tagged SoT's conditions
    /// setting differs from the legacy mode.
    /// </summary>
    public static async Task<bool> CambiarTerceroFacturaVentaAsync(EngineDocument doc, decimal idTercero, DapperContext context)
    {
        // Two connections are cloned: dpCx serves the price, condition and reference queries, and
        // dpCx2 serves the post-condition calculations.
        using (var dpCx2 = Cx.Clone(context))
        using (var dpCx = Cx.Clone(context))
        {
            var legacyPriceListMode = false;
            var taggedCondicionesMode = false;
            var recargarPorCondiciones = false;
            Merlin_Contratos? nuevoTercero = null;
            Merlin_Contratos? sotTagged = null;
            var idSoTTagged = 0m;
            var idSoTAnterior = 0m;

            // The mode before the switch is kept because LoadDataCondiciones compares against it
            // after CambiarModoProc has changed it.
            ModoProcesamiento oldModo = doc.Config.ModoProcesamiento;

            if (!await CambiarModoProc())
                return false;

            await LoadTercero();

            // nuevoTercero is read later in AplicarListaTagged to find the tagged contract among
            // the new customer's contracts.
            nuevoTercero = (await TerceroFuncs.GetByIdAsync(idTercero, dpCx))!;

            // ValidateTercero records its findings on the document, which is why doc.IsValid is
            // checked right after.
            await ValidateTercero(doc);

            if (!doc.IsValid)
                return false;


            // The tagged step runs only in tagged-conditions mode, and its failure ends the
            // switch.
            if (taggedCondicionesMode && !await AplicarListaTagged())
                return false;

            await AplicarListaConEstrategiaSeleccionada();

            await LoadDataCondiciones();

            return recargarPorCondiciones;

            async Task LoadTercero()
            {
                // The contract id is set before the derived fields are read from
                // doc.Header.Merlin_Contratos.
                doc.Header.NumIdContrato = idTercero;

                // Actualizar campos derivados del tercero inmediatamente
                if (doc.IsValid && doc.Header.Merlin_Contratos != null)
                {
                    // Only the fields that the behavior lists as controlled are copied, and only
                    // the copied fields are sent to RefreshFields.
                    var fieldsAControlar = doc.Config.Behavior.GetControlledFields();
                    var refreshFields = new List<string>();

                    // Estado de la tercera
                    if (fieldsAControlar.Contains("StrEstadoTercero"))
                    {
                        // A customer with no marital-status record gets the name of
                        // EstadosTerceros.Activo, which is the text "Activo".
                        doc.Header.StrEstadoTercero = doc.Header.Merlin_Contratos.EstadoCivil?.StrDescripcionEstadoCivil ?? nameof(EstadosTerceros.Activo);
                        refreshFields.Add(nameof(doc.Header.StrEstadoTercero));
                    }
                    if (fieldsAControlar.Contains("Benchmark"))
                    {
                        doc.Header.Benchmark = doc.Header.Merlin_Contratos.Benchmark;
                        refreshFields.Add(nameof(doc.Header.Benchmark));
                    }

                    if (refreshFields.Any())
                        RefreshFields(doc, refreshFields);
                }
            }

            async Task AplicarListaConEstrategiaSeleccionada()
            {
                doc.Progreso.IniciarProgreso(doc.Detail.Count, "Tercero cambiado, aplicando nueva lista");

                // Lines are visited over a snapshot taken with ToList, so changes to doc.Detail
                // during the loop don't change which lines are processed.
                doc.Detail.ToList().ForEach(async det =>
                {
                    doc.Progreso.ActualizarProgreso(det.Merlin_ConceptosFacturacion?.StrIdCodigo);

                    // For each line, the customer-list price and discount come first and the unit
                    // calculation on dpCx2 second. A document that turns invalid after either step
                    // skips the rest of that line.
                    await det.CalcularYAsignarValorCondiciones(dpCx, doc, idTercero);

                    if (!doc.IsValid)
                        return;

                    await CalculoUnitarioPostCondicion(det, dpCx2);

                    if (!doc.IsValid)
                        return;

                    // Reference checks run only when a previous SoT id is set and differs from the
                    // tagged SoT. With no tagged SoT the comparison uses decimal.MaxValue, so any
                    // nonzero previous id counts as different.
                    if (!idSoTAnterior.IsEqualTo(decimal.Zero) && idSoTAnterior.IsDifferentTo(sotTagged?.NumIdContrato ?? decimal.MaxValue))
                    {
                        var query = @"SELECT TRANX_REF
                                    FROM Merlin_MovimientoDocumentosFacturacion_Det  
                                    WHERE NUMTRANSACCION = @pk;";

                        // TRANX_REF is read only to label the progress message.
                        var strReferenciaDoc = await dpCx.ExecuteScalarAsync<string>(query, new { pk = det.NumIdTransaccion });

                        try
                        {
                            doc.Progreso.MostrarMensajeBarraProgreso($"Ajustando referencias del documento referenciado {strReferenciaDoc}");

                            // The previous SoT's header is loaded and the line's movement is found
                            // through NumPrueba2; First throws when no movement matches, and the
                            // finally block still clears the progress message.
                            det.Merlin_MovimientoDocumentosFacturacion_Enc = (await dpCx.Get<Merlin_MovimientoDocumentosFacturacion_Enc>(x => x.Id == idSoTAnterior)).FirstOrDefault();

                            var lastMov = det.Merlin_MovimientoDocumentosFacturacion_Enc.Merlin_Movimientos.First(d => d.NumIdTransaccion == det.NumPrueba2);

                            var docReferenciado = await EvvaRex.BussinessObjects.DocEngine.Validations.EngineFuncs.GetReferencedDocument(doc, lastMov.StrIdDocumentoreferencia);

                            // Both inclusion checks run against the movement's referenced
                            // document, which is looked up through the cache in
                            // GetReferencedDocument.
                            await TipoDocRef_DocRefencia_x_Vta_x_Cantidad_InclusionError(doc, det, docReferenciado);

                            await TipoDocRef_DocRefencia_Cont_x_Venta_x_Cantidad_InclusionError(doc, det, docReferenciado);
                        }
                        finally
                        {
                            doc.Progreso.DesactivarMensajeBarraProgreso();
                        }
                    }

                    // Post-condition totals run only when the document is still valid after the
                    // reference checks.
                    if (doc.IsValid)
                        await CalculoPostCondicion(det, dpCx2);
                });

                doc.Progreso.FinalizarProgreso();
            }

            async Task<bool> AplicarListaTagged()
            {
                doc.Progreso.IniciarProgreso(doc.Detail.Count, "Tercero cambiado, aplicando nueva lista");

                // The tagged SoT id comes from the first line's NumPrueba1; an empty detail gives
                // 0.
                idSoTTagged = ((IDetalleMovimiento?)doc.Detail.FirstOrDefault())?.NumPrueba1 ?? decimal.Zero;

                var strTaggedOld = doc.Header.Benchmark;

                // When the new customer differs from the header's contract, the SoT is searched
                // among the new customer's contracts; otherwise the document's own contract lookup
                // is used.
                sotTagged = nuevoTercero.NumIdContrato.IsNotEqualTo(doc.Header.NumIdContrato) ?
                                nuevoTercero.GetContratos(tc => tc.NumIdContrato.IsEqualTo(idSoTTagged))?.FirstOrDefault()
                                : (doc.GetContrato(idSoTTagged));

                // When PrecioBenchmark equals the Administracion parameter name, the tagged step
                // ends as successful without touching any line.
                if (doc.Header.PrecioBenchmark.IsEqualTo(RepoNamesCommon.Administracion.PermitirDevolverPrecioCompraCompras))
                    return true;

                // A reload is needed when the SoT's AplicaCondiciones differs from
                // legacyPriceListMode. With no SoT the comparison is against null, so the reload
                // flag becomes true.
                recargarPorCondiciones = legacyPriceListMode != sotTagged?.AplicaCondiciones;

                // A missing SoT records an error carrying the final document id and the old tag;
                // sotTagged?.StrTagged is null in this branch.
                if (sotTagged == null)
                    doc.EstadoValidar.HandleError(true, Errors.INVENTARIO_CAMBIO_LISTA_PRECIOS_TERCERO_NO_PERMITIDO_SOT_REF_INEXISTENTE_0_1_2, new object[] { doc.Header.StrIdDocumentoFinal, sotTagged?.StrTagged, strTaggedOld });
                else
                {
                    var modoProceso = doc.Config.ModoProcesamiento;

                    ModoProcesamiento newModoProc;

                    // An SoT that applies no prices and needs no reload only retags the lines. The
                    // mode follows the document type, and the SoT's contract, price list and tag
                    // are written to every stored line (NumIdTransaccion not zero).
                    if (!sotTagged.AplicaPrecios && !recargarPorCondiciones)
                    {
                        if (doc.Config.TipoDoc == RepoNamesCommon.Merlin_TiposTransaccionales.FacturaVenta)
                        {
                            newModoProc = ModoProcesamiento.FacturaVenta;

                        }
                        else
                        {
                            newModoProc = ModoProcesamiento.DevolucionVenta;
                        }


                        doc.Header.NumIdContrato = idTercero;

                        doc.Config.SetModoProc(newModoProc);
                        var idsDet = doc.Detail.Where(det => det.NumIdTransaccion != decimal.Zero).Select(det => det.NumIdTransaccion).ToArray();

                        await dpCx.ExecuteAsync(@"UPDATE Merlin_MovimientoDocumentosFacturacion_Det
                                                SET NumPrueba1 = @NumPrueba1, NumIdBenchmark = @NumIdBenchmark, StrTagged = @StrTagged, StrNumLote = @StrNumLote
                                                WHERE NUMTRANSACCION IN @ids;"
                                                    , new
                                                    {
                                                        NumPrueba1 = sotTagged.NumIdContrato,
                                                        NumIdBenchmark = sotTagged.IntIdListaPrecios,
                                                        StrTagged = sotTagged.StrTagged,
                                                        StrNumLote = sotTagged.StrTagged,
                                                        ids = idsDet
                                                    });
                    }
                    else
                    {
                        // Otherwise the SoT's price and discount lists move to the header and the
                        // lines are repriced.
                        await doc.CargarListaPreciosSoldeVenta(sotTagged, true);
                    }

                    await doc.RefreshCommands();
                }

                if (!doc.IsValid)
                    return false;

                // References are adjusted when the first line carried a nonzero tagged id that
                // differs from the found SoT (or from 0 when there is none). Otherwise, if there
                // is no SoT error, the tagging columns of the stored lines are cleared.
                if ((doc.IsValid || !doc.EstadoValidar.HasError(Errors.INVENTARIO_CAMBIO_LISTA_PRECIOS_TERCERO_NO_PERMITIDO_SOT_REF_INEXISTENTE_0_1_2))
                && idSoTTagged.IsNotEqualTo(decimal.Zero) && idSoTTagged.IsDifferentTo(sotTagged?.NumIdContrato ?? decimal.Zero))
                {
                    var query = @"SELECT TRANX_REF
                                    FROM Merlin_MovimientoDocumentosFacturacion_Det  
                                    WHERE NUMTRANSACCION = @pk;";

                    // The first line's TRANX_REF only labels the progress message. An empty detail
                    // never reaches this point, because idSoTTagged is 0 then.
                    var strTranxRef = await dpCx.ExecuteScalarAsync<string>(query, new { pk = doc.Detail.First()?.NumIdTransaccion });

                    try
                    {
                        doc.Progreso.MostrarMensajeBarraProgreso($"Ajustando referencias del documento referenciado {strTranxRef}");

                        // Here the first line itself supplies the referenced document id, unlike
                        // the per-line path, which goes through the previous SoT's movements.
                        var lastMov = doc.Detail.First();

                        var docReferenciado = await EvvaRex.BussinessObjects.DocEngine.Validations.EngineFuncs.GetReferencedDocument(doc, lastMov.StrIdDocumentoreferencia);

                        await TipoDocRef_DocRefencia_x_Vta_x_Cantidad_InclusionError(doc, lastMov, docReferenciado);

                        await TipoDocRef_DocRefencia_Cont_x_Venta_x_Cantidad_InclusionError(doc, lastMov, docReferenciado);
                    }
                    finally
                    {
                        doc.Progreso.DesactivarMensajeBarraProgreso();
                    }
                }
                else
                {
                    if (doc.IsValid && !doc.EstadoValidar.HasError(Errors.INVENTARIO_CAMBIO_LISTA_PRECIOS_TERCERO_NO_PERMITIDO_SOT_REF_INEXISTENTE_0_1_2))
                    {
                        await dpCx.ExecuteAsync(@"UPDATE Merlin_MovimientoDocumentosFacturacion_Det
                                            SET NumPrueba1 = @NumPrueba1, NumIdBenchmark = @NumIdBenchmark, StrTagged = @StrTagged, StrNumLote = @StrNumLote
                                            WHERE NUMTRANSACCION IN @ids;"
                                                , new
                                                {
                                                    NumPrueba1 = 0m,
                                                    NumIdBenchmark = 0m,
                                                    StrTagged = "",
                                                    StrNumLote = "",
                                                    ids = doc.Detail.Where(det => det.NumIdTransaccion != decimal.Zero).Select(det => det.NumIdTransaccion).ToArray()
                                                });
                    }
                }

                doc.Progreso.FinalizarProgreso();

                return doc.IsValid;
            }

            async Task LoadDataCondiciones()
            {
                // Runs only when nothing is reloaded, no tagged SoT was found and the old mode was
                // not TipoDocLibreEnCascada. In that case each line advances the progress, and the
                // progress message and form are turned off.
                if (!recargarPorCondiciones && sotTagged == null && !oldModo.Equals(ModoProcesamiento.TipoDocLibreEnCascada))
                {
                    doc.Detail.ToList().ForEach(det =>
                    {
                        doc.Progreso.ActualizarProgreso(det.Merlin_ConceptosFacturacion?.StrIdCodigo);

                        doc.Progreso.DesactivarMensajeBarraProgreso();
                        doc.Progreso.DesactivarFormProgreso();
                    });
                }
            }
        }

        // Picks the mode from the document type: a sales invoice gets FacturaVenta, an inventory
        // entry note gets DevolucionVenta, and any other type keeps its current mode.
        async Task<bool> CambiarModoProc()
        {
            var newModoProc = doc.Config.ModoProcesamiento;

            switch (doc.Config.TipoDoc)
            {
                case RepoNamesCommon.Merlin_TiposTransaccionales.FacturaVenta:
                    newModoProc = ModoProcesamiento.FacturaVenta;
                    break;
                case RepoNamesCommon.Merlin_TiposTransaccionales.NotaEntradaInventario:
                    newModoProc = ModoProcesamiento.DevolucionVenta;
                    break;
            }

            // recalcular: false sets the mode without recalculating; the switch then fails when
            // DocExists, given the header's payment form, returns false.
            doc.Config.SetModoProc(newModoProc, recalcular: false);

            if (!DocExists(doc, doc.Header.IntIdFormaPago, doc.Context))
                return false;
            return true;
        }
    }


    #endregion
    #region Document ID

    /// <summary>
    /// Assigns the next consecutive number of the header's document type. It increments the counter
    /// in memory and checks it against the type's range and resolution. It then builds the final id
    /// and stores the counter only when no document already has that id.
    /// </summary>
    public static async Task SetDocumentId(EngineDocument doc, DapperContext context)
    {
        // The INPC lock is taken only when it is not already held and is released only in that
        // case, so a caller that locked first keeps its lock.
        var oldINPC_LockState = doc.INPC_LockedState;

        if (!oldINPC_LockState)
            LockInpc(doc);

        var tipoDocumento = await GetTipoDocWithLock(doc.Header, context);

        // Example: a current value of 41 becomes 42, which DefinirCondicionesDeCurrentId then
        // checks.
        tipoDocumento.NumConsecutivoActual += decimal.One;

        await DefinirCondicionesDeCurrentId();

        // On any range or resolution error the header and the stored counter stay unchanged; the
        // increment exists only on the in-memory type.
        if (!doc.Header.EstadoValidar.TieneInconsistencias)
        {
            doc.Header.IntIdDocumento = tipoDocumento.IntIdDocumento;
            doc.Header.NumDocumentonumero = tipoDocumento.NumConsecutivoActual;
            // The final id combines the company, the type's prefix and the new number.
            doc.Header.StrIdDocumentoFinal = Modelos.DataRepository.DocumentsRepository.DocId(doc.Header.IntIdEmpresa, tipoDocumento.StrPrefijoDocumento, tipoDocumento.NumConsecutivoActual);

            doc.Header.EstadoValidar.HandleError(
                await ExisteDocumentoConId(doc.Header.StrIdDocumentoFinal, context),
                Errors.DOCUMENTOS_NoSePudoGenerarYaExiste,
                new object[] { doc.Header.StrIdDocumentoFinal }
                );

            if (!doc.HasError(Errors.DOCUMENTOS_NoSePudoGenerarYaExiste))
            {
                // StrIdDocumento is filled from the final id only when it is blank, so an existing
                // id is kept.
                if (doc.Header.StrIdDocumento.IsNullOrEmptyOrWhiteSpace()) { doc.Header.StrIdDocumento = doc.Header.StrIdDocumentoFinal; }

                // Only NumConsecutivoActual is written, through the caller's context; inside
                // ConfirmarDocumento that context is the open transaction, so a rollback also
                // undoes the counter.
                await context.UpdateAsync(tipoDocumento, tipoDocumento.GetMemberName(g => g.NumConsecutivoActual));
            }
        }

        if (!oldINPC_LockState)
            UnLockInpc(doc);

        // The new number must lie within the type's range (a maximum of 0 sets none) and, for a type
        // under a DIAN resolution, within the resolution's last number.
        Task DefinirCondicionesDeCurrentId()
        {
            // Example: with initial 1, maximum 0 and resolution end 40, the number 42 passes the
            // range check but fails the resolution check; with maximum 41 it fails both.
            var actual = tipoDocumento.NumConsecutivoActual;
            doc.Header.EstadoValidar.HandleError(actual < tipoDocumento.NumConsecutivoInicial
                || (tipoDocumento.NumConsecutivoMaximo > decimal.Zero && actual > tipoDocumento.NumConsecutivoMaximo),
                Errors.DOCUMENTO_ConsecutivoActualErroneo);
            doc.Header.EstadoValidar.HandleError(tipoDocumento.BitRequiereResolucion
                && tipoDocumento.NumConsecutivoFinalresolucion.HasValue && actual > tipoDocumento.NumConsecutivoFinalresolucion.Value,
                Errors.DOCUMENTOS_ResolucionObsoletaPorConsecutivo, new object[] { tipoDocumento.StrResolucion });
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Confirms a document that is still a dummy. It validates the document, numbers it in its own
    /// transaction and writes the three numbering fields before committing. It then runs the
    /// post-confirmation steps and refreshes NumDocumentonumero and the commands.
    /// </summary>
    public static async Task ConfirmarDocumento(EngineDocument doc, bool dontPrint = false)
    {
        // Pending withholding updates are flushed before confirming, so totals are final; a
        // document without a debouncer has none to flush.
        await (doc.WithholdingDebouncer?.FlushAsync() ?? Task.CompletedTask);

        // A document that is no longer a dummy is left untouched by this overload.
        if (await doc.DocEsDummieAsync())
        {
            doc.ValidarDocumentoParaConfirmar();

            if (!doc.Header.EstadoValidar.TieneInconsistencias)
            {
                var idEmpresa = await CacheInfo.Cache.GetParmAsync<string>("StrNit", doc.Context);

                LockInpc(doc);

                var generado = false;

                using (var dpCx = Cx.CloneCx(doc.Context))
                {
                    dpCx.BeginTransaction();
                    try
                    {
                        // The header takes the confirming document type before numbering, because
                        // SetDocumentId reads the type from the header.
                        doc.Header.IntIdDocumento = doc.Header.IntIdDocumentoConfirmar;
                        await SetDocumentId(doc, dpCx);

                        if (!doc.Header.EstadoValidar.TieneInconsistencias)
                        {
                            await dpCx.UpdateAsync(doc.Header,
                                doc.Header.GetMemberNames(g => new
                                {
                                    g.IntIdDocumento,
                                    g.NumDocumentonumero,
                                    g.StrIdDocumentoFinal,
                                }));

                            // The commit happens only when numbering raised no inconsistency;
                            // otherwise the rollback also undoes the stored counter.
                            dpCx.Commit();

                            generado = true;
                        }
                        else
                        {
                            dpCx.Rollback();
                            generado = false;
                        }
                    }
                    catch (Exception e)
                    {
                        // Exceptions are recorded on the header and the transaction is rolled back
                        // without rethrowing, so generado stays false.
                        doc.Header.EstadoValidar.AddInconsistencia("", "", e);
                        dpCx.Rollback();
                    }
                }

                if (generado)
                    await doc.PostProcesoConfirmar(null, generado, dontPrint);

                // The unlock and the refresh run whether or not numbering succeeded.
                UnLockInpc(doc);
                doc.RefreshFields(new List<string> { "NumDocumentonumero" });
                await doc.RefreshCommands();
            }
        }
    }

    /// <summary>
    /// Loads the document by id and mode, confirms it, and returns it so that its validation state
    /// can be read.
    /// </summary>
    public static async Task<EngineDocument> ConfirmarDocumento(string idDoc, ModoProcesamiento modo, DapperContext context, bool dontPrint = false)
    {
        var doc = await LoadDocument(idDoc, modo, context);

        await ConfirmarDocumento(doc, dontPrint);

        return doc;
    }

    /// <summary>
    /// Performs the same confirmation on a context owned by the caller. No transaction is begun,
    /// committed or rolled back here, the INPC lock stays held and the post-confirmation steps are
    /// not run. PostProcesoDocumento does the last two.
    /// </summary>
    public static async Task<bool> ConfirmarDocumentoEnContextoExterno(EngineDocument doc, DapperContext dpCx, bool dontPrint = false)
    {
        await (doc.WithholdingDebouncer?.FlushAsync() ?? Task.CompletedTask);

        if (await doc.DocEsDummieAsync())
        {
            doc.ValidarDocumentoParaConfirmar();

            if (!doc.Header.EstadoValidar.TieneInconsistencias)
            {

                LockInpc(doc);

                var generado = false;
                try
                {
                    doc.Header.IntIdDocumento = doc.Header.IntIdDocumentoConfirmar;
                    await SetDocumentId(doc, dpCx);

                    if (!doc.Header.EstadoValidar.TieneInconsistencias)
                    {
                        await dpCx.UpdateAsync(doc.Header,
                            doc.Header.GetMemberNames(g => new
                            {
                                g.IntIdDocumento,
                                g.NumDocumentonumero,
                                g.StrIdDocumentoFinal,
                            }));

                        generado = true;
                    }
                }
                catch (Exception e)
                {
                    // Unlike ConfirmarDocumento, the exception is recorded and then rethrown
                    // wrapped, leaving the caller's transaction for the caller to handle.
                    doc.Header.EstadoValidar.AddInconsistencia(e);
                    throw new Exception("EngineFuncs.ConfirmarDocumentoEnContextoExterno()", e);
                }
                return generado;
            }
        }

        // The already-confirmed warning is added only when the document is no longer a dummy.
        doc.Header.EstadoValidar.HandleError(!await doc.DocEsDummieAsync(), Errors.DOCUMENTO_YaConfirmado, null, TipoInconsistencia.Advertencia);

        return true;

    }

    /// <summary>
    /// Finishes an external confirmation: it runs the post-confirmation steps when a number was
    /// generated, then unlocks and refreshes the number and the commands.
    /// </summary>
    public static async Task PostProcesoDocumento(EngineDocument doc, bool dontPrint, bool generado)
    {
        if (generado)
            await doc.PostProcesoConfirmar(null, generado, dontPrint);

        var id = doc.Header.IntIdDocumentoConfirmar;
        UnLockInpc(doc);
        doc.RefreshFields(new List<string> { "NumDocumentonumero" });
        await doc.RefreshCommands();
    }

    #endregion

    #region NotaPorAplicar
    /// <summary>
    /// Checks the setup that a note to apply needs. Sales invoices need the sales note module's
    /// document type and the sales return item, while cash receipts need the purchase ones. Each
    /// missing piece becomes a header error.
    /// </summary>
    private static async Task VerificarItemsPredeterminadosNotaPorAplicarDev(EngineDocument doc)
    {
        using var dpCx = Cx.CloneOrDefault(doc.Context);
        var itemNotaXAplicarDevVentas = await Cache.GetParmAsync<decimal>("ItemNotaPorAplicarDevVentas", dpCx);

        var itemNotaXAplicarDevCompras = await Cache.GetParmAsync<decimal>("ItemNotaPorAplicarDevCompras", dpCx);

        // A module with no parameters or no document type yields null, which the checks below
        // treat as unconfigured.
        var idDocumentoNotasPorApliVentas = (await Cache.GetAsync<Merlin_ParametrosEmpresa_x_Modulo>((int)Modules.NotasPorAplVentas, dpCx))?.IntIdDocumento ?? null;
        var idDocumentoNotasPorApliCompras = (await Cache.GetAsync<Merlin_ParametrosEmpresa_x_Modulo>((int)Modules.NotasPorAplCompras, dpCx))?.IntIdDocumento ?? null;

        var itemDevVentas = await Cache.GetAsync<Merlin_ConceptosFacturacion>(itemNotaXAplicarDevVentas, dpCx);
        var itemDevCompras = await Cache.GetAsync<Merlin_ConceptosFacturacion>(itemNotaXAplicarDevCompras, dpCx);

        doc.Header.EstadoValidar.HandleError(doc.Config.Module== Modules.FacturaVenta && idDocumentoNotasPorApliVentas == null, Errors.DOCUMENTO_NotaPorAplicarSinConfigurar, new object[] { Modules.NotasPorAplVentas.ToString() });
        doc.Header.EstadoValidar.HandleError(doc.Config.Module == Modules.RecibosDeCaja && idDocumentoNotasPorApliCompras == null, Errors.DOCUMENTO_NotaPorAplicarSinConfigurar, new object[] { Modules.NotasPorAplCompras.ToString() });

        doc.Header.EstadoValidar.HandleError(doc.Config.Module == Modules.FacturaVenta && itemDevVentas == null, Errors.DOCUMENTO_ItemNotaPorAplicarDevVentasNoConfigurado);
        doc.Header.EstadoValidar.HandleError(doc.Config.Module == Modules.RecibosDeCaja && itemDevCompras == null, Errors.DOCUMENTO_ItemNotaPorAplicarDevComprasNoConfigurado);
    }

    /// <summary>
    /// Confirms a return the way ConfirmarDocumento does. When the transaction concept is a credit,
    /// it also creates a note to apply, saves it in the same transaction and links the two
    /// documents both ways.
    /// </summary>
    public static async Task ConfirmarDevolucion(EngineDocument doc)
    {
        await (doc.WithholdingDebouncer?.FlushAsync() ?? Task.CompletedTask);

        if (await doc.DocEsDummieAsync())
        {
            doc.ValidarDocumentoParaConfirmar();

            if (!doc.Header.EstadoValidar.TieneInconsistencias)
            {

                LockInpc(doc);

                var generado = false;
                EngineDocument docNota = null;

                using (var dpCx = Cx.CloneCx(doc.Context))
                {
                    dpCx.BeginTransaction();
                    try
                    {
                        doc.Header.IntIdDocumento = doc.Header.IntIdDocumentoConfirmar;
                        await SetDocumentId(doc, dpCx);

                        if (doc.Header.IsValid)
                        {
                            if (doc.Header.Merlin_ConceptosTransaccionales.BitTransaccionCredito)
                            {
                                docNota = await doc.GenerarNotaPorAplicar();
                                // The note is saved first so that its id exists for the return to
                                // point at. The note's link back to the return then needs its own
                                // update, because the note row is already written.
                                await SaveProgramaticDocumentInExternalContext(docNota, dpCx);
                                doc.Header.StrIdDocumentoVinculado = docNota.Header.StrIdDocumento;

                                docNota.Header.StrIdDocumentoVinculado = doc.Header.StrIdDocumento;
                                await dpCx.UpdateAsync(docNota.Header, docNota.Header.GetMemberNames(g => new
                                {
                                    g.StrIdDocumentoVinculado
                                }));

                            }

                            // The return's link and numbering fields are written together before
                            // the single commit that covers both the note and the return.
                            await dpCx.UpdateAsync(doc.Header,
                                                   doc.Header.GetMemberNames(g => new
                                                   {
                                                       g.StrIdDocumentoVinculado,
                                                       g.StrIdDocumentoFinal,
                                                       g.NumDocumentonumero,
                                                       g.IntIdDocumento,
                                                   }));

                            dpCx.Commit();

                            generado = true;
                        }
                        else
                        {
                            dpCx.Rollback();
                            generado = false;
                        }
                    }
                    catch (Exception e)
                    {
                        doc.Header.EstadoValidar.AddInconsistencia("", "", e);
                        dpCx.Rollback();
                    }
                    // The post-confirmation steps run here whether or not the document was
                    // generated, receiving the generado flag and the note (null when none was
                    // created).
                    await doc.PostProcesoConfirmar(docNota, generado, false);
                }
                var id = doc.Header.IntIdDocumentoConfirmar;
                UnLockInpc(doc);
                doc.RefreshFields(new List<string> { "NumDocumentonumero" });
                await doc.RefreshCommands();
            }
        }

        // This check also runs after the confirmation path, so the already-confirmed warning is
        // recorded whenever the document is no longer a dummy at this point.
        doc.Header.EstadoValidar.HandleError(
            !await doc.DocEsDummieAsync(), Errors.DOCUMENTO_YaConfirmado, null, TipoInconsistencia.Advertencia);
    }

    #endregion
    /// <summary>
    /// The line's price and discount under the conditions of the customer: the item's current price
    /// in the customer's sales price list becomes its typed price (kept when the list has none), and
    /// the item's rate in the header's discount list its discount.
    /// </summary>
    static async Task CalcularYAsignarValorCondiciones(this MovimientoBase det, DapperContext dpCx, EngineDocument doc, decimal idTercero)
    {
        // A customer whose price list is 0 skips the price lookup, so the line keeps its typed
        // price.
        int idLista = await TerceroFuncs.GetIdListaPreciosbyTerceroAsync(idTercero, dpCx);
        var precio = idLista == 0 ? null : await EvvaRex.BussinessObjects.Items.ItemFuncs.GetPrecioActualItemPorLista(det.NumIdConcepto, idLista, dpCx);
        if (precio != null)
            det.NumValorFacturacionDigitado = precio.NumValorFacturacion;
        // Example: a header discount list of 5 gives the line the item's rate in list 5; a null or
        // 0 list leaves the line's discount unchanged.
        if (!doc.Header.IntIdListaDescuentos.IsZeroOrNull())
            det.NumPorcentajeDescuento = await TasaDescuentoItemEnLista(det.NumIdConcepto, doc.Header.IntIdListaDescuentos.Value, dpCx);
    }

    /// <summary>
    /// The document takes the price and discount lists of the conditions party (SoT) of a sale;
    /// with reprice, each line then takes the item's current price in that list (a line whose item
    /// has none keeps its typed price), validated as if typed.
    /// </summary>
    static async Task CargarListaPreciosSoldeVenta(this EngineDocument doc, Merlin_Contratos sot, bool reprice)
    {
        // The header lists change even without repricing, and both are queued for refresh and
        // header update.
        doc.Header.IntIdListaPrecios = sot.IntIdListaPrecios;
        doc.Header.IntIdListaDescuentos = sot.IntIdListaDescuentos;
        doc.AddToRefreshAndUpdateHeaderList(nameof(doc.Header.IntIdListaPrecios));
        doc.AddToRefreshAndUpdateHeaderList(nameof(doc.Header.IntIdListaDescuentos));
        // Repricing is skipped when it was not requested or when the SoT has no price list (0).
        if (!reprice || sot.IntIdListaPrecios == 0)
            return;
        foreach (var d in doc.Detail.ToList())
        {
            // Prices are looked up on the document's context rather than on a transaction
            // connection.
            var precio = await EvvaRex.BussinessObjects.Items.ItemFuncs.GetPrecioActualItemPorLista(d.NumIdConcepto, sot.IntIdListaPrecios, doc.Context);
            if (precio != null)
                await SetDetailValue(doc, d, nameof(d.NumValorFacturacionDigitado), precio.NumValorFacturacion);
        }
    }
}
