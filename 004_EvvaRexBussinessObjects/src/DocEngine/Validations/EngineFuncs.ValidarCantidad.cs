/*
 * Holds the document engine's per-line rules. Each method takes an engine document and one detail
 * line, fills line fields from the header's module settings, recomputes quantity, price, cost,
 * inventory and transactional concept values, and records problems on the line's or header's
 * validation state instead of throwing. Changed property names are queued on the document through
 * its AddTo… lists so later update and refresh steps pick them up. Database lookups go through a
 * Dapper context cloned from doc.Context, and AsignarCantidadUno fills the typed quantity that the
 * quantity methods later read.
 */
using AutoMapper;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using static EvvaRex.BussinessObjects.Cartera.CarteraFuncs;
using static EvvaRex.BussinessObjects.CacheInfo.Cache;
using static EvvaRex.BussinessObjects.Inventario.InvFuncs;
using static EvvaRex.BussinessObjects.Items.ItemFuncs;
using static EvvaRex.Tools.Dapper.Cx;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Documents that DocEsDummieAsync reports as dummy are skipped; otherwise the line's
        /// transaction is applied in cartera only when the header module affects payables or
        /// receivables.
        /// </summary>
        public static async Task ProcesarCarteraByDocItemAsync(Engine.EngineDocument doc, IDetalleMovimiento det)
        {
            if (!await DocEsDummieAsync(doc))
            {
                if (doc.Header.Merlin_Modulos.BitAfectaCuentasPorPagar || doc.Header.Merlin_Modulos.BitAfectaCuentasxCobrar)
                    await AplicarTransaccionEnCarteraAsync(det.NumIdTransaccion,
                        null, doc.Context);
            }
        }

        public static void NaturalezaDelMovimiento(Engine.EngineDocument doc, IDetalleMovimiento det)
        {
            // A missing nature falls back to the module's detail default, and the next step then
            // resolves "N" to the module's DocMgr_Id_Cr_Db; e.g. null with a detail default of "N"
            // ends as DocMgr_Id_Cr_Db.
            det.StrIdCr_Db = det.StrIdCr_Db ?? doc.Header.Merlin_Modulos.StrIdCrDb_Detalle;
            det.StrIdCr_Db = (det.StrIdCr_Db == "N") ?
                doc.Header.Merlin_Modulos.DocMgr_Id_Cr_Db : det.StrIdCr_Db;
            // Queued only for update, not for refresh.
            doc.AddToUpdateDetailList(nameof(det.StrIdCr_Db));

        }

        public static async Task IdentificadorDelPrecio(Engine.EngineDocument doc, IDetalleMovimiento detalle)
        {
            // Runs only for lines that have an item but no price id yet, so an already assigned
            // price is never looked up again.
            if (detalle.NumIdConcepto != 0 && detalle.NumIdprecio == 0)
            {
                // Purchases, retention concepts and service items look up with list 0; every other
                // line uses the header's price list, and .Value throws if that list is null in
                // this branch.
                var precio =
                    await
                        GetIdPrecioByItemAsync(detalle.NumIdConcepto,
                            (doc.Header.Merlin_Modulos.BitAplicaCompras ||
                                detalle.Merlin_ConceptosFacturacion.BitEsretencion.GetValueOrDefault() ||
                                detalle.Merlin_ConceptosFacturacion.IntTipoEspecialItem == (int)TipoEspecialItem.Servicio) ?
                                0 : doc.Header.IntIdListaPrecios.Value, doc.Context);
                // When no price is found the line keeps its current id (still 0) and the error
                // below is recorded with the item description and the header list.
                detalle.NumIdprecio = precio?.NumIdPrecio ?? detalle.NumIdprecio;

                detalle.EstadoValidar.HandleError(precio == null, Errors.PRECIOS_ItemSinPrecio,
                    new object[] { detalle.Merlin_ConceptosFacturacion.StrDescripcionConcepto, doc.Header.IntIdListaPrecios });
            }
        }

        public static void AsignarCantidadUno(Engine.EngineDocument doc, IDetalleMovimiento detalle)
        {
            var aux = 1;
            // Only lines with an item and an empty or zero typed quantity are defaulted to 1 for
            // both the typed and the effective quantity.
            if (detalle.NumIdConcepto != 0 && 
                (detalle.NumCantidadDigitada.IsZeroOrNull()))
            {
                detalle.NumCantidadDigitada = aux;
                detalle.NumCantidad = 1;
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumCantidadDigitada));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumCantidad));
            }
            // Checked whether or not the default was applied, so a line without an item and with
            // zero NumCantidad still gets the error.
            detalle.EstadoValidar.HandleError(detalle.NumCantidad == 0, Errors.DETALLEDOCUMENTO_CantidadNoPuedeSerCero);
        }

        public static void ValidarCantidadConAlquiler(Engine.EngineDocument doc, IDetalleMovimiento detalle)
        {

            // A null concept passes this test, unlike ValidarCantidadEstandar, which requires
            // BitEsretencion to be exactly false.
            if (detalle.Merlin_ConceptosFacturacion?.BitEsretencion != true)
            {
                // With package capture the typed quantity is stored as text in StrValornocontable,
                // "0" when it is null; both ReteIca branches assign the same value.
                if (doc.DetailFlags.CapturarCantidadXEmpaque)
                    if (detalle.Merlin_ConceptosFacturacion.Merlin_Impuestos_x_Concepto
                            .Any(s => s.Merlin_ConceptosFacturacion1?.IntIdTipoRetencion ==
                                        (int)TipoRetencion.ReteIca))
                    {
                        detalle.StrValornocontable =
                            detalle.NumCantidadDigitada.GetValueOrDefault(0).ToString();
                    }
                    else
                        detalle.StrValornocontable =
                        detalle.NumCantidadDigitada.GetValueOrDefault(0).ToString();
                // Rental items get the same text copy of the typed quantity even when package
                // capture is off.
                if (detalle.Merlin_ConceptosFacturacion?.Bit_AF_Alquiler ?? false)
                {
                    if (detalle.Merlin_ConceptosFacturacion.Merlin_Impuestos_x_Concepto
                            .Any(s => s.Merlin_ConceptosFacturacion1?.IntIdTipoRetencion ==
                                        (int)TipoRetencion.ReteIca))
                    {
                        detalle.StrValornocontable =
                            detalle.NumCantidadDigitada.GetValueOrDefault(0).ToString();
                    }
                    else
                        detalle.StrValornocontable =
                        detalle.NumCantidadDigitada.GetValueOrDefault(0).ToString();

                }
                // The effective quantity itself is computed and checked by the shared standard
                // rule.
                ValidarCantidadEstandar(doc, detalle);
            }
        }
        public static void ValidarCantidad(Engine.EngineDocument doc, IDetalleMovimiento detalle)
        {
            if (detalle.Merlin_ConceptosFacturacion?.BitEsretencion != true)
            {
                // Same package-capture copy as in ValidarCantidadConAlquiler, without the rental
                // branch.
                if (doc.DetailFlags.CapturarCantidadXEmpaque)
                    if (detalle.Merlin_ConceptosFacturacion.Merlin_Impuestos_x_Concepto
                            .Any(s => s.Merlin_ConceptosFacturacion1?.IntIdTipoRetencion ==
                                        (int)TipoRetencion.ReteIca))
                    {
                        detalle.StrValornocontable =
                            detalle.NumCantidadDigitada.GetValueOrDefault(0).ToString();
                    }
                    else
                        detalle.StrValornocontable =
                        detalle.NumCantidadDigitada.GetValueOrDefault(0).ToString();
                ValidarCantidadEstandar(doc, detalle);
            }
        }

        public static void ValidarCantidadEstandar(Engine.EngineDocument doc, IDetalleMovimiento detalle)
        {
            // se ejecuta sólo si es un documento y no un concepto de retención
            if (detalle.Merlin_ConceptosFacturacion?.BitEsretencion == false)
            {
                // Lines with a reference document keep their quantity; others take typed minus
                // rejected, nulls counting as 0, e.g. 10 typed and 3 rejected give 7.
                detalle.NumCantidad = (detalle.StrIdDocumentoreferencia != null) ?
                    detalle.NumCantidad : (detalle.NumCantidadDigitada ?? 0M) - (detalle.NumCantidadRechazada ?? 0M);

                // The zero-quantity error needs nothing rejected and the ExigirCantidad setting,
                // so 5 typed and 5 rejected give 0 without an error.
                detalle.EstadoValidar.HandleError(detalle.NumCantidad == 0 && detalle.NumCantidadRechazada.IsZeroOrNull()
                    && doc.Config.Behavior.DetBehavior.ExigirCantidad, Errors.DETALLEDOCUMENTO_CantidadNoPuedeSerCero);

                // The second unit-of-measure quantity must be non-zero only when ExigirCantidadUM2
                // is set.
                detalle.EstadoValidar.HandleError(
                    (detalle.NumCantidad_Opc == null || detalle.NumCantidad_Opc == 0) ? doc.Config.Behavior.DetBehavior.ExigirCantidadUM2 : false,
                    Errors.DETALLEDOCUMENTO_CantidadUM2NoPuedeSerCero);

                // A required quantity that ends at 0 also clears the line value.
                if(detalle.NumCantidad == 0 && doc.Config.Behavior.DetBehavior.ExigirCantidad)
                    detalle.NumValor = 0;
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumCantidad));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumCantidadDigitada));
            }
        }

        public static void ValidarCantidadConRechazoEstandar(Engine.EngineDocument doc, IDetalleMovimiento detalle)
        {
            // se ejecuta sólo si es un documento y no un concepto de retención
            if (detalle.Merlin_ConceptosFacturacion?.BitEsretencion == false)
            {
                // Lifted comparison: if either quantity is null the test is false and no error is
                // recorded.
                detalle.EstadoValidar.HandleError(detalle.NumCantidadRechazada > detalle.NumCantidadDigitada,
                    Errors.GENERAL_CantidadARechazarMAyorQueDisponible);

                // Unlike the standard rule this always subtracts, even with a reference document,
                // and has no zero-quantity error; 4 typed and 6 rejected still store -2 after the
                // error above.
                detalle.NumCantidad = detalle.NumCantidadDigitada.GetValueOrDefault() - detalle.NumCantidadRechazada.GetValueOrDefault();

                detalle.EstadoValidar.HandleError(
                    (detalle.NumCantidad_Opc == null || detalle.NumCantidad_Opc == 0) ? doc.Config.Behavior.DetBehavior.ExigirCantidadUM2 : false,
                    Errors.DETALLEDOCUMENTO_CantidadUM2NoPuedeSerCero);

                if (detalle.NumCantidad == 0 && doc.Config.Behavior.DetBehavior.ExigirCantidad)
                    detalle.NumValor = 0;
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumCantidad));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumCantidadDigitada));
            }
        }

        public static async Task AsingnarCostoUnitDevVentasAsync(Engine.EngineDocument doc, IDetalleMovimiento detalle)
        {
            // The previous cost error is removed first so a re-run leaves only the current result;
            // a line without a concept returns with the error cleared.
            detalle.EstadoValidar.RemoveError(Errors.INVENTARIOS_NoSePudoObtenerElCostoDevolucion);
            if (detalle.Merlin_ConceptosFacturacion == null) return;
            var costo = await GetCostoUnitDevVentasAsync(doc.Header.StrIdDocumentoBaseNota, detalle.NumIdConcepto,
                doc.Context);
            // Items without inventory control get cost 0 whatever the base document returned.
            detalle.NumCostoUnitaro = detalle.Merlin_ConceptosFacturacion.BitControlInventario ? costo : 0;
            doc.AddToUpdateDetailList(nameof(detalle.NumCostoUnitaro));
            // The error, typed as a reference inconsistency, fires only for inventory-controlled
            // items whose cost came back as 0.
            detalle.EstadoValidar.HandleError(costo == 0 && detalle.Merlin_ConceptosFacturacion.BitControlInventario,
                Errors.INVENTARIOS_NoSePudoObtenerElCostoDevolucion, tipo: TipoInconsistencia.Referencia);
        }

        private static string GetMovimientoInvDocScript(Merlin_ConceptosFacturacion item)
        {
            // Both scripts sum quantity and average cost per item and direction (StrSentido) for
            // movements crossing the base document, excluding the current one and limited to
            // modules that affect inventory. The inventory-controlled script takes direction from
            // each movement's own type and adds the novelties of documents those movements
            // reference; the other takes direction from the module's movement type.
            return item.BitControlInventario ?
              @"SELECT M.NumIdConcepto, sum(M.NumCantidad) as NumCantidad , Tm.StrSentido, AVG(M.NumCostoUnitaro) as NumCostoUnitaro 
   FROM Merlin_Movimientos AS M INNER JOIN 
       Merlin_INV_TipoMovimiento AS Tm ON M.IntIdMovimientoInv = Tm.IntIdMovimientoInv 
  WHERE(M.StrIdDocumentoCruce = @StrIdDocumento)  
       AND (M.StrIdDocumento != @DocActual )  
       AND (M.NumIdConcepto = @NumIdConcepto) AND(M.IntIdModulo IN  
       (SELECT IntIdModulo  
           FROM Merlin_Modulos  
           WHERE(BitAfectaInventario = 1)))  
   GROUP BY M.NumIdConcepto, Tm.StrSentido   
union all  
select M.NumIdConcepto, sum(M.NumCantidad) as NumCantidad , Tm.StrSentido, AVG(M.NumCostoUnitaro) as NumCostoUnitar  
	from Merlin_Movimientos_Novedades as M INNER JOIN  
		Merlin_INV_TipoMovimiento AS Tm ON M.IntIdMovimientoInv = Tm.IntIdMovimientoInv 
	where StrIdDocumento in ( 
		select StrIdDocumentoreferencia 
			from Merlin_Movimientos 
			where StrIdDocumentoCruce = @StrIdDocumento  
				and NumIdConcepto = @NumIdConcepto)  
	and NumIdConcepto = @NumIdConcepto  
	GROUP BY M.NumIdConcepto, Tm.StrSentido " :

              @"SELECT M.NumIdConcepto, SUM(M.NumCantidad) AS NumCantidad, Tm.StrSentido, AVG(M.NumCostoUnitaro) as NumCostoUnitaro 
   FROM Merlin_Modulos AS Mod INNER JOIN 
       Merlin_INV_TipoMovimiento AS Tm ON Mod.IntIdMovimientoInv = Tm.IntIdMovimientoInv INNER JOIN 
       Merlin_Movimientos AS M ON Mod.IntIdModulo = M.IntIdModulo 
   WHERE(M.StrIdDocumentoCruce = @StrIdDocumento) 
       AND (M.StrIdDocumento != @DocActual) 
       AND(M.NumIdConcepto = @NumIdConcepto) 
       AND(M.IntIdModulo IN (SELECT IntIdModulo 
           FROM Merlin_Modulos AS Merlin_Modulos_1 
   WHERE(BitAfectaInventario = 1))) 
   GROUP BY M.NumIdConcepto, Tm.StrSentido ";
        }

        public static async Task ValidarCantidadADevolver(Engine.EngineDocument doc, IDetalleMovimiento detalle)
        {
            // When the BitPermitirDevolverCualquierItem parameter is true no return limit is
            // checked.
            var cacheValue = await Cache.GetParmAsync<bool>("BitPermitirDevolverCualquierItem", doc.Context);
            if (!cacheValue)
            {
                // Sales returns and credit notes return outgoing stock, so their original quantity
                // is "O" and earlier returns are "I"; other modules use the reverse.
                var modsDevVentas = new Modules[] { Modules.DevVentas, Modules.NotasCrédito };
                using (var dpCx = CloneOrDefault(doc.Context))
                {
                    var cmd = GetMovimientoInvDocScript(detalle.Merlin_ConceptosFacturacion);
                    // The base note document is the crossing document, and the current document is
                    // excluded so its own saved lines are not counted twice.
                    var mov = (await dpCx.QueryAsync<MovimientoInvDocumento>(cmd, new
                    {
                        StrIdDocumento = doc.Header.StrIdDocumentoBaseNota,
                        NumIdConcepto = detalle.NumIdConcepto,
                        DocActual = doc.Header.StrIdDocumento
                    })).ToList();

                    var cantOriginal = modsDevVentas.Contains(doc.Config.Module) ? mov.Where(x => x.StrSentido == "O").ToList() :
                        mov.Where(x => x.StrSentido == "I").ToList();
                    var cantOtrosMov = modsDevVentas.Contains(doc.Config.Module) ? mov.Where(x => x.StrSentido == "I").ToList()
                        : mov.Where(x => x.StrSentido == "O").ToList();
                    // All lines of this document with the same item are added together, each cast
                    // to Merlin_Movimientos, so repeating an item across lines cannot bypass the
                    // limit.
                    var cantidadEsteDoc = doc.Detail.Where(x => ((Merlin_Movimientos)x).NumIdConcepto == detalle.NumIdConcepto).
                        Sum(s => ((Merlin_Movimientos)s).NumCantidad);

                    // Example: original outgoing 10 and returned 3 leave 7 available; this
                    // document may return 5, while 8 records the error with 7 and the unit code as
                    // arguments.
                    var disponible = (cantOriginal?.Sum(s => s.NumCantidad) ?? 0) - (cantOtrosMov?.Sum(s => s.NumCantidad) ?? 0);
                    detalle.EstadoValidar.HandleError((cantidadEsteDoc > disponible),
                        Errors.DOCUMENTO_NoPuedesDevolverMasDeLoQueComprasteVendiste, new object[] { disponible,
                        detalle.Merlin_UnidadesDeMedida?.StrCodigoUM }, default(TipoInconsistencia), null, true);
                }
            }


        }

        public static void ConceptoTransaccional(Engine.EngineDocument doc, IDetalleMovimiento detalle)
        {
            // Production novelty documents skip this rule entirely.
            if (doc.Header.Merlin_Modulos.DocMgr_TipoConceptoTransaccional.TipoConceptoTransToEnum() !=
                TipoConceptoTransaccional.NovedadProduccion)
            {
                // Only lines whose crossing document is this document inherit the header concept;
                // other lines without one get the error below.
                if (detalle.IntIdConceptoTransaccional == null &&
                    detalle.StrIdDocumentoCruce == doc.Header.StrIdDocumento)
                    detalle.IntIdConceptoTransaccional = doc.Header.IntIdConceptoTransaccional;

                detalle.EstadoValidar.HandleError(detalle.IntIdConceptoTransaccional == null,
                    Errors.DOCUMENTO_ConceptoTransaccionalDetalleNoValido);
            }

        }

        public static async Task AsignarConTransCompraAsync(Engine.EngineDocument doc, int idConctrans)
        {
            // Uses Clone rather than CloneOrDefault, unlike the other lookups here.
            using (var dpCx = Clone(doc.Context))
            {
                var existe =
                    await dpCx.Select<Merlin_ConceptosTransaccionales>()
                        .Where(x => x.IntIdConceptoTransaccional == idConctrans).FirstOrDefaultAsync();

                // A missing concept is recorded on the header and nothing is assigned.
                doc.Header.HandleError(existe == null, Errors.DOCUMENTO_FaltaConceptoTransaccional);
                if (existe == null) return;
                // The header assignment and its single-column update run between LockInpc and
                // UnLockInpc, with no try/finally, so an exception in UpdateAsync skips
                // UnLockInpc.
                LockInpc(doc);
                doc.Header.IntIdConceptoTransaccional = existe.IntIdConceptoTransaccional;
                doc.Header.Merlin_ConceptosTransaccionales = existe;
                // Only IntIdConceptoTransaccional is written; the loaded concept object is kept in
                // memory.
                await dpCx.UpdateAsync(doc.Header, nameof(doc.Header.IntIdConceptoTransaccional));
                UnLockInpc(doc);

                // Header validation for the changed property runs after unlocking, so it sees the
                // new concept.
                await doc.Config.Behavior.ValidateEnc(doc.Header, doc, nameof(doc.Header.IntIdConceptoTransaccional));
            }

        }

        public static async Task ValidarInventarios(Engine.EngineDocument doc, IDetalleMovimiento detalle)
        {
            if (doc.Header.Merlin_Modulos.BitAfectaInventario && detalle.Merlin_ConceptosFacturacion != null)
            {
                var proceder = detalle.Merlin_ConceptosFacturacion.BitControlInventario;
                // The referenced-document check runs only for inventory-controlled items.
                if (proceder) proceder = await DocReferenciaInventariable(doc, detalle.StrIdDocumentoreferencia);
                if (proceder)
                {
                    // Movement type and warehouse default from the header when the line has none;
                    // the type object is read from cache only if not already loaded, while the
                    // warehouse object is always reloaded.
                    detalle.IntIdMovimientoInv = detalle.IntIdMovimientoInv ?? doc.Header.IntIdMovimientoInv;
                    detalle.Merlin_INV_TipoMovimiento = detalle.Merlin_INV_TipoMovimiento ??
                                                        await
                                                            Cache.GetAsync<Merlin_INV_TipoMovimiento>(
                                                                detalle.IntIdMovimientoInv, doc.Context);
                    detalle.IntIdBodega = detalle.IntIdBodega ?? doc.Header.IntIdBodega;
                    detalle.Merlin_INV_Bodegas =
                        await Cache.GetAsync<Merlin_INV_Bodegas>(detalle.IntIdBodega, doc.Context);

                    // The inventory transaction itself is validated only in Validar processing
                    // mode.
                    if (doc.Config.ModoProcesamiento == ModoProcesamiento.Validar)
                        await
                            ValidarTransaccionInventario(detalle, doc.Header.Merlin_Modulos,
                                GrupoInconsistencias.Inventario,
                                doc.Header.BatchMode, doc.Context);
                    doc.AddToRefreshDetailList(nameof(detalle.Merlin_INV_Bodegas));
                }
                else
                {
                    // Lines that do not move inventory lose warehouse and movement type ids and
                    // the warehouse object; Merlin_INV_TipoMovimiento is left as it was.
                    detalle.IntIdBodega = null;
                    detalle.IntIdMovimientoInv = null;
                    detalle.Merlin_INV_Bodegas = null;
                }
            }
        }

        private static async Task<bool> DocReferenciaInventariable(Engine.EngineDocument doc, string idDocReferencia)
        {
            // A blank reference counts as inventoriable without a lookup; otherwise the referenced
            // document is fetched and its module must not be in ModulosReferenciaNoInventariables.
            return idDocReferencia.IsNullOrEmptyOrWhiteSpace() ||
                !Enumerable.Contains(ModulosReferenciaNoInventariables, (await GetReferencedDocument(doc, idDocReferencia)).IntIdModulo);
        }


        public static async Task<Merlin_ListaPreciosdetalle> GetPrecioActivoByItemListaAsync(decimal idItem,
           int idListaPrecios, DapperContext context)
        {
            using (var dpCx = CloneOrDefault(context))
            {
                // Joins the active price rows to the price detail for one item and list; the
                // NOLOCK hints read without shared locks and can return uncommitted rows.
                var cmd = @"SELECT Lp.NumIdPrecio, Lp.IntIdlista, Lp.NumIdConcepto, Lp.DatFechaActivacion, Lp.NumValorFacturacion, Lp.StrUsuariocrea, Lp.DatFechacrea, 
    Lp.StrusuarioModifica, Lp.DatFechaModifica, Lp.BitImpuestosIncluidos, 
    Lp.NumValorfacturacionAntesImpuestos, Lp.NumValorImpuestos, Lp.NumPorcentajeUtilidad 
FROM merlin_ListaPreciosDetalle_Activa AS La with (nolock) INNER JOIN 
    Merlin_ListaPreciosdetalle AS Lp with (nolock) ON La.NumIdPrecio = Lp.NumIdPrecio 
WHERE(La.NumIdConcepto = @NumIdConcepto) AND(La.IntIdLista = @IntIdLista) 
";
                // Returns the first matching row, or null when the item has no active price in
                // that list.
                var precio = (await dpCx.QueryAsync<Merlin_ListaPreciosdetalle>(cmd,
                    new { NumIdConcepto = idItem, IntIdLista = idListaPrecios })).FirstOrDefault();
                return precio;
            }
        }
    }
}
