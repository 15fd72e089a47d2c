/*
 * Works out purchase-line costs, records a changed unit cost on the item's last-cost row, and
 * saves a detail's child rows (reservations, taxes, serials, production) through the caller's
 * Dapper context. RevisarCambioCostoAsync loads the rounding precision into the shared static
 * DecimalesEvaluarCambioCostoParaSugerirCambioPrecio, and GetCostoAnteriorRedondeado reads that
 * value with .Value, so it must be set before that helper runs. Cost writes and log writes use
 * cloned contexts, while the child-row helpers write through the context they are given. Other
 * helpers pick a document type from station, site or module settings, add up tax bases per tax
 * item, and read the POS price-list mode flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        private static async Task<decimal> GetCostoConImpuestosSaludablesAsync(EngineDocument doc, IDetalleMovimiento det)
        {
            decimal totalSaludables = 0;
            // The healthy-tax amount is added only when this parameter is enabled; otherwise it
            // stays zero and only NumValor is converted.
            if (await Cache.GetParmAsync<bool>("EnComprasLlevarImpuestoSaludableAlCosto", doc.Context, false))
                totalSaludables = det.Impuestos
                    .Where(x => TiposImpSaludables.Contains(x.TipoImpuesto))
                    .Sum(s => s.NumValorImpuesto);

            // Example: NumValor 100, healthy taxes 8 and NumValorTrm 1 give 108; with NumValorTrm
            // 4000 the same line gives 432000.
            return (det.NumValor + totalSaludables) * doc.Header.NumValorTrm;
        }

        private static async Task RevisarCambioCostoAsync(EngineDocument doc, IDetalleMovimiento det)
        {
            // Dummy documents never touch the cost table.
            if (await DocEsDummieAsync(doc))
                return;

            // The precision is read once and kept in a static field, so later documents reuse it
            // whatever their context.
            DecimalesEvaluarCambioCostoParaSugerirCambioPrecio = DecimalesEvaluarCambioCostoParaSugerirCambioPrecio
                ?? await Cache.GetParmAsync<int>("DecimalesEvaluarCambioCostoParaSugerirCambioPrecio", doc.Context, false);

            // The result is null when the item has no cost row yet, which sends the flow to
            // InsertarCostoAsync.
            Merlin_ConceptosFacturacion_Costos costo = await ItemFuncs.GetUltimoCostoByItemIdAsync(det.NumIdConcepto, doc.Context);

            // Both sides are rounded to the same precision, so small differences don't count as a
            // change. With 2 decimals, 10.004 rounds to 10.00, which equals a previous 10.00, so
            // nothing is written.
            decimal costoActual = Math.Round(det.NumCostoUnitaro, DecimalesEvaluarCambioCostoParaSugerirCambioPrecio.Value);
            // A zero or negative cost never triggers a write. When there is no cost row, the
            // previous cost is 0, so any positive cost causes an insert.
            if (costoActual > 0 && costoActual != GetCostoAnteriorRedondeado(doc, costo))
            {
                if (costo != null)
                    await ActualizarCostoAsync(doc, det, costo);
                else
                    await InsertarCostoAsync(doc, det);

                // Runs only after a cost was written, so pending price changes are checked against
                // the new cost.
                await ApiFuncs.RevisarCambioPreciosPendientes((IValidable)doc.Header);
            }
        }

        /// <summary>
        /// If this same document set the last cost (for example, when it is saved again), the
        /// comparison uses NumCostoAnteriorUltimo, the cost before this document. This way the
        /// document is not compared with its own earlier value. Missing values count as 0.
        /// </summary>
        private static decimal GetCostoAnteriorRedondeado(EngineDocument doc, Merlin_ConceptosFacturacion_Costos costo)
        {
            if (costo == null)
                return 0;

            return costo.StrIdDocumentoUltimoCosto == doc.Header.StrIdDocumento
                ? Math.Round(costo.NumCostoAnteriorUltimo.GetValueOrDefault(), DecimalesEvaluarCambioCostoParaSugerirCambioPrecio.Value)
                : Math.Round(costo.NumCostoUltimo.GetValueOrDefault(), DecimalesEvaluarCambioCostoParaSugerirCambioPrecio.Value);
        }

        private static async Task ActualizarCostoAsync(EngineDocument doc, IDetalleMovimiento det, Merlin_ConceptosFacturacion_Costos costo)
        {
            // A changed cost marks the price as not yet updated and flags price labels for
            // printing.
            costo.PrecioActualizado = false;
            costo.EtiquetaPreciosPorImprimir = true;
            // Only a different document moves the current cost into the previous slot and records
            // the new document and date. Saving the same document again overwrites NumCostoUltimo
            // only, so its baseline stays the same.
            if (doc.Header.StrIdDocumento != costo.StrIdDocumentoUltimoCosto)
            {
                costo.StrIdDocumentoUltimoCosto = doc.Header.StrIdDocumento;
                costo.NumCostoAnteriorUltimo = costo.NumCostoUltimo;
                costo.DatFechaCosto = doc.Header.DatFechaDocumento.Value;
            }
            costo.NumCostoUltimo = det.NumCostoUnitaro;

            // A cloned context with its own transaction commits the cost update on its own, apart
            // from the caller's transaction.
            using (DapperContext dpCx2 = Cx.Clone(doc.Context))
            {
                dpCx2.BeginTransaction();
                // Only these six columns are written; other columns of the cost row keep their
                // stored values.
                List<string> campos = costo.GetMemberNames(g => new
                {
                    g.PrecioActualizado,
                    g.StrIdDocumentoUltimoCosto,
                    g.DatFechaCosto,
                    g.EtiquetaPreciosPorImprimir,
                    g.NumCostoAnteriorUltimo,
                    g.NumCostoUltimo
                });
                await dpCx2.UpdateAsync(costo, campos, null, null, new[] { "NumIdConcepto", "IntIdMoneda" });
                dpCx2.Commit();
            }
        }

        private static async Task InsertarCostoAsync(EngineDocument doc, IDetalleMovimiento det)
        {
            // A first cost has no predecessor, so NumCostoAnteriorUltimo starts at 0 and this
            // document is recorded as the source.
            Merlin_ConceptosFacturacion_Costos costoInsert = new Merlin_ConceptosFacturacion_Costos
            {
                NumIdConcepto = det.NumIdConcepto,
                NumCostoUltimo = det.NumCostoUnitaro,
                NumCostoAnteriorUltimo = 0,
                StrIdDocumentoUltimoCosto = doc.Header.StrIdDocumento,
                PrecioActualizado = false,
                EtiquetaPreciosPorImprimir = true,
                DatFechaCosto = doc.Header.DatFechaDocumento.Value
            };

            using (DapperContext dpCx2 = Cx.Clone(doc.Context))
            {
                await dpCx2.InsertAsync(costoInsert);
            }
        }

        private static async Task<int?> GetIdDocumentoEstacionAsync(DapperContext context, DapperContext dpCx, Modules modulo, int? idSede)
        {
            Merlin_ParametrosEmpresa_Estaciones estacion = await Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(context.MachineName, dpCx, false);
            // The electronic-invoicing module uses the station's electronic document id; every
            // other module uses the regular one.
            int? ret = modulo == Modules.FacturacionElectronica ? estacion.IntIdDocumentoElectronico : estacion.IntIdDocumento;
            // A zero or null station value falls back to the site and module settings.
            if (NumberExtensions.IsZeroOrNull(ret))
                ret = await GetIdDocumentoSedeOModuloAsync(dpCx, modulo, idSede);

            return ret;
        }

        private static async Task<int?> GetIdDocumentoSedeOModuloAsync(DapperContext dpCx, Modules modulo, int? idSede)
        {
            try
            {
                // One batch returns two result sets: first the site-specific document for the
                // module, then the company-wide document for the module.
                string cmd = "select IntIdDocumento from EvvaRex_Sedes_Parametros_x_Modulo where IdSede = @IdSede and IntIdmodulo = @IntIdmodulo select IntIdDocumento from Merlin_ParametrosEmpresa_x_Modulo where IntIdmodulo = @IntIdmodulo ";
                SqlMapper.GridReader reader = dpCx.Cx.QueryMultiple(cmd, new { IdSede = idSede, IntIdmodulo = (int)modulo });
                int? docSede = (await reader.ReadAsync<int?>()).FirstOrDefault();
                int? docModu = (await reader.ReadAsync<int?>()).FirstOrDefault();
                // The site value wins whenever it has a value, even 0. With no site row, docSede
                // is null and the company-wide value (possibly null) is returned.
                return !docSede.HasValue ? docModu : docSede;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown wrapped, with the module and site in the message.
                throw new EvvaRexException(string.Format("EngineHelper.DocumentTypeSelectorAsync({0},{1})", modulo, idSede), ex);
            }
        }

        /// <summary>
        /// Groups the movement's taxes by tax item. Example: movements worth 100 and 50 that share
        /// tax item 7 give one entry with Base 150 and two transaction ids. Tasa keeps the rate
        /// seen first for that item.
        /// </summary>
        private static void AcumularTasasMovimiento(List<TasasIncluidasEnDocumento> tasas, MovimientoBase mov)
        {
            Merlin_Movimientos movimiento = (Merlin_Movimientos)mov;
            movimiento.Impuestos.ToList().ForEach(i =>
            {
                TasasIncluidasEnDocumento tasa = tasas.FirstOrDefault(x => x.IdItemImpuesto == i.NumIdConcepto_Impuesto);
                if (tasa == null)
                {
                    tasas.Add(new TasasIncluidasEnDocumento
                    {
                        IdItemImpuesto = i.NumIdConcepto_Impuesto,
                        TransaccionesAsociadas = new List<decimal> { movimiento.NumIdTransaccion },
                        Base = movimiento.NumValor,
                        Tasa = i.NumTasa
                    });
                }
                else
                {
                    tasa.Base += movimiento.NumValor;
                    tasa.TransaccionesAsociadas.Add(movimiento.NumIdTransaccion);
                }
            });
        }

        private static async Task ValidarItemIncluidoEnDocumentoBaseAsync(EngineDocument doc, IDetalleMovimiento detalle, MovimientoBase mov)
        {
            // Transaction type 0 reports the item as missing only when there is no base movement,
            // returning any item is not allowed, and the base document is electronic.
            if (doc.Header.Merlin_ConceptosTransaccionales.IntIdTipoTransaccion == 0)
            {
                EstadoProceso estado = ((IValidable)detalle).EstadoValidar;
                bool noIncluido = mov == null
                    && !await Cache.GetParmAsync<bool>("BitPermitirDevolverCualquierItemVentas", doc.Context, false)
                    && await EsDocElectronicoAsync(doc.Header.StrIdDocumentoBaseNota, doc.Context);
                // The final document key is looked up in both branches, even when no error
                // results, because it is the argument of the message.
                string docFinal = await Funcs.GetDocFinalByDocKeyAsync(doc.Header.StrIdDocumentoBaseNota, doc.Context);
                estado.HandleError(noIncluido, Errors.DOCUMENTO_ElItemNoFueIncluidoEnDocumentoBase, new object[] { docFinal });
            }

            // Transaction type 1 drops the electronic-document condition. Other transaction types
            // are not checked here.
            if (doc.Header.Merlin_ConceptosTransaccionales.IntIdTipoTransaccion == 1)
            {
                EstadoProceso estado = ((IValidable)detalle).EstadoValidar;
                bool noIncluido = mov == null
                    && !await Cache.GetParmAsync<bool>("BitPermitirDevolverCualquierItem", doc.Context, false);
                string docFinal = await Funcs.GetDocFinalByDocKeyAsync(doc.Header.StrIdDocumentoBaseNota, doc.Context);
                estado.HandleError(noIncluido, Errors.DOCUMENTO_ElItemNoFueIncluidoEnDocumentoBase, new object[] { docFinal });
            }
        }

        private static void CopiarValoresDesdeMovimientoBase(IDetalleMovimiento detalle, MovimientoBase mov)
        {
            Merlin_Movimientos movimiento = (Merlin_Movimientos)mov;
            // The typed billing value is copied when present; a zero or null value falls back to
            // the computed NumValorFacturacion.
            detalle.NumValorFacturacionDigitado = NumberExtensions.IsZeroOrNull(movimiento.NumValorFacturacionDigitado)
                ? movimiento.NumValorFacturacion
                : movimiento.NumValorFacturacionDigitado;
            detalle.NumPorcentajeDescuento = movimiento.NumPorcentajeDescuento;
        }

        private static async Task GuardarDetalleReservaAsync(IDetalleMovimiento detalle, DapperContext dpCx)
        {
            if (detalle.Merlin_Movimientos_Pedidos_DetalleReserva == null)
                return;

            foreach (Merlin_Movimientos_Pedidos_DetalleReserva detReserva in detalle.Merlin_Movimientos_Pedidos_DetalleReserva)
            {
                detReserva.NumIdTransaccion = detalle.NumIdTransaccion;
                // Existing reservations with quantity 0 or less are deleted, and the others update
                // only quantity and transaction. A reservation with Id 0 is inserted.
                if (detReserva.Id != 0)
                {
                    if (detReserva.Cantidad <= 0)
                        await dpCx.DeleteAsync(detReserva, 0);
                    else
                        await dpCx.UpdateAsync(detReserva, detReserva.GetMemberNames(g => new { g.Cantidad, g.NumIdTransaccion }));
                }
                else
                    await dpCx.InsertAsync(detReserva);
            }
        }

        /// <summary>
        /// Delete-then-insert: every tax row for the transaction is removed from the table chosen
        /// by the document, and then only taxes with a positive value are written back. Zero-valued
        /// taxes therefore vanish from storage.
        /// </summary>
        private static async Task GuardarImpuestosDetalleAsync(EngineDocument document, IDetalleMovimiento detalle, DapperContext dpCx)
        {
            Type aliasImpuestos = GetAliasImpuestosByDoc(document);
            await dpCx.ExecuteAsync("delete from " + aliasImpuestos.Name + " where NumIdTransaccion = @NumIdTransaccion ", new { detalle.NumIdTransaccion });

            foreach (IImpuestos imp in detalle.Impuestos)
            {
                imp.NumIdTransaccion = detalle.NumIdTransaccion;
                if (imp.NumValorImpuesto > 0)
                    await dpCx.InsertAsync(imp, false, null, aliasImpuestos);
            }
        }

        private static async Task GuardarSerialesDetalleAsync(EngineDocument document, IDetalleMovimiento detalle, DapperContext dpCx)
        {
            if (detalle.Merlin_Movimientos_Seriales != null && detalle.Merlin_Movimientos_Seriales.Count > 0)
            {
                foreach (Merlin_Movimientos_Seriales movSerial in detalle.Merlin_Movimientos_Seriales)
                {
                    // Serials whose validation found inconsistencies are skipped entirely.
                    if (!movSerial.Merlin_ConceptosFacturacion_Seriales.EstadoValidar.TieneInconsistencias)
                    {
                        // A new serial is inserted first so that its generated NumIdSerial can be
                        // copied onto the link row. An existing serial has only StrSerial updated.
                        if (movSerial.Merlin_ConceptosFacturacion_Seriales.NumIdSerial == 0)
                        {
                            await dpCx.InsertAsync(movSerial.Merlin_ConceptosFacturacion_Seriales);
                            movSerial.NumIdSerial = movSerial.Merlin_ConceptosFacturacion_Seriales.NumIdSerial;
                        }
                        else
                            await dpCx.UpdateAsync(movSerial.Merlin_ConceptosFacturacion_Seriales,
                                movSerial.Merlin_ConceptosFacturacion_Seriales.GetMemberNames(g => new { g.StrSerial }));

                        movSerial.IntIdMovimientoInv = detalle.IntIdMovimientoInv;
                        // A new link row takes the detail's transaction id. An existing one only
                        // has its inventory movement id refreshed.
                        if (movSerial.Id == 0)
                        {
                            movSerial.NumIdTransaccion = detalle.NumIdTransaccion;
                            await dpCx.InsertAsync(movSerial);
                        }
                        else
                            await dpCx.UpdateAsync(movSerial, movSerial.GetMemberName(g => g.IntIdMovimientoInv));
                    }
                }

                // NumCantidad is written back whenever the serial list is non-empty, even if every
                // serial was skipped.
                await dpCx.UpdateAsync(detalle, "NumCantidad", null, document.Config.Behavior.DetBehavior.DetailAlias);
            }
        }

        private static async Task GuardarProduccionDetalleAsync(EngineDocument document, IDetalleMovimiento detalle, DapperContext dpCx)
        {
            // A non-zero transaction id is required because a generated production id is built
            // from it.
            if (detalle.Merlin_Movimientos_Produccion != null && detalle.Merlin_Movimientos_Produccion.Any() && detalle.NumIdTransaccion != 0)
            {
                // An existing IdProduccion is kept, so all production rows of the detail share one
                // id across saves.
                detalle.IdProduccion = detalle.IdProduccion ?? GenerarIdProduccion(document, detalle);
                foreach (Merlin_Movimientos_Produccion detalleProd in detalle.Merlin_Movimientos_Produccion)
                {
                    detalleProd.IdProduccion = detalle.IdProduccion;
                    // Rows without a transaction id are treated as new.
                    if (detalleProd.NumIdTransaccion == 0)
                        await dpCx.InsertAsync(detalleProd);
                    else
                        await dpCx.UpdateAsync(detalleProd);
                }
            }
        }

        private static string GenerarIdProduccion(EngineDocument document, IDetalleMovimiento detalle)
        {
            string alias = document.Config.Behavior.DetBehavior.DetailAlias.Name;
            string prefijo = string.Empty;
            switch (alias)
            {
                case "Merlin_Movimientos":
                    prefijo = "M";
                    break;
                case "Merlin_Movimientos_Novedades":
                    prefijo = "R";
                    break;
                case "Merlin_Movimientos_Pedidos":
                    prefijo = "P";
                    break;
            }
            // Example: table Merlin_Movimientos with transaction 1234 gives "M-1234". Any other
            // table gets no prefix, giving "-1234".
            return prefijo + "-" + detalle.NumIdTransaccion.ToString().Trim();
        }

        private static async Task AgregarDetalleALogAsync(EngineDocument document, IDetalleMovimiento detalle, LogEvents logEvent, DapperContext dpCx)
        {
            // Logging needs the document setting on and a document that is not a dummy.
            if (document.Config.AddToLog && !await DocEsDummieAsync(document))
            {
                using (DapperContext dpCxLog = Cx.Clone(dpCx))
                {
                    // The version is stored on the detail before the log entry is added, so the
                    // detail row and its log entry carry the same version.
                    detalle.Version = await GetOperativeDocVersion(document);
                    await dpCxLog.UpdateAsync(detalle, detalle.GetMemberNames(g => new { g.Version }), null, document.Config.Behavior.DetBehavior.DetailAlias);
                    await AddDetailToLog(document.Header.StrIdDocumento, detalle.Version, detalle, logEvent, dpCxLog, document.Config.Behavior.DetBehavior.DetailAlias);
                }
            }
        }

        private static async Task<bool> ValidarDocumentoDummieAsync(EngineDocument doc)
        {
            bool esDummie = await DocEsDummieAsync(doc);
            ((BaseModel)doc.Header).HandleError(!esDummie, Errors.CARTERA_DocumentoDebeSerDummie, null);
            return esDummie;
        }

        private static async Task<(bool legacyPriceListMode, bool taggedCondicionesMode)> GetModosListaPreciosPosAsync(DapperContext dpCx)
        {
            // Both modes require the PosPro feature state.
            bool posPro = (await Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.PosPro, dpCx, false)).State;

            bool legacyPriceListMode = posPro
                && await Cache.GetParmAsync<bool>("PosRespetarListaPreciosTercero", dpCx, false);

            // The modes exclude each other: legacy mode wins when both parameters are on, so
            // tagged mode applies only when PosPro is on, the legacy parameter is off and the tag
            // parameter is on.
            bool taggedCondicionesMode = posPro && !legacyPriceListMode
                && await Cache.GetParmAsync<bool>("PosCondicionesComercialesPorEtiqueta", dpCx, false);

            return (legacyPriceListMode, taggedCondicionesMode);
        }
    }
}
