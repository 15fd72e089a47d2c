/*
 * Validates purchase rows imported from Excel, first the header and then each detail line, and
 * records every problem on the row through HandleError instead of throwing. Each validation takes
 * the row and a DapperContext and clones that context for its own queries. Detail rows are
 * resolved in a chain: the class id filters the line search and the line id filters the group
 * search. Items are then looked up both by barcode and by a composite name. When a match is
 * unclear, the code raises errors that carry CrearNuevo and AsignarEncontrado callbacks, each with
 * an object array of arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Common;
using EvvaRex.Common.Extensions;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Extensions;
using System.Threading.Tasks;
using NReco.PivotData;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.BussinessObjects.CacheInfo;
using DocumentFormat.OpenXml.Drawing;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
	public static partial class EngineFuncs
	{

        #region Compras

        #region Encabezado

        /// <summary>
        /// Registers the header checks. The first constructor argument runs 0 to 3, and
        /// VldDocReferencia and VldListaPrecios share 3. GetMemberNames projects the header
        /// properties each check is tied to. VldFechas reads header.Tercero, which only
        /// VldProveedor fills, so if that first argument controls run order, VldProveedor must keep
        /// a lower value than VldFechas.
        /// </summary>
        private static List<ValidationItem<ImportComprasExcelHeader>> GetValidacionesEncabezado()
        {
            var header = new ImportComprasExcelHeader();
            List<ValidationItem<ImportComprasExcelHeader>> validaciones = new List<ValidationItem<ImportComprasExcelHeader>>();

            validaciones.Add(new ValidationItem<ImportComprasExcelHeader>(0, VldProveedor, header.GetMemberNames(x => new { x.IdProveedor })));
            validaciones.Add(new ValidationItem<ImportComprasExcelHeader>(1, VldFechas, header.GetMemberNames(x => new { x.FechaCompra, x.FechaVence })));
            validaciones.Add(new ValidationItem<ImportComprasExcelHeader>(2, VldInventario, header.GetMemberNames(x => new { x.IdBOdega, x.IdMovInventario })));
            validaciones.Add(new ValidationItem<ImportComprasExcelHeader>(3, VldDocReferencia, header.GetMemberNames(x => new { x.DocReferenciaCompras })));
            validaciones.Add(new ValidationItem<ImportComprasExcelHeader>(3, VldListaPrecios, header.GetMemberNames(x => new { x.ListaPrecios })));
            return validaciones;
        }

        /// <summary>
        /// A null IdProveedor counts as 0, which raises TerceroRequerido and skips the lookup,
        /// leaving Tercero null. If the lookup returns null, the second check does not fire,
        /// because it needs a loaded tercero whose BitProveedor is false.
        /// </summary>
        private static async Task VldProveedor(ImportComprasExcelHeader header, DapperContext context)
        {
            header.HandleError((header.IdProveedor ?? 0) == 0, Errors.DOCUMENTO_TerceroRequerido);
            using (var dpCx = Cx.Clone(context))
            {
                header.Tercero = (header.IdProveedor ?? 0) == 0 ? null : await Tercero.TerceroFuncs.GetByIdAsync(header.IdProveedor.Value, dpCx);
                header.HandleError(header.Tercero != null && header.Tercero.BitProveedor == false, Errors.TERCERO_SinClasificarComoProveedor);
            }
        }

        private static async Task VldFechas(ImportComprasExcelHeader header, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // Replaces any imported due date whenever the provider was loaded, using its
                // payment days. For example, 30 days gives a due date 30 days after the purchase
                // date. Null days count as 0, so the due date equals the purchase date.
                if (header.Tercero != null)
                    header.FechaVence = header.FechaCompra.AddDays(header.Tercero.IntPlazoPagodiasProv.GetValueOrDefault());

                // Loads the company date record for the purchase date. A closed date raises
                // GENERAL_FechaCerrada, with the date formatted dd/MM/yyyy as the message
                // argument.
                Merlin_parametrosempresa_Fechas fecha = await GetFechaByDateAsync(header.FechaCompra, dpCx);

                header.HandleError(
                    fecha.BitCerrado,
                    Errors.GENERAL_FechaCerrada, new object[] { fecha.DatFecha.ToString("dd/MM/yyyy") }, default(TipoInconsistencia), null, true);

                // When the due date came from the provider, this can only trigger for negative
                // payment days. Otherwise it checks the due date that was imported.
                header.HandleError(
                    header.FechaVence < header.FechaCompra,
                    Errors.DOCUMENTOS_FechaVencimientoDebeSerMayorFecahDoc);
            }
        }

        private static void VldInventario(ImportComprasExcelHeader header, DapperContext context)
        {

            // A null warehouse becomes -1 and fails. Warehouse id 0 passes, while a movement type
            // of 0 or null fails.
            header.HandleError(
                ((header.IdBOdega ?? -1) < 0),
                Errors.DOCUMENTO_BodegaRequerida);

            header.HandleError(
                ((header.IdMovInventario ?? 0) == 0),
                Errors.INVENTARIOS_TipoDeMovimientoNoEsValido);
        }

        private static async Task VldDocReferencia(ImportComprasExcelHeader header, DapperContext context)
        {
            
        }

        private static async Task VldListaPrecios(ImportComprasExcelHeader header, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // A null ListaPrecios looks up id 0. A missing list raises the required error. A
                // list that is found must have IntIdTipoLista equal to 1. The two checks exclude
                // each other, so at most one of them fires.
                var lista = await Items.ItemFuncs.GetListaPreciosByIdAsync(header.ListaPrecios.GetValueOrDefault(), dpCx);
                header.HandleError(
                    (lista == null),
                    Errors.DOCUMENTO_LaListaDePreciosRequerida);
                header.HandleError(
                    (lista != null && lista.IntIdTipoLista != 1),
                    Errors.GENERAL_ListaDePreciosDebeSerVentas);
            }
        }

        #endregion
        #region Detalle

        private static async Task VldClase(ImportComprasExcelDetail detail, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // Searches only while IdClase is still 0, so a class resolved earlier is kept. A
                // failed search is only a warning. The required-name check below runs whatever the
                // lookup outcome was.
                if (detail.IdClase == 0)
                {
                    var encontrado = await Items.ItemFuncs.BusqByExactNameAsync(detail, detail.Clase, Search.SearchFuncs.GetSearchClaseItemParms(dpCx, null, null, null, null), dpCx);
                    detail.HandleError(encontrado == null, Errors.COMPRAS_ClaseNoEncontrada, null, TipoInconsistencia.Warning);
                    if (encontrado != null)
                        detail.IdClase = (decimal)encontrado.Key;
                }
                detail.HandleError(detail.Clase.IsNullOrEmptyOrWhiteSpace(), Errors.COMPRAS_ClaseRequerida);
            }
        }

        private static async Task VldLinea(ImportComprasExcelDetail detail, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // The line can only be resolved after the class is. The extra WHERE clause limits
                // the exact-name search to lines of that class, so one line name can resolve to
                // different ids under different classes.
                if (detail.IdClase != 0 && detail.IdLinea == 0)
                {
                    var searchParm = Search.SearchFuncs.GetSearchLineaItemParms(dpCx, null, null, null, null);
                    searchParm.WhereAdicional = $" NumIdClaseProducto = {detail.IdClase} ";
                    var encontrado = await Items.ItemFuncs.BusqByExactNameAsync(detail, detail.Linea, searchParm, dpCx);
                    detail.HandleError(encontrado == null, Errors.COMPRAS_LineaNoEncontrada, null, TipoInconsistencia.Warning);
                    if (encontrado != null)
                        detail.IdLinea = (decimal)encontrado.Key;
                }
                detail.HandleError(detail.Linea.IsNullOrEmptyOrWhiteSpace(), Errors.COMPRAS_LineaRequerida);
            }
        }

        private static async Task VldGrupo(ImportComprasExcelDetail detail, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // Same pattern one level down: the group is searched only after the line resolved,
                // and only among groups whose NumIdLineaProducto equals the line id.
                if (detail.IdLinea != 0 && detail.IdGrupo == 0)
                {
                    var searchParms = Search.SearchFuncs.GetSearchGrupoItemParms(dpCx, null, null, null, null);
                    searchParms.WhereAdicional = $" NumIdLineaProducto = {detail.IdLinea} ";
                    var encontrado = await Items.ItemFuncs.BusqByExactNameAsync(detail, detail.Grupo, searchParms, dpCx);
                    detail.HandleError(encontrado == null, Errors.COMPRAS_GrupoNoEncontrado, null, TipoInconsistencia.Warning);
                    if (encontrado != null)
                        detail.IdGrupo = (decimal)encontrado.Key;
                }
                detail.HandleError(detail.Grupo.IsNullOrEmptyOrWhiteSpace(), Errors.COMPRAS_GrupoRequerido);
            }
        }

        private static async Task VldItem(ImportComprasExcelDetail detail, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // A non-zero Iditem skips both searches and all of the branch logic below.
                if (detail.Iditem != 0 )
                {
                    CrearNuevo(detail);
                }
                else
                {
                    // Company parameter. When true, the Multiple branch is skipped if the barcode
                    // match and the name match have different barcodes.
                    var ignorarBusquerdaPorNombre = await Cache.GetParmAsync<bool>("ComprasImportExcelIgnorarNombreSiCoincideCodBarras", dpCx);

                    // Both searches always run before any branch is chosen. The branches below
                    // only compare the two results and the errors already on the detail.
                    var encontradoXCodBar = await BuscarPorCodigoBarrasAsync();

                    var encontradoXNombre = await BuscarPorNombreAsync();

                    // Only the first branch that returns true acts. The fallback runs VldMultiple
                    // and then VldAutoCrear when no branch matched.
                    if (SoloEncontradoXCodigoBarras()) { }
                    else if (Encontrados()) { }
                    else if (Multiple()) { }
                    else
                    {
                        VldMultiple();
                        VldAutoCrear();
                    }

                    bool SoloEncontradoXCodigoBarras()
                    {
                        // Chosen from errors already recorded on the detail, not from the search
                        // results. It applies when CodigoBarrasNoEncontrado is present and neither
                        // of the two other item errors is. AsignarEncontrado then assigns the
                        // barcode match, but only if that match is non-null.
                        if (detail.HasError(Errors.COMPRAS_CodigoBarrasNoEncontrado) &&
                           detail.HasError(Errors.COMPRAS_NombreItemMultipleEncontrados) == false &&
                           detail.HasError(Errors.COMPRAS_EncontradoCodBarrasPeroNoNombreItemIndicado) == false)
                        {
                            AsignarEncontrado(detail, encontradoXCodBar, context, Errors.COMPRAS_CodigoBarrasNoEncontrado);
                            return true;
                        }
                        return false;
                    }

                    bool Encontrados()
                    {
                        // Both searches found an item with the same barcode. Each
                        // AsignarEncontrado call clears only its own error and only if that error
                        // is present. If none of the three errors is present, nothing is assigned.
                        if (encontradoXCodBar != null &&
                           encontradoXNombre != null &&
                           encontradoXCodBar.StrCodBarras == encontradoXNombre.StrCodBarras)
                        {
                            // The third call uses the name match, so when it runs its
                            // NumIdConcepto is the one that ends up in Iditem.
                            AsignarEncontrado(detail, encontradoXCodBar, context, Errors.COMPRAS_EncontradoCodBarrasPeroNoNombreItemIndicado);
                            AsignarEncontrado(detail, encontradoXCodBar, context, Errors.COMPRAS_CodigoBarrasNoEncontrado);
                            AsignarEncontrado(detail, encontradoXNombre, context, Errors.COMPRAS_NombreItemMultipleEncontrados);
                            return true;
                        }
                        return false;
                    }

                    bool Multiple()
                    {
                        // Both found with different barcodes and the ignore parameter is false.
                        // The barcode match is assigned at once, and a warning task is raised with
                        // the name match and CodigoBarrasNoEncontrado in the four-entry shape the
                        // callbacks test for.
                        if (encontradoXCodBar != null &&
                           encontradoXNombre != null &&
                           encontradoXCodBar.StrCodBarras != encontradoXNombre.StrCodBarras &&
                           !ignorarBusquerdaPorNombre)
                        {
                            AsignarEncontrado(detail, encontradoXCodBar, context, Errors.COMPRAS_EncontradoCodBarrasPeroNoNombreItemIndicado);
                            var parms = new object[]
                            {
                                detail,
                                encontradoXNombre,
                                context,
                                Errors.COMPRAS_CodigoBarrasNoEncontrado
                            };
                            detail.HandleError(Errors.COMPRAS_NombreItemMultipleEncontrados, metodoCrearNueo: CrearNuevo, FormatValue(detail.NombreItem), Document.MerlinTaskInfo(DocValidation_MoreThan1ItemByName, "Crear nuevo", TipoValidacionEnum.Warning, parms));
                            return true;
                        }
                        return false;
                    }

                    void VldMultiple()
                    {
                        // Inside the fallback, both results are non-null only when barcodes differ
                        // and ignorarBusquerdaPorNombre is true. This offers the barcode match
                        // with the EncontradoCodBarras error.
                        if (encontradoXCodBar != null &&
                            encontradoXNombre != null)
                        {
                            var parms = new object[]
                            {
                                detail,
                                encontradoXCodBar,
                                context,
                                Errors.COMPRAS_EncontradoCodBarrasPeroNoNombreItemIndicado
                            };
                            detail.HandleError(
                                Errors.COMPRAS_NombreItemMultipleEncontrados,
                                metodoCrearNueo: CrearNuevo,
                                FormatValue(detail.NombreItem),
                                Document.MerlinTaskInfo(DocValidation_MoreThan1ItemByName, "Crear nuevo", TipoValidacionEnum.Warning, parms));
                        }
                    }

                    void VldAutoCrear()
                    {
                        // Gathers whichever matches exist, from zero to two candidates, for the
                        // create-item task.
                        var encontrados = new List<Merlin_ConceptosFacturacion>();
                        if (encontradoXCodBar != null)
                            encontrados.Add(encontradoXCodBar);
                        if (encontradoXNombre != null)
                            encontrados.Add(encontradoXNombre);

                        // This array has three entries: the detail, the candidate list and the
                        // context.
                        var parms = new object[]
                        {
                            detail,
                            encontrados,
                            context
                        };
                        // Raises ItemInvalido only while Iditem is still 0. The message arguments
                        // are the row sequence, barcode, name, class, line and group.
                        detail.HandleError(
                            detail.Iditem == 0,
                            Errors.DOCUMENTOS_ItemInvalido,
                            metodoCrearNueo: CrearNuevo,
                            metodoAsignarEncontrado: AsignarEncontrado,
                            FormatValue(detail.Sec),
                            FormatValue(detail.CodigoBarras),
                            FormatValue(detail.NombreItem),
                            FormatValue(detail.Clase),
                            FormatValue(detail.Linea),
                            FormatValue(detail.Grupo),
                            Document.MerlinTaskInfo(
                                DocValidation_CreateItem,
                                "Crear nuevo ítem",
                                TipoValidacionEnum.Warning, parms));
                    }
                }

                // Both searches capture dpCx and are awaited inside its using block. The last
                // argument is a text key, for example XCODBARRAS-7701 for barcode 7701.
                async Task<Merlin_ConceptosFacturacion> BuscarPorCodigoBarrasAsync()
                {
                    var itemRequest = (ItemRequest)(await Create.GetBuscarItemRequestAsync(dpCx));
                    var search = new DocumentItemSearch(itemRequest);
                    var itemEncontradoXCodBarras = await search.GetByCompositeAsync(detail.ListaPrecios, Merlin_ConceptosFacturacion.GetXcodBarras(detail.CodigoBarras), -1, $"XCODBARRAS-{detail.CodigoBarras}");
                    return itemEncontradoXCodBarras;
                }

                async Task<Merlin_ConceptosFacturacion> BuscarPorNombreAsync()
                {
                    var itemRequest = (ItemRequest)(await Create.GetBuscarItemRequestAsync(dpCx));
                    var search = new DocumentItemSearch(itemRequest);
                    // The composite key joins name, line, group and class. The same name under a
                    // different classification therefore yields a different lookup.
                    var itemEncontradoXNombre = await search.GetByCompositeAsync(detail.ListaPrecios, Merlin_ConceptosFacturacion.GetXnombre(detail.NombreItem, detail.Linea, detail.Grupo, detail.Clase), -1, $"XNMC-{detail.NombreItem}-{detail.Linea}-{detail.Grupo}-{detail.Clase}");
                    return itemEncontradoXNombre;
                }
            }
        }

        /// <summary>
        /// Acts only for exactly four entries of the types detail, item, context and Error, and
        /// only when the detail carries that error and the item is non-null. Any other shape,
        /// including a single detail, does nothing. It clears Iditem to zero and removes the error.
        /// </summary>
        private static void CrearNuevo(params object[] parms)
        {
            if (parms.Count() == 4 && parms[0] is ImportComprasExcelDetail _detail &&
                                      parms[1] is Merlin_ConceptosFacturacion itemEncontradoXCodBarras &&
                                      parms[2] is DapperContext _dpCx &&
                                      parms[3] is Error err && _detail.HasError(err) &&
                                      itemEncontradoXCodBarras != null)
            {
                using (var dpCx = Cx.Clone(_dpCx))
                {
                    _detail.Iditem = decimal.Zero;
                    _detail.RemoveError(err);
                }
            }
        }

        /// <summary>
        /// Uses the same four-entry guard as CrearNuevo. For example, a candidate with barcode 7701
        /// and NumIdConcepto 25 sets the detail barcode to 7701 and Iditem to 25, then removes the
        /// given error.
        /// </summary>
        private static void AsignarEncontrado(params object[] parms)
        {
            if (parms.Count() == 4 &&
                parms[0] is ImportComprasExcelDetail _detail &&
                parms[1] is Merlin_ConceptosFacturacion itemEncontradoXCodBarras &&
                parms[2] is DapperContext _dpCx &&
                 parms[3] is Error err && _detail.HasError(err) && itemEncontradoXCodBarras != null)
            {
                using (var dpCx = Cx.Clone(_dpCx))
                {
                    _detail.CodigoBarras = itemEncontradoXCodBarras.StrCodBarras;
                    _detail.Iditem = itemEncontradoXCodBarras.NumIdConcepto;
                    _detail.RemoveError(err);
                }
            }
        }

        public static async Task EvaluarNombreItem(ImportComprasExcelDetail detail, DapperContext context)
        {
            // Builds NombreItemFinal. With the composite flag on, an empty name is replaced by
            // class, line and group. For example, Ropa, Camisa, Polo and barcode 123 with barcode
            // inclusion gives Ropa Camisa Polo (123). A non-empty name Blusa gives Blusa (123).
            // Only the outer spaces are trimmed, so a null Linea leaves a double space in the
            // middle. A null barcode with inclusion on appends (). With the flag off, the name is
            // copied unchanged, even if it is empty.
            var incluirCodigoBarras = await Cache.GetParmAsync<bool>("ComprasImportExcelIncluirCodBarrasEnNombreCompuesto", context);

            var usarNombreCompuesto = await Cache.GetParmAsync<bool>("ComprasImportExcelUsarNombreCompuesto", context);
            if (usarNombreCompuesto)
            {
                detail.NombreItemFinal = detail.NombreItem.IsNullOrEmptyOrWhiteSpace() ?
                    $"{detail.Clase?.Trim()} {detail.Linea?.Trim()} {detail.Grupo?.Trim()} {(incluirCodigoBarras ? $"({detail.CodigoBarras?.Trim()})" : string.Empty)}".Trim() :
                    $"{detail.NombreItem.Trim()} {(incluirCodigoBarras ? $"({detail.CodigoBarras?.Trim()})" : string.Empty)}".Trim();
            }
            else
                detail.NombreItemFinal = detail.NombreItem;
        }

        private static async Task VldImportEtiquetas(ImportComprasExcelDetail detail, DapperContext context)
        {
            var item = new Merlin_ConceptosFacturacion();
            using (var dpCx = Cx.Clone(context))
            {
                // Reads the five tag group ids from preferences, each defaulting to 0. Each call
                // below checks one of Tag to Tag5 against its group and receives a setter that
                // writes the tag name onto the scratch item.
                var idGrupoTag1 = await Funcs.GetPreferenceValue(PreferenciasUsuarioEnum.ItemGrupo, 0, dpCx);
                var idGrupoTag2 = await Funcs.GetPreferenceValue(PreferenciasUsuarioEnum.ItemGrupo2, 0, dpCx);
                var idGrupoTag3 = await Funcs.GetPreferenceValue(PreferenciasUsuarioEnum.ItemGrupo3, 0, dpCx);
                var idGrupoTag4 = await Funcs.GetPreferenceValue(PreferenciasUsuarioEnum.ItemGrupo4, 0, dpCx);
                var idGrupoTag5 = await Funcs.GetPreferenceValue(PreferenciasUsuarioEnum.ItemGrupo5, 0, dpCx);

                await VldEtiqueta(item, detail, PreferenciasUsuarioEnum.ItemGrupo, idGrupoTag1, detail.Tag, () => item.StrNomGrupo1 = detail.Tag);
                await VldEtiqueta(item, detail, PreferenciasUsuarioEnum.ItemGrupo2, idGrupoTag2, detail.Tag2, () => item.StrNomGrupo2 = detail.Tag2);
                await VldEtiqueta(item, detail, PreferenciasUsuarioEnum.ItemGrupo3, idGrupoTag3, detail.Tag3, () => item.StrNomGrupo3 = detail.Tag3);
                await VldEtiqueta(item, detail, PreferenciasUsuarioEnum.ItemGrupo4, idGrupoTag4, detail.Tag4, () => item.StrNomGrupo4 = detail.Tag4);
                await VldEtiqueta(item, detail, PreferenciasUsuarioEnum.ItemGrupo5, idGrupoTag5, detail.Tag5, () => item.StrNomGrupo5 = detail.Tag5);
            }
        }

        private static async Task VldUnidadMed(ImportComprasExcelDetail detail, DapperContext context)
        {
            // Resolves the unit only while IntIdUm is 0. AddmeasureUnit fills the unit id on a
            // scratch item from the unit name. A null result becomes 0, which then fails the
            // required check.
            if (detail.IntIdUm == 0)
            {
                var item = new Merlin_ConceptosFacturacion();
                await Items.ItemFuncs.AddmeasureUnit(item, detail.UnidadMedida, context);
                detail.IntIdUm = item.IntIdUM.GetValueOrDefault();
            }
            detail.HandleError(detail.IntIdUm == 0, Errors.ITEMS_UnidadDeMedidaRequerida);
        }

        private static async Task VldImportPrecioVenta(ImportComprasExcelDetail detail, DapperContext context)
        {
            // When the parameter is false, a zero sale price fails, and so does a sale price not
            // above cost. For example, cost 10 and sale 10 fails, and cost 0 and sale 0 raises
            // both errors. When the parameter is true, a sale price below cost is accepted. A
            // negative sale price fails either way.
            var permitir = await Cache.GetParmAsync<bool>("PermitirPrecioCeroAlImportarCompraExcel", context);

            detail.HandleError(detail.PrecioVenta == decimal.Zero && !permitir, Errors.DOCUMENTO_ItemSinPrecio);
            detail.HandleError(!permitir && detail.PrecioVenta <= detail.PrecioCompra, Errors.PRECIOS_PrecioDeVentaMenorQueCosto);
            detail.HandleError(detail.PrecioVenta < decimal.Zero, Errors.GENERAL_PrecioMenorQueCero);
        }
        private static void VldImportPrecioCompra(ImportComprasExcelDetail detail, DapperContext context)
        {
            // Zero cost is accepted; only a negative cost is flagged.
            detail.HandleError(detail.PrecioCompra < decimal.Zero, Errors.GENERAL_CostoMenorQueCero);
        }

        private static void VldImportCantidad(ImportComprasExcelDetail detail, DapperContext context)
        {
            // A negative quantity is an error. Exactly zero only adds a Notice-level
            // inconsistency, and a positive quantity raises nothing.
            detail.HandleError(detail.Cantidad < decimal.Zero, Errors.GENERAL_CantidadDebeSerMayorQueCero);

            detail.HandleError(detail.Cantidad == decimal.Zero, Errors.COMPRAS_ImportarCantidadCeroSoloSeCreaItem, null,
                TipoInconsistencia.Notice);
        }


        #endregion
        #endregion
    }
}
