/*
 * Holds the per-line rules of the document engine. Each method reads or adjusts one detail of an
 * EngineDocument, records errors or warnings on that detail, and queues field names on the
 * document's refresh and update lists so that changes reach the rest of the engine. The setters
 * make their assignment between LockInpc and UnLockInpc, then call doc.Config.Behavior.ValidateDet
 * with the changed field's name so the configured behavior validates again. Units of measure, cost
 * centers, module parameters and flags are read through Cache with the document's Context. New
 * lines are built as MovimientoBase, appended to Detail, passed to CamposARefrescar and then
 * validated.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        public static void ValidarCantidadDecimales(EngineDocument doc, IDetalleMovimiento det)
        {

            // Rounding is enforced only when the module demands it and the billing concept is
            // loaded.
            if (doc.Header.Merlin_Modulos.ExigirCantidadDecimalesItem && det.Merlin_ConceptosFacturacion != null)
            {
                // A null typed quantity rounds as 0. Math.Round on decimal uses banker's rounding
                // and throws if the place count is outside 0..28. For example, 2.456 with 2 places
                // gives 2.46.
                decimal numCantentera = Math.Round(det.NumCantidadDigitada.GetValueOrDefault(), (int)det.Merlin_ConceptosFacturacion.IntPlazasDecimales);
                // The warning is raised only when rounding changed the value. Its format arguments
                // are the allowed places, the typed quantity and the rounded quantity.
                det.HandleError(det.NumCantidadDigitada != numCantentera,
                    Errors.ITEMS_CantidadDecimalesExcedida, new object[] { det.Merlin_ConceptosFacturacion.IntPlazasDecimales, det.NumCantidadDigitada, numCantentera },
                    TipoInconsistencia.Advertencia, null, true);

                // A null typed quantity compares unequal to the rounded 0, so it becomes 0 and
                // also raises the warning above.
                det.NumCantidadDigitada = det.NumCantidadDigitada != numCantentera ? numCantentera : det.NumCantidadDigitada;
            }

        }

        public static async Task ModificarPorcentajeDescuento(EngineDocument doc, IDetalleMovimiento detalle, decimal numporcentajeDescuento)
        {

            // The value is assigned while locked, and ValidateDet is awaited before unlocking, so
            // validation of that single field also runs inside the lock.
            LockInpc(doc);

            detalle.NumPorcentajeDescuento = numporcentajeDescuento;
            await doc.Config.Behavior.ValidateDet(doc, detalle, nameof(detalle.NumPorcentajeDescuento));
            UnLockInpc(doc);
        }

        public static async Task ModificarObsequio(EngineDocument doc, IDetalleMovimiento detalle, decimal cantidadObsequio)
        {

            LockInpc(doc);

            detalle.NumCantidadObsequio = cantidadObsequio;
            await doc.Config.Behavior.ValidateDet(doc, detalle, nameof(detalle.NumCantidadObsequio));
            UnLockInpc(doc);
        }

        public static async Task SetDetailValue(this EngineDocument doc, IDetalleMovimiento detalle, string field, object value)
        {
            LockInpc(doc);
            // The lookup is case-sensitive and uses the detail's runtime type. An unknown or
            // read-only name writes nothing, but validation below still runs for that name.
            // SetValue throws if the value's type does not fit the property.
            System.Reflection.PropertyInfo prop = detalle.GetType().GetProperty(field, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            if (prop != null && prop.CanWrite)
            {
                prop.SetValue(detalle, value, null);
                // Only fields that were actually written are queued for update.
                doc.AddToUpdateDetailList(field);
            }

            UnLockInpc(doc);
            // Unlike ModificarPorcentajeDescuento, validation here runs after unlocking.
            await doc.Config.Behavior.ValidateDet(doc, detalle, field);
        }

        public static async Task SetDetailValues(this EngineDocument doc, IDetalleMovimiento detalle, IEnumerable<KeyValuePair<string, object>> values)
        {

            // Values are applied one at a time, and each is validated before the next is set, so
            // the enumeration order can change the outcome.
            foreach (KeyValuePair<string, object> item in values)
            {
                await doc.SetDetailValue(detalle, item.Key, item.Value);
            }
        }
        public static async Task UnidadDeMedida(EngineDocument document, IDetalleMovimiento detalle)
        {

            // With no unit id, any unit already loaded is left in place. The cache key is the id
            // as trimmed text.
            if (detalle.IntIdUM.HasValue)
            {
                detalle.Merlin_UnidadesDeMedida = await Cache.GetAsync<Merlin_UnidadesDeMedida>(detalle.IntIdUM.ToString().Trim(), document.Context);
                document.AddToRefreshDetailList(nameof(detalle.Merlin_UnidadesDeMedida));
            }
        }

        public static void ValidarUnidadMedidaVentas(EngineDocument doc, IDetalleMovimiento detalle)
        {
            // Unit-of-measure checks apply only to modules with sales; withholdings and items with
            // special type DESCUENTOS are exempt.
            if (!(doc.Header.Merlin_Modulos?.BitAplicaVentas ?? false))
                return;

            if (detalle.Merlin_ConceptosFacturacion == null) 
                return;

            if (detalle.Merlin_ConceptosFacturacion.BitEsretencion == true)
                return;

            if (detalle.Merlin_ConceptosFacturacion.IntTipoEspecialItem == (int)TipoEspecialItem.DESCUENTOS)
                return;

            // This uses the same error code as ValidateItemFace, formatted with the concept's
            // description.
            detalle.HandleError(detalle.IntIdUM is null,
                Errors.ITEMS_UnidadDeMedidaRequerida,
                formatParms: new object[] { detalle.Merlin_ConceptosFacturacion.StrDescripcionConcepto });
        }

        public static async Task ValidateItemFace(EngineDocument document, IDetalleMovimiento det)
        {
            // Only electronic documents are checked. Retention items are skipped, but unlike
            // ValidarUnidadMedidaVentas, discount items and the module's sales flag are not
            // considered.
            if (await EsDocElectronicoAsync(document) && det.Merlin_ConceptosFacturacion != null && det.Merlin_ConceptosFacturacion.BitEsretencion != true)
            {
                det.EstadoValidar.HandleError(det.IntIdUM == null, Errors.ITEMS_UnidadDeMedidaRequerida,
                formatParms: new object[] { det.Merlin_ConceptosFacturacion.StrDescripcionConcepto });

                if (det.IntIdUM != null)
                {
                    // A throwaway unit carrying only the id is built so its tag validation can
                    // run. The result is merged into the detail's validation state.
                    Merlin_UnidadesDeMedida tag = new()
                    {
                        IntIdUM = det.IntIdUM.GetValueOrDefault()
                    };

                    det.EstadoValidar.JoinSimple(await tag.ValidarEtiquetas(document.Context));
                }
            }
        }

        public static async Task CentroDeCostos(EngineDocument doc, IDetalleMovimiento detalle)
        {

            Merlin_ParametrosEmpresa_x_Modulo? parmModulo = await Cache.GetAsync<Merlin_ParametrosEmpresa_x_Modulo>(doc.Header.IntIdModulo, doc.Context);
            // A default is looked for only when the module captures cost centers and the detail
            // has none.
            if (parmModulo.BitCapturaCentrosDeCostos && !detalle.IntIdCentroDeCostos.HasValue)
            {
                // Inside this branch the detail's center is always null, so this takes the item's
                // own center when the item is loaded and that center is neither zero nor null. For
                // example, an item center of 0 yields null, which leads to the fallback below.
                detalle.IntIdCentroDeCostos = detalle.IntIdCentroDeCostos.HasValue ? null : detalle.Merlin_ConceptosFacturacion is not null && !detalle.Merlin_ConceptosFacturacion.IntIdCentroDeCostos.IsZeroOrNull() ? detalle.Merlin_ConceptosFacturacion.IntIdCentroDeCostos : null;
                // The fallback is the center of the detail with the highest other transaction id.
                detalle.IntIdCentroDeCostos = !detalle.IntIdCentroDeCostos.HasValue ? GetUltimoCentroDeCostos(doc, detalle) : detalle.IntIdCentroDeCostos;
            }

            // The loaded cost center is cleared whenever there is no id, so it never outlives a
            // removed id.
            detalle.Merlin_ParametrosEmpresa_CentrosDeCosto = !detalle.IntIdCentroDeCostos.HasValue ? null : await Cache.GetAsync<Merlin_ParametrosEmpresa_CentrosDeCosto>(detalle.IntIdCentroDeCostos, doc.Context);
            // The error is raised only when capture is required and no center could be found or
            // defaulted.
            detalle.EstadoValidar.HandleError(parmModulo.BitCapturaCentrosDeCostos && !detalle.IntIdCentroDeCostos.HasValue, Errors.GENERAL_CentroDeCostosRequerido);

            // Both names are queued on every call, whether or not anything changed.
            doc.AddToRefreshDetailList(nameof(detalle.Merlin_ParametrosEmpresa_CentrosDeCosto));
            doc.AddToUpdateDetailList(nameof(detalle.IntIdCentroDeCostos));

        }

        private static int? GetUltimoCentroDeCostos(EngineDocument doc, IDetalleMovimiento detalle)
        {
            return GetUltimoRegistroConfirmado(doc, detalle)?.IntIdCentroDeCostos;
        }

        private static IDetalleMovimiento? GetUltimoRegistroConfirmado(EngineDocument doc, IDetalleMovimiento detalle)
        {
            // With at most one line there is no other line to copy from.
            if (doc.Detail.Count() <= 1)
            {
                return null;
            }

            // Manual processing gets no fallback, so the user must pick the center.
            if (doc.Config.ModoProcesamiento == ModoProcesamiento.ModoManual)
            {
                return null;
            }

            // The cast to decimal? makes Max return null on an empty set instead of throwing. For
            // example, with other ids 5 and 9 and the current id 12, the result is 9. Lines with
            // ids of zero or below are ignored.
            decimal? ultimaTransaccion = doc.Detail
                .Where(x => x.NumIdTransaccion > 0 && x.NumIdTransaccion != detalle.NumIdTransaccion)
                .Max(m => (decimal?)m.NumIdTransaccion);
            if (ultimaTransaccion == null)
            {
                return null;
            }

            // The first line holding that id is returned; its confirmation flag is not checked.
            MovimientoBase item = doc.Detail
                .Where(x => x.NumIdTransaccion == ultimaTransaccion)
                .FirstOrDefault();

            return item;
        }

        public static async Task AnularDocumentoSiEsDummie(EngineDocument doc, DapperContext context)
        {
            if (await DocEsDummieAsync(doc))
            {
                // The cancellation result is merged into the header's validation state.
                doc.Header.EstadoValidar.JoinSimple(await AnularDocumentoAsync(doc.Header.StrIdDocumento, string.Empty, context));
            }
        }
        public static async Task TerceroDetalle(EngineDocument document, IDetalleMovimiento detalle)
        {

            // When the document does not capture a third party per line, both the id and the
            // loaded third party are cleared.
            if (document.DetailFlags.CapturarTerceroDetalle)
            {
                // A missing id defaults to the header's NumIdContrato.
                if (detalle.NumIdTercero == null)
                    detalle.NumIdTercero = document.Header.NumIdContrato;
                // A loaded third party is kept if its NumIdContrato matches the id; otherwise it
                // is fetched with CloneOrDefault applied to the context. If the id is still null,
                // the fetch uses 0.
                detalle.Merlin_Tercero_Detalle = detalle.Merlin_Tercero_Detalle != null ? detalle.Merlin_Tercero_Detalle.NumIdContrato == detalle.NumIdTercero ? detalle.Merlin_Tercero_Detalle : await TerceroFuncs.GetByIdAsync(detalle.NumIdTercero.GetValueOrDefault(), CloneOrDefault.Invoke(document.Context)) : await TerceroFuncs.GetByIdAsync(detalle.NumIdTercero.GetValueOrDefault(), CloneOrDefault.Invoke(document.Context));
                // This fires only if the header also had no NumIdContrato.
                detalle.EstadoValidar.HandleError(detalle.NumIdTercero == null, Errors.DOCUMENTO_TerceroRequeridoEnDetalle);
            }
            else
            {
                detalle.Merlin_Tercero_Detalle = null;
                detalle.NumIdTercero = null;
            }

        }

        public static async Task ValorUnitarioCompras(EngineDocument doc, IDetalleMovimiento detalle)
        {

            // A cost is suggested only when the concept is loaded and the
            // BitSugerirUltimoCostoCompras parameter is true.
            bool primerRenglonValorUnitario = detalle.Merlin_ConceptosFacturacion is not null && await Cache.GetParmAsync<bool>(ConstantesFlex.BitSugerirUltimoCostoCompras, doc.Context);

            // A typed value is never overwritten.
            if (primerRenglonValorUnitario && !detalle.NumValorFacturacionDigitado.HasValue)
            {

                Merlin_ConceptosFacturacion_Costos? ultimoCostoObj = await ItemFuncs.GetUltimoCostoByItemIdAsync(detalle.NumIdConcepto, doc.Context);
                // If the last recorded cost came from this same document, the previous last cost
                // is used instead, so the suggestion reflects the cost before this document. With
                // no cost record, the suggestion is 0.
                decimal ultimoCostoVlr = ultimoCostoObj != null
                    ? ultimoCostoObj.StrIdDocumentoUltimoCosto == doc.Header.StrIdDocumento
                        ? ultimoCostoObj?.NumCostoAnteriorUltimo ?? 0
                        : ultimoCostoObj?.NumCostoUltimo ?? 0
                    : 0m;

                // This adds the purchase taxes to the cost: the percentage rates are summed, then
                // the fixed amounts. For example, a cost of 100, rates of 19 and a fixed amount of
                // 0 give 100 × 1.19 + 0 = 119.
                if ((doc.Header.ForzarImpuestosIncluidosCompras ?? false))
                {
                    List<Merlin_Impuestos_x_Concepto> imps = await ItemFuncs.GetImpuestosPorConcepto(detalle.NumIdConcepto, doc.Context);
                    decimal tasa = imps.Where(x => x.Merlin_ConceptosFacturacion1.BitImpuestoCompras).Sum(s => s.Merlin_ConceptosFacturacion1.NumTasaImpuesto);
                    decimal valr = imps.Where(x => x.Merlin_ConceptosFacturacion1.BitImpuestoCompras).Sum(s => s.NumValorImpuesto);
                    detalle.NumValorFacturacionDigitado = (ultimoCostoVlr * (1 + tasa / 100m)) + valr;
                }
                else
                {
                    detalle.NumValorFacturacionDigitado = ultimoCostoVlr;
                }

                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumValorFacturacionDigitado));
            }
        }

        public static async Task ValorUnitario(EngineDocument document, IDetalleMovimiento detalle)
        {

            if (detalle.Merlin_ConceptosFacturacion != null)
            {
                //cuando es mediante lista de precio
                if (document.Config.Modulo.DocMgr_ListaPreciosRequerida && detalle.Merlin_ConceptosFacturacion.BitEsretencion != true && !detalle.NumValorFacturacionDigitado.HasValue)
                {
                    // A header with no price list looks up list 0.
                    detalle.Merlin_ListaPreciosdetalle = await GetPrecioActivoByItemListaAsync(detalle.NumIdConcepto, document.Header.IntIdListaPrecios.GetValueOrDefault(), document.Context);
                    detalle.EstadoValidar.HandleError(detalle.Merlin_ListaPreciosdetalle == null,
                        Errors.PRECIOS_ItemSinPrecio,
                        new object[] { detalle.Merlin_ConceptosFacturacion.StrDescripcionConcepto, document.Header.IntIdListaPrecios });

                    // The price id and the price are copied only when an active price was found;
                    // otherwise the PRECIOS_ItemSinPrecio error stands.
                    if (detalle.Merlin_ListaPreciosdetalle != null)
                    {
                        detalle.NumIdprecio = detalle.Merlin_ListaPreciosdetalle.NumIdPrecio;
                        detalle.NumValorFacturacionDigitado = detalle.Merlin_ListaPreciosdetalle.NumValorFacturacion;
                        document.AddToUpdateDetailList(nameof(detalle.NumIdprecio));
                        document.AddToRefreshAndUpdateDetailList(nameof(detalle.NumValorFacturacionDigitado));
                    }
                }

                // Only an explicit 0 is flagged. A null value compares unequal to 0, and items
                // allowing a zero price or flagged as retentions are exempt.
                detalle.EstadoValidar.HandleError(detalle.NumValorFacturacionDigitado == 0 && !detalle.Merlin_ConceptosFacturacion.BitPermitirPrecioCero && detalle.Merlin_ConceptosFacturacion.BitEsretencion != true,
                    Errors.DETALLEDOCUMENTO_ElPrecioNoPuedeSerCero);
            }

        }

        public static async Task AddItems(EngineDocument document, Dictionary<decimal, decimal> items)
        {
            // The key is the item id and the value is the quantity. Items are added and validated
            // one by one.
            foreach (KeyValuePair<decimal, decimal> item in items)
            {
                await AddItem(document, item.Key, item.Value);
            }
        }

        public static void SetConfirmadoModoProgramatico(EngineDocument doc, IDetalleMovimiento det)
        {

            // Only in manual processing is a line marked confirmed, and only when it has no
            // inconsistencies.
            if (doc.Config.ModoProcesamiento == ModoProcesamiento.ModoManual)
                det.RegistroConfirmado = !det.EstadoValidar.TieneInconsistencias;

        }

        /// <summary>
        /// Adiciona un item al documento con los parametros básicos necesarios (Descuento, Cuotas, Cantidad, Cantidad Digitada) y
        /// devuelve el nuevo detalle.
        /// </summary>
        /// <param name="document">Documento que contiene el detalle a adicionar.</param>
        /// <param name="idItem">Identificador del item a adicionar.</param>
        /// <param name="cantidad">Cantidad del item a adicionar.</param>
        /// <param name="numCuotas">Numero de cuotas</param>
        /// <param name="idTercero">Identificador del tercero a adicionar.</param>
        /// <param name="idConceptoEmpaque">Identificador del empaque</param>
        /// <param name="importado">Indica si el operador es importado o no</param>
        /// <returns>El detalle del documento que se añade.</returns>
        public static async Task<MovimientoBase> AddItem(EngineDocument document, decimal idItem, decimal cantidad, short numCuotas = 0, decimal? idTercero = null, decimal? idConceptoEmpaque = null, bool importado = false, decimal? numIdtransaccionParent = null)
        {
            LockInpc(document);
            // Property-changed handling is suppressed while the initializer sets the fields. The
            // typed quantity and the base quantity both start as the given quantity.
            MovimientoBase newDet = new()
            {
                DontHandleOnPropertyChanged = true,
                NumIdConcepto = idItem,
                NumCantidad = cantidad,
                NumIdTercero = idTercero,
                NumIdConceptoEmpaque = idConceptoEmpaque,
                NumPorcentajeDescuento = 0,
                NumCuotas = numCuotas,
                NumCantidadDigitada = cantidad,
                Importado = importado,
                NumIdtransaccionParent = numIdtransaccionParent,
            };
            UnLockInpc(document);
            // Handling is turned back on before the line joins Detail, so later edits are seen.
            newDet.DontHandleOnPropertyChanged = false;
            document.Detail.Add(newDet);
            // The fields to refresh are set before the line is validated with no field name.
            CamposARefrescar(document, newDet);
            await document.Config.Behavior.ValidateDet(document, newDet, null);
            return newDet;
        }

        /// <summary>
        /// Adiciona un item al documento y valida el detalle
        /// </summary>
        /// <param name="document">Documento que contiene el detalle a adicionar.</param>
        /// <param name="det">Detalle a añadir.</param>
        /// <param name="validateFieldName">Nombre del campo a validar</param>
        public static async Task AddItem(EngineDocument document, MovimientoBase det, string validateFieldName)
        {
            // Only the append runs locked. Validation with the caller's field name follows after
            // unlocking.
            LockInpc(document);
            document.Detail.Add(det);
            UnLockInpc(document);
            await document.Config.Behavior.ValidateDet(document, det, validateFieldName);
        }
    }

}
