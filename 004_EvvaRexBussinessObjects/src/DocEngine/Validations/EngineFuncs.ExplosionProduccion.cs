/*
 * Turns a sold or ordered product into production consumption lines and validates received
 * electronic purchase invoices. ExplosionProduccion holds the state of one detail line's
 * explosion: the line and document, the summed costs, the order summary, the abort flag and the
 * chain of item ids being walked. ExplosionProduccionContexto pairs that state with a connection
 * and walks the technical sheet depth-first, replacing chosen variable components at level 1. Each
 * leaf material becomes a costed line that is added to the summary, the detail line and the
 * document. On the purchase side, a header step runs the line validations, which are built once
 * and kept in static lists.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.BussinessObjects.Engine;

#pragma warning disable CS1591

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Contiene las definiciones de las validaciones por cada tipo de documento
    /// </summary>
    public static partial class EngineFuncs
    {
        private sealed partial class DatosImpresionRemision
        {
            /// <summary>
            /// return item impuestos
            /// </summary>
            /// <returns></returns>
            internal async Task<List<FacturaImpuestos>> FacturaImpuestosAsync(string idFactura)
            {
                // Starts as an empty list, so a failed query gives the caller an empty list rather
                // than null.
                List<FacturaImpuestos> ret = new List<FacturaImpuestos>();

                using (var dpCx = Cx.CloneOrDefault(context))
                {
                    try
                    {

                        // The SQL text is loaded by script id on the same connection and then run
                        // with idFactura as its only parameter.
                        string cmd = await GetScript(IdScript.ImpuestosRemision, dpCx);

                        ret = (await dpCx.QueryAsync<FacturaImpuestos>(cmd, new { idFactura })).ToList();
                    }
                    catch (Exception ex)
                    {
                        // The exception is not rethrown; it is recorded as an inconsistency with
                        // empty field and description on the print data's validation state.
                        remisionPrintingData.EstadoValidar.AddInconsistencia(string.Empty, string.Empty, ex);
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Average unit cost of the item in the warehouse (Merlin_INV_MaestroInventarios); 0 when the
        /// item has no stock record there.
        /// </summary>
        public static async Task<decimal> GetCostByItemStore(decimal idItem, int idBodega, DapperContext context)
            => (await DataRepository.InventariosRepository.GetInventoryByItemStore(idItem, idBodega, context))?.NumCostoPromedioUnitario ?? 0;

        /// <summary>
        /// Mutable state for one detail line's explosion. It is shared by every recursive call, so
        /// costs and the abort flag cover the whole tree and not one branch.
        /// </summary>
        private sealed class ExplosionProduccion
        {
            /// <summary>
            /// Once true, every pending recursive call returns at its next check, and no more lines
            /// are added.
            /// </summary>
            public bool bomExplosionAborted;
            public IDetalleMovimiento detalle;
            public EngineDocument doc;
            /// <summary>
            /// Sum of the unit costs of all leaf materials, not weighted by quantity; the total
            /// field adds unit cost times quantity. Example: leaves at 2 and 3 with quantities 4
            /// and 1 give 5 and 11.
            /// </summary>
            public decimal costoUnitarioItemProducido;
            public decimal costoTotalItemproducido;
            public ResumenOrdenProduccion resumenOrdenProduccion;
            /// <summary>
            /// Item ids on the current recursion chain only; each call removes its own id when it
            /// returns.
            /// </summary>
            public HashSet<decimal> explosionPath;
            /// <summary>
            /// Variable components are only substituted while this equals 1; nothing here changes
            /// it.
            /// </summary>
            public int nivelActual;

            /// <summary>
            /// Can run more than once, but only the first call acts. It reports a circular
            /// reference, deletes the production rows of the line's IdProduccion and zeroes the
            /// costs and the summary.
            /// </summary>
            internal async Task AbortarExplosionAsync()
            {
                if (bomExplosionAborted)
                    return;
                // Set before the first await, so any check made while the delete is running
                // already sees the abort.
                bomExplosionAborted = true;
                detalle.EstadoValidar.HandleError(true, Errors.PRODUCCION_FichaTecnicaReferenciaCircular);
                await DeleteByIdProduccionAsync(doc, detalle);
                costoUnitarioItemProducido = 0;
                costoTotalItemproducido = 0;
                resumenOrdenProduccion.DetalleOrden.Clear();
                resumenOrdenProduccion.CostoUnitarioItemProducido = 0;
            }

            /// <summary>
            /// A production order is needed when the document mode is not Ninguno and the item is
            /// flagged as produced.
            /// </summary>
            internal bool GeneraOrdenProduccion()
            {
                bool generar = doc.ModoGenerarOrdenProduccion != ModoGenerarOP.Ninguno && detalle.Merlin_ConceptosFacturacion != null && detalle.Merlin_ConceptosFacturacion.BitProducido;
                // For AlVender mode with indirect production, BitGenerarOPAlvender alone decides
                // and BitProducido is ignored. So a produced item without that flag gives false.
                if (doc.ModoGenerarOrdenProduccion == ModoGenerarOP.AlVender && doc.Header.Merlin_Modulos.ProcesaProduccionIndirectamente)
                    generar = detalle.Merlin_ConceptosFacturacion != null && detalle.Merlin_ConceptosFacturacion.BitGenerarOPAlvender;
                return generar;
            }

            /// <summary>
            /// Converts only between units of the same type, multiplying by the standard base and
            /// dividing by the item base. Example: 2 with bases 1000 and 1 gives 2000. Units of
            /// different types record an inconsistency and return 0.
            /// </summary>
            internal decimal ConvertirUmConsumo(Merlin_vw_Produccion_FT_Materiales_Producir detalleProd, decimal ValorAConvertir, string detalleAdicional)
            {
                decimal resultado = 0;
                if (detalleProd.IntIdTipoUMConsumoEstandar == detalleProd.IntIdTipoUMConsumoItem)
                {
                    resultado = ValorAConvertir * detalleProd.NumConversionBaseUmConsumoEstandar / detalleProd.NumConversionBaseUMConsumoItem;
                }
                else
                    detalle.EstadoValidar.AddInconsistencia("Produccion", detalleAdicional + ": (" + detalleProd.DescripcionUmConsumoEstandar.Trim() + " -> " + detalleProd.DescripcionUmConsumoItem.Trim() + ") " + Errors.PRODUCCION_UnidadesDeMedidaConTipoDiferente.Descripcion);
                return resultado;
            }
        }

        /// <summary>
        /// Connection plus shared explosion state. The connection is used for every lookup made
        /// during the recursive walk.
        /// </summary>
        private sealed class ExplosionProduccionContexto
        {
            public DapperContext dpCx;
            public ExplosionProduccion explosion;

            /// <summary>
            /// Only order detail lines are changed. They get the company warehouse parameter, the
            /// inventory movement of the cached module record with key 30, and are marked to
            /// generate a production order on sale.
            /// </summary>
            internal async Task AsignarBodegaPedidoAsync()
            {
                if (explosion.doc.Config.Behavior.DetBehavior.DetailAlias == typeof(Merlin_Movimientos_Pedidos))
                {
                    var moduloProd = await CacheInfo.Cache.GetAsync<Merlin_Modulos>(30, dpCx);
                    explosion.detalle.IntIdBodega = await CacheInfo.Cache.GetParmAsync<int>("IntIdbodegaEmpresa", dpCx);
                    explosion.detalle.IntIdMovimientoInv = moduloProd.IntIdMovimientoInv;
                    explosion.detalle.BitGenerarOPAlvender = true;
                }
            }

            /// <summary>
            /// Depth-first walk of one item's materials. Produced materials recurse, and all others
            /// become consumption lines. Going past MaxBomExplosionDepth, or meeting an item
            /// already on the current chain, aborts the whole explosion. Example: A uses B and B
            /// uses A; the path holds {A, B} when A comes back, so it aborts.
            /// </summary>
            internal async Task ExplotarMaterialAsync(decimal idItem, decimal numcantiad, decimal? idFichaTecnica, bool sustituido, int depth)
            {
                if (explosion.bomExplosionAborted)
                    return;
                if (depth > MaxBomExplosionDepth || explosion.explosionPath.Contains(idItem))
                {
                    await explosion.AbortarExplosionAsync();
                    return;
                }
                // The id is removed in finally, so an item reached through two sibling branches is
                // not taken as a cycle. Example: A uses B and C, both use D; D is walked twice
                // without an abort.
                explosion.explosionPath.Add(idItem);
                try
                {
                    if (explosion.bomExplosionAborted)
                        return;
                    explosion.detalle.Merlin_Movimientos_Produccion = explosion.detalle.Merlin_Movimientos_Produccion ?? new ObservableCollection<Merlin_Movimientos_Produccion>();
                    var materiales = await ObtenerMaterialesAsync(idItem);
                    foreach (var material in materiales)
                    {
                        if (explosion.bomExplosionAborted)
                            return;
                        // The first call passes null, so each top material keeps its own sheet row
                        // id. Deeper calls pass that id on, so every leaf line points back to the
                        // top-level sheet row.
                        decimal? idFichaTecnicaOrigen = material.Id;
                        if (idFichaTecnica.HasValue)
                            idFichaTecnicaOrigen = idFichaTecnica;
                        // For a sub-assembly, a substituted row uses its chosen quantity as it is,
                        // and any other row multiplies the parent quantity by its per-unit
                        // quantity. Example: 3 × 2 gives 6 for the recursion.
                        if (material.BitProducido && material.BitGenerarOPAlvender)
                        {
                            decimal tmpCantidad;
                            if (material.MaterialSustituido)
                                tmpCantidad = material.NumCantidadCompVableSeleccionado.Value;
                            else
                                tmpCantidad = numcantiad * material.NumCantidad;
                            await ExplotarMaterialAsync(material.NumIdConcepto, tmpCantidad, idFichaTecnicaOrigen, sustituido, depth + 1);
                            if (explosion.bomExplosionAborted)
                                return;
                        }
                        else
                        {
                            if (explosion.bomExplosionAborted)
                                return;
                            // Average cost in the detail line's warehouse; IntIdBodega must have a
                            // value, or .Value throws InvalidOperationException.
                            decimal? CostoUnit = await GetCostByItemStore(material.NumIdConcepto, explosion.detalle.IntIdBodega.Value, dpCx);
                            var Detalle = new Merlin_Movimientos_Produccion()
                            {
                                StrIdDocumento = explosion.detalle.StrIdDocumento,
                                NumIdConcepto = explosion.detalle.NumIdConcepto,
                                NumCantidadConcepto = numcantiad,
                                NumIdConceptoMaterial = material.NumIdConcepto,
                                NumConsumoEstandar = material.NumCantidad,
                                NumCantidadUMConsumo = material.NumCantidad * numcantiad,
                                IntIdUmConsumoEstandar = material.IntIdUMConsumoEstandar,
                                IntIdUM = material.IntIdUmPrincipal
                            };
                            // A substituted row's consumption is the chosen quantity, not standard
                            // quantity × parent quantity.
                            if (material.MaterialSustituido)
                            {
                                Detalle.NumCantidadUMConsumo = material.NumCantidadCompVableSeleccionado.Value;
                            }
                            string detalleAdicionalConvUM = string.Format("Ficha tecnica:{0} Material:{1}", material.NumIdConceptoPadre, material.NumIdConcepto);
                            // Interactive mode loads the unit and item objects for display and
                            // uses item and material names in messages instead of the numeric ids.
                            if (explosion.doc.Config.ModoProcesamiento == ModoProcesamiento.Interactivo)
                            {
                                Detalle.Merlin_UnidadesDeMedidaConsumoEstandar = await CacheInfo.Cache.GetAsync<Merlin_UnidadesDeMedida>(material.IntIdUMConsumoEstandar, dpCx);
                                Detalle.Merlin_ConceptosFacturacionMaterial = await ItemFuncs.GetItemAsync(material.NumIdConcepto, dpCx);
                                detalleAdicionalConvUM = material.NombreItem.Trim() + " (" + material.NombreMaterial + ")";
                            }
                            // Consumption is converted to the item's unit, then divided by the
                            // inventory factor. Example: 2000 with factor 1000 gives 2 inventory
                            // units, and a unit cost of 5 gives a total of 10. A zero factor
                            // records an inconsistency and leaves the quantity at 0.
                            decimal cantidadUmConsumo = explosion.ConvertirUmConsumo(material, Detalle.NumCantidadUMConsumo, detalleAdicionalConvUM);
                            decimal cantidadUmInventario = 0;
                            if (material.FactorConversionUMConsumo == 0)
                                Detalle.EstadoValidar.AddInconsistencia("Produccion", material.NombreMaterial + ", " + Errors.PRODUCCION_ItemSinFactorConversionUmConsumo.Descripcion);
                            else
                                cantidadUmInventario = cantidadUmConsumo / material.FactorConversionUMConsumo;
                            Detalle.NumCantidad = cantidadUmInventario;
                            Detalle.NumCostoUnitaro = CostoUnit ?? 0;
                            Detalle.NumCostoTotal = Detalle.NumCostoUnitaro * Detalle.NumCantidad;
                            Detalle.IntIdBodega = explosion.detalle.IntIdBodega.Value;
                            // Consumption lines take the document's material-consumption movement
                            // type, not the detail line's own movement.
                            Detalle.IntIdMovimientoInv = explosion.doc.ParmsProduccion.TipoMovimientoInvConsumoMateriales.IntIdMovimientoInv;
                            Detalle.Merlin_ConceptosFacturacion = explosion.detalle.Merlin_ConceptosFacturacion;
                            Detalle.IdFichatecnica = idFichaTecnicaOrigen;
                            Detalle.StrLote = null;
                            Detalle.StrOrdenProduccion = null;
                            Detalle.NumCantidadRequisicion = null;
                            Detalle.IdProduccion = explosion.detalle.IdProduccion;
                            // The unit cost is added without its quantity, as described for the
                            // field.
                            explosion.costoUnitarioItemProducido = explosion.costoUnitarioItemProducido + Detalle.NumCostoUnitaro;
                            explosion.costoTotalItemproducido = explosion.costoTotalItemproducido + Detalle.NumCostoTotal;
                            // The same line object goes into three collections, so a change to it
                            // later shows in the summary, the detail line and the document alike.
                            explosion.resumenOrdenProduccion.DetalleOrden.Add(Detalle);
                            explosion.detalle.Merlin_Movimientos_Produccion.Add(Detalle);
                            explosion.doc.ProductionDetail.Add(Detalle);
                            // Refreshed after each leaf, so the summary holds the running sum at
                            // any point, including after an early return.
                            explosion.resumenOrdenProduccion.CostoUnitarioItemProducido = explosion.costoUnitarioItemProducido;
                        }
                    }
                }
                finally
                {
                    // Runs on early returns as well, keeping the path limited to the live chain.
                    explosion.explosionPath.Remove(idItem);
                }
            }

            /// <summary>
            /// Loads the item's sheet materials, then, at level 1 only, replaces variable
            /// components with the options chosen for this production.
            /// </summary>
            internal async Task<List<Merlin_vw_Produccion_FT_Materiales_Producir>> ObtenerMaterialesAsync(decimal idItem)
            {
                List<Merlin_vw_Produccion_FT_Materiales_Producir> listaMateriales = await GetMaterialesProducir(idItem, dpCx);
                await AgregarComponentesVariablesAsync();
                return listaMateriales;

                async Task AgregarComponentesVariablesAsync()
                {
                    if (explosion.nivelActual == 1)
                    {
                        // Chosen options are looked up by the line's IdProduccion through the
                        // document's context, not this connection.
                        var compVariablesSeleccionados = await GetComponentesVariablesByIdProdAsync(explosion.detalle.IdProduccion, explosion.doc.Context);
                        // ToList takes a snapshot of the variable rows so that adding substitutes
                        // to listaMateriales inside the loop does not change the sequence being
                        // walked. A variable row with chosen options is replaced in the list by
                        // those options.
                        foreach (var itemFicha in listaMateriales.Where(x => x.BitComponenteVariable).ToList())
                        {
                            // Options belong to a sheet row when their IdFichaTecnica equals that
                            // row's Id.
                            var opciones = compVariablesSeleccionados.Where(x => x.IdFichaTecnica == itemFicha.Id).ToList();
                            if (opciones.Any())
                            {
                                foreach (var opcion in opciones)
                                {
                                    // Each option clones the sheet row and keeps its units,
                                    // conversions and Id. It takes the option's concept, name and
                                    // production flags, and MaterialSustituido makes the walk use
                                    // NumCantidadCompVableSeleccionado.
                                    var itemAModificar = new Merlin_vw_Produccion_FT_Materiales_Producir();
                                    CopiarMaterialProducir(itemFicha, itemAModificar);
                                    itemAModificar.NumIdConcepto = opcion.NumIdConcepto;
                                    itemAModificar.NumCantidad = itemFicha.NumCantidad;
                                    itemAModificar.NumCantidadCompVableSeleccionado = opcion.NumCantidad;
                                    itemAModificar.NumIdConcepto = opcion.NumIdConcepto;
                                    itemAModificar.Id = itemFicha.Id;
                                    itemAModificar.IntIdUmPrincipal = itemFicha.IntIdUmPrincipal;
                                    itemAModificar.NombreMaterial = opcion.StrDescripcionConcepto;
                                    itemAModificar.BitProducido = opcion.BitProducido;
                                    itemAModificar.BitGenerarOPAlvender = opcion.BitGenerarOPAlvender;
                                    itemAModificar.IntIdTipoUMConsumoEstandar = itemFicha.IntIdTipoUMConsumoEstandar;
                                    itemAModificar.IntIdUMConsumoEstandar = itemFicha.IntIdUMConsumoEstandar;
                                    itemAModificar.CodigoUmConsumoEstandar = itemFicha.CodigoUmConsumoEstandar;
                                    itemAModificar.DescripcionUmConsumoEstandar = itemFicha.DescripcionUmConsumoEstandar;
                                    itemAModificar.NumConversionBaseUmConsumoEstandar = itemFicha.NumConversionBaseUmConsumoEstandar;
                                    itemAModificar.IntIdTipoUMConsumoItem = itemFicha.IntIdTipoUMConsumoItem;
                                    itemAModificar.IntIdUmConsumoItem = itemFicha.IntIdUmConsumoItem;
                                    itemAModificar.CodigoUmConsumoItem = itemFicha.CodigoUmConsumoItem;
                                    itemAModificar.DescripcionUmConsumoItem = itemFicha.DescripcionUmConsumoItem;
                                    itemAModificar.NumConversionBaseUMConsumoItem = itemFicha.NumConversionBaseUMConsumoItem;
                                    itemAModificar.MaterialSustituido = true;
                                    listaMateriales.Add(itemAModificar);
                                }
                                // The original row goes only when it had options; variable rows
                                // with no choice stay in the list unchanged.
                                listaMateriales.Remove(itemFicha);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Header validation for a received purchase, holding the progress reporter used by the
        /// line loop.
        /// </summary>
        private sealed class RecepcionCompraValidacion
        {
            public ProgresoTarea progreso;
            public DapperContext tmpContext;

            /// <summary>
            /// The static list is built once; later calls keep it. Steps are numbered 1 to 5, with
            /// the line checks as step 4.
            /// </summary>
            internal void InicializarValidaciones()
            {
                if (ValidacionesRecepcionCompra != null)
                    return;
                ValidacionesRecepcionCompra = new List<ValidationItem<InformeRecepcionFactECompra>>
                {
                    new ValidationItem<InformeRecepcionFactECompra>(1, ValidarNitCompradorAsync, null, false),
                    new ValidationItem<InformeRecepcionFactECompra>(2, ValidarProveedorAsync, null, false),
                    new ValidationItem<InformeRecepcionFactECompra>(3, ValidarUUIDNoImportadoAsync, null, false),
                    new ValidationItem<InformeRecepcionFactECompra>(4, ValidarDetalleRecepcionAsync, null, false),
                    new ValidationItem<InformeRecepcionFactECompra>(5, ValidarFechaEmisionAsync, null, false)
                };
            }

            /// <summary>
            /// A receipt without lines records COMPRAS_CompraSinDetalle and stops. Otherwise the
            /// line validations run on each line in turn, and progress shows each line's name.
            /// </summary>
            internal async Task ValidarDetalleRecepcionAsync(InformeRecepcionFactECompra tmpCompra, DapperContext context)
            {
                var validacionDetalle = new RecepcionCompraDetalleValidacion
                {
                    validacion = this,
                    tmpCompra = tmpCompra
                };
                tmpCompra.EstadoValidar.HandleError(tmpCompra.Detalle == null || tmpCompra.Detalle.Count() == 0, Errors.COMPRAS_CompraSinDetalle);
                if (tmpCompra.Detalle == null || tmpCompra.Detalle.Count() == 0)
                    return;
                // Must run before the loop, because ValidateObject is given the static list this
                // call builds.
                validacionDetalle.InicializarValidaciones();
                progreso.IniciarProgreso(tmpCompra.Detalle.Count(), "Validando datos");
                foreach (var item in tmpCompra.Detalle)
                {
                    progreso.ActualizarProgreso(item.Nombre);
                    await VldFuncs.ValidateObject(tmpCompra, item, ValidacionesRecepcionCompraDetalle, VldConstants.ValidateAll, context, null);
                }
            }
        }

        private sealed partial class RecepcionCompraDetalleValidacion
        {
            public InformeRecepcionFactECompra tmpCompra;
            public RecepcionCompraValidacion validacion;

            /// <summary>
            /// First step of every line: the supplier's equivalent item (and its pack size) is
            /// looked up and put on the line; a line without one keeps concept 0, which
            /// ValidarItemEquivalente then reports.
            /// </summary>
            internal static async Task ValidacionDetalle1(InformeRecepcionFactECompra info, InformeRecepcionFacECompraDetalle det, DapperContext context)
            {
                // The supplier must be on the line info before the equivalent lookup, which
                // searches by that supplier.
                det.InfoEquivalente.IdProveedor = info.IdTerceroEvvaRex;
                await ItemFuncs.SetItemEquivalenteProveedor(det, det.InfoEquivalente, context);
                det.NumIdConcepto = det.InfoEquivalente.NumIdConcepto;
                det.CantidadInterna = det.InfoEquivalente.CantidadInterna;
            }

            /// <summary>
            /// Builds the static line list once. Steps 2 to 4 are tagged with the line fields they
            /// depend on, read from anonymous-type selectors.
            /// </summary>
            internal void InicializarValidaciones()
            {
                if (ValidacionesRecepcionCompraDetalle != null)
                    return;
                // A throwaway instance used only to read member names.
                var muestra = new InformeRecepcionFacECompraDetalle();
                ValidacionesRecepcionCompraDetalle = new List<ValidationItem<InformeRecepcionFactECompra, InformeRecepcionFacECompraDetalle>>
                {
                    new ValidationItem<InformeRecepcionFactECompra, InformeRecepcionFacECompraDetalle>(1, ValidacionDetalle1, null),
                    new ValidationItem<InformeRecepcionFactECompra, InformeRecepcionFacECompraDetalle>(2, ValidarItemEquivalente, muestra.GetMemberNames(g => new { g.NumIdConcepto, g.ItemAsignadoManualmente })),
                    new ValidationItem<InformeRecepcionFactECompra, InformeRecepcionFacECompraDetalle>(3, AsignarConceptosImpuestosAsync, muestra.GetMemberNames(g => new { g.NumIdConcepto, g.ItemAsignadoManualmente })),
                    new ValidationItem<InformeRecepcionFactECompra, InformeRecepcionFacECompraDetalle>(4, ValidarCantidadInternaAsync, muestra.GetMemberNames(g => new { g.NumIdConcepto, g.ItemAsignadoManualmente, g.CantidadInterna }))
                };
            }
        }
    }
}
