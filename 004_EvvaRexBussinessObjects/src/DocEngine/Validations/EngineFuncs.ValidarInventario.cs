/*
 * Validates the inventory side of document lines: it checks outgoing stock against warehouses that
 * forbid negative balances, assigns unit and total costs, checks lot quantities and hands out a
 * new document version. ValidarTransaccionInventario handles one line at a time. It requires a
 * warehouse and a movement type, loads the inventory record, nets the stock check through
 * ProbarInventarioNegativo (which reads the saved line through IDetalleMovimientoGuardado), then
 * sets the cost and merges the VerificarMovimientoLote result. ValidarInventarioProgramatico
 * instead checks the whole document at once. It consolidates the lines and passes them to
 * VerificarInventarioNegativoProgramatico, which compares each total with the balance from
 * doc.GetSaldo.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Inventario;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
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
        /// Does nothing unless the header's module affects inventory; only lines whose concept has
        /// inventory control are consolidated.
        /// </summary>
        public static async Task ValidarInventarioProgramatico(BussinessObjects.Engine.EngineDocument doc, DapperContext context)
        {
            if (doc.Header.Merlin_Modulos.BitAfectaInventario)
            {
                // Lines sharing item, warehouse and movement type collapse into one entry:
                // quantities 3 and 2 for the same key become 5. The concept and warehouse objects
                // are copied from the first line with that item id or warehouse id, so First
                // always finds a match.
                List<MovimientoConsolidado> resumen = doc
                    .Detail
                    .Where(x => x.Merlin_ConceptosFacturacion.BitControlInventario)
                    .GroupBy(g => new { g.NumIdConcepto, g.IntIdBodega, g.IntIdMovimientoInv })
                    .Select(s => new MovimientoConsolidado
                    {
                        NumIdConcepto = s.Key.NumIdConcepto,
                        IntIdBodega = s.Key.IntIdBodega,
                        NumCantidad = s.Sum(g => g.NumCantidad),
                        IntIdMovimientoInv = s.Key.IntIdMovimientoInv,
                        Merlin_ConceptosFacturacion = doc.Detail.Where(x => x.NumIdConcepto == s.Key.NumIdConcepto)
                            .Select(i => i.Merlin_ConceptosFacturacion).First(),
                        Merlin_INV_Bodegas = doc.Detail.Where(x => x.IntIdBodega == s.Key.IntIdBodega)
                                    .Select(i => i.Merlin_INV_Bodegas).First()
                    }
                    )
                    .ToList();

                await VerificarInventarioNegativoProgramatico(doc, resumen, context);
            }
        }
        /// <summary>
        /// Same consolidation as in ValidarInventarioProgramatico, but over any list of detail
        /// lines instead of a document's Detail.
        /// </summary>
        static List<MovimientoConsolidado> GetMovimientoConsolidado(List<IDetalleMovimiento> detalle) =>
            detalle
                .Where(x => x.Merlin_ConceptosFacturacion.BitControlInventario)
                .GroupBy(g => new { g.NumIdConcepto, g.IntIdBodega, g.IntIdMovimientoInv })
                .Select(s => new MovimientoConsolidado
                {
                    NumIdConcepto = s.Key.NumIdConcepto,
                    IntIdBodega = s.Key.IntIdBodega,
                    NumCantidad = s.Sum(g => g.NumCantidad),
                    IntIdMovimientoInv = s.Key.IntIdMovimientoInv,
                    Merlin_ConceptosFacturacion = detalle.Where(x => x.NumIdConcepto == s.Key.NumIdConcepto)
                        .Select(i => i.Merlin_ConceptosFacturacion).First(),
                    Merlin_INV_Bodegas = detalle.Where(x => x.IntIdBodega == s.Key.IntIdBodega)
                                .Select(i => i.Merlin_INV_Bodegas).First()
                }
                )
                .ToList();
        static async Task VerificarInventarioNegativoProgramatico(BussinessObjects.Engine.EngineDocument doc, List<MovimientoConsolidado> mov, DapperContext context)
        {
            foreach (var m in mov)
            {
                // A consolidated entry without its own movement type falls back to the header's
                // type.
                var tipoMovimiento = await InvFuncs.GetTipoMovimiento(m.IntIdMovimientoInv ?? doc.Header.IntIdMovimientoInv, context);
                // Only normal exits and warehouse transfers take stock out, so entries of any
                // other type are not checked.
                List<TipoMovimientoInventario> TipoMovimentosSalidas =
               [
                   TipoMovimientoInventario.SalidaNormal,
                    TipoMovimientoInventario.TransferenciaBodegas
               ];
                if (TipoMovimentosSalidas.Contains(tipoMovimiento))
                {
                    // Balance is requested for the item in the entry's warehouse, or in the
                    // header's warehouse when the entry has none.
                    var saldo = await doc.GetSaldo(new MovimientoBase
                    {
                        NumIdConcepto = m.NumIdConcepto,
                        IntIdBodega = m.IntIdBodega ?? doc.Header.IntIdBodega,
                        Merlin_ConceptosFacturacion = m.Merlin_ConceptosFacturacion
                    }, context);

                    // If no warehouse object came with the lines, it is loaded from the cache by
                    // the warehouse id of the returned balance.
                    var bod = m.Merlin_INV_Bodegas ?? (await CacheInfo.Cache.GetAsync<Merlin_INV_Bodegas>(saldo.IntIdBodega, context));

                    // Flags an error only when the warehouse forbids negatives and the
                    // consolidated total exceeds the balance: a balance of 4 against a total of 5
                    // gives -1 and raises the error.
                    doc.Header.EstadoValidar.HandleError(bod.BitNoPermitirNegativos && (saldo.NumCantidad - m.NumCantidad) < 0, EvvaRex.Modelos.Shared.Base.Errors.INVENTARIOS_LaBodegaNoPermiteNegativosDocumento,
                            [m.Merlin_ConceptosFacturacion.StrDescripcionConcepto.Trim(), saldo.NumCantidad, bod.StrNombreBodega.Trim()]);
                }
            }



        }

        public static async Task ProbarInventarioNegativo(IDetalleMovimiento Detalle, TipoMovimientoInventario tMov,
            EvvaRex.Modelos.Shared.Transaccional.Merlin_INV_MaestroInventarios ? inv, DapperContext context)
        {
            // Reset first, so a line that failed an earlier check does not keep the flag when it
            // no longer applies.
            Detalle.InvNegativo = false;
            if (Detalle.Merlin_INV_Bodegas != null)
            {
                // Only positive quantities in warehouses that forbid negatives are tested, and
                // only for exits and transfers.
                if (Detalle.Merlin_INV_Bodegas.BitNoPermitirNegativos && Detalle.NumCantidad > 0)
                {
                    if (tMov == TipoMovimientoInventario.SalidaNormal || tMov == TipoMovimientoInventario.TransferenciaBodegas)
                    {
                        // For a line already saved, only the increase over the stored quantity
                        // counts. If 10 was saved and 12 is now entered, the net is 2, and stock
                        // of 1 gives 1 - 2 = -1, which is an error.
                        var MovGuardado = await IDetalleMovimientoGuardado(Detalle.NumIdTransaccion, Detalle.OrigenMov, context);
                        var CantidadAnterior = 0m;
                        if(MovGuardado != null) CantidadAnterior = MovGuardado.NumCantidad; //Si el detalle es nuevo, MovGuardado se inicializa a NULL
                        var NetoAplicar = Detalle.NumCantidad - CantidadAnterior;
                        // No inventory record is treated as zero stock.
                        inv ??= new() { NumCantidad = 0 };
                        // Available quantity formatted with group separators and two decimals for
                        // the error text.
                        string QDisp = string.Format("{0:#,#.00}", inv.NumCantidad);
                        Detalle.EstadoValidar.HandleError(inv.NumCantidad - NetoAplicar < 0, EvvaRex.Modelos.Shared.Base.Errors.INVENTARIOS_LaBodegaNoPermiteNegativos,
                            [Detalle.Merlin_INV_Bodegas.StrNombreBodega.Trim(), QDisp, Detalle.Merlin_UnidadesDeMedida.StrCodigoUM],
                            TipoInconsistencia.Error, null, true);
                        // The flag mirrors exactly the condition that raised the error above.
                        Detalle.InvNegativo = inv.NumCantidad - NetoAplicar < 0;
                    }
                }
            }
        }

        /// <summary>
        /// Purchase-origin lines are read from the purchase detail repository, and every other
        /// origin from the sales one.
        /// </summary>
        public static async Task<IDetalleMovimiento> IDetalleMovimientoGuardado(decimal idTransaccion, OrigenDelMovimiento origen, DapperContext context)
        {
            if (origen == OrigenDelMovimiento.ModuloCompras)
            {
                return await Base_DetallesComprasRepository.GetById(idTransaccion, context);
            }
            else
            {
                return await Base_DetallesVentasRepository.GetById(idTransaccion, context);
            }
        }

        public static async Task ValidarTransaccionInventario(IDetalleMovimiento detalle, Merlin_Modulos modulo, GrupoInconsistencias GrpInconsistencias, bool BatchMode, DapperContext context)
        {
            // Lines without a concept id or concept object are left untouched.
            if (!modulo.BitAfectaInventario) return;  
            if (detalle.NumIdConcepto == 0 || detalle.Merlin_ConceptosFacturacion == null) return;
            if (detalle.Merlin_ConceptosFacturacion.BitControlInventario && modulo.BitAfectaInventario)
            {
                TipoMovimientoInventario TipoMov = TipoMovimientoInventario.NoIdentificado;
                EvvaRex.Modelos.Shared.Transaccional.Merlin_INV_MaestroInventarios inv = null;
                // Both errors are recorded before the check below, so the Value reads on
                // IntIdBodega and IntIdMovimientoInv only run when those fields are set.
                detalle.HandleError(detalle.IntIdBodega == null, EvvaRex.Modelos.Shared.Base.Errors.DOCUMENTO_BodegaRequerida);
                detalle.HandleError(detalle.IntIdMovimientoInv == null, EvvaRex.Modelos.Shared.Base.Errors.INVENTARIOS_TipoDeMovimientoNoEsValido);
                if (!detalle.EstadoValidar.HasAnyOfThisErrors(
                    EvvaRex.Modelos.Shared.Base.Errors.DOCUMENTO_BodegaRequerida,
                    EvvaRex.Modelos.Shared.Base.Errors.INVENTARIOS_TipoDeMovimientoNoEsValido)
                    )
                {

                    inv = await InventariosRepository.GetInventoryByItemStore(detalle.NumIdConcepto, detalle.IntIdBodega.Value, context);
                    // Inventory is loaded even if this second check fails, but the movement type
                    // and the negative-stock test need a valid movement id.
                    if (!detalle.EstadoValidar.HasError(EvvaRex.Modelos.Shared.Base.Errors.INVENTARIOS_TipoDeMovimientoNoEsValido))
                    {
                        TipoMov = await InvFuncs.GetTipoMovimiento(detalle.IntIdMovimientoInv.Value, context);
                        await ProbarInventarioNegativo(detalle, TipoMov, inv, context);
                    }
                }

                // Any inconsistency, including a negative-stock error, stops the line before cost
                // is assigned.
                if (detalle.EstadoValidar.TieneInconsistencias) return;

                // Transfers that come from sales need a destination warehouse.
                detalle.EstadoValidar.HandleError((TipoMov == TipoMovimientoInventario.TransferenciaBodegas && detalle.OrigenMov == OrigenDelMovimiento.ModuloVentas) && detalle.IntIdBodegaPara == null,
                    EvvaRex.Modelos.Shared.Base.Errors.DOCUMENTO_BodegaDestinoRequerida);

                // TipoMov is still NoIdentificado when the movement id was missing, which reaches
                // the default branch.
                switch (TipoMov)
                {
                    case TipoMovimientoInventario.Entrada:
                        // Entries take their cost from the invoiced value only in purchase or
                        // purchase-remittance modules. Otherwise the existing cost is kept.
                        if (modulo.BitAplicaCompras || modulo.BitRemisionesCompras)
                            detalle.NumCostoUnitaro = detalle.NumValorFacturacion;
                        break;
                    // Exits and transfers are costed at the inventory's average unit cost, or 0
                    // when there is no inventory record; a zero cost then triggers the warning
                    // below.
                    case TipoMovimientoInventario.SalidaNormal:
                        if (inv == null) detalle.NumCostoUnitaro = 0;
                        else detalle.NumCostoUnitaro = inv.NumCostoPromedioUnitario;
                        break;
                    case TipoMovimientoInventario.TransferenciaBodegas:
                        if (inv == null) detalle.NumCostoUnitaro = 0;
                        else detalle.NumCostoUnitaro = inv.NumCostoPromedioUnitario;
                        break;
                    default:
                        detalle.EstadoValidar.AddInconsistencia("Inventario", Errors.PRODUCCION_TipoMovimientoSinEspecificar.Descripcion,
                            TipoInconsistencia.Error);
                        break;
                }

                // A zero cost is only a warning, so the line can still proceed.
                detalle.EstadoValidar.HandleError(detalle.NumCostoUnitaro == 0, EvvaRex.Modelos.Shared.Base.Errors.INVENTARIOS_CostoNoPuedeSerCero, [detalle.Merlin_ConceptosFacturacion.StrDescripcionConcepto.Trim()],
                    TipoInconsistencia.Warning);

                // Example: 4 units at a cost of 2.50 give a total of 10.00.
                detalle.NumCostoTotal = detalle.NumCantidad * detalle.NumCostoUnitaro;

                // Lot problems are reported through a separate state that is merged into the
                // line's own.
                detalle.EstadoValidar.Join(VerificarMovimientoLote(detalle, BatchMode));
            }
            else
            {
                // Concepts without inventory control must not carry warehouse or movement data, so
                // it is cleared.
                detalle.IntIdBodega = null;
                detalle.IntIdMovimientoInv = null;
                detalle.IntIdBodegaPara = null;
            }
        }

        /// <summary>
        /// Static, so a single value is shared by every caller in the process.
        /// </summary>
        public static EstadoProceso EstadoValidar { get; set; }

        /// <summary>
        /// Returns a fresh state holding only lot inconsistencies; the line's lot status flag is
        /// set as a side effect.
        /// </summary>
        public static EstadoProceso VerificarMovimientoLote(IDetalleMovimiento Detalle, bool BatchMode, ModoOperacion modo = ModoOperacion.CREAR)
        {
            var e = new EstadoProceso(Detalle);
            if (Detalle.Merlin_ConceptosFacturacion.RequiereLote)
            {
                // With the default CREAR mode, a line whose transaction id is not positive skips
                // the lot check and its lot status is not touched.
                if (Detalle.NumIdTransaccion > 0 || modo == ModoOperacion.DEFECTO)
                {
                    // In batch mode the status is marked incomplete without adding an
                    // inconsistency.
                    if (BatchMode) Detalle.EstadoDetallesAdcionales.DetalleLoteStatus = false;
                    else
                    {
                        var QDetalle = 0m;
                        if (Detalle.EvvaRex_inv_MovimientoLote == null)
                        {
                            e.AddInconsistencia("Inventario", Errors.INVENTARIOS_ItemManejaLotesSinDetalleLote.Descripcion, TipoInconsistencia.Error);
                            Detalle.EstadoDetallesAdcionales.DetalleLoteStatus = false;
                        }
                        else
                        {
                            // Lot quantities must add up exactly to the line quantity: 5 against
                            // lots of 2 and 2 (4) is an error.
                            QDetalle = Detalle.EvvaRex_inv_MovimientoLote.Sum(x => x.Cantidad);
                            if (Detalle.NumCantidad != QDetalle)
                            {
                                e.AddInconsistencia("Inventario", Errors.INVENTARIOS_ItemManejaLotesDetalleLoteDifCantidad.Descripcion, TipoInconsistencia.Error, GrupoInconsistencias.INVENTARIO);
                                Detalle.EstadoDetallesAdcionales.DetalleLoteStatus = false;
                            }
                            else Detalle.EstadoDetallesAdcionales.DetalleLoteStatus = true;
                        }
                    }
                }
            }
            else
                Detalle.EstadoDetallesAdcionales.DetalleLoteStatus = true;
            // Concepts that do not require lots are always marked as lot-complete.
            return e;
        }



        public static async Task<int> GetOperativeDocVersion(this BussinessObjects.Engine.EngineDocument doc)
        {
            // A new version is fetched only while the version still equals the one loaded, and a
            // cloned connection keeps the document's own context out of the query. Once assigned,
            // later calls return the stored value unless the new id happens to equal the loaded
            // one.
            if (doc.Header.Version == doc.Header.VersionAlCargar)
            {
                using (var dpCx = Cx.Clone(doc.Context))
                {
                    doc.Header.Version = await GetNewVersionId(doc.Header.StrIdDocumento, dpCx);
                }
            }
            return doc.Header.Version;
        }
    }
}
