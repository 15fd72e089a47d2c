/*
 * Checks billing documents before annulment, tears down their dependent records, and keeps their
 * cash and bank movement rows consistent with the document total. The Check* methods each run one
 * lookup for records in other documents that depend on this one, and report an error on the
 * document's validation state when any are found. AnularAux then deletes dependent tables one by
 * one before removing the document itself. The cash methods decide whether the document needs cash
 * rows, create rows with their defaults, set debit or credit nature, and reconcile row values
 * against the document total. The shared state is on EngineDocument: RequiereCaja, MovimientoCaja,
 * the BalancingCaja and GenerandoRegistroCaja flags, and the Totals and Header values.
 */
using AutoMapper;
using NReco.PivotData;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Blocks annulment when a fixed asset was registered from this document, that is, when any
        /// asset's StrIdDocumentoCompra equals the document id.
        /// </summary>
        public static async Task CheckAF(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
        {
            // The query runs on the context that CloneOrDefault returns, and that context is
            // disposed when the using block ends.
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                /// Revisa en el AF si ha creado activos basados en las cáracteristicas de este documento 
                List<Merlin_AF_ActivosFijos> Activos = await dpCx
                    .Select<Merlin_AF_ActivosFijos>()
                    .Where(x => x.StrIdDocumentoCompra == doc.StrIdDocumento)
                    .ToListAsync();

                // Any matching asset at all is enough to raise DOCUMENTO_ActivosFijosRelacionados.
                doc.EstadoValidar.HandleError(Activos.Count > 0, Errors.DOCUMENTO_ActivosFijosRelacionados);
            }
        }
        /// <summary>
        /// Blocks annulment when lots brought in by this document were later moved by other
        /// documents.
        /// </summary>
        public static async Task CheckSalidasLotes(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                //// Verfica aquellos lotes que tienen al menos un movimiento de ellos
                //// Dependiendo del caso desea cancelar
                //// Esto lo valida al pasar a estado anulado pues es ahí cuando realmente se elimina la información 
                string cmd = @"select IdProduccion 
	into #tmpIdsProd 
	from EvvaRex_inv_MovimientoLote with(nolock) 
	where IdLote in 
		(select IdLote  
			from EvvaRex_inv_MaestroLotes with(nolock) 
			where StrIdDocumentoEntrada = @StrIdDocumentoEntrada) 
select distinct StrIdDocumento 
	from Merlin_Movimientos with(nolock) 
	where IdProduccion in (select IdProduccion from #tmpIdsProd) and StrIdDocumento != @StrIdDocumentoEntrada 
union all 
select distinct StrIdDocumento 
	from Merlin_Movimientos_Novedades with(nolock) 
	where IdProduccion in (select IdProduccion from #tmpIdsProd) and StrIdDocumento != @StrIdDocumentoEntrada 
drop table #tmpIdsProd ";

                List<string> docsMov = (await dpCx
                        .QueryAsync<string>(cmd, new
                        {
                            StrIdDocumentoEntrada = doc.StrIdDocumento
                        })).ToList();

                // Flags DOCUMENTO_LotesRelacionadosConSalidas and passes the joined list of the
                // other document ids as the message argument.
                doc.EstadoValidar.HandleError(docsMov.Count > 0, Errors.DOCUMENTO_LotesRelacionadosConSalidas, new object[] { docsMov.StringListToString(false) });
            }
        }
        /// <summary>
        /// Blocks annulment when any serial moved by this document also shows up in a movement of a
        /// different document.
        /// </summary>
        public static async Task CheckSalidasSeriales(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                //// Verfica aquellos seriales que tienen al menos un movimiento de ellos
                //// Dependiendo del caso desea cancelar
                //// Esto lo valida al pasar a estado anulado pues es ahí cuando realmente se elimina la información 
                string cmd = @"select distinct StrIdDocumento 
   from Merlin_Movimientos_Seriales 
   where NumIdSerial in ( 
       select NumIdSerial 
           from Merlin_Movimientos_Seriales with(nolock) 
           where StrIdDocumento = @StrIdDocumentoEntrada 
   ) and StrIdDocumento != @StrIdDocumentoEntrada ";

                /// Aqui valida si el documento de entrada cuenta con relaciones en documentos de salidas
                List<string> docsMov = (await dpCx
                        .QueryAsync<string>(cmd, new
                        {
                            StrIdDocumentoEntrada = doc.StrIdDocumento
                        })).ToList();

                // The message argument lists the other documents, so the user can see which
                // outputs hold the serials.
                doc.EstadoValidar.HandleError(docsMov != null && docsMov.Count > 0, Errors.DOCUMENTO_SerialesRelacionadosConSalidas, new object[] { docsMov.StringListToString(false) });
            }
        }
        /// <summary>
        /// Blocks annulment while a payment projection that crosses this document has already
        /// produced a causation document.
        /// </summary>
        public static async Task CheckProyeccionesFinancieras(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                /// Revisa en la proyección de pago que no esté siendo utilizado para generar causaciones
                string cmd = @"select distinct StrIdDocumentoCausacion    from Merlin_ProyeccionPagos    where StrIdDocumentoCruce = @StrIdDocumentoEntrada        and StrIdDocumentoCausacion is not null        and StrIdDocumentoCausacion != '' ";

                List<string> docsMov = (await dpCx
                        .QueryAsync<string>(cmd, new
                        {
                            StrIdDocumentoEntrada = doc.StrIdDocumento
                        })).ToList();

                doc.EstadoValidar.HandleError(docsMov.Count > 0, Errors.DOCUMENTO_ProyeccionFinancieraConCausaciones, new object[] { docsMov.StringListToString(false) });
            }
        }

        /// <summary>
        /// Blocks annulment when the document has electronic invoicing events recorded for it. The
        /// error goes to the document itself, not to its EstadoValidar.
        /// </summary>
        public static async Task CheckEventosResolucion085(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
        {
            using (Cx.Clone(context))
            {
                List<EvvaRex_FACE_EventosPorDocumento> eventos = await GetEventosPorDocumentoAsync(doc.StrIdDocumento, context);
                doc.HandleError(eventos.Count > 0, Errors.FACE_DocumentoConEventosRes085);
            }
        }
        /// <summary>
        /// Blocks annulment when the document appears in a collection pickup that carries a
        /// remission id or a liquidation id.
        /// </summary>
        public static async Task CheckAcopio(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // Revisa que el documento no sea cruzado en una liquidación de acopio ni en una remisión de acopio
                string cmd = @"select StrIdDocumentoRemision as DocRelacionado    from Acopio_Recogidas    where StrIdDocumento = @StrIdDocumentoEntrada        and StrIdDocumentoRemision is not null union all select StrIdDocumentoLiquida as DocRelacionado    from Acopio_Recogidas    where StrIdDocumento = @StrIdDocumentoEntrada    and StrIdDocumentoLiquida is not null ";

                List<string> docsMov = (await dpCx
                        .QueryAsync<string>(cmd, new
                        {
                            StrIdDocumentoEntrada = doc.StrIdDocumento
                        })).ToList();

                doc.EstadoValidar.HandleError(docsMov.Count > 0, Errors.DOCUMENTO_AcopioConRemisionesLiquidaciones, new object[] { docsMov.StringListToString(false) });
            }
        }

        /// <summary>
        /// Requires a meaningful annulment reason unless the document is a dummy. Example: "se
        /// anula por error" splits into four words, all longer than one character, so it passes. "a
        /// b de" yields only one qualifying word, so it raises DOCUMENTO_AnularRequiereDescripcion.
        /// </summary>
        public static void RevisarCausaAnulacion(IValidable validable, string observaciones, bool esDummie)
        {
            // Null becomes empty before Split, so a missing reason reaches the empty-text check
            // instead of throwing.
            observaciones = observaciones ?? string.Empty;
            // Splitting on a single space leaves empty entries for repeated spaces, and the filter
            // below discards them.
            var palabrasPrueba = observaciones.Split(' ').ToList();
            validable.EstadoValidar.HandleError(
                !esDummie &&
                (observaciones.IsNullOrEmptyOrWhiteSpace() ||
                palabrasPrueba.Where(x => !string.IsNullOrEmpty(x) &&
                                          x.Length > 1 &&
                                          !string.IsNullOrWhiteSpace(x)).Count() < 3),
                Errors.DOCUMENTO_AnularRequiereDescripcion
            );
            return;
        }

        /// <summary>
        /// Removes every dependent record of the document and then the document itself. The header
        /// is deleted last, after its children.
        /// </summary>
        private static async Task AnularAux(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
        {
            // The module is read before the try block, so a failure here propagates to the caller
            // and is not recorded as an inconsistency.
            Merlin_Modulos modulo = await Cache.GetAsync<Merlin_Modulos>(doc.IntIdModulo, context);
            var parms = new { StrIdDocumento = doc.StrIdDocumento };
            // The steps run in sequence. An exception stops the remaining steps, and it is added
            // to the document's inconsistencies instead of being rethrown.
            try
            {
                await AnularDescuento_(doc, context);
                await AnularEliminarAplicaciones(doc, context);
                await AnularEliminarRegistrosCaja(doc, context);
                await AnularEliminarDetalles(doc, context);
                await AnularEliminarDetallesAfectaciones(doc, context);
                await AnularEliminarDetallesPagos(doc, context);
                await AnularEliminarDetallesRetenciones(doc, context);
                await AnularEliminarEncabezadoDocumentoImpuestosRetenciones(doc, context);
                await AnularEliminarEncabezadoDocumentoCargosDescuentos(doc, context);
                await AnularEliminarAplicacionesCargosDescuentos(doc, context);
                await AnularEliminarACLRelacionAnticiposVentasDocVenta(doc, context);
                await AnularEliminarDistribucionesContables(doc, context);
                await AnularEliminarDistribucionesContablesRetenciones(doc, context);
                await AnularEliminarDistribucionesSublineasCuenta(doc, context);
                await AnularEliminarDistribucionesSublineasCtaFiscal(doc, context);
                await AnularEliminarDistribucionesSublineasCtaNIIF(doc, context);
                await AnularEliminarDistribucionesGruposCuenta(doc, context);
                await AnularEliminarDistribucionesGruposCtaFiscal(doc, context);
                await AnularEliminarDistribucionesGruposCtaNIIF(doc, context);
                await AnularEliminarProyeccionesPago(doc, context);
                await AnularEliminarConciliaciones(doc, context);
                await AnularEliminarCantidadesPendientes(doc, context);
                await AnularEliminarMovimientosSerial(doc, context);
                await AnularEliminarMovimientosSerialNovedad(doc, context);
                await AnularEliminarLotesMovimiento(doc, context);
                await AnularEliminarMovLoteScrap(doc, context);
                await AnularEliminarMovLoteScrapEnc(doc, context);
                await EliminarDocumento(modulo, parms, doc, context);
            }
            catch (Exception ex)
            {
                doc.EstadoValidar.AddInconsistencia("", "", ex);
            }
        }

        /// <summary>
        /// Fills in the default cash box first, so a row without one can still pass. It then raises
        /// TESORERIA_CajaBancoRequerida when the resulting IntIdCaja does not resolve to a cash
        /// box.
        /// </summary>
        public static async Task CajaExiste(EngineDocument document, Merlin_Movimientos_Caja detalle, DapperContext context)
        {
            await AsignarCajaPorDefecto(document, detalle);
            Merlin_cajas caja = await GetCajaByIdAsync(detalle.IntIdCaja, context);

            detalle.EstadoValidar.HandleError(caja == null, Errors.TESORERIA_CajaBancoRequerida);
        }

        /// <summary>
        /// Runs the document-level cash reconciliation first, then checks this row's own amount.
        /// </summary>
        public static async Task ValidarValorRegistroCaja(EngineDocument document, Merlin_Movimientos_Caja detalle, DapperContext context)
        {
            decimal valorDocumento = document.Totals == null ? decimal.Zero : document.Totals.ValorTotal;

            await ValidarValorGeneralCaja(document, false);

            // Outside the treasury module, a row amount of zero or less raises
            // TESORERIA_ValorCajaDebeSerMayorQueCero.
            detalle.EstadoValidar.HandleError(
                document.Config.Module != Modules.Tesoreria && detalle.NumValorMonedaTransaccion <= decimal.Zero,
                Errors.TESORERIA_ValorCajaDebeSerMayorQueCero
            );
        }

        /// <summary>
        /// Derives the local-currency value from the transaction amount. Example: an amount of 100
        /// at a TRM of 4000 with an adjustment of 5 gives 400000 - 5 = 399995. A null adjustment
        /// counts as 0.
        /// </summary>
        public static void AjustarValorCajaMonedaLocal(EngineDocument document, Merlin_Movimientos_Caja detalle, DapperContext context)
        {
            if (detalle == null)
                return;

            detalle.NumValor = (detalle.NumValorMonedaTransaccion * document.Header.NumValorTrm) - (document.Header.ValorAjusteAlPeso ?? 0);

            // Registers NumValor so the change is pushed back as a refreshed field.
            detalle.AddToRefreshAndUpdateList(nameof(detalle.NumValor));
        }

        /// <summary>
        /// Reconciles the document total against its cash rows. It stops early when the document
        /// needs no cash or has no cash rows.
        /// </summary>
        public static async Task ValidarValorGeneralCaja(EngineDocument doc, bool force = false)
        {
            if (!doc.RequiereCaja)
                return;

            decimal valorDocumento = doc.Totals == null ? decimal.Zero : doc.Totals.ValorTotal;

            // Recomputes RequiereCaja from the module and transactional concept before the rows
            // are inspected.
            await MarcarManejoCajEnDocAsync(doc);

            if (!doc.MovimientoCaja.Any())
                return;
            // In direct-pass mode the full value is assigned to the cash rows and no mismatch
            // check is made.
            if (PaseDocDirecto(doc))
            {
                AsignarValorCajaCompleto(doc);
                return;
            }

            // A manual two-row split gets its second row filled with the remainder before the
            // totals are compared.
            if (IsManualSplitWithRemainderAnchor(doc))
                await BalanceCajaFromAnchor(doc);

            decimal valorCaja = GetValorNetoCaja(doc);
            // Exact decimal comparison, so any difference, even a cent, counts as a mismatch.
            bool totalMismatch = valorDocumento != valorCaja;

            doc.Header.HandleError(totalMismatch,
                Errors.TESORERIA_ValorDocumentoDifiereCaja);

            // The same flag is applied to every row, so the row errors appear and clear together
            // with the header error.
            SyncCajaTotalMismatchErrors(doc, totalMismatch);
        }

        /// <summary>
        /// Mirrors the header mismatch state onto each cash row. It does nothing when the document
        /// or its row list is null.
        /// </summary>
        private static void SyncCajaTotalMismatchErrors(EngineDocument doc, bool totalMismatch)
        {
            if (doc?.MovimientoCaja == null) return;
            foreach (Merlin_Movimientos_Caja c in doc.MovimientoCaja)
                c.EstadoValidar.HandleError(totalMismatch,
                    Errors.TESORERIA_ValorDocumentoDifiereCaja);
        }

        /// <summary>
        /// With exactly two cash rows, sets the non-anchor row to the document total minus the
        /// anchor amount. Example: a total of 1000 and an anchor of 600 gives 400 to the other row.
        /// An anchor of 1000 or more gives a remainder of zero or less, which raises the mismatch
        /// error on the anchor and changes nothing.
        /// </summary>
        public static async Task BalanceCajaFromAnchor(EngineDocument doc)
        {
            // Solo en pago manual dividido (exactamente 2 líneas, ancla con saldo remanente).
            // Sin skip "ya cuadra": con 2 líneas siempre hay par ancla/no-ancla.
            if (doc == null || !doc.RequiereCaja || doc.MovimientoCaja == null || doc.MovimientoCaja.Count != 2) return;

            // The anchor comes from ResolveManualCajaAnchor. Without one there is no row to
            // balance against.
            Merlin_Movimientos_Caja anchor = doc.ResolveManualCajaAnchor();
            if (anchor == null) return;
            // The other row is found by reference identity, so two rows with equal values are
            // still told apart.
            Merlin_Movimientos_Caja other = doc.MovimientoCaja.FirstOrDefault(x => !ReferenceEquals(x, anchor));
            if (other == null) return;

            decimal valorDocumento = doc.Totals == null ? decimal.Zero : doc.Totals.ValorTotal;
            decimal remainder = valorDocumento - anchor.NumValorMonedaTransaccion;
            anchor.EstadoValidar.HandleError(remainder <= decimal.Zero,
                Errors.TESORERIA_ValorDocumentoDifiereCaja);
            if (remainder <= decimal.Zero) return;

            // Try/finally: ActualizandoGui no queda atascado si SetValue o AjustarValor lanzan.
            try
            {
                // BalancingCaja and ActualizandoGui mark this write as internal while the value is
                // set. The finally block clears both flags even if an exception is thrown.
                doc.BalancingCaja = true;
                other.ActualizandoGui = true;
                other.NumValorMonedaTransaccion = remainder;
                // Mirror del ajuste de TC para el valor en local (misma fórmula que
                // ValidarValorRegistroCaja.AjustarValorCajaMonedaLocal). NO se pushea a la fila aquí:
                // eso es trabajo de la validación qprov70 del editor, para no duplicar filas.
                AjustarValorCajaMonedaLocal(doc, other, doc.Context);
            }
            finally
            {
                other.ActualizandoGui = false;
                doc.BalancingCaja = false;
            }
            // Each row is revalidated after balancing. ToList takes a snapshot, so validations
            // that change the collection do not break the loop.
            foreach (Merlin_Movimientos_Caja det in doc.MovimientoCaja.ToList())
                await doc.Config.Behavior.ValidateDetCaja(doc, det);
        }

        /// <summary>
        /// When the transactional concept changes outside of loading, reapplies the cash or credit
        /// treatment. It creates a cash row if one is needed and gives the rows the full value.
        /// </summary>
        public static async Task PasarDocDeContadoACredito(EngineDocument doc)
        {
            if (doc.Header.Merlin_ConceptosTransaccionales == null) return;
            if (doc.Header.IntIdConceptoTransaccional != null && !doc.Loading)
            {
                await AsignarDocConceptoContadoOCreditoValAsync(doc);
                await CrearRegistroCajaContado(doc);
                AsignarValorCajaCompleto(doc);
            }
        }
        /// <summary>
        /// Creates the single default cash row only when cash is required and no rows exist. The
        /// document must also either have an id already or be in creation mode.
        /// </summary>
        private static async Task CrearRegistroCajaContado(EngineDocument doc)
        {
            if (doc.RequiereCaja && doc.MovimientoCaja.Count == 0 && (!doc.Header.StrIdDocumento.IsNullOrEmptyOrWhiteSpace() || doc.Config.ModoProcesamiento == ModoProcesamiento.Creacion))
                await CrearRegistroCaja(doc);
        }

        /// <summary>
        /// Decides whether the document needs cash rows. Inventory modules never do. Otherwise cash
        /// is needed with no concept, in treasury, for advance modules, or when the module requires
        /// the cash GUI and the concept is not credit.
        /// </summary>
        public static async Task MarcarManejoCajEnDocAsync(EngineDocument doc)
        {
            await ConceptoTransaccional(doc);

            //// Estado por defecto o deshabilitar
            bool requiereGuiCaja = doc.Header.Merlin_Modulos.MovCaja_BitRequiereGui ?? false;

            doc.RequiereCaja =
                !doc.Header.Merlin_Modulos.BitModuloInventarios &&
                (doc.Header.Merlin_ConceptosTransaccionales == null ||
                 doc.Header.IntIdModulo == (int)Modules.Tesoreria ||
                 (requiereGuiCaja && !doc.Header.Merlin_ConceptosTransaccionales.BitTransaccionCredito) ||
                 ModulosDeAnticipo.Contains((Modules)doc.Header.IntIdModulo)
                );

            // Publishes RequiereCaja to the header refresh list so the UI updates its cash
            // section.
            doc.AddToRefreshAndUpdateHeaderList(nameof(doc.RequiereCaja));
        }

        /// <summary>
        /// Lazily creates the row's auxiliary data and its cash-box and payment-method search
        /// parameters, and keeps any that already exist.
        /// </summary>
        public static void AsignarBusquedasDetalleCaja(EngineDocument doc, Merlin_Movimientos_Caja detalle)
        {

            detalle.Auxiliar = detalle.Auxiliar ?? new DetalleMovimientoCajaAuxiliar();
            detalle.Auxiliar.BusqCaja = detalle.Auxiliar.BusqCaja ?? SearchFuncs.GetSearchCajaBancoParms(doc.Context, null, null);
            detalle.Auxiliar.BusqMedioPago = detalle.Auxiliar.BusqMedioPago ?? SearchFuncs.GetSearchMediosPagoParms(doc.Context, null, null);
        }
        /// <summary>
        /// Adds a caller-supplied row after filling in its defaults, nature and metadata. Nothing
        /// is added when the document does not require cash.
        /// </summary>
        public static async Task AgregarRegistroCaja(EngineDocument document, Merlin_Movimientos_Caja detalle)
        {
            if (document.RequiereCaja)
            {
                await AsignarCajaPorDefecto(document, detalle);
                await MedioDePagoValido(document, detalle, document.Context);
                AsignarNaturalezaDbCr(document, detalle, document.Context);
                AsignarMetaDatos(document, detalle, document.Context);
                document.MovimientoCaja.Add(detalle);
            }
        }
        /// <summary>
        /// Builds and appends one cash row with defaults. GenerandoRegistroCaja makes a nested call
        /// during creation return without adding a second row.
        /// </summary>
        public static async Task CrearRegistroCaja(EngineDocument document)
        {
            // Verificar si ya se está generando un registro.
            if (document.RequiereCaja)
            {
                if (document.GenerandoRegistroCaja)
                    return;

                document.GenerandoRegistroCaja = true;

                try
                {
                    Merlin_Movimientos_Caja detalle;

                    // Construction and nature assignment happen under a lock on the row list. The
                    // Add further down runs outside that lock.
                    lock (document.MovimientoCaja)
                    {
                        detalle = new Merlin_Movimientos_Caja
                        {
                            StrUsuaRiocrea = document.Context.UserName,
                            DatFechaCrea = DateTime.Now
                        };

                        AsignarNaturalezaDbCr(document, detalle, document.Context);
                    }

                    if (detalle != null)
                    {
                        // Starts from the document's payment method, and MedioDePagoValido then
                        // fills in a default when needed.
                        detalle.IntIdmedioPago = document.IdMedioPago;
                        await AsignarCajaPorDefecto(document, detalle);
                        await MedioDePagoValido(document, detalle, document.Context);
                        AsignarMetaDatos(document, detalle, document.Context);
                    }

                    document.MovimientoCaja.Add(detalle);
                }
                catch (Exception ex)
                {
                    // A failure is recorded on the header's inconsistencies and does not stop the
                    // flag reset that follows.
                    document.Header.EstadoValidar.AddInconsistencia("", "", "", ex);
                }

                document.GenerandoRegistroCaja = false;
            }
        }

        /// <summary>
        /// Sets debit or credit from the module's movement type: "I" gives "D" and "O" gives "C".
        /// Any other type leaves the row unchanged, and "T" raises
        /// TESORERIA_TrasladoNoImplementado.
        /// </summary>
        public static void AsignarNaturalezaDbCr(EngineDocument doc, Merlin_Movimientos_Caja detalle, DapperContext context)
        {
            if (doc.Header.Merlin_Modulos.IntIdModulo == (int)Modules.Tesoreria)
                AsignarNaturalezaDbCrCruceDeCuentas(doc, detalle, context);
            else
            {
                switch (doc.Header.Merlin_Modulos.MovCaja_StrTipoMovimiento)
                {
                    case "I":
                        detalle.StrIdCr_Db = "D";
                        break;
                    case "O":
                        detalle.StrIdCr_Db = "C";
                        break;
                }

                doc.Header.EstadoValidar.HandleError(doc.Header.Merlin_Modulos.MovCaja_StrTipoMovimiento == "T", Errors.TESORERIA_TrasladoNoImplementado);
            }
        }

        private static void AsignarNaturalezaDbCrCruceDeCuentas(EngineDocument doc, Merlin_Movimientos_Caja detalle, DapperContext context)
        {
            switch (doc.Header.Merlin_Modulos.MovCaja_StrTipoMovimiento)
            {
                case "I":
                    detalle.StrIdCr_Db = "D";
                    break;
                case "O":
                    detalle.StrIdCr_Db = "C";
                    break;
            }

            doc.Header.EstadoValidar.HandleError(doc.Header.Merlin_Modulos.MovCaja_StrTipoMovimiento == "T", Errors.TESORERIA_TrasladoNoImplementado);
        }

        /// <summary>
        /// Stamps the document id, the user and the server time. This overwrites the local
        /// DateTime.Now set when CrearRegistroCaja builds a row.
        /// </summary>
        private static void AsignarMetaDatos(EngineDocument document, Merlin_Movimientos_Caja detalle, DapperContext context)
        {
            detalle.StrIdDocumento = document.Header.StrIdDocumento;
            detalle.StrUsuaRiocrea = context.UserName;
            detalle.DatFechaCrea = context.NowOnServer();
        }

        /// <summary>
        /// Resolves and validates the payment method. It fills in search parameters and a default,
        /// flags a zero id, loads the method from cache, and saves a non-zero id as the user's
        /// preference.
        /// </summary>
        public static async Task MedioDePagoValido(EngineDocument doc, Merlin_Movimientos_Caja detalle, DapperContext context)
        {
            await SetBusqMediosPagoAsync(doc, detalle);
            await AsignarMedioPagoPorDefectoAsync(doc, detalle);
            detalle.EstadoValidar.HandleError(detalle.IntIdmedioPago == 0, Errors.TESORERIA_MedioPagoRequerido);

            detalle.Merlin_MediosPago = await Cache.GetAsync<Merlin_MediosPago>(detalle.IntIdmedioPago, context);

            if (detalle.IntIdmedioPago != 0)
                await Funcs.SetValue(PreferenciasUsuarioEnum.PreferenciaMediosPago, detalle.IntIdmedioPago, context);

            /// Solo en caso de ser documento electrónico requiere la validación de etiquetas
            if (await EsDocElectronicoAsync(doc))
            {
                doc.EstadoValidar.JoinSimple(
                    await detalle.Merlin_MediosPago.ValidarEtiquetas(context)
                );
            }

            // Finally assigns the cash box that goes with the chosen payment method.
            await AsignarCajaMedioPagoAsync(doc, detalle, context, true);
        }

    }
}
