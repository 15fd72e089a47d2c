/*
 * Builds a document's cash movement rows from its payment methods, moves a point-of-sale document
 * into receivables, and works out the deductions on receivables crossings. For cash rows, the
 * stored rows are read first and checked against the document total. Each new row reuses the
 * transaction id of a stored row with the same payment method, and stored rows left unmatched are
 * deleted. The point-of-sale transfer collects every validation error on the passed EstadoProceso
 * before writing anything, then applies its updates in one transaction. The crossing generator
 * creates cash rows for the sale, crosses it and its advances in a treasury document, and saves
 * that document.
 */
using EstadoCorteX = EvvaRex.Modelos.DataRepository.EstadoCorteX;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Cartera;
using EvvaRex.BussinessObjects.Engine;

using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Tesoreria;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{


    public static partial class EngineFuncs
    {



        #region Caja x


        /// <summary>
        /// Order matters: CreateCajaObjectList marks the stored rows it reuses, and only then can
        /// CleanUnsedCajaMovs tell which rows to delete. The final list is stored in the document
        /// variable so later steps read the rows just written rather than querying again.
        /// </summary>
        private static async Task GenerarMovimientos_Caja(EngineDocument doc, ObservableCollection<Merlin_MediosPago> mediosPago, DapperContext context, bool forceSave, bool modoAnticipo)
        {

            // Nos traemos los actuales y los respetamos; los nuevos quedan como caja destino.
            var actuales = await GetMovimientosCajaActualesAsync(doc, context);

            // When the check fails, nothing is deleted or saved and the document variable keeps
            // its previous value.
            if (!await ShouldGenerarMovimientosCajaAsync(doc, mediosPago, actuales, modoAnticipo)) return;

            var movCajaFinal  = await CreateCajaObjectList(doc, mediosPago, context, actuales, modoAnticipo);

            // Clearing the detail variables only happens when the save is forced, and it happens
            // before the old rows are removed and the new ones saved.
            if (forceSave) doc.ClearDetailVariables();

            await CleanUnsedCajaMovs(context, actuales);
            await SaveCajaDocAndRowsAsync(doc, forceSave, movCajaFinal);

            doc.SetVariable(EngineAtomGlobVars.MovimientosCaja_Actuales, movCajaFinal);

           
        }

        /// <summary>
        /// Returns every stored cash row whose StrIdDocumento equals the header's, whether or not
        /// it will be kept. An unsaved document simply yields an empty list.
        /// </summary>
        private static async Task<List<Merlin_Movimientos_Caja>> GetMovimientosCajaActualesAsync(EngineDocument doc, DapperContext context)
        {
            // The query runs on dpCx, which is disposed when the using block ends, so the returned
            // rows are detached objects whose IsSelected flags can be changed freely.
            using (var dpCx = Cx.Clone(context))
            {
                return await dpCx.Select<Merlin_Movimientos_Caja>()
                                 .Where(x => x.StrIdDocumento == doc.Header.StrIdDocumento)
                                 .ToListAsync();
            }
        }

        private static async Task<bool> ShouldGenerarMovimientosCajaAsync(EngineDocument doc, ObservableCollection<Merlin_MediosPago> mediosPago, List<Merlin_Movimientos_Caja> actuales, bool modoAnticipo)
        {
            // In advance mode the document total is not compared with the payment methods at all.
            if (modoAnticipo) return true;

            // Totals are computed only when missing, so a stale but non-null Totals object is used
            // as it is.
            if (doc.Totals == null) await TotalizarDocumentoInteractivo(doc);

            // The error is raised only when the document total is greater than the new payment
            // methods, which replace the stored rows. Paying more than the total passes. Example:
            // total 100 and new methods 90 raise the error; new methods 110 pass the check.
            doc.Header.EstadoValidar.HandleError(doc.Totals.ValorTotal > mediosPago.Sum(s => s.NumValor),
                                                 Errors.TESORERIA_ValorDocumentoDifiereCaja);

            // The result is read back from EstadoValidar rather than from the comparison, so the
            // state object decides whether generation goes on.
            return !doc.Header.EstadoValidar.HasError(Errors.TESORERIA_ValorDocumentoDifiereCaja);
        }


        /// <summary>
        /// Builds one new row per payment method, in the same order as mediosPago. Every row is
        /// marked as destination and takes its date, document id and transactional concept from the
        /// header. IntIdConceptoTransaccional.Value throws when the header concept is null.
        /// </summary>
        private static async Task<List<Merlin_Movimientos_Caja>> CreateCajaObjectList(
        EngineDocument doc,
        ObservableCollection<Merlin_MediosPago> mediosPago,
        DapperContext context,
        List<Merlin_Movimientos_Caja> actuales,
        bool modoAnticipo)
        {
            var list = new List<Merlin_Movimientos_Caja>();

            foreach (var p in mediosPago)
            {
                var newMov = new Merlin_Movimientos_Caja
                {
                    StrIdDocumento = doc.Header.StrIdDocumento,
                    IntIdmedioPago = p.IntIdmedioPago,
                    NumValor = p.NumValor,
                    StrUsuaRiocrea = context.UserName,
                    DatFechaCrea = doc.Header.DatFechaGenera,
                    StrDetalle = p.StrDetalle,
                    StrIdCr_Db = p.StrIdCr_Db,
                    IntIdCaja = p.IntIdCaja,
                    StrIdMedioPago = p.StrIdMedioPago,
                    IntIdConceptoTransaccional = doc.Header.IntIdConceptoTransaccional.Value,
                    BitDestino = true 
                };


                // The medio-pago assignment runs before matching, so stored-row matching uses
                // p.IntIdmedioPago rather than anything this call changes.
                await AsignarCajaMedioPagoAsync(doc, newMov , context, false);


                // Rows are matched by payment method id, and each stored row is taken by at most
                // one new row.
                var existe = actuales.Where(x => x.IntIdmedioPago == p.IntIdmedioPago && !x.IsSelected).FirstOrDefault();
                // Example: stored rows for method 5 with transaction ids 10 and 11, and new
                // methods [5, 5, 5]. The first new row takes 10, the second takes 11, and the
                // third finds no free row and keeps no transaction id, so it is saved as a new
                // movement.
                if (existe != null)
                {
                    newMov.NumIdTransaccion = existe.NumIdTransaccion;
                    // Marking the stored row prevents a second payment method with the same id
                    // from claiming it. It also keeps the row from being deleted in
                    // CleanUnsedCajaMovs.
                    existe.IsSelected = true;
                }

                list.Add(newMov);
            }

            return list;
        }



        /// <summary>
        /// Uses the passed context directly, not a clone, and deletes each unmarked row one at a
        /// time. With an empty list it does nothing.
        /// </summary>
        private static async Task CleanUnsedCajaMovs(
            DapperContext context,
            List<Merlin_Movimientos_Caja> actuales)
        {
            foreach (var item in actuales)
                if (!item.IsSelected)
                    await context.DeleteAsync(item, 0);
        }



        #endregion  Caja x



        #region TEsoreria

        /// <summary>
        /// Returns false without writing anything when validation fails. Otherwise it saves and
        /// returns the state of estado after the save, so an exception recorded during saving is
        /// reflected in estado before the result is read.
        /// </summary>
        public static async Task<bool> TrasladarPosACxC(Merlin_MovimientoDocumentosFacturacion_Enc doc, string idDoc,
            decimal idTercero, int diasVencimiento, EstadoCorteX estadoCorteX, EstadoProceso estado, DapperContext context)
        {
            // ValidarTraslado runs all of its checks even after one fails, so the caller receives
            // every applicable error at once.
            if (!await ValidarTraslado()) return false;

            await GuardarTrasladoDePos_a_Cxc();

            return !estado.TieneInconsistencias;


            // A true BitEstado on the cash cut raises the closed-cut error. A false permission
            // parameter or a concept parameter of 0 raises its own error.
            async Task<bool> ValidarTraslado()
            {
                estado.HandleError(estadoCorteX.BitEstado, Errors.TESORERIA_CorteXCerrado);

                estado.HandleError(!await Cache.GetParmAsync<bool>("BitPos_PermitirTraslados_a_CxC", context, false),
                                                    Errors.CARTERA_TrasladoPosNoPermitido);

                estado.HandleError(await Cache.GetParmAsync<int>("IntIdConceptoTransaccional_Traslados", context, false) == 0,
                                                    Errors.CARTERA_FaltaConceptoTransaccionalTrasladoPOS);

                // No debe estar cerrada la fecha original del documento
                var f = await GetFechaByDateAsync(doc.DatFechaDocumento.Value, context);
                // The check uses the document's own date, and DatFechaDocumento.Value throws when
                // that date is null.
                estado.HandleError(f.BitCerrado, Errors.GENERAL_FechaCerrada);

                return !estado.TieneInconsistencias;
            }

            async Task GuardarTrasladoDePos_a_Cxc()
            {
                using (var dpCx = Cx.Clone(context))
                {
                    // The header, detail, cash cut link, cash deletions and receivables record
                    // run in one transaction, so on failure none of them stay. The ledger sync
                    // works on its own connection, so it runs once they are committed.
                    dpCx.BeginTransaction();

                    // The steps run in a fixed order: header, detail lines, cash cut link, cash
                    // deletions, receivables record. The first exception skips the remaining steps
                    // and goes to the catch.
                    try
                    {
                        await ActualizarEncabezado(dpCx);
                        await ActualizarDetalle(dpCx);
                        await RegistrarCorteX(dpCx);
                        await EliminarMovimientosCaja(dpCx);
                        await RegistrarDocsXRecaudar(dpCx);

                        // Done!!!
                        dpCx.Commit();

                        //
                        // Y sincronizar en tabla especializada de cuentas por cobrar para que quede disponible en modulo de tesoreria.
                        //
                        await CarteraFuncs.AplicarDocumentoEnCarteraAsync(idDoc, Modules.TRASLADOS_POS, context: dpCx);
                    }
                    catch (Exception exc)
                    {
                        // The exception is recorded as an informative inconsistency tagged with
                        // the document id, and the rollback follows the recording.
                        estado.AddInconsistencia("", $"EngineFuncs.TrasladarPosACxC({idDoc})", exc, TipoInconsistencia.Informativa, GrupoInconsistencias.RUN_TIME_VALIDATION);
                        dpCx.Rollback();
                    }
                }
            }

            //
            // Actualiza el encabezado
            //
            async Task ActualizarEncabezado(DapperContext cx)
            {
                // Example: diasVencimiento 30 gives a due date 30 days after the document date,
                // whatever the current due date was.
                doc.DatFechaVencimiento = doc.DatFechaDocumento.Value.AddDays(diasVencimiento);
                doc.IntIdConceptoTransaccional = await Cache.GetParmAsync<int>("IntIdConceptoTransaccional_Traslados", context, false);
                doc.IntIdModulo = (int)Modules.TRASLADOS_POS;

                // Only the four listed columns are written. NumIdContrato is not set in this
                // method, so the header keeps whatever value doc already carried.
                await cx.UpdateAsync(doc, NameReaderExtensions.GetMemberNames<Merlin_MovimientoDocumentosFacturacion_Enc>(doc, x => new
                {
                    x.NumIdContrato,
                    x.DatFechaVencimiento,
                    x.IntIdConceptoTransaccional,
                    x.IntIdModulo
                }));
            }

            //
            // Actualiza el detalle.
            //
            async Task ActualizarDetalle(DapperContext cx)
            {
                // Every movement line of the document gets the transfer module and concept, and
                // its contract is set to idTercero.
                string cmd = @"update Merlin_Movimientos
                    set   IntIdModulo = @IntIdModulo
                        , NumIdContrato = @NumIdContrato
                        , IntIdConceptoTransaccional = @IntIdConceptoTransaccional
                    where StrIdDocumento = @StrIdDocumento ";

                await cx.ExecuteAsync(cmd, new
                {
                    StrIdDocumento = idDoc,
                    NumIdContrato = idTercero,
                    IntIdConceptoTransaccional = await Cache.GetParmAsync<int>("IntIdConceptoTransaccional_Traslados", context, false),
                    IntIdModulo = (int)Modules.TRASLADOS_POS

                });
            }

            //
            // Registra en la tabla de intermedios la asociación entre el traslado y el cierre de caja.
            //
            async Task RegistrarCorteX(DapperContext cx)
            {
                // Without a cash cut id no link row is inserted, and the transfer still goes on.
                if (estadoCorteX.NumIdCorteX.HasValue)
                {
                    string cmd = @"insert into Merlin_Movimientos_Caja_CteX_Det_TrasladosPOS
                        (NumIdCorteX, StrIdDocumento)
                        values
                        (@NumIdCorteX, @StrIdDocumento) ";

                    await cx.ExecuteAsync(cmd, new
                    {
                        StrIdDocumento = idDoc,
                        NumIdCorteX = estadoCorteX.NumIdCorteX

                    });
                }
            }

            // 
            // Elimina los movimientos de caja porque ya no corresponden a tesoreria general POS.
            //
            async Task EliminarMovimientosCaja(DapperContext cx)
            {
                // Only debit ('D') cash rows of the document are removed. Rows with any other
                // StrIdCr_Db value stay.
                string cmd = @"delete from merlin_Movimientos_caja
                    where StrIdDocumento = @StrIdDocumento
                    and StrIdCr_Db = 'D' ";

                await cx.ExecuteAsync(cmd, new
                {
                    StrIdDocumento = idDoc

                });
            }

            // Registrar en tabla Merlin_MovimientoDocumentosFacturacion_Enc_Docs_x_Recaudar
            async Task RegistrarDocsXRecaudar(DapperContext cx)
            {
                // This check-then-write runs on the transactional context, inside the transaction
                // opened above, so it rolls back with the rest.
                var dpCx2 = cx;
                {
                    string cmd = @"select * from Merlin_MovimientoDocumentosFacturacion_Enc_Docs_x_Recaudar
                        where StrIdDocumento = @StrIdDocumento ";

                    var existe = (await dpCx2.QueryAsync<DocumentosConSaldoEnCartera>(cmd, new { StrIdDocumento = idDoc })).FirstOrDefault();

                    // Works as an insert-or-update keyed on StrIdDocumento. A first transfer
                    // inserts the row as type 'C'.
                    if (existe is null)
                    {
                        cmd = @"insert into Merlin_MovimientoDocumentosFacturacion_Enc_Docs_x_Recaudar
                            (StrIdDocumento, NumIdContrato, StrTipoCobrarPagar)
                            values
                            (@StrIdDocumento, @NumIdContrato, @StrTipoCobrarPagar) ";
                        await dpCx2.ExecuteAsync(cmd, new
                        {
                            StrIdDocumento = idDoc,
                            NumIdContrato = idTercero,
                            StrTipoCobrarPagar = "C"
                        });
                    }
                    else
                    {
                        // On a repeat transfer only the contract changes. StrTipoCobrarPagar keeps
                        // its stored value.
                        cmd = @"update Merlin_MovimientoDocumentosFacturacion_Enc_Docs_x_Recaudar
                            set NumIdContrato = @NumIdContrato
                            where StrIdDocumento = @StrIdDocumento ";
                        await dpCx2.ExecuteAsync(cmd, new
                        {
                            StrIdDocumento = idDoc,
                            NumIdContrato = idTercero,

                        });
                    }
                }
            }
        }


        /// <summary>
        /// Carga los documentos candidatos para el cruce de cuentas según el módulo.
        /// </summary>
        private static async Task CargarDocumentosCandidatosAsync(TesoreriaObject tesoreria, DapperContext context)
        {
            // The five modules are resolved one after another in this fixed order, and the list
            // always ends up with five entries, even when some modules have no document type.
            tesoreria.DocumentosCandidatos = new List<DocumentoCandidatoCruce>
            {
                await GetDocumentoCandidato(Modules.FACTURACION),
                await GetDocumentoCandidato(Modules.ANTICIPOS),
                await GetDocumentoCandidato(Modules.NOTAS_CREDITO),
                await GetDocumentoCandidato(Modules.NOTAS_CARTERA_DB),
                await GetDocumentoCandidato(Modules.NOTAS_CARTERA_CR)
            };

            // A module with no document type raises the error on tesoreria.EstadoValidar, with the
            // module name as argument, and gets TipoDocumento 0 instead of stopping the load.
            async Task<DocumentoCandidatoCruce> GetDocumentoCandidato(Modules module)
            {
                var tdoc = await Funcs.GetTipoDocuByModule(module, context);

                tesoreria.EstadoValidar.HandleError(tdoc == null, Errors.DOCUMENTO_ModuloSinDocumentoAsignado, new object[] { module.ToString() });

                return new DocumentoCandidatoCruce
                {
                    Modulo = module,
                    TipoDocumento = tdoc != null ? tdoc.IntIdDocumento : 0
                };
            }
        }


        #endregion TEsoreria



        #region Deducciones en cartera

        /// <summary>
        /// Suma las retenciones y deducciones aplicadas al documento cruzado y actualiza el balance del detalle.
        /// </summary>
        private static void CalcularDeduccionesAplicadas(EngineDocument doc, DetalleCarteraBase detalle)
        {
            // Only detail lines that have a concept, whose concept is a retention or a discount
            // special item, and that cross the same document as detalle are counted. Lines without
            // a concept are skipped.
            var deducciones = doc.Detail.Cast<Merlin_Movimientos>()
                                 .Where(x => x.Merlin_ConceptosFacturacion != null
                                             && (x.Merlin_ConceptosFacturacion.BitEsretencion.GetValueOrDefault() || x.Merlin_ConceptosFacturacion.IntTipoEspecialItem == (int)TipoEspecialItem.DESCUENTOS)
                                             && x.StrIdDocumentoCruce == detalle.StrIdDocumentoCruce)
                                 .Sum(s => s.NumValor);

            // Example: BalanceFinal 1000 with a retention of 40 and a discount of 60 on the same
            // crossed document gives deductions 100 and BalanceMenosDeducciones 900.
            detalle.BalanceMenosDeducciones = detalle.BalanceFinal - deducciones;
            detalle.TotalDeduccionesRetencionesAplicadas = deducciones;
        }

        /// <summary>
        /// Si las deducciones superan el balance disponible, el valor del movimiento queda en cero.
        /// </summary>
        private static void ValidarValorDisponible(DetalleCarteraBase detalle, MovimientoBase det)
        {
            // Compares against TotalBalance, not BalanceFinal, and relies on
            // CalcularDeduccionesAplicadas having set the total first. Example: TotalBalance 80
            // and deductions 100 raise the error, while deductions equal to the balance pass.
            detalle.HandleError(detalle.TotalDeduccionesRetencionesAplicadas > detalle.TotalBalance, Errors.TESORERIA_NoSePuedeAplicarValor_MayorQueDisponible);

            // The movement is zeroed whenever detalle holds this error, so an error already
            // present on detalle also zeroes it.
            if (detalle.HasError(Errors.TESORERIA_NoSePuedeAplicarValor_MayorQueDisponible))
                ((Merlin_Movimientos)det).NumValor = decimal.Zero;
        }

        /// <summary>
        /// Asigna la base del movimiento a partir de los totales del documento cruzado.
        /// </summary>
        private static async Task AsignarBaseMovimientoAsync(EngineDocument doc, DetalleCarteraBase detalle, MovimientoBase det)
        {
            var mov = (Merlin_Movimientos)det;

            // A base the user already typed is left alone. Only a zero or null quantity is filled
            // in.
            if (mov.NumCantidadDigitada.IsZeroOrNull())
            {
                // The crossed document's totals are computed once per detalle and then reused by
                // later movements on the same detalle.
                detalle.TotalesDocBase = detalle.TotalesDocBase ?? await TotalizarDocumentoAsync(detalle.StrIdDocumentoCruce, false, doc.Context);

                // The line's concept must be set, since it is dereferenced here. Retentions take
                // their base from GetBaseRetencion and every other line takes the items value.
                mov.NumCantidadDigitada = mov.Merlin_ConceptosFacturacion.BitEsretencion.GetValueOrDefault()
                                            ? GetBaseRetencion(detalle, det)
                                            : detalle.TotalesDocBase.ValorItems;
            }
        }

        /// <summary>
        /// Las retenciones y deducciones sobre cuentas por cobrar quedan como débito.
        /// </summary>
        private static void AsignarNaturalezaDeduccion(DetalleCarteraBase detalle, MovimientoBase det)
        {
            var mov = (Merlin_Movimientos)det;

            // Lines on other portfolio types, lines with a null detalle, and lines that are
            // neither retentions nor discounts keep their current StrIdCr_Db.
            if (detalle != null && detalle.Tipo == TipoCartera.CuentasXCobrar
                && (mov.Merlin_ConceptosFacturacion.BitEsretencion.GetValueOrDefault() || mov.Merlin_ConceptosFacturacion.IntTipoEspecialItem == (int)TipoEspecialItem.DESCUENTOS))
                mov.StrIdCr_Db = "D";
        }

        /// <summary>
        /// Las retenciones sobre el impuesto se liquidan sobre el valor de impuestos, las demás sobre el valor de los items.
        /// </summary>
        private static decimal GetBaseRetencion(DetalleCarteraBase detalle, MovimientoBase det)
        {
            // A null retention type becomes enum value 0 and goes through the same comparison as
            // any other type.
            var tipo = (TipoRetencion)((Merlin_Movimientos)det).Merlin_ConceptosFacturacion.IntIdTipoRetencion.GetValueOrDefault();

            // TotalesDocBase must already be loaded, as AsignarBaseMovimientoAsync does before
            // calling this. Example: an IVA retention on a document with items 1000 and taxes 190
            // uses 190 as its base.
            if (tipo == TipoRetencion.RETENCION_IVA || tipo == TipoRetencion.RETENCION_IVA_TEORICA)
                return detalle.TotalesDocBase.ValorImpuestos;

            return detalle.TotalesDocBase.ValorItems;
        }

        #endregion Deducciones en cartera


        /// <summary>
        /// Genera el documento de cruce en tesoreria para el documento y sus anticipos.
        /// </summary>
        public static async Task GenerarInputXEgreso_x_Anticipos(EngineDocument doc, ObservableCollection<Merlin_MediosPago> movCaja, bool modoAnticipo, List<string> anticipos, DapperContext context)
        {

            // Cash rows are first generated for the source document itself, with the final flag
            // true. The same payment methods are used again later for the crossing document.
            await GenerarMovimientoDeCaja(doc, movCaja, context, modoAnticipo, true);

            // guardar los datos del cruce
            var tes = await GetTesoreriaByTerceroAsync(doc.Header.NumIdContrato, doc.Header.IntIdmoneda, context);

            // The crossing definition is set to document-engine processing in dirty-model mode for
            // this third party before the document is created. CreateDocument therefore builds
            // tes.Documento from those settings.
            EngineDocDefinition docDef = GetDocDefinitionCruceDeCuentas();

            docDef.Config.ModoProcesamiento = ModoProcesamiento.DocEngine;
            docDef.Config.ModoDummie = EngineDocumentMode.DirtyModel;
            docDef.Config.IdTercero = doc.Header.NumIdContrato;
            tes.Documento = await CreateDocument(docDef.Config, context); // ahora  tes.Documento contiene los datos del header y los datos del detalle  

            // tesDoc and tes.Documento are the same object, so the crossings applied through tes
            // can be reached from tesDoc.
            var tesDoc = (EngineDocument)tes.Documento;

            // Cruza los docuemntos de venta.
            await CruzarDetalleCarteraAsync(tes, tes.CuentasXCobrar.Detalle.Where(x => x.StrIdDocumentoCruce == doc.Header.StrIdDocumento).FirstOrDefault(), tes.CuentasXCobrar);


            // Cruza los anticipos   
            foreach (var docAnticipo in anticipos)
            {
                // Each advance id is looked up in the current sales advances by crossed document
                // id. When no advance matches, FirstOrDefault passes null to the crossing call.
                var detalleAnticipo = tes.AnticiposActualesVentas.Detalle.Where(x => x.StrIdDocumentoCruce == docAnticipo).FirstOrDefault();
                await CruzarDetalleCarteraAsync( tes, detalleAnticipo, tes.AnticiposActualesVentas);
            }


            // ActualizarDocumento runs once, after the sale and all advances have been crossed.
            // Cash rows for tesDoc are generated only after that, and the document is saved last.
            await ActualizarDocumento(tes, tesDoc);

          
            await GenerarMovimientoDeCaja(tesDoc, movCaja, context, modoAnticipo, false);


            // The crossing document is saved without forcing, after its cash movements have been
            // generated.
            var idDocRecaudo = await SaveProgramaticDocument(tesDoc, false);

        }





    }
}
