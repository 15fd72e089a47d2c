/*
 * Matches one imported purchase spreadsheet row to a catalog product by barcode and by exact name.
 * Conflicts are recorded as errors on the row, each with confirmation actions. Otherwise the
 * matched item is reused, or a new one is created, and its barcode is stored. A second routine
 * resolves up to five tag names on the row to tag ids within their tag groups, and warns about
 * missing or not-yet-existing tags. Both routines mutate the row in place, setting its item and
 * tag ids and adding errors to it.
 */
#pragma warning disable

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    using Dapper;
    using Microsoft.Data.SqlClient;
    using EvvaRex.BussinessObjects.Facturacion;
    using EvvaRex.BussinessObjects.Items;
    using EvvaRex.BussinessObjects.Search;
    using EvvaRex.BussinessObjects.Settings;
    using EvvaRex.Common;
    using EvvaRex.Modelos.Shared;
    using EvvaRex.Modelos.Shared.Base;
    using EvvaRex.Modelos.Shared.Engine;
    using EvvaRex.Modelos.Shared.Enums;
    using EvvaRex.Modelos.Shared.Extensions;
    using EvvaRex.Modelos.Shared.Search;
    using EvvaRex.Modelos.Shared.Transaccional;
    using EvvaRex.Tools.Dapper;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO.Compression;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
#nullable enable
#pragma warning disable
    public static partial class EngineFuncs
    {

        #region Import Excel
        /// <summary>
        /// Works in a fixed order: pre-checks, barcode lookup, name lookup, conflict resolution,
        /// then create or update. grupos is read only when a new item must be created, to find the
        /// row's group by IdGrupo. actualizarNombreItem makes an existing match take the row's
        /// name.
        /// </summary>
        private static async Task ImportExcelProcess(this DapperContext dpCx, ImportComprasExcelHeader header, ImportComprasExcelDetail detail, IEnumerable<Merlin_ConceptosFacturacion_Grupos> grupos, bool actualizarNombreItem)
        {
            MerlinTask task = dpCx.StartTask(Task_ItemID.Validaciones_Genericas);

            //Debemos validar que el codigo de barras algun tipo halla sido informado
            detail.AgregarCodigoBarrasAItemEncontrado = false;
            // The three match errors and the add-barcode flag are cleared first, so re-running the
            // process on the same row recomputes them instead of keeping results from an earlier
            // pass.
            detail.RemoveError(Errors.COMPRAS_ImportarExcelVariosItemDiferentesCoinciden);
            detail.RemoveError(Errors.COMPRAS_ItemEncontradoPorCodigoBarras);
            detail.RemoveError(Errors.COMPRAS_ItemEncontradoPorNombre);

            // Both the final name and the barcode are required. If either is blank, the row gets
            // this error and the next line returns before any lookup or database write.
            detail.HandleError(detail.NombreItemFinal.IsNullOrEmptyOrWhiteSpace() || detail.CodigoBarras.IsNullOrEmptyOrWhiteSpace(), Errors.ITEMS_DebesAgregarUnCodigoDeBarras);

            if (detail.HasError(Errors.ITEMS_DebesAgregarUnCodigoDeBarras)) return;


            // Null when no item carries this EAN code.
            Merlin_ConceptosFacturacion? encontradoXCodBar = detail.CodigoBarras.IsNullOrEmptyOrWhiteSpace() ? null : await ItemFuncs.SearchItemByEanCodeAsync(detail.CodigoBarras, dpCx);


            //No encuentro por codigo de barras, busco por nombre, a veces solo viene el codigo de barras
            bool ignorarBusquerdaPorNombre = false;
            Merlin_ConceptosFacturacion? encontradoXNombre = null;
            // The name search runs only when the barcode found nothing. When the barcode does
            // match, encontradoXNombre stays null and ignorarBusquerdaPorNombre is set to true.
            if (encontradoXCodBar == null || detail.CodigoBarras.IsNullOrEmptyOrWhiteSpace())
            {
                // Search parameters are limited to products. The exact-name hit only yields a key,
                // which is cast to decimal and used to load the full item.
                var srchFunc = SearchFuncs.GetSearchItemParms(dpCx, TipoDeItem.Producto, null, null, null);
                SearchResults? encontrado = await ItemFuncs.BusqByExactNameAsync(detail, detail.NombreItemFinal, srchFunc, dpCx);
                encontradoXNombre = encontrado != null ? await ItemFuncs.GetItemAsync((decimal)encontrado.Key, dpCx) : null;
                ignorarBusquerdaPorNombre = false;
            }
            else
            {
                ignorarBusquerdaPorNombre = true;
            }

            //Encuentro uno por codigo de barras y por nombre
            bool encontradosSonIguales = encontradoXCodBar != null && encontradoXNombre != null && encontradoXCodBar.NumIdConcepto == encontradoXNombre.NumIdConcepto;
            if (encontradosSonIguales)
            {
                detail.Iditem = encontradoXCodBar!.NumIdConcepto;
            }

            // Barcode and name resolving to two different items leaves the id unassigned. The row
            // gets a conflict error that lists both matches and carries an action that assigns the
            // barcode match. The method returns, so nothing is created or updated.
            bool encontradosUnoPorCadaPredicado = encontradoXCodBar != null && encontradoXNombre != null && encontradoXCodBar.NumIdConcepto != encontradoXNombre.NumIdConcepto;
            if (encontradosUnoPorCadaPredicado)
            {
                MerlinTaskInfo asignarEncontradoX_Nombre = new("Asignar encontrado", TaskInfoType.LinkWithConfirmation) { TaskId = "GENERICTask", Method = AsignarEncontrado, MethodParms = [detail, encontradoXCodBar, dpCx, Errors.COMPRAS_ImportarExcelVariosItemDiferentesCoinciden] };

                detail.HandleError(true, Errors.COMPRAS_ImportarExcelVariosItemDiferentesCoinciden, formatParms: [$"Encontrado por nombre: {encontradoXNombre.NumIdConcepto}-{encontradoXNombre.StrDescripcionConcepto}\r\nEncontrado por Codigo de barras: {encontradoXCodBar.NumIdConcepto}-{encontradoXCodBar.StrDescripcionConcepto}"], taskInfo: [asignarEncontradoX_Nombre]);
                return;
            }


            //Encuentro poro CodigoDeBarras o no encuentro nada
            if (encontradoXCodBar != null)
            {
                // The comparison ignores case and outer spaces. When the name search ran and the
                // descriptions differ, the row gets a warning with an assign action instead of an
                // id. Otherwise the barcode match is taken.
                if (!ignorarBusquerdaPorNombre && encontradoXCodBar.StrDescripcionConcepto.ToLower().Trim() != detail.NombreItemFinal.ToLower().Trim())
                {
                    MerlinTaskInfo asignarEncontradoX_CodBar = new("Asignar encontrado", TaskInfoType.LinkWithConfirmation) { TaskId = "GENERICTask", Method = AsignarEncontrado, MethodParms = [detail, encontradoXCodBar, dpCx, Errors.COMPRAS_ItemEncontradoPorCodigoBarras] };
                    detail.HandleError(true, Errors.COMPRAS_ItemEncontradoPorCodigoBarras, formatParms: [$"{encontradoXCodBar.NumIdConcepto}-{encontradoXCodBar.StrDescripcionConcepto}"], taskInfo: [asignarEncontradoX_CodBar]);
                }
                else
                {
                    detail.Iditem = encontradoXCodBar.NumIdConcepto;
                }
            }

            //Encuentro por nombre
            if (encontradoXNombre != null)
            {
                // A name match is flagged only when its barcode differs from the row's and its
                // reference equals the row's, ignoring case and outer spaces; two null references
                // also count as equal. Example: item barcode "123", row barcode "456", both
                // references "abc": the row is flagged. With references "abc" and "xyz", the item
                // id is assigned directly.
                if (encontradoXNombre.StrCodBarras.Trim() != detail.CodigoBarras.Trim() && encontradoXNombre.StrReferencia?.Trim().ToLower() == detail.Referencia?.Trim().ToLower())
                {
                    MerlinTaskInfo asignarEncontradoX_Nombre = new("Asignar encontrado", TaskInfoType.LinkWithConfirmation) { TaskId = "GENERICTask", Method = AsignarEncontrado, MethodParms = [detail, encontradoXNombre, dpCx, Errors.COMPRAS_ItemEncontradoPorNombre] };
                    MerlinTaskInfo crearNuevoX_Nombre = new("Crear uno nuevo", TaskInfoType.LinkWithConfirmation) { TaskId = "GENERICTask", Method = CrearNuevo, MethodParms = [detail, encontradoXNombre, dpCx, Errors.COMPRAS_ItemEncontradoPorNombre] };

                    // Marks that the row barcode should later be added to this item as an extra
                    // code. It is read in the existing-item branch below.
                    detail.AgregarCodigoBarrasAItemEncontrado = true;
                    // Offers two actions: assign the found item, or create a new one.
                    detail.HandleError(true, Errors.COMPRAS_ItemEncontradoPorNombre, formatParms: [$"{encontradoXNombre.NumIdConcepto}-{encontradoXNombre.StrDescripcionConcepto}"], taskInfo: [asignarEncontradoX_Nombre, crearNuevoX_Nombre]);
                }
                else
                {
                    detail.Iditem = encontradoXNombre.NumIdConcepto;
                }
            }


            //No encontro 
            if (encontradoXCodBar == null && encontradoXNombre == null)
            {
                // Zero signals the creation branch below.
                detail.Iditem = decimal.Zero;
            }


            //CREAR ITEM SI ES NECESARIO
            if (detail.Iditem == decimal.Zero)
            {
                // The row's IdGrupo is expected to be among grupos. If it is not, FirstOrDefault
                // gives null, which is then passed on to NuevoItem.
                Merlin_ConceptosFacturacion_Grupos grupo = grupos.Where(x => x.NumIdGrupoProducto == detail.IdGrupo).FirstOrDefault()!;
                Merlin_ConceptosFacturacion item = await ItemFuncs.NuevoItem(grupo, dpCx);

                item.StrDescripcionConcepto = detail.NombreItemFinal;
                // StringToBool's result is unwrapped with Value, so a text that yields null throws
                // here.
                item.BitControlInventario = detail.Inventariable.StringToBool()!.Value;
                item.StrCodBarras = detail.CodigoBarras;
                item.StrReferencia = detail.Referencia;
                item.IntIdUM = detail.IntIdUm;
                // The consumption unit is set to the purchase unit, which is why the conversion
                // factor is 1.
                item.IntIdUM_Consumo = detail.IntIdUm;
                item.FactorConversionUMConsumo = 1;

                // Validation runs before creation. Its outcome reaches the row through the
                // JoinSimple call after the insert.
                await item.ValidateObject(ItemFuncs.GetBasicItemValidations(), dpCx);
                await ItemFuncs.CrearItem(item, dpCx);
                detail.Iditem = item.NumIdConcepto;

                detail.EstadoValidar.JoinSimple(item);
                // A zero id after CrearItem means the insert did not assign a key, and this is
                // reported on the row.
                detail.HandleError(detail.Iditem == decimal.Zero, Errors.ITEMS_NoSePudoCrearElItem);

                // Records the row's barcode as an EAN code for the new item. The existing-item
                // branch does the same at its end.
                await dpCx.CrearItemEanCode(detail, item);
            }
            else
            {
                // The item is reloaded by id, so the optional additional barcode and name update
                // act on current data.
                Merlin_ConceptosFacturacion item = await ItemFuncs.GetItemAsync(detail.Iditem, dpCx);
                if (detail.AgregarCodigoBarrasAItemEncontrado) await ItemFuncs.AgregarCodigoBarrasAdicionalAsync(item, detail.CodigoBarras, dpCx);
                if (actualizarNombreItem)
                {
                    //Tengo que actualizar el nombre del item pues se importo informacion del tercero con el nombre y pueden ser diferentes. Pues se hace por codigo de barras
                    item.StrDescripcionConcepto = detail.NombreItemFinal;
                    // Only the description column is written, leaving the item's other fields
                    // untouched.
                    await dpCx.UpdateAsync(item, item.GetMemberNames(g => new { g.StrDescripcionConcepto }));
                }

                await dpCx.CrearItemEanCode(detail, item);
            }
        }

        /// <summary>
        /// Repeats the resets and the name/barcode requirement from the start of ImportExcelProcess
        /// without any lookups. It returns false when either value is missing, true otherwise.
        /// </summary>
        private static bool ValidarDetailImportarCodBarras(ImportComprasExcelDetail detail, DapperContext context)
        {
            detail.AgregarCodigoBarrasAItemEncontrado = false;
            detail.RemoveError(Errors.COMPRAS_ImportarExcelVariosItemDiferentesCoinciden);
            detail.RemoveError(Errors.COMPRAS_ItemEncontradoPorCodigoBarras);
            detail.RemoveError(Errors.COMPRAS_ItemEncontradoPorNombre);

            detail.HandleError(detail.NombreItemFinal.IsNullOrEmptyOrWhiteSpace() || detail.CodigoBarras.IsNullOrEmptyOrWhiteSpace(), Errors.ITEMS_DebesAgregarUnCodigoDeBarras);

            if (detail.HasError(Errors.ITEMS_DebesAgregarUnCodigoDeBarras)) return false;

            return true;
        }
        #endregion 

        #region Import Excel Tranfers Taaging
        /// <summary>
        /// Each of the five slots follows the same steps. The idGrupoTagN parameters gate the
        /// warnings, while the row's own IdGrupoTagN selects the group for the lookup.
        /// </summary>
        private static async Task ImportExcelTransfersTaggingTag(this DapperContext dpCx, Merlin_ConceptosFacturacion item, ImportComprasExcelDetail detail, int idGrupoTag1, int idGrupoTag2, int idGrupoTag3, int idGrupoTag4, int idGrupoTag5)
        {

            // Only reads; it never inserts. It returns 0 when no tag in the group has exactly the
            // trimmed name, since FirstOrDefaultAsync yields default(int).
            async Task<int> getOrCreateIdEtiqueta1(string tagName, int idGrupo)
            {
                tagName = tagName.Trim();

                int idTag = await dpCx.Select<Modelos.Shared.Transaccional.EvvaRex_Tags>(s => s.IdTag).Where(x => x.IdGrupoTag == idGrupo && x.NombreTag == tagName).FirstOrDefaultAsync<int>();

                return idTag;
            }


            // Looks up the tag only when the row names a group and a tag. If the lookup is
            // skipped, IdEtiqueta1 keeps whatever value it already had.
            if (detail.IdGrupoTag1 != 0 && !detail.Etiqueta1.IsNullOrEmptyOrWhiteSpace()) detail.IdEtiqueta1 = await getOrCreateIdEtiqueta1(detail.Etiqueta1, detail.IdGrupoTag1);
            // Blank tag text in a required group raises a warning of type AdvertenciaRetenerSalvo.
            // The group's display name comes from item.TagGrupos and is null if that item lacks
            // the group.
            detail.HandleError(idGrupoTag1 != 0 && detail.IdGrupoTag1 != 0 && detail.Etiqueta1.IsNullOrEmptyOrWhiteSpace(), Errors.COMPRAS_ImportarDeExcelRequiereEtiqueta, formatParms: [item.TagGrupos.Where(x => x.IdGrupoTag == detail.IdGrupoTag1).FirstOrDefault()?.NombreGrupoTag, detail.Etiqueta1], tipo: TipoInconsistencia.AdvertenciaRetenerSalvo);
            // Example: parameter 7, row group 7, Etiqueta1 " Rojo ". The lookup uses "Rojo"; if no
            // such tag exists, IdEtiqueta1 is 0 and this warning says the tag will be created.
            detail.HandleError(idGrupoTag1 != 0 && detail.IdGrupoTag1 != 0 && detail.IdEtiqueta1 == 0 && !detail.Etiqueta1.IsNullOrEmptyOrWhiteSpace(), Errors.COMPRAS_SeCrearaEtiqueta, formatParms: [item.TagGrupos.Where(x => x.IdGrupoTag == detail.IdGrupoTag1).FirstOrDefault()?.NombreGrupoTag, detail.Etiqueta1], tipo: TipoInconsistencia.Advertencia);

            // Slots 2 to 5 repeat the slot 1 logic with their own group parameter, row group, tag
            // text and tag id.
            if (detail.IdGrupoTag2 != 0 && !detail.Etiqueta2.IsNullOrEmptyOrWhiteSpace()) detail.IdEtiqueta2 = await getOrCreateIdEtiqueta1(detail.Etiqueta2, detail.IdGrupoTag2);
            detail.HandleError(idGrupoTag2 != 0 && detail.IdGrupoTag2 != 0 && detail.Etiqueta2.IsNullOrEmptyOrWhiteSpace(), Errors.COMPRAS_ImportarDeExcelRequiereEtiqueta, formatParms: [item.TagGrupos.Where(x => x.IdGrupoTag == detail.IdGrupoTag2).FirstOrDefault()?.NombreGrupoTag, detail.Etiqueta2], tipo: TipoInconsistencia.AdvertenciaRetenerSalvo);
            detail.HandleError(idGrupoTag2 != 0 && detail.IdGrupoTag2 != 0 && detail.IdEtiqueta2 == 0 && !detail.Etiqueta2.IsNullOrEmptyOrWhiteSpace(), Errors.COMPRAS_SeCrearaEtiqueta, formatParms: [item.TagGrupos.Where(x => x.IdGrupoTag == detail.IdGrupoTag2).FirstOrDefault()?.NombreGrupoTag, detail.Etiqueta2], tipo: TipoInconsistencia.Advertencia);

            if (detail.IdGrupoTag3 != 0 && !detail.Etiqueta3.IsNullOrEmptyOrWhiteSpace()) detail.IdEtiqueta3 = await getOrCreateIdEtiqueta1(detail.Etiqueta3, detail.IdGrupoTag3);
            detail.HandleError(idGrupoTag3 != 0 && detail.IdGrupoTag3 != 0 && detail.Etiqueta3.IsNullOrEmptyOrWhiteSpace(), Errors.COMPRAS_ImportarDeExcelRequiereEtiqueta, formatParms: [item.TagGrupos.Where(x => x.IdGrupoTag == detail.IdGrupoTag3).FirstOrDefault()?.NombreGrupoTag, detail.Etiqueta3], tipo: TipoInconsistencia.AdvertenciaRetenerSalvo);
            detail.HandleError(idGrupoTag3 != 0 && detail.IdGrupoTag3 != 0 && detail.IdEtiqueta3 == 0 && !detail.Etiqueta3.IsNullOrEmptyOrWhiteSpace(), Errors.COMPRAS_SeCrearaEtiqueta, formatParms: [item.TagGrupos.Where(x => x.IdGrupoTag == detail.IdGrupoTag3).FirstOrDefault()?.NombreGrupoTag, detail.Etiqueta3], tipo: TipoInconsistencia.Advertencia);

            if (detail.IdGrupoTag4 != 0 && !detail.Etiqueta4.IsNullOrEmptyOrWhiteSpace()) detail.IdEtiqueta4 = await getOrCreateIdEtiqueta1(detail.Etiqueta4, detail.IdGrupoTag4);
            detail.HandleError(idGrupoTag4 != 0 && detail.IdGrupoTag4 != 0 && detail.Etiqueta4.IsNullOrEmptyOrWhiteSpace(), Errors.COMPRAS_ImportarDeExcelRequiereEtiqueta, formatParms: [item.TagGrupos.Where(x => x.IdGrupoTag == detail.IdGrupoTag4).FirstOrDefault()?.NombreGrupoTag, detail.Etiqueta4], tipo: TipoInconsistencia.AdvertenciaRetenerSalvo);
            detail.HandleError(idGrupoTag4 != 0 && detail.IdGrupoTag4 != 0 && detail.IdEtiqueta4 == 0 && !detail.Etiqueta4.IsNullOrEmptyOrWhiteSpace(), Errors.COMPRAS_SeCrearaEtiqueta, formatParms: [item.TagGrupos.Where(x => x.IdGrupoTag == detail.IdGrupoTag4).FirstOrDefault()?.NombreGrupoTag, detail.Etiqueta4], tipo: TipoInconsistencia.Advertencia);

            if (detail.IdGrupoTag5 != 0 && !detail.Etiqueta5.IsNullOrEmptyOrWhiteSpace()) detail.IdEtiqueta5 = await getOrCreateIdEtiqueta1(detail.Etiqueta5, detail.IdGrupoTag5);
            detail.HandleError(idGrupoTag5 != 0 && detail.IdGrupoTag5 != 0 && detail.Etiqueta5.IsNullOrEmptyOrWhiteSpace(), Errors.COMPRAS_ImportarDeExcelRequiereEtiqueta, formatParms: [item.TagGrupos.Where(x => x.IdGrupoTag == detail.IdGrupoTag5).FirstOrDefault()?.NombreGrupoTag, detail.Etiqueta5], tipo: TipoInconsistencia.AdvertenciaRetenerSalvo);
            detail.HandleError(idGrupoTag5 != 0 && detail.IdGrupoTag5 != 0 && detail.IdEtiqueta5 == 0 && !detail.Etiqueta5.IsNullOrEmptyOrWhiteSpace(), Errors.COMPRAS_SeCrearaEtiqueta, formatParms: [item.TagGrupos.Where(x => x.IdGrupoTag == detail.IdGrupoTag5).FirstOrDefault()?.NombreGrupoTag, detail.Etiqueta5], tipo: TipoInconsistencia.Advertencia);

        }

        #endregion
    }
}
