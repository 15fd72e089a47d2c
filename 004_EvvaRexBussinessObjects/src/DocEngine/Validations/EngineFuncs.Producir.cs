/*
 * Explodes the bill of materials of a produced item when it is sold, builds its production rows
 * and costs it. The same code sets up the production parameters and the order-generation mode, and
 * totals documents into subtotal rows. It also checks what importing purchase invoices needs and
 * lists the purchase files to import. SetModoGenerarOP and PrepararParametrosProduccionAsync fill
 * doc.ModoGenerarOrdenProduccion and doc.ParmsProduccion. ProducirItemAsync reads both, so they
 * must run before it. ProducirItemAsync then recurses through the sheet, appending
 * Merlin_Movimientos_Produccion rows to the detail line and setting the line's billing value to
 * the computed unit cost.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Shared.Logging;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Serilog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ModelEnums = EvvaRex.Modelos.Shared.Enums;

// Esta parte del EngineFuncs es la encargada de la activación de órdenes de producción y de la importación de compras

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Devuelve la lista de subtotales del documento indicado
        /// </summary>
        public static async Task<List<Subtotal>> GetSubtotalesAsync(this IValidable vld, string idFactura, DapperContext context)
        {
            // Starts empty, so any failure inside the try returns an empty list and leaves the
            // error recorded on vld.
            List<Subtotal> ret = new List<Subtotal>();

            // Works on its own context from CloneOrDefault, disposed at the end of the block, so
            // the caller's context is not consumed here.
            using (var dpCx = context.CloneOrDefault())
            {
                try
                {
                    var _Step = StepProfiler.ChildStep(Log.Logger, $"GetSubtotalesAsync({idFactura})");
                    var _SC = StepProfiler.GetChild(_Step, "TotalizarDocumentoAsync");

                    EngineTotals total = await TotalizarDocumentoAsync(idFactura, false, dpCx);

                    // Closes the totalling step and opens the next profiler child on the same
                    // line; the null check skips closing when no profiler step was created.
                    if (_SC != null) StepProfiler.CompleteStep(_SC); _SC = StepProfiler.GetChild(_Step, "ConstruirSubtotales");

                    // A document with any positive debit or credit total gets three fixed rows
                    // from the engine totals. For example, debit 100 and credit 100 give debit,
                    // credit and ValorTotal rows.
                    if (total.TotalDebito > 0 || total.TotalCredito > 0)
                    {

                        ret.Add(new Subtotal { Descripcion = "Total Débito:  ", ValorMonLocal = total.TotalDebito.ToString(), ValorMonTran = total.TotalDebito });
                        ret.Add(new Subtotal { Descripcion = "Total Crédito:  ", ValorMonLocal = total.TotalCredito.ToString(), ValorMonTran = total.TotalCredito });
                        ret.Add(new Subtotal { Descripcion = "ValorTotal", ValorMonLocal = total.ValorTotal.ToString(), ValorMonTran = total.ValorTotal });

                    }
                    else
                    {
                        // When both totals are zero or below, the subtotals come from the stored
                        // Subtotales script, run with the document id and sorted by OrdenLogico.
                        string cmd = await GetScript(IdScript.Subtotales, dpCx);
                        ret = (await dpCx.QueryAsync<Subtotal>(cmd, new { IdFactura = idFactura })).OrderBy(o => o.OrdenLogico).ToList();
                    }

                    if (_SC != null) StepProfiler.CompleteStep(_SC);
                }
                catch (Exception ex)
                {
                    // Exceptions are not rethrown; they become an Error inconsistency on the
                    // caller's validation state.
                    vld.EstadoValidar.AddInconsistencia("", "", ex, TipoInconsistencia.Error);
                }
            };

            return ret;


        }

        public static async Task ProducirDuranteLaVenta(EngineDocument doc, IDetalleMovimiento det)
        {
            using var dpCx = doc.Context.Clone();
            // Production at sale time needs four things: one order per invoice, a concept on the
            // line, and the concept marked both as produced and as generating an order when sold.
            if (doc.ModoGenerarOrdenProduccion == ModoGenerarOP.OrdenProduccionPorFactura && det.Merlin_ConceptosFacturacion != null && det.Merlin_ConceptosFacturacion.BitProducido && det.Merlin_ConceptosFacturacion.BitGenerarOPAlvender)
            {
                // The licence flag for indirect production is read from the cache; without it
                // nothing is produced.
                var permiso = await Cache.GetNonDbObjectAsync<DnaObject>(ModelEnums.DnaElements.ProduccionIndirecta, dpCx);
                if (permiso.State)
                {
                    // ItemSePuedProducir only records errors on the line. IsValid then decides
                    // whether the explosion runs, and ProducirItemAsync still applies its own
                    // AplicaParaProducirPorLaVenta gate.
                    ItemSePuedProducir(doc, det);
                    if (det.IsValid) await ProducirItemAsync(doc, det);

                }
            }

        }

        public static async Task PrepararParametrosProduccionAsync(EngineDocument doc)
        {
            // Runs only for modules that process production indirectly or for the production-order
            // module itself; other documents keep ParmsProduccion unset.
            if (doc.Header.Merlin_Modulos.ProcesaProduccionIndirectamente || doc.Config.Module == ModelEnums.Modules.frmMerlin_OrdenProduccion)
            {
                using (DapperContext dpCx = doc.Context.Clone())
                {
                    var permiso = await Cache.GetNonDbObjectAsync<DnaObject>(ModelEnums.DnaElements.ProduccionIndirecta, dpCx);
                    if (permiso.State)
                    {
                        // A fresh ParametrosProduccion replaces any previous one, so the lookups
                        // below decide every field.
                        doc.ParmsProduccion = new ParametrosProduccion();

                        // The company warehouse parameter may be missing. idBodega then stays null
                        // and the warehouse lookup below finds nothing, which triggers the
                        // warehouse error.
                        var tmpIdBodega = await Cache.GetParmAsync<int?>("IntIdbodegaEmpresa", dpCx);
                        int? idBodega = null;

                        if (tmpIdBodega != null) idBodega = Convert.ToInt32(tmpIdBodega);

                        // The production movement type is the one configured on the
                        // production-order module row; WithNoLock reads without waiting on locks.
                        int? intIdMovProd = await dpCx.Select<Merlin_Modulos>(x => x.IntIdMovimientoInv).WithNoLock().Where(x => x.IntIdModulo == (int)ModelEnums.Modules.frmMerlin_OrdenProduccion).FirstOrDefaultAsync<int?>();
                        // The consumption movement type is the first one flagged as the default
                        // for production consumption.
                        doc.ParmsProduccion.TipoMovimientoInvConsumoMateriales = await dpCx.Select<Merlin_INV_TipoMovimiento>().Where(x => x.BitPorDefectoConsumoProduccion == true).FirstOrDefaultAsync();
                        doc.ParmsProduccion.TipoMovimientoInv = await dpCx.Select<Merlin_INV_TipoMovimiento>().WithNoLock().Where(x => x.IntIdMovimientoInv == intIdMovProd).FirstOrDefaultAsync();
                        doc.ParmsProduccion.BodegaPredeterminadaProduccion = await dpCx.Select<Merlin_INV_Bodegas>().WithNoLock().Where(x => x.IntIdBodega == idBodega).FirstOrDefaultAsync();

                        // Each missing parameter adds its own error to the header instead of
                        // stopping, so all three problems can be reported together.
                        doc.Header.HandleError(doc.ParmsProduccion.BodegaPredeterminadaProduccion == null, Errors.PRODUCCION_ProducirRequiereBodega);
                        doc.Header.HandleError(doc.ParmsProduccion.TipoMovimientoInvConsumoMateriales == null, Errors.PRODUCCION_TipoMovimientoConsumoNoDefinido);
                        doc.Header.HandleError(permiso.State && doc.ParmsProduccion.TipoMovimientoInv == null, Errors.PRODUCCION_TipoMovimientoSinEspecificar);
                    }
                }
            }
        }
        public static async Task DeleteByIdProduccionAsync(EngineDocument doc, IDetalleMovimiento detalle)
        {

            using var dpCx = doc.Context.Clone();
            // Deletes every stored production row that shares the line's IdProduccion before the
            // explosion rebuilds them.
            string comando = "delete from Merlin_Movimientos_Produccion where IdProduccion = @IdProduccion";

            try
            {
                var res = await dpCx.ExecuteAsync(comando, new { IdProduccion = detalle.IdProduccion }, 0);

                // A negative result from the delete is treated as failure; then the in-memory rows
                // are left untouched.
                detalle.EstadoValidar.HandleError(res < 0, Errors.PRODUCCION_NoSePudoEliminarDetalle);
                if (!detalle.EstadoValidar.HasError(Errors.PRODUCCION_NoSePudoEliminarDetalle))
                {
                    if (detalle.Merlin_Movimientos_Produccion != null)
                    {
                        // Takes the line's old rows out of the document-wide ProductionDetail too,
                        // so the two collections stay in step.
                        foreach (var item in detalle.Merlin_Movimientos_Produccion)
                            doc.ProductionDetail.Remove(item);
                    }

                    // The line gets an empty collection, which ProducirItemAsync then fills
                    // through Add.
                    detalle.Merlin_Movimientos_Produccion = new ObservableCollection<Merlin_Movimientos_Produccion>();
                }
            }
            catch (Exception ex)
            {
                // A thrown exception is recorded on the line under the Produccion category rather
                // than propagated.
                detalle.EstadoValidar.AddInconsistencia("Produccion", Errors.PRODUCCION_NoSePudoEliminarDetalle.Descripcion, ex);
            }
        }

        public static async Task<List<Merlin_vw_Movimientos_Produccion_ComponentesVariables>> GetComponentesVariablesByIdProdAsync(string idProduccion, DapperContext context)
        {
            // A null production id returns an empty list without opening a context.
            if (idProduccion == null)
                return new List<Merlin_vw_Movimientos_Produccion_ComponentesVariables>();
            using (var dpCx = context.Clone())
            {
                return await dpCx.Select<Merlin_vw_Movimientos_Produccion_ComponentesVariables>()
                    .Where(x => x.IdProduccion == idProduccion).ToListAsync();
            }
        }

        public static void ItemSePuedProducir(EngineDocument doc, IDetalleMovimiento det)
        {
            // Each check is skipped when the line has no concept. Otherwise it flags a concept not
            // marked as produced, one with no consumption unit, or one whose conversion factor to
            // that unit is zero.
            det.HandleError(det.Merlin_ConceptosFacturacion != null && !det.Merlin_ConceptosFacturacion.BitProducido, Errors.PRODUCCION_ItemNoMarcadoComoProduccion);
            det.HandleError(det.Merlin_ConceptosFacturacion != null && !det.Merlin_ConceptosFacturacion.IntIdUM_Consumo.HasValue, Errors.ITEMS_UnidadDeMedidaConsumoRequerida);
            det.HandleError(det.Merlin_ConceptosFacturacion != null && det.Merlin_ConceptosFacturacion.FactorConversionUMConsumo == 0, Errors.PRODUCCION_ItemSinFactorConversionUmConsumo);
        }

        public static void SetInvParmsProduccionProducto(EngineDocument doc, IDetalleMovimiento det)
        {
            // Applies only to produced concepts in modules that process production indirectly.
            if (det.Merlin_ConceptosFacturacion != null && det.Merlin_ConceptosFacturacion.BitProducido && doc.Header.Merlin_Modulos.ProcesaProduccionIndirectamente)
            {
                // Missing parameters become a header error, and the line keeps its warehouse and
                // movement values.
                doc.Header.HandleError(doc.ParmsProduccion == null, Errors.PRODUCCION_NoSePudoCargarParametrosDeProduccion);
                if (doc.ParmsProduccion != null)
                {
                    // Copies the production warehouse and movement type onto the line; either
                    // becomes null when that parameter was not found.
                    det.IntIdBodega = doc.ParmsProduccion.BodegaPredeterminadaProduccion?.IntIdBodega;
                    det.IntIdMovimientoInv = doc.ParmsProduccion.TipoMovimientoInv?.IntIdMovimientoInv;
                }
            }
        }

        public static async Task<EngineDocument> ProducirDocumentoAsync(string idDoc, DapperContext context)
        {
            // Loads the document in modification mode and runs the production pass on it before
            // returning it.
            var doc = await LoadDocument(idDoc, ModelEnums.ModoProcesamiento.Modificar, context);
            await ProducirDocumentoAsync(doc);

            return doc;
        }

        public static async Task ProducirDocumentoAsync(EngineDocument doc)
        {
            foreach (var detalle in doc.Detail.ToList())
            {
                // Only lines whose concept generates an order when sold are exploded, and only in
                // one-order-per-invoice mode.
                if (doc.ModoGenerarOrdenProduccion == ModoGenerarOP.OrdenProduccionPorFactura && detalle.Merlin_ConceptosFacturacion.BitGenerarOPAlvender)
                    await ProducirItemAsync(doc, detalle);
            }
        }

        public static async Task ProducirItemAsync(EngineDocument doc, IDetalleMovimiento detalle)
        {

            // The state below is captured by the local functions and shared by every recursive
            // call of ProducirAsync.
            var resumenOrdenProduccion = new ResumenOrdenProduccion();
            // nivelActual is incremented once per ProducirAsync call that gets past the loop
            // guards, not per tree depth. Only the first such call sees 1 and writes the parent
            // row and the line's unit cost.
            int nivelActual = 1;
            // Accumulates cost across all recursive calls; it is never reset within one item.
            decimal costoTotalItemproducido = 0;
            decimal costoUnitarioItemProducido = 0;

            // Holds every concept id visited during this explosion; ids are never removed from it.
            var explosionPath = new HashSet<decimal>();
            var bomExplosionAborted = false;

            using (var dpCx = doc.Context.Clone())
            {
                if (AplicaParaProducirPorLaVenta())
                {
                    // Clears a previous zero-cost error first, so only the new explosion can raise
                    // it again.
                    detalle.EstadoValidar.RemoveError(Errors.INVENTARIOS_CostoNoPuedeSerCero);
                    // Old production rows are removed before the new ones are added, so running
                    // the same line twice does not duplicate them.
                    await DeleteByIdProduccionAsync(doc, detalle);
                    
                    // Starts the explosion from the line's concept and its entered quantity, with
                    // no parent code.
                    await ProducirAsync(detalle.NumIdConcepto, (decimal)detalle.NumCantidadDigitada);
                }
            }
            // Recursive local function. Each call handles one item: it computes quantities and
            // cost for the item's sheet materials and adds rows to the line. It then recurses into
            // plain materials and into variable components.
            async Task ProducirAsync(decimal newIdItem, decimal newCantIdaProducir, decimal? newNumCodigoPadre = null, bool EsComponenteVariable = false, int MerlinNivelArbol = 0)
            {
                decimal numCodigoPadre;
                int entraMovimientoInv;
                decimal cantidadFTPadre;
                decimal SecuenciaComponenteFT = 0;
                decimal IdItemPadre = 0;
                bool TrataSeriesInventario;
                bool BitSeriesConsecutivas;
                decimal intIdFichaTecnica;

                // Once a repeat has been found, every pending or later call returns at once.
                if (bomExplosionAborted)
                    return;

                // A concept id met a second time anywhere in the explosion counts as a cycle. The
                // line gets an inconsistency naming the concept's code, and the whole explosion
                // stops.
                if (explosionPath.Contains(newIdItem))
                {
                    var cmdRepedido = doc.Context.SelectObject<Merlin_ConceptosFacturacion>().Where(x => x.NumIdConcepto == newIdItem).FirstOrDefault();
                    detalle.EstadoValidar.AddInconsistencia(Errors.BOMPRODUCCIONCICLADA.Descripcion, $"BOMPRODUCCIONCICLADA {cmdRepedido.StrIdCodigo}");
                    bomExplosionAborted = true;
                    return;
                }
                else
                {
                    explosionPath.Add(newIdItem);
                }

                Merlin_vw_Produccion_FT_Materiales_Producir compPadre = null;
                // The item's sheet entry comes from the document's preloaded full sheet, matched
                // by concept id.
                Merlin_vw_Produccion_FT_Materiales_Producir item = doc.FichaTecnicaProduccionCompleta.FirstOrDefault(x => x.NumIdConcepto == newIdItem);

                // At the top call the parent code is the item's own IntNumCodigo. Deeper calls
                // inherit the code passed in and look up their parent's sheet entry.
                if (newNumCodigoPadre is null)
                {
                    numCodigoPadre = item.IntNumCodigo;
                }
                else
                {
                    numCodigoPadre = (decimal)newNumCodigoPadre;
                    compPadre = doc.FichaTecnicaProduccionCompleta.FirstOrDefault(x => x.NumIdConcepto == item.NumIdConceptoPadre);
                }

                entraMovimientoInv = doc.Header.Merlin_Modulos.IntEntraMovimientoInv;
                // The sheet quantity of this item is the divisor that scales each material's
                // quantity below.
                cantidadFTPadre = (decimal)item.NumCantidad;
                SecuenciaComponenteFT = (decimal)item.SecuenciaComponenteFt;
                
                TrataSeriesInventario = (bool)item.TrataSeriesInventario;
                BitSeriesConsecutivas = (bool)item.BitSeriesConsecutivas;
                intIdFichaTecnica = (int)item.IntIdFichaTecnicaProduccion;
                string TipoComponente;
                {
                    IdItemPadre = 0;
                    TipoComponente = (string?)item.TipoComponente;
                }

                {

                    List<Merlin_Movimientos_Produccion> listaMovProd = new List<Merlin_Movimientos_Produccion>();
                    List<Merlin_vw_Produccion_FT_Materiales_Producir> listaMateriales;

                    Merlin_vw_Produccion_FT_Materiales_Producir componentepadre;

                    // Reads every material of this item's technical sheet. The list can hold the
                    // item itself, which is then found as componentepadre.
                    listaMateriales = await doc.Context.Select<Merlin_vw_Produccion_FT_Materiales_Producir>()
                       .Where(x => x.IntIdFichaTecnicaProduccion == intIdFichaTecnica).ToListAsync();

                    componentepadre = listaMateriales.Find(x => x.NumIdConcepto == newIdItem);

                    // When the line's concept uses variable components, the item's own entry is
                    // dropped from the material list.
                    if (detalle.Merlin_ConceptosFacturacion.BitProduccionComponentesVariables)
                    {
                        listaMateriales.Remove(componentepadre);
                    }

                    if (listaMateriales.Count > 0)
                    {
                        foreach (Merlin_vw_Produccion_FT_Materiales_Producir material in listaMateriales)
                        {
                            decimal cantidadItemPorProducir;
                            decimal SecuenciaComponentDelPadre;

                            // cálculo de la cantidad en base a la ficha técnica
                            material.NumCantidadIngreso = material.NumCantidad / cantidadFTPadre;
                            // Per-unit quantity is the material's sheet quantity over the parent's
                            // sheet quantity, times the quantity to produce. For example, 4 / 2 =
                            // 2 per unit, and 2 × 5 = 10.
                            cantidadItemPorProducir = material.NumCantidadIngreso * newCantIdaProducir; //Cálculo

                            if (cantidadItemPorProducir == 0)
                            {
                                // A zero quantity adds an inconsistency on the line only when the
                                // document already carries the zero-cost error.
                                if (doc.HasError(Errors.INVENTARIOS_CostoNoPuedeSerCero))
                                {
                                    detalle.EstadoValidar.AddInconsistencia(Errors.INVENTARIOS_CostoNoPuedeSerCero.Descripcion, Errors.INVENTARIOS_CostoNoPuedeSerCero.Descripcion);
                                }
                            }

                            // cálculo del costo del item
                            if (material.TipoComponente == "SUM")
                            {
                                // Only SUM-type components add to the cost: the item's cost in the
                                // consumption warehouse times the quantity to produce. The
                                // zero-cost check runs on the running total, so it fails only
                                // while nothing has been costed yet.
                                costoTotalItemproducido +=
                                    await GetCostByItemStore((decimal)(int)material.NumIdConcepto, doc.ParmsProduccion.TipoMovimientoInvConsumoMateriales.IntIdBodega, doc.Context)
                                    * cantidadItemPorProducir;

                                ((IValidable)detalle).HandleError(costoTotalItemproducido == 0, Errors.INVENTARIOS_CostoNoPuedeSerCero);
                            }

                            if (material.BitProduccionComponentesVariables == true)
                            {

                                // Builds variable components through ComponenteVariableProducto on
                                // the document's first detail line. Each row marked
                                // BitComponenteVariable there is then exploded recursively with
                                // this call's parent code.
                                await ComponentesVariablesComponent.ComponenteVariableProducto(doc.Detail.FirstOrDefault(), nivelActual, doc.Header.IntIdModulo, material.IntIdPlanMezcla, material.NumIdConcepto, material.IntIdBodega, material.SecuenciaComponenteFt, material.IntNumCodigo, doc.Context);
                                foreach (var itemProd in doc.Detail.FirstOrDefault().Merlin_Movimientos_Produccion.Where(x => x.BitComponenteVariable == true))
                                {
                                    await ProducirAsync(itemProd.IntIdITEM, itemProd.NumCantidad, numCodigoPadre, true);
                                }
                            }
                            // A material with no variable-components flag gets the flag set to
                            // false and a consumption row in the consumption movement type and
                            // warehouse. Its sequence is the parent's sequence plus its own, and
                            // its serials come from the consumption warehouse and year.
                            if (material.BitProduccionComponentesVariables == null)
                            {
                                material.BitProduccionComponentesVariables = false;
                                if (material.BitProduccionComponentesVariables == false)
                                {
                                    {
                                        SecuenciaComponentDelPadre = SecuenciaComponenteFT + material.SecuenciaComponenteFt;

                                        List<Merlin_Movimientos_Seriales> series = await GetSeries(material.NumIdConcepto, doc.ParmsProduccion.TipoMovimientoInvConsumoMateriales.IntIdBodega,
                                            doc.ParmsProduccion.TipoMovimientoInvConsumoMateriales.IntIdMovimientoInv, doc.Context, doc.ParmsProduccion.TipoMovimientoInvConsumoMateriales.IntAno);

                                        listaMovProd.Add(new Merlin_Movimientos_Produccion
                                        {
                                            IntNumCodigo = numCodigoPadre,
                                            IntIdITEM = (decimal)material.NumIdConcepto,
                                            NumCantidad = cantidadItemPorProducir,

                                            TipoMovimiento = (int)doc.ParmsProduccion.TipoMovimientoInvConsumoMateriales.IntIdMovimientoInv,
                                            Bodega = (int)doc.ParmsProduccion.TipoMovimientoInvConsumoMateriales.IntIdBodega,
                                            IntIdFichaTecnicaProduccion = (int)material.IntIdFichaTecnicaProduccion,

                                            IntNumCODIGO_PADRE = (decimal)numCodigoPadre,
                                            SecuenciaComponenteFT = SecuenciaComponentDelPadre,
                                            IntIdItemPadre = newIdItem,
                                            NumCantidadAProducir = cantidadItemPorProducir,

                                            BitSeriesConsecutivas = (bool)material.BitSeriesConsecutivas,
                                            TrataSeriesInventario = (bool)material.TrataSeriesInventario,
                                            BitProduccionComponentesVariables = material.BitProduccionComponentesVariables,
                                            NivelArbol = nivelActual,
                                            NumContador = 0,
                                            NumCantidadFTPadre = cantidadFTPadre,
                                            Merlin_vw_Produccion_FT_Materiales = material, // FT al padre
                                            Merlin_Serie = series.ToObservableCollection()
                                        });

                                    }
                                }
                            }
                        }

                        // On the first call a row for the produced item itself is added, carrying
                        // the unit cost. cantProd is the quantity over the item's sheet quantity.
                        // For example, 10 / 2 = 5, and a total cost of 500 gives 500 / 5 = 100.
                        if (nivelActual == 1)
                        {

                            var cantProd = (decimal)((decimal)newCantIdaProducir / componentepadre.NumCantidad);
                            costoUnitarioItemProducido = (decimal)costoTotalItemproducido / cantProd;

                            listaMovProd.Add(new Merlin_Movimientos_Produccion
                            {
                                IntNumCodigo = newNumCodigoPadre,
                                IntIdITEM = (decimal)item.NumIdConcepto,
                                NumCantidad = (decimal)newCantIdaProducir,

                                TipoMovimiento = (int)doc.ParmsProduccion.TipoMovimientoInvConsumoMateriales.IntIdMovimientoInv,
                                Bodega = (int)doc.ParmsProduccion.TipoMovimientoInvConsumoMateriales.IntIdBodega,
                                IntIdFichaTecnicaProduccion = (int)item.IntIdFichaTecnicaProduccion,

                                IntNumCODIGO_PADRE = (decimal)numCodigoPadre,
                                SecuenciaComponenteFT = (decimal)item.SecuenciaComponenteFt,
                                IntIdItemPadre = compPadre is not null ? (decimal)compPadre.NumIdConcepto : null,
                                NumCantidadAProducir = newCantIdaProducir,

                                BitSeriesConsecutivas = (bool)item.BitSeriesConsecutivas,
                                TrataSeriesInventario = (bool)item.TrataSeriesInventario,
                                BitProduccionComponentesVariables = item.BitProduccionComponentesVariables,
                                NivelArbol = 1,
                                NumContador = 0,
                                NumCantidadFTPadre = cantidadFTPadre,
                                PrecioUnitario = costoUnitarioItemProducido
                            });
                        }
                    }

                    if (nivelActual == 1)
                    {
                        // The line's billing value becomes the computed unit cost, or stays 0 when
                        // the sheet had no materials.
                        detalle.NumValorFacturacion = costoUnitarioItemProducido;
                    }

                    // The rows are added one by one to the line's existing collection, so a
                    // collection bound to the line sees each addition.
                    for (int index = 0; index < listaMovProd?.Count; index++)
                    {
                        detalle.Merlin_Movimientos_Produccion.Add(listaMovProd[index]);
                    }

                    // Incrementing before the recursion means every deeper call sees a level above
                    // 1 and adds no produced-item row.
                    nivelActual++;


                    foreach (Merlin_vw_Produccion_FT_Materiales_Producir material in listaMateriales)
                    {
                        if (material.BitProduccionComponentesVariables == false)
                        {
                            // Only materials with the flag false and no mix plan are exploded
                            // further; variable ones were handled above.
                            if (material.IntIdPlanMezcla == null) 
                            {
                                // The child quantity is the current quantity times the already
                                // incremented level. For example, 5 at level 2 gives 10.
                                var cantRel = (decimal)(newCantIdaProducir * nivelActual);
                                if (material.NumCantidad > 0 && material.NumIdConcepto != 255173)
                                {
                                    // Materials with no positive quantity and one specific concept
                                    // id are not exploded. The child's parent code adds the item's
                                    // sequence over 100, so 7 with sequence 3 becomes 7.03.
                                    await ProducirAsync((decimal)material.NumIdConcepto, (decimal)cantRel, numCodigoPadre + ((decimal)item.SecuenciaComponenteFt / 100), false, nivelActual);
                                }
                            }

                        }
                    }
                }
            };

            bool AplicaParaProducirPorLaVenta()
            {
                var aplicaVenta = false;

                // Sale-time production needs all of these: the sales module, one order per
                // invoice, a produced concept that generates orders when sold, and a module that
                // does not process production indirectly.
                if (doc.Config.Module == ModelEnums.Modules.frmMerlin_Ventas &&
                    doc.ModoGenerarOrdenProduccion == ModoGenerarOP.OrdenProduccionPorFactura &&
                    detalle.Merlin_ConceptosFacturacion != null &&
                    detalle.Merlin_ConceptosFacturacion.BitProducido &&
                    !doc.Header.Merlin_Modulos.ProcesaProduccionIndirectamente &&
                    detalle.Merlin_ConceptosFacturacion.BitGenerarOPAlvender)
                    aplicaVenta = true;

                return aplicaVenta;
            }
        }
        public static async void SetModoGenerarOP(EngineDocument doc)
        {
            // The indirect-production licence decides the mode; without it the document never
            // generates orders.
            var permiso = await Cache.GetNonDbObjectAsync<DnaObject>(ModelEnums.DnaElements.ProduccionIndirecta, doc.Context);

            if (permiso.State && doc != null && doc.Header != null)
            {
                // The production-order module itself always works manually. Other modules generate
                // one order per invoice only when they process production indirectly.
                if (doc.Header.IntIdModulo == (int)ModelEnums.Modules.frmMerlin_OrdenProduccion)
                {
                    doc.ModoGenerarOrdenProduccion = ModoGenerarOP.OrdenProduccionManual;

                }
                else
                {
                    if (doc.Header.Merlin_Modulos.ProcesaProduccionIndirectamente)
                    {
                        doc.ModoGenerarOrdenProduccion = ModoGenerarOP.OrdenProduccionPorFactura;
                    }
                    else
                    {
                        doc.ModoGenerarOrdenProduccion = ModoGenerarOP.NoGeneraOrdenProduccion;
                    }
                }
            }
            else
            {
                doc.ModoGenerarOrdenProduccion = ModoGenerarOP.NoGeneraOrdenProduccion;
            }

            // Asking for manual mode without the licence raises the licensing error on the header.
            doc.Header.HandleError(doc.ModoGenerarOrdenProduccion == ModoGenerarOP.OrdenProduccionManual && !permiso.State, Errors.LICENCIAMIENTO_ModuloProduccionNoActivado);

            if (doc.ModoGenerarOrdenProduccion != ModoGenerarOP.NoGeneraOrdenProduccion && !permiso.State)
                doc.ModoGenerarOrdenProduccion = ModoGenerarOP.NoGeneraOrdenProduccion;

            // Makes sure ProductionDetail exists, so later Remove and Add calls never meet a null
            // collection.
            doc.ProductionDetail = doc.ProductionDetail ?? new AsyncObservableCollection<Merlin_Movimientos_Produccion>();
        }

        public static async Task RevisarRequisitosImportarComprasAsync(this IValidable vld, DapperContext context)
        {
            // conceptos de transaccion para importar facturas compras

            var conctransCredito = new int?(await Cache.GetParmAsync<int>("ComprasImportarConceptoTransCredito", context));
            var conctransContado = new int?(await Cache.GetParmAsync<int>("ComprasImportarConceptoTransContado", context));
            // The workstation must have a cash box registered under the context's machine name.
            var cajaEstacion = await GetCajaByMachineNameAsync(context.MachineName, context);
            vld.HandleError(conctransCredito.IsZeroOrNull(), Errors.COMPRAS_ImportarNoHayConceptoTransCredito);
            vld.HandleError(conctransContado.IsZeroOrNull(), Errors.COMPRAS_ImportarNoHayConceptoContado);
            // Each missing requirement is a separate error on vld, and the caller checks them all
            // at once.
            vld.HandleError(cajaEstacion == null, Errors.TESORERIA_EstacionDetrabajoSinCaja);
        }

        public static async Task<List<InformeRecepcionFactECompra>> GetComprasParaImportar(
            this BaseModel vld,
            string path,
            ProgresoTarea progreso,
            DapperContext context)
        {
            var compras = new List<InformeRecepcionFactECompra>();
            // Clears earlier results so only this run's requirement errors decide whether to go
            // on.
            vld.EstadoValidar.Clean();
            await RevisarRequisitosImportarComprasAsync(vld, context);
            if (vld.EstadoValidar.TieneInconsistencias)
            {
                // When requirements fail, the result is one placeholder entry whose validation
                // state carries vld's errors, instead of an empty list.
                compras.Add(new InformeRecepcionFactECompra
                {
                    Nombre = Errors.DOCUMENTO_FaltaConceptoTransaccional.Descripcion
                });

                compras.First().EstadoValidar.JoinSimple(vld);
                return compras;
            }

            // A null path falls back to the company's purchases folder, which is created if
            // needed.
            path = path ?? await GetComprasFolder(context);
            // Only files directly in the folder are read, not subfolders; each one becomes one
            // entry in the order GetFiles returns them.
            var files = Directory.GetFiles(path);

            foreach (var file in files)
            {
                compras.Add(await GetCompraFromZipAsync(vld, file, null, progreso, context));
            }
            return compras;
        }

        public static async Task<string> GetComprasFolder(DapperContext context)
        {
            // The folder sits under the documents folder in "Compras" for the company name
            // parameter, and MakeDir ensures it exists before it is listed.
            var path = FileHelper.DocumentsFolder("Compras", await Cache.GetParmAsync<string>("StrRazonSocial", context), null);
            FileHelper.MakeDir(path);
            return path;
        }
    }
}
