/*
 * Validation helpers for movement detail rows: they look up prices, pick the tax detail type, load
 * cached references for a row's item, and check packaging, customer code, freight and
 * order-addition rules. Each check reads flags and configuration from the EngineDocument and
 * writes its results back onto the IDetalleMovimiento. Field names are registered on the
 * document's refresh or update lists so those columns are picked up after the change. The
 * packaging-group check can validate other rows of the same group again, so it keeps a per-flow
 * flag that stops that nested validation from starting the group adjustment again.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        #region "Utils"
        /// <summary>
        /// Returns the active price of an item in a price list, or null when the active-price table
        /// has no row for that item and list. The context is cloned and disposed here, so the
        /// caller's context is not used directly for the query.
        /// </summary>
        public static Merlin_ListaPreciosdetalle GetPrecioActivoByItemLista(decimal idItem, int idListaPrecios, DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                // The active-price table supplies only the NumIdPrecio to use; every returned
                // column comes from the price detail table joined on that id.
                var sqlCmd = "SELECT Lp.NumIdPrecio, Lp.IntIdlista, Lp.NumIdConcepto, Lp.DatFechaActivacion, Lp.NumValorFacturacion, Lp.StrUsuariocrea, Lp.DatFechacrea," +
                "        Lp.StrusuarioModifica, Lp.DatFechaModifica, Lp.BitImpuestosIncluidos," +
                "        Lp.NumValorfacturacionAntesImpuestos, Lp.NumValorImpuestos, Lp.NumPorcentajeUtilidad " +
                "FROM   merlin_ListaPreciosDetalle_Activa AS La INNER JOIN" +
                "        Merlin_ListaPreciosdetalle AS Lp ON La.NumIdPrecio = Lp.NumIdPrecio " +
                "WHERE(La.NumIdConcepto = @NumIdConcepto) AND(La.IntIdLista = @IntIdLista) ";

                var itemList = dpCx.Query<Merlin_ListaPreciosdetalle>(sqlCmd, new { NumIdConcepto = idItem, IntIdLista = idListaPrecios });

                // If several rows match, only the first one returned by the query is used.
                return itemList.FirstOrDefault();
            }
        }
        /// <summary>
        /// Loads one price detail row by its id, or null when no row has that id.
        /// </summary>
        public static async Task<Merlin_ListaPreciosdetalle> GetPrecioByIdAsync(decimal idPrecio, DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                var sqlCmd = "SELECT * FROM   Merlin_ListaPreciosdetalle WHERE(NumIdPrecio = @NumIdPrecio ) ";

                var precio = (await dpCx.QueryAsync<Merlin_ListaPreciosdetalle>(sqlCmd, new { NumIdPrecio = idPrecio })).FirstOrDefault();

                return precio;
            }
        }
        #endregion
        /// <summary>
        /// Maps the document's detail type to the matching tax row type; any other detail type
        /// gives null. The match is on the simple type name, so namespaces play no part.
        /// </summary>
        public static Type GetAliasImpuestosByDoc(EngineDocument document)
        {
            string detailType = document.Config.Behavior.DetBehavior.DetailAlias.Name;

            switch (detailType)
            {
                case nameof(Merlin_Movimientos):
                    return typeof(Merlin_Movimientos_Impuestos);
                case nameof(Merlin_Movimientos_Novedades):
                    return typeof(Merlin_Movimientos_Novedades_Impuestos);
                case nameof(Merlin_Movimientos_Pedidos):
                    return typeof(Merlin_Movimientos_Pedidos_Impuestos);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Loads the cached objects a row's item needs before it is validated. All of this work,
        /// warehouse included, runs only when the item concept is not loaded yet, so a row that
        /// already holds its concept is left unchanged.
        /// </summary>
        public static async Task GetItemValidationObjects(EngineDocument doc, IDetalleMovimiento detalle)
        {
            if (detalle.Merlin_ConceptosFacturacion == null)
            {
                // An item id of 0 means no item, so the cache is not queried.
                detalle.Merlin_ConceptosFacturacion = detalle.NumIdConcepto == 0 ? null : await Cache.GetAsync<Merlin_ConceptosFacturacion>(detalle.NumIdConcepto, doc.Context);
                if (detalle.Merlin_ConceptosFacturacion != null)
                {
                // The item's own rental unit is used when it has one; otherwise the unit comes
                // from the IntIdUmPeriodoAlquilerBase parameter.
                var idUm = detalle.Merlin_ConceptosFacturacion.IntIdUM_Alquiler ?? await Cache.GetParmAsync<int>("IntIdUmPeriodoAlquilerBase", doc.Context);
                var um = await Cache.GetAsync<Merlin_UnidadesDeMedida>(idUm, doc.Context);
                detalle.Merlin_ConceptosFacturacion.Merlin_UnidadesDeMedidaAlquiler = um;
                // The retention type is loaded only for retention items that name a type and do
                // not hold one yet.
                if (detalle.Merlin_ConceptosFacturacion.BitEsretencion == true && detalle.Merlin_ConceptosFacturacion.IntIdTipoRetencion != null && detalle.Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_Retenciones_Tipos == null)
                    detalle.Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_Retenciones_Tipos = await Cache.GetAsync<Merlin_ConceptosFacturacion_Retenciones_Tipos>((int?)detalle.Merlin_ConceptosFacturacion.IntIdTipoRetencion, doc.Context);
                }

                // A row with no warehouse id gets a null warehouse.
                detalle.Merlin_INV_Bodegas = detalle.IntIdBodega == null ? null : await Cache.GetAsync<Merlin_INV_Bodegas>(detalle.IntIdBodega, doc.Context);

                // Both names are registered even when the lookups above returned null, so the
                // cleared values are refreshed too.
                doc.AddToRefreshDetailList(nameof(detalle.Merlin_ConceptosFacturacion));
                doc.AddToRefreshDetailList(nameof(Merlin_INV_Bodegas));
            }
        }
        /// <summary>
        /// Sets or checks the box type of a row. When box type capture is on, the value comes from
        /// the row, and in Visual mode ComboChanged runs first; when capture is off, the standard
        /// box concept from the parameters replaces the value.
        /// </summary>
        public static async Task ValidarTipoDeEmpaque(EngineDocument doc, IDetalleMovimiento detalle)
        {
            // Read before ComboChanged runs, so the error message shows the code as it stood on
            // entry, trimmed.
            string cod = detalle.CodigoConceptoEmpaque?.Trim();

            if (doc.DetailFlags.CapturarBoxType)
            {
                if (doc.Config.ModoProcesamiento == ModoProcesamiento.Visual)
                    await ComboChanged(doc, detalle);
            }
            else
            {
                detalle.NumIdConceptoEmpaque = await Cache.GetParmAsync<decimal>("NumIdConceptoEmpaqueStandar", doc.Context);
            }

            // The condition can only be true when box type capture is on; with capture off the
            // standard box id has just been set, so no box-type error is raised.
            detalle.EstadoValidar.HandleError(doc.DetailFlags.CapturarBoxType && detalle.NumIdConceptoEmpaque.IsZeroOrNull(), Errors.LOGISTICA_TipoEmpaqueRequerido, new object[] { cod });
        }
        /// <summary>
        /// Flag of the validation flow that runs the adjustment. While it is set, the calls nested in
        /// that flow return at once, so the ValidateDet calls on other group members below do not
        /// re-run the group adjustment; other documents validating meanwhile do not see it.
        /// </summary>
        private static readonly System.Threading.AsyncLocal<bool> AjustandoGrupo = new System.Threading.AsyncLocal<bool>();
        /// <summary>
        /// Keeps box type and box count the same across all rows that share a packaging group. A
        /// row with an empty type or a zero count takes both from the group; a row with values
        /// pushes them to the other members. When the group rules do not apply, a zero box count
        /// becomes 1.
        /// </summary>
        public static async Task ValidarCantidadPorEmpaque(EngineDocument doc, IDetalleMovimiento detalle)
        {
            if (!AjustandoGrupo.Value)
            {
                AjustandoGrupo.Value = true;
                try
                {
                // Group handling needs both capture flags and a group number; anything else goes
                // to the default of one box.
                if (doc.DetailFlags.CapturarCantidadXEmpaque && doc.DetailFlags.CapturarBoxType && !detalle.GrupoEmpaque.IsZeroOrNull())
                {
                    // The row is missing its packaging data, so it copies it from the first row of
                    // its group in the document's detail. The casts assume every detail row is a
                    // Merlin_Movimientos.
                    if (detalle.NumIdConceptoEmpaque.IsZeroOrNull() || detalle.NumCantidadEmpaques == 0)
                    {
                        // The first matching row can be this row itself when it is already in the
                        // detail list; the copy then changes nothing.
                        var grupo = (Merlin_Movimientos)doc.Detail.Where(x => ((Merlin_Movimientos)x).GrupoEmpaque == detalle.GrupoEmpaque).FirstOrDefault();
                        if (grupo != null)
                        {
                            detalle.NumIdConceptoEmpaque = grupo.NumIdConceptoEmpaque;
                            detalle.Merlin_ConceptosFacturacionEmpaque = grupo.Merlin_ConceptosFacturacionEmpaque;
                            detalle.CodigoConceptoEmpaque = grupo.CodigoConceptoEmpaque;
                            detalle.NumCantidadEmpaques = grupo.NumCantidadEmpaques;
                            doc.AddToRefreshDetailList(nameof(detalle.NumIdConceptoEmpaque));
                            doc.AddToRefreshDetailList(nameof(detalle.Merlin_ConceptosFacturacionEmpaque));
                            doc.AddToRefreshDetailList(nameof(detalle.CodigoConceptoEmpaque));
                            doc.AddToRefreshDetailList(nameof(detalle.NumCantidadEmpaques));
                        }
                    }
                    else
                    {
                        if (! detalle.GrupoEmpaque.IsZeroOrNull())
                        {
                            // Ocupado is kept on while the other rows are changed and validated,
                            // and the finally block clears it even if a validation throws.
                            doc.Ocupado = true;
                            try
                            {
                            var grupo = (Merlin_Movimientos)doc.Detail.Where(x => ((Merlin_Movimientos)x).GrupoEmpaque == detalle.GrupoEmpaque).FirstOrDefault();
                            
                                // A row with no item takes its box count from the group's first
                                // row before it is compared with the others.
                                if (detalle.NumIdConcepto == 0)
                                    detalle.NumCantidadEmpaques = grupo.NumCantidadEmpaques;
                            
                            // Materialized once, so the loop below works on a fixed set of rows
                            // while their values change.
                            var detalleAgrupado = doc.Detail.Where(x => ((Merlin_Movimientos)x).GrupoEmpaque == detalle.GrupoEmpaque).ToList();
                            if (detalleAgrupado.Count() > 1)
                            {
                                var tiposEmpaque = detalleAgrupado.Select(s => ((Merlin_Movimientos)s).NumIdConceptoEmpaque).Distinct().ToList();
                                var cantidadEmpaq = detalleAgrupado.Select(x => ((Merlin_Movimientos)x).NumCantidadEmpaques).Distinct().ToList();
                                // Differences are decided row by row inside the loop, so rows that
                                // already match this row are not validated again.
                                if (tiposEmpaque.Count() > 1 || cantidadEmpaq.Count() > 0)
                                {
                                    foreach (var item in detalleAgrupado)
                                    {
                                        // Each member is compared with this row, which is the
                                        // source. Example: this row has 4 boxes and a member has
                                        // 2, so cambioCant is true and the member is set to 4.
                                        var cambioItem = detalle.NumIdConceptoEmpaque != ((Merlin_Movimientos)item).NumIdConceptoEmpaque;
                                        var cambioCant = detalle.NumCantidadEmpaques != ((Merlin_Movimientos)item).NumCantidadEmpaques;
                                        
                                        doc.AddToRefreshDetailList(FieldsToRefresh);

                                        if (cambioItem)
                                        {
                                            doc.AddToUpdateDetailList(nameof(detalle.NumIdConceptoEmpaque));
                                            ((Merlin_Movimientos)item).CodigoConceptoEmpaque = detalle.CodigoConceptoEmpaque;
                                            ((Merlin_Movimientos)item).NumIdConceptoEmpaque = detalle.NumIdConceptoEmpaque;
                                            // The nested ValidateDet runs while AjustandoGrupo is
                                            // set, so its own call to this method returns at once
                                            // instead of adjusting the group again.
                                            await doc.Config.Behavior.ValidateDet(doc, (IDetalleMovimiento)item, nameof(detalle.CodigoConceptoEmpaque));
                                        }

                                        if (cambioCant)
                                        {
                                            ((Merlin_Movimientos)item).NumCantidadEmpaques = detalle.NumCantidadEmpaques;
                                            await doc.Config.Behavior.ValidateDet(doc, (IDetalleMovimiento)item, nameof(detalle.NumCantidadEmpaques));
                                        }
                                        // Every member is refreshed, including members whose
                                        // values did not change.
                                        RefreshDetail(doc, item);
                                    }
                                }
                            }
                            }
                            finally
                            {
                            doc.Ocupado = false;
                            }
                        }
                    }
                }
                else
                {
                        
                    // Example: a count of 0 becomes 1; a count of 3 stays 3.
                    detalle.NumCantidadEmpaques = detalle.NumCantidadEmpaques == 0 ? detalle.NumCantidadEmpaques = 1 : detalle.NumCantidadEmpaques;
                }
                }
                finally
                {
                    // Cleared when the adjustment ends, whether it completes or throws.
                    AjustandoGrupo.Value = false;
                }
            }
        }
        /// <summary>
        /// Resolves the row's customer code to a contract that belongs to the document's contract.
        /// An empty code falls back to the code of the row returned by GetUltimoRegistroConfirmado;
        /// if that also gives nothing, the row is left unchanged and no error is raised.
        /// </summary>
        public static async Task ValidarCustCode(EngineDocument doc, IDetalleMovimiento detalle)
        {
            if (doc.DetailFlags.CapturarCustCode)
            {
                detalle.CustCode = detalle.CustCode.IsNullOrEmptyOrWhiteSpace() ? GetUltimoRegistroConfirmado(doc, detalle)?.CustCode : detalle.CustCode;
                if (!detalle.CustCode.IsNullOrEmptyOrWhiteSpace())
                {
                    using (var dpCx = doc.Context.CloneOrDefault())
                    {
                        decimal parentId = doc.Header.NumIdContrato;
                        // The stored alias is trimmed and lower-cased in SQL, and the parameter is
                        // trimmed and lower-cased in code, so " AB12 " matches a stored "ab12 ".
                        var sqlCmd = "select *" +
                            "   from Merlin_Contratos" +
                            "   where NumIdTerceroParent = @NumIdTerceroParent" +
                            "      and lower(ltrim(rtrim(StrAliasNitTercero))) = @StrAliasNitTercero ";

                        var terceroCustCode = (await dpCx.QueryAsync<Merlin_Contratos>(sqlCmd, new { NumIdTerceroParent = parentId, StrAliasNitTercero = detalle.CustCode.Trim().ToLower() })).FirstOrDefault();
                        // On a match the code is replaced by the stored alias and the row's third
                        // party becomes that contract's id. With no match the code is set to null,
                        // the id to 0, and the required-code error is raised.
                        detalle.CustCode = terceroCustCode?.StrAliasNitTercero;
                        detalle.NumIdTercero = terceroCustCode == null ? 0 : terceroCustCode.NumIdContrato;
                        detalle.EstadoValidar.HandleError(terceroCustCode == null, Errors.LOGISTICA_CustCodeRequerido);
                    }
                }
            }
        }

        /// <summary>
        /// For freight items, clears the packaging, customer code and third-party data, and turns
        /// any box quantity into a plain quantity, since these fields do not apply to freight.
        /// </summary>
        public static void ValidarOtrosCargosFlete(EngineDocument doc, IDetalleMovimiento detalle)
        {
            if (detalle.Merlin_ConceptosFacturacion != null && detalle.Merlin_ConceptosFacturacion.BitEsFlete)
            {
                // Each field is registered before it is cleared, so the empty values are both
                // refreshed and saved.
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.CodigoConceptoEmpaque));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumIdConceptoEmpaque));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumIdTercero));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.CustCode));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.GrupoEmpaque));
                detalle.GrupoEmpaque = null;
                detalle.CodigoConceptoEmpaque = null;
                detalle.NumIdConceptoEmpaque = null;
                detalle.NumIdTercero = null;
                detalle.CustCode = null;
                if (detalle.NumCantidadEmpaques > 0 || detalle.NumCantidadPorEmpaque > 0)
                {
                    // The box count wins over the per-box quantity. Example: 3 boxes and 12 per
                    // box gives 3; 0 boxes and 12 per box gives 12.
                    detalle.NumCantidadDigitada = (detalle.NumCantidadEmpaques == 0 ? (detalle.NumCantidadPorEmpaque == 0 ? 0 : detalle.NumCantidadPorEmpaque) : detalle.NumCantidadEmpaques);
                    detalle.NumCantidad = (decimal)detalle.NumCantidadDigitada;
                    // The standard quantity check runs after both quantity fields are set and
                    // before the box fields are reset to 0.
                    ValidarCantidadEstandar(doc, detalle);
                    detalle.NumCantidadEmpaques = 0;
                    detalle.NumCantidadPorEmpaque = 0;
                }
                // Each check runs with a false condition, since the cleared fields are not
                // required for freight.
                detalle.EstadoValidar.HandleError(false, Errors.LOGISTICA_TipoEmpaqueRequerido);
                detalle.EstadoValidar.HandleError(false, Errors.DOCUMENTO_TerceroRequeridoEnDetalle);
                detalle.EstadoValidar.HandleError(false, Errors.LOGISTICA_CustCodeRequerido);
            }
        }

        public static async Task MarcarItemPedidoFacturableAsync(EngineDocument doc, IDetalleMovimiento det)
        {
            // Applies only to the ABHPedidoComanda module.
            if (doc.Header.IntIdModulo == (int)Modules.ABHPedidoComanda)
            {
                // The context is cloned for this lookup and disposed when it ends.
                using (var dpCx = doc.Context.Clone())
                {
                    // The row gets the first item state marked as billable; the int result is cast
                    // to short to fit the row's field.
                    det.IntIdEstadoItem = (short)await dpCx.Select<Merlin_PedidosEstados_Items>(s => s.IntIdEstadoItem).Where(x => x.BitEsFacturable).FirstOrDefaultAsync<int>();
                }
            }
        }

        /// <summary>
        /// Raises an error when the item's product group has no assembly center, and passes the
        /// group description to the message. Rows with no loaded item concept are not checked.
        /// </summary>
        public static async Task ItemTieneCentroDeEnsambleAsync(EngineDocument doc, IDetalleMovimiento det)
        {
            using (var dpCx = doc.Context.Clone())
            {
                if (det.Merlin_ConceptosFacturacion != null)
                {
                    // The group is read through the cloned context and needs the item to have a
                    // product group id.
                    var grupo = await Cache.GetAsync<Merlin_ConceptosFacturacion_Grupos>(det.Merlin_ConceptosFacturacion.NumIdgrupoProducto.Value, dpCx);
                    det.EstadoValidar.HandleError(!grupo.IntIdCEN.HasValue, Errors.ABH_CentroDeEnsambleRequerido, new object[] { grupo.StrDescripcion });
                }
            }
        }

        /// <summary>
        /// True when any detail row names the given transaction as its parent, which makes that row
        /// an addition of the given transaction.
        /// </summary>
        private static bool PedidoTieneLineasAdicionParaTransaccion(EngineDocument document, decimal numIdTransaccionPadre)
        {
            return document.Detail.Any(o => !((Merlin_Movimientos)o).NumIdtransaccionParent.IsZeroOrNull()
                && ((Merlin_Movimientos)o).NumIdtransaccionParent.Value == numIdTransaccionPadre);
        }

        /// <summary>
        /// For order documents, a main line that has addition lines must have a quantity of at most
        /// 1. The work is synchronous and returns a completed task.
        /// </summary>
        public static Task ValidarCantidadPadreConAdicionesPedidoAsync(EngineDocument document, IDetalleMovimiento detalle)
        {
            // Null-conditional access means a missing document, config or behavior counts as a
            // non-order document, so the check is skipped.
            if (document?.Config?.Behavior?.DetBehavior?.DetailAlias != typeof(Merlin_Movimientos_Pedidos))
                return Task.CompletedTask;

            // A row with a parent transaction is itself an addition, so only main lines are
            // checked.
            if (!detalle.NumIdtransaccionParent.IsZeroOrNull())
                return Task.CompletedTask;

            if (!PedidoTieneLineasAdicionParaTransaccion(document, detalle.NumIdTransaccion))
                return Task.CompletedTask;

            // The typed quantity comes first and the stored quantity is used only when no typed
            // quantity exists. Example: typed 2 with one addition line raises the error; typed 1
            // does not.
            var cantidadPrincipal = detalle.NumCantidadDigitada ?? detalle.NumCantidad;
            detalle.HandleError(cantidadPrincipal > 1,
                Errors.DOCUMENTO_PedidoAdicion_CantidadPrincipalDebeSerUnoConAdiciones, new object[] { detalle.NumIdConcepto });

            return Task.CompletedTask;
        }
    }
}
