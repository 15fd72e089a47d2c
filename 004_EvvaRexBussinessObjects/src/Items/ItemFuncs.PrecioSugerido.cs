/*
 * Supports item import and pricing. It finds or creates product lines and groups by checking the
 * in-memory collection first, then the database, then building and validating a new object. It
 * computes suggested prices from last cost, profit rate and sales taxes, and stores prices by
 * insert or update. It also validates JSON price-import reports. Those validations run in a fixed
 * order, and later steps test the errors recorded by earlier ones, so reordering the calls changes
 * which checks run.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        public static async Task<Merlin_ConceptosFacturacion_Lineas> GetOrCreateLineaProducto(EvvaRex.Modelos.Shared.Items.InfoBaseImportarItem info,
            DapperContext context, Merlin_ConceptosFacturacion_Clases clase)
        {
            // The in-memory match ignores surrounding spaces and letter case. The database query
            // in the fallback compares the raw description exactly and is limited to this class's
            // id.
            return clase.Merlin_ConceptosFacturacion_Lineas
                .FirstOrDefault(x => x.StrDescripcion.Trim().ToLower() == info.Linea.Trim().ToLower())
                ?? await BuscarOCrearLineaAsync();

            async Task<Merlin_ConceptosFacturacion_Lineas> BuscarOCrearLineaAsync()
            {
                // The context from CloneOrDefault is disposed when the block ends, so the lookup
                // and validation both use it only inside this block.
                using (var dpCx = EvvaRex.Tools.Dapper.Cx.CloneOrDefault(context))
                {
                    var tmpLinea = await dpCx.Select<Merlin_ConceptosFacturacion_Lineas>()
                        .Where<Merlin_ConceptosFacturacion_Lineas>(x => x.StrDescripcion == info.Linea && x.NumIdClaseProducto == clase.NumIdClaseProducto)
                        .FirstOrDefaultAsync<Merlin_ConceptosFacturacion_Lineas>() ?? NuevaLinea(clase, context, info.Linea);
                    // An id of 0 means the line came from NuevaLinea rather than the database.
                    // Only such new lines go through the standard feature validation.
                    if (tmpLinea.NumIdLineaProducto == 0) await Options.FeatureValidationBase<Merlin_ConceptosFacturacion_Lineas>.ValidateAsync(tmpLinea, GetLineaStandardFeatureSet(context), null, context);
                    // Adding the line to the class collection lets later calls with the same
                    // description find it in memory without another query.
                    clase.Merlin_ConceptosFacturacion_Lineas.Add(tmpLinea);
                    return tmpLinea;
                }
            }
        }
        public static async Task<Merlin_ConceptosFacturacion_Grupos> GetOrCreateGrupoProducto(EvvaRex.Modelos.Shared.Items.InfoBaseImportarItem info,
            DapperContext context, Merlin_ConceptosFacturacion_Lineas linea)
        {
            // Unlike the line lookup, the group match trims spaces but stays case-sensitive.
            return linea.Merlin_ConceptosFacturacion_Grupos
                .FirstOrDefault(x => x.StrDescripcion.Trim() == info.Grupo.Trim())
                ?? await BuscarOCrearGrupoAsync();

            async Task<Merlin_ConceptosFacturacion_Grupos> BuscarOCrearGrupoAsync()
            {
                using (var dpCx = EvvaRex.Tools.Dapper.Cx.CloneOrDefault(context))
                {
                    var tmpGrupo = await dpCx.Select<Merlin_ConceptosFacturacion_Grupos>()
                        .Where<Merlin_ConceptosFacturacion_Grupos>(x => x.StrDescripcion == info.Grupo && x.NumIdLineaProducto == linea.NumIdLineaProducto)
                        .FirstOrDefaultAsync<Merlin_ConceptosFacturacion_Grupos>() ?? NuevoGrupo(linea, context, info.Grupo);
                    // As with lines, only a group built by NuevoGrupo, which has id 0, is
                    // validated before it is added to the line's collection.
                    if (tmpGrupo.NumIdGrupoProducto == 0) await Options.FeatureValidationBase<Merlin_ConceptosFacturacion_Grupos>.ValidateAsync(tmpGrupo, GetGrupoStandardFeatureSet(context), null, context);
                    linea.Merlin_ConceptosFacturacion_Grupos.Add(tmpGrupo);
                    return tmpGrupo;
                }
            }
        }

        /// <summary>
        /// For each price, the profit-based price is computed before taxes are applied, because the
        /// tax rate multiplies the pre-tax value. After all prices are done, a pending price-change
        /// check runs.
        /// </summary>
        public static async Task CalcularPrecioSugeridoAsync(Merlin_ConceptosFacturacion_Costos item, DapperContext context)
        {
            foreach (var precio in item.Precios)
            {
                await CalcularPrecioPorUtilidadAsync(precio);
                IncluirImpuestos(precio);
            }
            await BuscarCambioPrecioPendiente(item, context);

            void IncluirImpuestos(Merlin_ListaPreciosdetalle precio)
            {
                if (precio.BitImpuestosIncluidos)
                {
                    // Only sales-type taxes count. Their percentage rates and their fixed amounts
                    // are summed separately.
                    decimal tasaImpuesto = item.Impuestos
                        .Where(i => i.Merlin_ConceptosFacturacion1.BitImpuestoVentas)
                        .Sum(s => s.Merlin_ConceptosFacturacion1.NumTasaImpuesto);

                    decimal montoImpuesto = item.Impuestos
                        .Where(i => i.Merlin_ConceptosFacturacion1.BitImpuestoVentas)
                        .Sum(s => s.NumValorImpuesto);

                    // The rate is applied first and the fixed amount after it. For example, 100 at
                    // 19% with a fixed 5 gives 119 + 5 = 124.
                    precio.PrecioSugerido *= 1 + tasaImpuesto / 100;
                    precio.PrecioSugerido += montoImpuesto;
                }
            }

            async Task CalcularPrecioPorUtilidadAsync(Merlin_ListaPreciosdetalle precio)
            {
                var tasa = await SetTasaUtilidadAsync(precio, context);
                // The profit rate is a margin on the sale price: cost 80 at 20% gives 80 / 0.8 =
                // 100. A missing cost counts as 0. A rate of 99 or more yields 0, and the error is
                // flagged only above 99.
                precio.PrecioSugerido = tasa < 99 ?
                    (item.NumCostoUltimo ?? 0) / (1 - tasa / 100) :
                    0;
                precio.EstadoValidar.HandleError(tasa > 99, Errors.PRECIOS_CostoMayorQue99);
            }
        }

        /// <summary>
        /// A price with id 0 is inserted. Otherwise the cached "PreciosComoPrecioNuevo" parameter
        /// chooses between inserting a new row and updating the existing one. In every path the
        /// billed value becomes PrecioSugerido.
        /// </summary>
        public static async Task ActualizaPrecioAsync(Merlin_ListaPreciosdetalle precio, DapperContext context)
        {
            using var dpCx = Cx.CloneOrDefault(context);

            if (precio.NumIdPrecio == 0)
            {
                await InsertarPrecioAsync();
                return;
            }

            if (await CacheInfo.Cache.GetParmAsync<bool>("PreciosComoPrecioNuevo", dpCx))
            {
                await ActualizarPrecioComoPrecioNuevo();
                return;
            }

            await ActualizarPrecioExistente();
            return;

            async Task InsertarPrecioAsync()
            {
                // Activation and creation times come from the local clock here, whereas updates
                // use the server time.
                precio.DatFechaActivacion = DateTime.Now;
                precio.StrUsuariocrea = context.UserName;
                precio.DatFechacrea = DateTime.Now;
                precio.NumValorFacturacion = precio.PrecioSugerido;
                precio.StrusuarioModifica = null;
                precio.DatFechaModifica = null;
                await context.InsertAsync(precio);
            }

            async Task ActualizarPrecioExistente()
            {
                precio.StrusuarioModifica = context.UserName;
                precio.DatFechaModifica = await SrvFuncs.NowOnServerAsync(context);
                precio.NumValorFacturacion = precio.PrecioSugerido;
                // Only these four columns are written, so other changed fields on the price object
                // are not saved by this update.
                await context.UpdateAsync(precio, NameReaderExtensions.GetMemberNames(precio,
                    g => new { g.NumValorFacturacion, g.NumPorcentajeUtilidad, g.StrusuarioModifica, g.DatFechaModifica }));
            }

            async Task ActualizarPrecioComoPrecioNuevo()
            {
                // Resetting the id makes InsertAsync create a fresh row. The previously stored row
                // is not modified by this path.
                precio.NumIdPrecio = 0;// nuevo precio
                precio.DatFechaActivacion = await SrvFuncs.NowOnServerAsync(context);
                precio.StrUsuariocrea = dpCx.UserName;
                precio.DatFechacrea = DateTime.Now;
                precio.NumValorFacturacion = precio.PrecioSugerido;
                await context.InsertAsync(precio);
            }
        }
        public static async Task<int> GetCountLotesPorImprimir(DapperContext context)
        {
            // The count query returns a single scalar, read through FirstOrDefaultAsync<int>. It
            // counts cost records whose price label is flagged for printing.
            using (var dpCx = Cx.Clone(context))
                return await (dpCx.SelectCount<Merlin_ConceptosFacturacion_Costos>()
                    .Where<Merlin_ConceptosFacturacion_Costos>(x => x.EtiquetaPreciosPorImprimir == true)
                    .FirstOrDefaultAsync<int>());
        }
        public static async Task AsignarDatosCalculados(Merlin_ConceptosFacturacion_Costos costo, DapperContext context)
        {
            // Prices are loaded and calculated only when Precios is null, so repeated calls on the
            // same object do not recompute suggested prices.
            if (costo.Precios is null)
            {
                costo.Precios = new(await GetPreciosActualesByItemAsync(costo.NumIdConcepto, context, false));

                await CalcularPrecioSugeridoAsync(costo, context);
            }
        }

        public static async Task ImportarPreciosJsonAsync(InformeImportarPrecios informe, DapperContext dpCx)
        {
            // The three checks only append observations and alerts. EsExistente then decides
            // whether a new price is generated or changes are applied to the existing one.
            await ValidarPrecioExisteJsonAsync(informe, dpCx);
            await ValidarPrecioDiferenteJsonAsync(informe);
            await ValidarPrecioAutomaticoConErroresJsonAsync(informe);
            if (!informe.EsExistente) await GenerarPrecioNuevoJsonAsync(informe, dpCx);
            else await AplicarCambiosPreciosJsonAsync(informe, dpCx);

            // comprobar si el item tiene un cambio de precio automático pendiente
            async Task ValidarPrecioAutomaticoConErroresJsonAsync(InformeImportarPrecios informe)
            {
                // Any cost record of this item with PrecioActualizado false counts as a pending
                // automatic change. It is read without locking.
                var result = await dpCx.Select<Merlin_ConceptosFacturacion_Costos>()
                    .WithNoLock()
                    .Where<Merlin_ConceptosFacturacion_Costos>(x => x.NumIdConcepto == informe.NumIdConcepto
                        && x.PrecioActualizado == false)
                    .FirstOrDefaultAsync<Merlin_ConceptosFacturacion_Costos>();

                if (result != null)
                {
                    string mensaje = $"Item tiene cambio de precio automático pendiente (Costo: {result.NumCostoUltimo:C})";
                    // Observations accumulate, separated by "; ", so messages from earlier checks
                    // are kept.
                    informe.Observaciones = informe.Observaciones.IsNullOrEmptyOrWhiteSpace()
                        ? mensaje
                        : informe.Observaciones + "; " + mensaje;

                    informe.HandleError(true, Errors.PRECIOS_ItemSinPrecio, null, TipoInconsistencia.Alerta);
                }
            }

            async Task ValidarPrecioDiferenteJsonAsync(InformeImportarPrecios informe)
            {
                var precioActualizado = await GetPrecioActualItemPorLista(informe.NumIdConcepto, informe.Idlista, dpCx);
                // A stored price that differs from the report's value replaces PrecioActual in the
                // report, and an alert is recorded so the discrepancy is visible.
                if (precioActualizado != null && precioActualizado.NumValorFacturacion != informe.PrecioActual)
                {
                    string observacion = $"Precio actual cambió de {informe.PrecioActual:C} a {precioActualizado.NumValorFacturacion:C}";
                    informe.Observaciones = informe.Observaciones.IsNullOrEmptyOrWhiteSpace()
                        ? observacion
                        : informe.Observaciones + "; " + observacion;

                    informe.PrecioActual = precioActualizado.NumValorFacturacion;

                    informe.HandleError(true, Errors.PRECIOS_SinCambios, null, TipoInconsistencia.Alerta);
                }
            }
        }

        public static async Task ImportarPreciosItemJsonAsync(InformeImportarPrecios informe, DapperContext dpCx)
        {
            await ValidarItemExisteAsync(informe);

            await ValidarListaExisteAsync(informe);

            await CompletarInformacionPrecioAsync(informe);

            // Price validity is checked only when the item exists, the list is valid and the price
            // actually changes.
            if (!informe.HasError(Errors.ITEMS_NoExiste)
                && !informe.HasError(Errors.DOCUMENTO_LaListaDePreciosRequerida)
                && !informe.HasError(Errors.PRECIOS_SinCambios)) await ValidarPrecioIsInvalidoeAsync(informe, dpCx);

            async Task ValidarListaExisteAsync(InformeImportarPrecios informe)
            {
                // A list id of 0 or less skips the list check entirely. An unknown item also skips
                // it.
                if (!informe.HasError(Errors.ITEMS_NoExiste) && informe.Idlista > 0)
                {
                    var lista = await GetListaPreciosByIdAsync(informe.Idlista, dpCx);
                    informe.HandleError(lista == null, Errors.DOCUMENTO_LaListaDePreciosRequerida, [informe.Idlista]);
                }
            }

            async Task CompletarInformacionPrecioAsync(InformeImportarPrecios informe)
            {
                if (!informe.HasError(Errors.ITEMS_NoExiste)
                    && !informe.HasError(Errors.DOCUMENTO_LaListaDePreciosRequerida))
                {
                    informe.InfoPrecio = await GetIdPrecioByItemAsync(informe.Item.NumIdConcepto, informe.Idlista, dpCx);
                    // With no stored price, PrecioActual becomes 0 and an error is recorded. If
                    // the new price is also 0, the no-change error is recorded as well.
                    informe.PrecioActual = informe.InfoPrecio == null ? 0 : informe.InfoPrecio.NumValorFacturacion;

                    informe.HandleError(informe.InfoPrecio == null, Errors.PRECIOS_ItemSinPrecio);

                    //validar si el precio a actualizar es igual al precio actual
                    informe.HandleError(informe.PrecioActual == informe.NuevoPrecio, Errors.PRECIOS_SinCambios);
                }
            }

            async Task ValidarItemExisteAsync(InformeImportarPrecios informe)
            {
                // A nonzero id takes precedence. The barcode lookup is used only when no id is
                // given.
                if (informe.NumIdConcepto != 0)
                    informe.Item = await GetItemAsync(informe.NumIdConcepto, dpCx);
                else informe.Item = await SearchItemByEanCodeAsync(informe.StrCodBarras, dpCx);

                informe.DescripcionItem = informe.Item?.StrDescripcionConcepto;
                // When nothing is found, NumIdConcepto is reset to 0, so the error text shows "0-"
                // followed by the barcode.
                informe.NumIdConcepto = informe.Item?.NumIdConcepto ?? 0;

                informe.HandleError(informe.Item == null, Errors.ITEMS_NoExiste, [$"{informe.NumIdConcepto}-{informe.StrCodBarras}"]);
            }
        }

        public static async Task<bool> BuscarCambioPrecioPendiente(Merlin_ConceptosFacturacion_Costos costo, DapperContext context)
        {
            // Invoking this Action starts the review without awaiting it, so
            // BuscarCambioPrecioPendiente can return before the review finishes.
            Action revisarPendientes = async () => await ApiFuncs.RevisarCambioPreciosPendientes(costo);

            // The returned text is only tested for null. The result is true whenever the cost has
            // at least one price.
            var detalle = await ObtenerDetallePrecioIgnoradoAsync();
            if (detalle == null) return false;

            revisarPendientes();
            return true;

            async Task<string> ObtenerDetallePrecioIgnoradoAsync()
            {
                var precio = costo.Precios.FirstOrDefault();
                if (precio != null)
                {
                    // The item is fetched only when the navigation property is empty, so its
                    // description is available for the log text.
                    precio.Merlin_ConceptosFacturacion ??= await GetItemAsync(precio.NumIdConcepto, context);

                    string logDetail = $"{context.UserName} ignoró el precio sugerido ({costo.Precios.First().PrecioSugerido}) para {costo.Precios.First().Merlin_ConceptosFacturacion.StrDescripcionConcepto}";

                    return logDetail;
                }
                return null;
            }
        }
    }
}
