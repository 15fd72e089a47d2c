/*
 * Supports importing a purchase spreadsheet into a document. Each detail row's class, line and
 * group are loaded, or created when their id is zero, before the row is validated. Three lists,
 * built once per validation pass, are shared across rows so each record is fetched at most once. A
 * row's five tag slots and its tax link can be resolved or created against an item. Once
 * validation finds no inconsistencies, the rows are added to the engine document. Afterwards the
 * spreadsheet is moved into a "Procesados" subfolder and its entry is dropped from the
 * pending-import list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.Inventario;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Engine;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Handles five independent tag slots the same way, and only when the slot's group id is
        /// nonzero. With a tag id of zero, the slot's name is looked up in that group. If no tag is
        /// found, one is created, its id is written back to the detail and it is added to the item.
        /// If a tag is found, or the id was already set, the item's tag is replaced instead.
        /// Writing the id back means a second call on the same detail takes the replace path for
        /// that slot.
        /// </summary>
        private static async Task CreateNewTag(ImportComprasExcelDetail detail, Merlin_ConceptosFacturacion item, DapperContext dpCx)
        {
            if (detail.IdGrupoTag1 != 0)
            {
                
                if (detail.IdEtiqueta1 == 0)
                {
                    var objEtiqueta = await Funcs.TagExistsInGroupByNameAsync(detail.IdGrupoTag1, detail.Etiqueta1, dpCx);

                    if (objEtiqueta == null)
                    {
                        objEtiqueta = await Funcs.CreateNewTagAsync(detail.IdGrupoTag1, detail.Etiqueta1, null, dpCx);

                        detail.IdEtiqueta1 = objEtiqueta.IdTag;
                        await item.AddNew(objEtiqueta.IdTag, dpCx, false);
                        
                    }
                    else
                    {
                        await ReplaceTag(item,objEtiqueta.IdTag, dpCx);
                    }

                }
                else
                {
                    await ReplaceTag(item,detail.IdEtiqueta1, dpCx);

                }

            }

            if (detail.IdGrupoTag2 != 0)
            {
                if (detail.IdEtiqueta2 == 0)
                {
                    var objEtiqueta = await Funcs.TagExistsInGroupByNameAsync(detail.IdGrupoTag2, detail.Etiqueta2, dpCx);

                    if (objEtiqueta == null)
                    {
                        objEtiqueta = await Funcs.CreateNewTagAsync(detail.IdGrupoTag2, detail.Etiqueta2, null, dpCx);

                        detail.IdEtiqueta2 = objEtiqueta.IdTag;
                        await item.AddNew(objEtiqueta.IdTag, dpCx, false);
                    }
                    else
                    {
                        await ReplaceTag(item,objEtiqueta.IdTag, dpCx);
                    }

                }
                else
                {

                    await ReplaceTag(item,detail.IdEtiqueta2, dpCx);
                }
            }

            if (detail.IdGrupoTag3 != 0)
            {
                if (detail.IdEtiqueta3 == 0)
                {
                    var objEtiqueta = await Funcs.TagExistsInGroupByNameAsync(detail.IdGrupoTag3, detail.Etiqueta3, dpCx);

                    if (objEtiqueta == null)
                    {
                        objEtiqueta = await Funcs.CreateNewTagAsync(detail.IdGrupoTag3, detail.Etiqueta3, null, dpCx);

                        detail.IdEtiqueta3 = objEtiqueta.IdTag;
                        await item.AddNew(objEtiqueta.IdTag, dpCx, false);
                    }
                    else
                    {
                        await ReplaceTag(item,objEtiqueta.IdTag, dpCx);
                    }

                }
                else
                {
                    await ReplaceTag(item,detail.IdEtiqueta3, dpCx);
                }
            }
            if (detail.IdGrupoTag4 != 0)
            {
                if (detail.IdEtiqueta4 == 0)
                {
                    var objEtiqueta = await Funcs.TagExistsInGroupByNameAsync(detail.IdGrupoTag4, detail.Etiqueta4, dpCx);

                    if (objEtiqueta == null)
                    {
                        objEtiqueta = await Funcs.CreateNewTagAsync(detail.IdGrupoTag4, detail.Etiqueta4, null, dpCx);

                        detail.IdEtiqueta4 = objEtiqueta.IdTag;
                        await item.AddNew(objEtiqueta.IdTag, dpCx, false);
                    }
                    else
                    {
                        await ReplaceTag(item,objEtiqueta.IdTag, dpCx);
                    }

                }
                else
                {
                    await ReplaceTag(item,detail.IdEtiqueta4, dpCx);

                }
            }
            if (detail.IdGrupoTag5 != 0)
            {
                if (detail.IdEtiqueta5 == 0)
                {
                    var objEtiqueta = await Funcs.TagExistsInGroupByNameAsync(detail.IdGrupoTag5, detail.Etiqueta5, dpCx);

                    if (objEtiqueta == null)
                    {
                        objEtiqueta = await Funcs.CreateNewTagAsync(detail.IdGrupoTag5, detail.Etiqueta5, null, dpCx);

                        detail.IdEtiqueta5 = objEtiqueta.IdTag;
                        await item.AddNew(objEtiqueta.IdTag, dpCx, false);
                    }
                    else
                    {
                        await ReplaceTag(item,objEtiqueta.IdTag, dpCx);
                    }

                }
                else
                {
                    await ReplaceTag(item,detail.IdEtiqueta5, dpCx);
                }
            }

        }

        /// <summary>
        /// Thin wrapper so every branch of CreateNewTag goes through one call into the item's own
        /// replace logic.
        /// </summary>
        private static async Task ReplaceTag(Merlin_ConceptosFacturacion item, int tag, DapperContext dpCx)
        {
            await item.ReplaceTag(tag, dpCx);
        }
        /// <summary>
        /// Runs only when both the tax id and the item's concept id are nonzero. An existing
        /// tax-to-concept link leaves everything unchanged.
        /// </summary>
        private static async Task CreateImpuesto(ImportComprasExcelDetail detail, Merlin_ConceptosFacturacion item, DapperContext dpCx)
        {
            if (detail.IdImpuesto != 0 && item.NumIdConcepto != 0)
            {
                var impuesto = await dpCx.Select<Merlin_Impuestos_x_Concepto>().Where(x =>
                    x.NumIdConcepto == item.NumIdConcepto && x.NumIdConcepto_Impuesto ==
                    detail.IdImpuesto).FirstOrDefaultAsync();

                if (impuesto == null)
                {
                    // The new link starts with a tax value of 0. The item is marked as taxed and
                    // its exempt/excluded flag is cleared.
                    var objImpuesto = new Merlin_Impuestos_x_Concepto()
                    {
                        NumIdConcepto = item.NumIdConcepto,
                        NumIdConcepto_Impuesto = detail.IdImpuesto,
                        NumValorImpuesto = 0
                    };
                    item.BitAplicanImpuestos = true;
                    item.BitExento_Excluido = null;


                    // Only the two changed flag columns are written, so other fields on the item
                    // keep their stored values. The item update runs before the link insert.
                    await dpCx.UpdateAsync(item, item.GetMemberNames(x => new { x.BitAplicanImpuestos, x.BitExento_Excluido }));
                    await dpCx.InsertAsync(objImpuesto);
                }
            }
        }

        /// <summary>
        /// Builds the class, line and group caches once for the whole purchase and passes them to
        /// every row.
        /// </summary>
        private static async Task ValidarDetalle(ImportCompraExcel compra, DapperContext dpCx)
        {
            var progreso = new ProgresoTarea();
            progreso.IniciarProgreso(compra.Detail.Count, "Validando datos");
            // Parameter read with a default of false; it is handed to ImportExcelProcess for each
            // row.
            bool actualizarNombreItem = await Cache.GetParmAsync<bool>("ComprasImportExcelActualizarDescripcionItem", dpCx, false);
            var codPrm = await ItemFuncs.GetParametrosCodificacion(dpCx);
            var clases = new List<Merlin_ConceptosFacturacion_Clases>();
            var lineas = new List<Merlin_ConceptosFacturacion_Lineas>();
            var grupos = new List<Merlin_ConceptosFacturacion_Grupos>();



            // Order matters for each row. The class must exist before the line, and both before
            // the group, because each step reads the ids the previous one wrote into the detail.
            // Validation runs last, on the fully resolved row.
            foreach (ImportComprasExcelDetail detail in compra.Detail)
            {

                progreso.ActualizarProgreso(detail.NombreItem);

                await CrearClase(detail, codPrm, clases, dpCx);

                await CrearLinea(detail, codPrm, clases, lineas, dpCx);

                await CrearGrupo(detail, codPrm, clases, lineas, grupos, dpCx);

                await dpCx.ImportExcelProcess(compra.Header, detail, grupos, actualizarNombreItem);

                await VldFuncs.ValidateObject(detail, GetValidacionesDetalle(), dpCx);
            }



        }

        /// <summary>
        /// A group id of zero means a new group is created from the row's group name. Its class
        /// comes from the cache, which CrearClase has already filled for this row, while its line
        /// is read from the database by id. The new id is stored on the detail and the group is
        /// cached.
        /// </summary>
        private static async Task CrearGrupo(ImportComprasExcelDetail detail, ParametrosCodificacion codPrm, List<Merlin_ConceptosFacturacion_Clases> clases, List<Merlin_ConceptosFacturacion_Lineas> lineas, List<Merlin_ConceptosFacturacion_Grupos> grupos, DapperContext dpCx)
        {
            if (detail.IdGrupo == 0)
            {
                var clase = clases.Where(x => x.NumIdClaseProducto == detail.IdClase).FirstOrDefault();
                var linea = await Items.ItemFuncs.GetLineaAsync(detail.IdLinea, dpCx);
                var grupo = await Items.ItemFuncs.CrearGrupo(clase, linea, detail.Grupo, 0, codPrm, dpCx);
                grupos.Add(grupo);
                detail.IdGrupo = grupo.NumIdGrupoProducto;
            }
            else
            {
                // For an existing id, the group is fetched from the database only on the first row
                // that uses it. Later rows find it in the list.
                var grupo = grupos.Where(x => x.NumIdGrupoProducto == detail.IdGrupo).FirstOrDefault();

                if (grupo == null)
                {
                    grupo = await Items.ItemFuncs.GetGrupoByIdAsync(detail.IdGrupo, dpCx);
                    grupos.Add(grupo);
                }
            }
        }

        /// <summary>
        /// Same scheme as CrearGrupo one level up. A line id of zero creates a line under the
        /// cached class using the row's line name and records the new id. A nonzero id loads the
        /// line once into the cache.
        /// </summary>
        private static async Task CrearLinea(ImportComprasExcelDetail detail, ParametrosCodificacion codPrm, List<Merlin_ConceptosFacturacion_Clases> clases, List<Merlin_ConceptosFacturacion_Lineas> lineas, DapperContext dpCx)
        {
            if (detail.IdLinea == 0)
            {
                var clase = clases.Where(x => x.NumIdClaseProducto == detail.IdClase).FirstOrDefault();
                var linea = await Items.ItemFuncs.CrearLinea(clase, detail.Linea, 0, codPrm, dpCx);
                lineas.Add(linea);
                detail.IdLinea = linea.NumIdLineaProducto;
            }
            else
            {
                var linea = lineas.Where(x => x.NumIdLineaProducto == detail.IdLinea).FirstOrDefault();

                if (linea == null)
                {
                    linea = await Items.ItemFuncs.GetLineaAsync(detail.IdLinea, dpCx);
                    lineas.Add(linea);
                }
            }
        }

        /// <summary>
        /// Top of the chain. A class id of zero creates a class from the row's class name.
        /// Otherwise the class is loaded once and cached, which guarantees that CrearLinea and
        /// CrearGrupo can find it in the list.
        /// </summary>
        private static async Task CrearClase(ImportComprasExcelDetail detail, ParametrosCodificacion codPrm, List<Merlin_ConceptosFacturacion_Clases> clases, DapperContext dpCx)
        {
            if (detail.IdClase == 0)
            {
                var clase = await Items.ItemFuncs.CrearClaseAsync(detail.Clase, codPrm, dpCx);
                clases.Add(clase);
                detail.IdClase = clase.NumIdClaseProducto;
            }
            else
            {
                var clase = clases.Where(x => x.NumIdClaseProducto == detail.IdClase).FirstOrDefault();
                if (clase == null)
                {

                    clase = await Items.ItemFuncs.GetClaseAsync(detail.IdClase, dpCx);
                    clases.Add(clase);
                }
            }
        }

        /// <summary>
        /// Switches the document to fast processing before any rows are added.
        /// </summary>
        private static async Task ProcesarDocCompra(ImportCompraExcel compra, EngineDocument doc, DapperContext dpCx)
        {

            doc.Config.ModoProcesamiento = ModoProcesamiento.Rapido;
            var progreso = new ProgresoTarea();
            // Any row with inconsistencies stops the whole purchase, so the document receives no
            // rows at all rather than a partial set.
            if (compra.Detail.Where(x => x.TieneInconsistencias).Count() == 0)
            {
                progreso.IniciarProgreso(compra.Detail.Count, "Detalle del Documento");

                foreach (ImportComprasExcelDetail detail in compra.Detail)
                {
                    progreso.ActualizarProgreso("Cargando documento.: " + detail.NombreItem);
                    // Inventory adjustments pass quantity, purchase price, warehouse and movement
                    // from the document header in a single call. Other modules add the item with
                    // its quantity and then overwrite the unit value with the spreadsheet's
                    // purchase price.
                    if (doc.Config.Module == Modules.InventarioAjuste)
                    {
                        var docDetail = await AddItemInventario(doc, detail.Iditem, detail.Cantidad, detail.PrecioCompra, (int)doc.Header.IntIdBodega, (int)doc.Header.IntIdMovimientoInv);
                    }
                    else
                    {
                        var docDetail = await AddItem(doc, detail.Iditem, detail.Cantidad);
                        await ModificarValorUnitario(doc, docDetail, detail.PrecioCompra);
                    }
                }
            }

        }


        /// <summary>
        /// Moves the imported file into the processed folder, then updates the stored list of
        /// pending imports.
        /// </summary>
        private static async Task AfterProcess(ImportCompraExcel compra, DapperContext dpCx)
        {
            // The folder path is read once here and again when the source path is built.
            var carpeta = Path.Combine(await GetComprasExcelFolder(dpCx), "Procesados");

            if (!Directory.Exists(carpeta))
                Directory.CreateDirectory(carpeta);

            // The file is named by its import id, e.g. an ImportId of 42 gives "42.xlsx" in both
            // folders.
            var nombre = compra.Header.ImportId + ".xlsx";
            var path = Path.Combine(await GetComprasExcelFolder(dpCx), nombre);
            
            
            var procPath = Path.Combine(carpeta, nombre);
            // Clears any earlier file of the same name at the destination, because File.Move
            // throws when the target already exists. File.Delete does not throw when the file is
            // absent.
            File.Delete(procPath);
            FileHelper.MakeDir(Path.GetDirectoryName(procPath));
            File.Move(path, procPath);

            #region Archivo de excel

            var compras = await GetComprasExcelPorImportar(dpCx);

            // Matches the pending entry by import id. If none matches, Remove receives null, finds
            // nothing to remove, and the unchanged list is saved.
            var existe = compras.Where(x => x.Header.ImportId == compra.Header.ImportId).FirstOrDefault();

            compras.Remove(existe);

            await SaveComprasExcelPorImportar(compras, dpCx);

            #endregion
        }
    }
}
