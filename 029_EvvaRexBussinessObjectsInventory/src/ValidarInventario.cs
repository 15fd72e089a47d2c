/*
 * Validates document lines that move inventory and picks the warehouse a line should use.
 * ValidarTransaccionInventario is the main path: it checks that a warehouse and a movement id are
 * present and turns the id into a direction with TipoMovimiento. It then runs
 * ProbarInventarioNegativo and reuses the stock row that check fetched to set the line's unit and
 * total cost. Last, it calls VerificarMovimientoLote, joining every partial EstadoProceso into one
 * result. The movement type rows are shared static state, loaded from the database on first read
 * of ListaTipoMovimientos and kept until the setter replaces them.
 */
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Common.Services.Account;
using EvvaRex.Helpers;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Inventory
{
    public static class ValidarInventario
    {
        /// <summary>
        /// Backing store for ListaTipoMovimientos, shared by every caller of this static class; it
        /// stays null until the property is first read or assigned.
        /// </summary>
        private static List<EvvaRex.Modelos.Transaccional.Merlin_INV_TipoMovimiento> _ListaTipoMovimientos;

        /// <summary>
        /// Returns null for items without inventory control and throws for consignment items.
        /// Otherwise it falls back in order: the transaction's warehouse, the item's preferred
        /// warehouse when it is exclusive, the station warehouse, the preferred warehouse when not
        /// exclusive, then the company default. Example: no transaction warehouse, preferred 5
        /// marked non-exclusive, station 3 gives 3.
        /// </summary>
        public static int? AsignarBodega(EvvaRex.Modelos.Transaccional.Merlin_ConceptosFacturacion Item, int? BodegaTransaccion)
        {
            // Starts at 0, so when no source supplies a warehouse the result is 0 rather than
            // null.
            int? BodegaSalida = 0;
            int? BodegaEstacion = null;
            if (ParametrosEmpresa.ParametrosEstacion != null) BodegaEstacion = ParametrosEmpresa.ParametrosEstacion.IntIdBodega;
            int? BodegaGral = (int?)ParametrosEmpresa.ParametroEmpresa("IntIdBodega");
            // This check comes before the consignment branch, so consignment items without
            // inventory control return null instead of throwing.
            if (!Item.BitControlInventario) return null;
            if (!Item.BitConsignacion)
            {
                if (BodegaTransaccion.HasValue)
                { BodegaSalida = BodegaTransaccion; }
                else
                {
                    // A false NoExclusivoParaBodPreferida makes the preferred warehouse win over
                    // the station warehouse.
                    if (!Item.NoExclusivoParaBodPreferida && Item.IntIdBodegaPreferida != null)
                    { BodegaSalida = Item.IntIdBodegaPreferida; }
                    else
                    {
                        if (BodegaEstacion.HasValue)
                        { BodegaSalida = BodegaEstacion; }
                        else
                        {
                            // Here the preferred warehouse is used only because the station has
                            // none configured.
                            if (Item.IntIdBodegaPreferida != null)
                            { BodegaSalida = Item.IntIdBodegaPreferida; }
                            else
                            {
                                if (BodegaGral != null)
                                    BodegaSalida = BodegaGral;
                            }
                        }
                    }
                }
            }
            else
            {
                BodegaSalida = null;
                // Consignment items are not assigned a warehouse; the caller receives this
                // exception.
                throw new NotImplementedException("Sin implementar asignación de bodega en consignación");
            }
            return BodegaSalida;
        }
        /// <summary>
        /// Loads the company's default warehouse entity. A missing company parameter makes the
        /// lookup search for id 0, and the result is null when no row matches.
        /// </summary>
        public static Merlin_INV_Bodegas AsignarBodega(EvvaRexEntities dbContext)
        {
            int? IdBodega = null;
            if (ParametrosEmpresa.ParametroEmpresa("IntIdBodega") == null) IdBodega = 0; else IdBodega = ParametrosEmpresa.ParametroEmpresaToInt("IntIdBodega");
            Merlin_INV_Bodegas BodegaUse = null;
            if (IdBodega != null) BodegaUse = dbContext.Merlin_INV_Bodegas.Where(x => x.IntIdBodega == IdBodega).FirstOrDefault();
            return BodegaUse;
        }

        /// <summary>
        /// Asincronicamente busca el item en bodega para verificar el saldo actual para probar si este llegaria a negativo. 
        /// NOTA: Recuerde que los items seleccionados por catálogo NO tienen información de saldos.
        /// </summary>
        public static async Task<EstadoProceso> ProbarInventarioNegativoAsync(EvvaRex.Modelos.Transaccional.IDetalleMovimiento Detalle, TipoMovimientoInventario tMov)
        {
            EstadoProceso estado = new EstadoProceso(Detalle);
            // Only awaits ProbarInventarioNegativo and passes its result through unchanged.
            estado = await ProbarInventarioNegativo(Detalle, tMov);
            return estado;
        }
        /// <summary>
        /// Checks only when the warehouse forbids negatives, the quantity is positive and the
        /// movement is an outbound or a transfer. It subtracts the net change, not the full
        /// quantity, because an already saved line has taken its quantity from stock. Example:
        /// balance 10, saved 4, new 15 gives net 11 and 10 - 11 = -1, so an error is recorded.
        /// </summary>
        public static async Task<EstadoProceso> ProbarInventarioNegativo(EvvaRex.Modelos.Transaccional.IDetalleMovimiento Detalle, TipoMovimientoInventario tMov)
        {
            EstadoProceso EstadoValidarInv = new EstadoProceso(Detalle);
            // Reset on every call so a flag left true by an earlier validation does not survive a
            // corrected quantity.
            Detalle.InvNegativo = false;
            if (Detalle.Merlin_INV_Bodegas != null)
            {
                if (Detalle.Merlin_INV_Bodegas.BitNoPermitirNegativos && Detalle.NumCantidad > 0)
                {
                    if (tMov == TipoMovimientoInventario.Salida || tMov == TipoMovimientoInventario.Traslado)
                    {
                        // The saved version of the same line is found by transaction id and
                        // origin; a new line has none and its whole quantity counts.
                        IDetalleMovimiento MovGuardado = DocumentsRepository.IDetalleMovimientoGuardado(Detalle.NumIdTransaccion, Detalle.OrigenMov);
                        decimal CantidadAnterior = 0;
                        if (MovGuardado != null) CantidadAnterior = MovGuardado.NumCantidad;
                        decimal NetoAplicar = Detalle.NumCantidad - CantidadAnterior;
                        // The int cast needs a warehouse id; ValidarTransaccionInventario returns
                        // early when it is null before calling this.
                        Merlin_INV_MaestroInventarios inv = await InventariosRepository.GetInventoryByItemStore(Detalle.NumIdConcepto, (int)Detalle.IntIdBodega);
                        // Attached before the zero placeholder is substituted, so callers see null
                        // rather than the placeholder when no stock row exists.
                        EstadoValidarInv.ObjetoAnalizadoAdjunto = inv;
                        // A missing stock row counts as zero balance, so any positive net outbound
                        // fails.
                        if (inv == null) inv = new Merlin_INV_MaestroInventarios() { NumCantidad = 0 };
                        if (inv.NumCantidad - NetoAplicar < 0)
                        {
                            // With the custom format "#,#.00", 1234.5 shows as 1,234.50 and zero
                            // shows as .00.
                            string QDisp = string.Format("{0:#,#.00}", inv.NumCantidad);
                            // The repeated condition is true inside this branch, so the error is
                            // always recorded, with the trimmed warehouse name, the formatted
                            // balance and the unit code as message arguments.
                            EstadoValidarInv.HandleError((inv.NumCantidad - NetoAplicar < 0), Errors.INVENTARIOS_LaBodegaNoPermiteNegativos, new object[] { Detalle.Merlin_INV_Bodegas.StrNombreBodega.Trim(), QDisp, Detalle.Merlin_UnidadesDeMedida.StrCodigoUM }, TipoInconsistencia.Error, null, true);
                            Detalle.InvNegativo = true;
                        }
                    }
                }
            }
            return EstadoValidarInv;
        }

        /// <summary>
        /// Runs the synchronous lot check on a task and returns the state assigned inside the
        /// lambda once that task completes.
        /// </summary>
        public static async Task<EstadoProceso> TestNegativeInventoryByLoteAsync(EvvaRex.Modelos.Transaccional.IDetalleMovimiento Detalle, TipoMovimientoInventario tMov)
        {
            EstadoProceso estado = new EstadoProceso(Detalle);
            await Task.Factory.StartNew(() =>
            {
                estado = TestNegativeInventoryByLote(Detalle, tMov);
            });
            return estado;
        }

        /// <summary>
        /// Prueba los diferentes lotes del item para ver si existiria negativos por lote.
        /// </summary>
        private static EstadoProceso TestNegativeInventoryByLote(EvvaRex.Modelos.Transaccional.IDetalleMovimiento Detalle, TipoMovimientoInventario tMov)
        {
            EstadoProceso EstadoValidarInv = new EstadoProceso(Detalle);
            Detalle.InvNegativo = false;
            if (Detalle.Merlin_INV_Bodegas != null)
            {
                if (Detalle.Merlin_INV_Bodegas.BitNoPermitirNegativos && Detalle.NumCantidad > 0)
                {
                    if (tMov == TipoMovimientoInventario.Salida || tMov == TipoMovimientoInventario.Traslado)
                    {
                        // A null lot collection becomes an empty list, so no lot is checked and no
                        // inconsistency is added.
                        List<EvvaRex_inv_MovimientoLote> lstLote = Detalle.EvvaRex_inv_MovimientoLote == null ? new List<EvvaRex_inv_MovimientoLote>() : Detalle.EvvaRex_inv_MovimientoLote.ToList();
                        foreach (EvvaRex_inv_MovimientoLote mov in lstLote)
                        {

                            // Each lot row nets against its own saved record by Id. Example: lot
                            // balance 5, saved 2, new 6 gives net 4 and 5 - 4 = 1, which passes.
                            EvvaRex_inv_MovimientoLote MovGuardado = InventariosRepository.GetEvvaRex_inv_MovimientoLoteById(mov.Id);
                            decimal CantidadAnterior = 0;
                            if (MovGuardado != null) CantidadAnterior = MovGuardado.Cantidad;
                            decimal NetoAplicar = mov.Cantidad - CantidadAnterior;
                            EvvaRex_inv_MaestroInventarioLotes LoteDB = LotesInventariosRepository.GetEvvaRex_inv_MaestroInventarioLotesById(mov.IdLote, (int)Detalle.IntIdBodega, Detalle.NumIdConcepto);
                            // Overwritten on each pass, so after the loop only the last lot's row,
                            // or null, stays attached.
                            EstadoValidarInv.ObjetoAnalizadoAdjunto = LoteDB;
                            // A missing batch balance row is treated as zero stock.
                            if (LoteDB == null) LoteDB = new EvvaRex_inv_MaestroInventarioLotes() { Saldo = 0 };
                            if (LoteDB.Saldo - NetoAplicar < 0)
                            {
                                string QDisp = String.Format("{0:#,#.00}", LoteDB.Saldo);
                                // The loop keeps going after a failure, so every short lot is
                                // reported, each message naming its lot code. InvNegativo stays
                                // true once any lot fails.
                                EstadoValidarInv.AddInconsistencia(Labels.INVENTARIO_Bodega,
                                    string.Format(Errores.INVENTARIOS_LoteNoPermiteNegativos, Detalle.Merlin_INV_Bodegas.StrNombreBodega.Trim(), QDisp, Detalle.Merlin_UnidadesDeMedida.StrCodigoUM, mov.EvvaRex_inv_MaestroLotes.CodigoLote));
                                Detalle.InvNegativo = true;
                            }
                        }
                    }
                }
            }
            return EstadoValidarInv;
        }


        /// <summary>
        /// Verifica el tipo de movimiento que debe o no realizarse por la cantidad y el tipo de movimiento.
        /// </summary>
        public static async Task<EstadoProceso> ValidarTransaccionInventario(IDetalleMovimiento detalle, Merlin_Modulos modulo, GrupoInconsistencias GrpInconsistencias, bool BatchMode)
        {
            EstadoProceso EstadoValidar = new EstadoProceso(detalle);
            // Returns before the else branch, so modules that do not affect inventory leave the
            // line's warehouse fields as they are.
            if (!modulo.BitAfectaInventario) return EstadoValidar;
            if (detalle.NumIdConcepto == 0 || detalle.Merlin_ConceptosFacturacion == null) return EstadoValidar;
            // BitAfectaInventario is already known true here, so in practice only the item's
            // inventory control flag picks the branch.
            if (detalle.Merlin_ConceptosFacturacion.BitControlInventario && modulo.BitAfectaInventario)
            {
                EstadoValidar.HandleError(detalle.IntIdBodega == null, Errors.DOCUMENTO_BodegaRequerida);
                EstadoValidar.HandleError(detalle.IntIdMovimientoInv == null, Errors.INVENTARIOS_TipoDeMovimientoNoEsValido);
                // Returning here keeps the int casts below and in ProbarInventarioNegativo from
                // meeting a null id.
                if (EstadoValidar.TieneInconsistencias) return EstadoValidar;
                int IdMovimiento = (int)detalle.IntIdMovimientoInv;
                TipoMovimientoInventario TipoMov = TipoMovimiento(IdMovimiento);
                //Si es traslado y está afectando en facturación...
                EstadoValidar.HandleError((TipoMov == TipoMovimientoInventario.Traslado && detalle.OrigenMov == OrigenDelMovimiento.Facturacion && detalle.IntIdBodegaPara == null), Errors.DOCUMENTO_BodegaDestinoRequerida);
                // The negative-stock check still runs when the destination-warehouse error was
                // just recorded, and both sets of findings are joined.
                EstadoProceso EstadoNegativo = await ProbarInventarioNegativo(detalle, TipoMov);
                EstadoValidar.Join(EstadoNegativo);
                Merlin_INV_MaestroInventarios inv;
                // Reuses the row attached by the negative check to avoid a second query; it is
                // fetched here when that check did not run or found no row.
                if (EstadoNegativo.ObjetoAnalizadoAdjunto != null)
                    inv = (Merlin_INV_MaestroInventarios)EstadoNegativo.ObjetoAnalizadoAdjunto;
                else inv = await InventariosRepository.GetInventoryByItemStore(detalle.NumIdConcepto, (int)detalle.IntIdBodega);
                switch (TipoMov)
                {
                    // Purchase-type entries take the billed value as cost; other entries keep
                    // whatever unit cost the line already had.
                    case TipoMovimientoInventario.Entrada:
                        if (modulo.BitAplicaCompras || modulo.BitRemisionesCompras)
                            detalle.NumCostoUnitaro = detalle.NumValorFacturacion; //El precio es el neto a facturar.
                        break;
                    // Outbound and transfer lines take the warehouse's average unit cost, or 0
                    // when there is no stock row.
                    case TipoMovimientoInventario.Salida:
                        if (inv == null) detalle.NumCostoUnitaro = 0;
                        else detalle.NumCostoUnitaro = inv.NumCostoPromedioUnitario;
                        break;
                    case TipoMovimientoInventario.Traslado:
                        if (inv == null) detalle.NumCostoUnitaro = 0;
                        else detalle.NumCostoUnitaro = inv.NumCostoPromedioUnitario;
                        break;
                    // TipoMovimiento returns NA for an unknown or missing direction; the cost is
                    // left unchanged and an inconsistency is added.
                    default:
                        EstadoValidar.AddInconsistencia(Labels.INVENTARIO_Inventario, Errores.PRODUCCION_TipoMovimientoSinEspecificar);
                        break;
                }
                // A zero cost is only a warning, so it does not stop the line on its own.
                if (detalle.NumCostoUnitaro == 0)
                    EstadoValidar.AddInconsistencia(Labels.INVENTARIO_Inventario, string.Format(Errores.INVENTARIOS_CostoNoPuedeSerCero, detalle.Merlin_ConceptosFacturacion.StrDescripcionConcepto.Trim()), TipoInconsistencia.Warning);
                // Example: 3 units at 12.50 gives a total cost of 37.50.
                detalle.NumCostoTotal = detalle.NumCantidad * detalle.NumCostoUnitaro;
                // Called with the default mode, so lot detail is checked only for lines that
                // already have a transaction id.
                EstadoValidar.Join(VerificarMovimientoLote(detalle,BatchMode));
            }
            else
            {
                // Items without inventory control lose any warehouse and movement ids they
                // carried.
                detalle.IntIdBodega = null;
                detalle.IntIdMovimientoInv = null;
                detalle.IntIdBodegaPara = null;
            }
            return EstadoValidar;
        }

        /// <summary>
        /// Verifica los detalles de los movimientos de lotes.
        /// </summary>
        public static EstadoProceso VerificarMovimientoLote(IDetalleMovimiento Detalle, bool BatchMode, ModoOperacion modo = ModoOperacion.Navegar)
        {
            EstadoProceso EstadoValidar = new EstadoProceso(Detalle);
            // Reads the item without a null check; ValidarTransaccionInventario returns before
            // this call when the item is null.
            if (Detalle.Merlin_ConceptosFacturacion.RequiereLote)
            {
                // Unsaved lines with id 0 are skipped unless the mode is Insertar, and their
                // DetalleLoteStatus is left unchanged.
                if (Detalle.NumIdTransaccion > 0 || modo == ModoOperacion.Insertar)
                {
                    // In batch mode the lot detail is only marked pending; no inconsistency is
                    // added.
                    if (BatchMode) { Detalle.EstadoDetallesAdcionales.DetalleLoteStatus = false; }
                    else
                    {
                        decimal CantAsignada = 0;
                        if (Detalle.EvvaRex_inv_MovimientoLote == null)
                        {
                            EstadoValidar.AddInconsistencia(Labels.INVENTARIO_Inventario, Errores.INVENTARIOS_ItemManejaLotesSinDetalleLote);
                            Detalle.EstadoDetallesAdcionales.DetalleLoteStatus = false;
                        }
                        else
                        {
                            CantAsignada = Detalle.EvvaRex_inv_MovimientoLote.Sum(x => x.Cantidad);
                            if (Detalle.NumCantidad != CantAsignada)
                            {
                                EstadoValidar.AddInconsistencia(Labels.INVENTARIO_Inventario, Errores.INVENTARIOS_ItemManejaLotesDetalleLoteDifCantidad, TipoInconsistencia.Error, GrupoInconsistencias.InventoryAndBatch);
                                Detalle.EstadoDetallesAdcionales.DetalleLoteStatus = false;
                            }
                        }
                    }
                }
            }
            else
            {
                Detalle.EstadoDetallesAdcionales.DetalleLoteStatus = true;
            }
            return EstadoValidar;
        }
        public static TipoMovimientoInventario TipoMovimiento(int? IdMovimiento)
        {
            string TipoMov;
            using (EvvaRex.Modelos.Transaccional.Credentials.DbNoDetectChanges)
            {
                // FirstOrDefault gives null when no row matches, and an exception leaves "N"; both
                // reach the default case.
                TipoMov = "N";
                try
                {
                    // Any exception here, including one raised while the list is first loaded, is
                    // swallowed and the result falls through to NA.
                    TipoMov = ListaTipoMovimientos.Where(x => x.IntIdMovimientoInv == IdMovimiento).Select(x => x.StrSentido).FirstOrDefault();
                }
                catch (Exception)
                {
                }
                switch (TipoMov)
                {
                    case "I":
                        return TipoMovimientoInventario.Entrada;
                    case "O":
                        return TipoMovimientoInventario.Salida;
                    case "T":
                        return TipoMovimientoInventario.Traslado;
                    default:
                        return TipoMovimientoInventario.NA;
                }
            }
        }

        /// <summary>
        /// The first read loads every movement type row and keeps it for the life of the process.
        /// Later database changes are seen only after the setter assigns a new list, or null to
        /// force a reload on the next read.
        /// </summary>
        public static List<EvvaRex.Modelos.Transaccional.Merlin_INV_TipoMovimiento> ListaTipoMovimientos
        {
            get
            {
                if (_ListaTipoMovimientos == null)
                {
                    using (EvvaRex.Modelos.Transaccional.EvvaRexEntities dbContext = EvvaRex.Modelos.Transaccional.Credentials.DbNoDetectChanges)
                    { _ListaTipoMovimientos = dbContext.Merlin_INV_TipoMovimiento.ToList(); }
                }
                return _ListaTipoMovimientos;
            }
            set { _ListaTipoMovimientos = value; }
        }
    }
}
