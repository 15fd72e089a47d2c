/*
 * Imports product items from a spreadsheet into a class → line → group → item hierarchy, then
 * saves that hierarchy to the database, and also offers price-list lookups. Each sheet row becomes
 * an InfoBaseImportarItem with a sequential code. ImportarItemsAsync resolves or creates the
 * class, line and group for each entry, stopping at the first validation error, and then finds or
 * creates the item. SaveImportedItems walks the resulting tree and writes each item in its own
 * transaction, taking ids from a running counter. The caches and the counter are static
 * properties, so every call to these methods works on the same Clases, UnidadesDeMedida and
 * NextItemId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Data;

using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.BussinessObjects.Options;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Excel;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.BussinessObjects.Settings;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Salud;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs 
    {

        /// <summary>
        /// Builds the descriptor for the tags feature attached to groups (DnaElements.GRUPOS), with
        /// its image resource, the control type name and an empty validation set.
        /// </summary>
        public static IFeature<Merlin_ConceptosFacturacion_Grupos> GetEtiquetasFeature()
        {
            return new FeatureBase<Merlin_ConceptosFacturacion_Grupos>()
            {
                FeatureName = "Etiquetas asignadas a:",
                FeatureId = Features.ETIQUETAS,                                        
                Dna = new DnaElements[] { DnaElements.GRUPOS },
                PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Tag-03.png",
                PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.GrupoInfoEtiquetas",
                ValidationSet = new List<Tools.Dapper.ValidationItem<Merlin_ConceptosFacturacion_Grupos>>(),
            };
        }

        /// <summary>
        /// Holds the classes resolved during the current import run. ImportarItemsAsync resets it
        /// and returns it as the root of the imported hierarchy.
        /// </summary>
        private static List<Merlin_ConceptosFacturacion_Clases> Clases { get; set; }
        /// <summary>
        /// Caches units of measure for AddmeasureUnit. GetUnidadesDeMedida fills it only while it
        /// is null.
        /// </summary>
        public static List<Merlin_UnidadesDeMedida> UnidadesDeMedida { get; set; }

        /// <summary>
        /// Resets both caches. It runs at the start of every ImportarItemsAsync call, so classes
        /// from an earlier run are not matched again.
        /// </summary>
        private static void Init()
        {

            Clases = new List<Merlin_ConceptosFacturacion_Clases>();
            UnidadesDeMedida = new List<Merlin_UnidadesDeMedida>();
        }


        #region Import from Xcel

        public static async Task<List<Merlin_ConceptosFacturacion_Clases>> ImportarItemsFromExcelSheetAsync
                        (
                                        string pathToExcelFile,
                                        ProgresoTarea progreso,
                                        DapperContext context
                        )
        {

            // Every row below reads its cells by header text, so the sheet's first row must carry
            // these exact column names.
            var excelSheetInfo = await ExcelFuncs.ReadSheet(path: pathToExcelFile, progreso: progreso, validateFileName: false);


            var items = new List<InfoBaseImportarItem>();
            // Seeds the generated CodigoUnico. Row 1 gives "Import00001" and row 123 gives
            // "Import00123". PadLeft only pads and never truncates, so row 100000 gives
            // "Import100000".
            int referenceCounter = 1;
 
            foreach (var row in excelSheetInfo.Rows)
            {
            
                var newItem = new InfoBaseImportarItem
                {
                        ImportKey = ExcelFuncs.GetValue<string>(row.GetCellByHeader("ImportKey")),
                        Clase = ExcelFuncs.GetValue<string>(row.GetCellByHeader("Clase")),
                        Linea = ExcelFuncs.GetValue<string>(row.GetCellByHeader("Linea")),
                        Grupo = ExcelFuncs.GetValue<string>(row.GetCellByHeader("Grupo")),
                        CodigoBarras = ExcelFuncs.GetValue<string>(row.GetCellByHeader("CodigoBarras")),
                        Referencia = ExcelFuncs.GetValue<string>(row.GetCellByHeader("Referencia")),
                        CodigoUnico = "Import" + (referenceCounter).ToString().PadLeft(5, '0'),
                        Descripcion = ExcelFuncs.GetValue<string>(row.GetCellByHeader("Descripcion")),
                        TipoImpuesto = ExcelFuncs.GetValue<int>(row.GetCellByHeader("TipoImpuesto")),
                        TasaImpuesto = ExcelFuncs.GetValue<decimal>(row.GetCellByHeader("TasaImpuesto")),
                        Marca = ExcelFuncs.GetValue<string>(row.GetCellByHeader("Marca")),

                        UnidadDeMedida = ExcelFuncs.GetValue<string>(row.GetCellByHeader("UnidadDeMedida")),
                        Precio1 = ExcelFuncs.GetValue<decimal>(row.GetCellByHeader("Precio1")),
                        Precio2 = ExcelFuncs.GetValue<decimal>(row.GetCellByHeader("Precio2")),
                        Precio3 = ExcelFuncs.GetValue<decimal>(row.GetCellByHeader("Precio3")),
                        Precio4 = ExcelFuncs.GetValue<decimal>(row.GetCellByHeader("Precio4")),
                        Cantidad = ExcelFuncs.GetValue<decimal>(row.GetCellByHeader("Cantidad")),
                        Costo = ExcelFuncs.GetValue<decimal>(row.GetCellByHeader("Costo")),
                        ImpuestoIncluido = ExcelFuncs.GetValue<bool>(row.GetCellByHeader("ImpuestoIncluido")),
                        Inventariable = ExcelFuncs.GetValue<bool>(row.GetCellByHeader("Inventariable")),
                    };
                referenceCounter++;
                items.Add(newItem);
            }          

            // The rows are handed over as a whole list, so no item is resolved until the entire
            // sheet has been read.
            return await ImportarItemsAsync(items, progreso, context);

            
        }

        #endregion


        /// <summary>
        /// Resolves each entry in list order and returns the class hierarchy built in the static
        /// Clases list. Per-item failures do not stop the loop; they are recorded on each entry's
        /// EstadoValidar.
        /// </summary>
        public static async Task<List<Merlin_ConceptosFacturacion_Clases>> ImportarItemsAsync
                            (
                                List<InfoBaseImportarItem> infoBase,
                                ProgresoTarea progreso,
                                DapperContext context
                            )
        {
            // Must run before the loop: GetClaseByNameForImport reads Clases, and a null list
            // would throw there.
            Init();
            progreso.IniciarProgreso(infoBase.Count, "Iniciando envío de lote de {0} facturas uno a uno.");

            foreach (var item in infoBase)
            {
                progreso.ActualizarProgreso(item.Descripcion);
                // Awaited one at a time, because each entry may add classes, lines or groups that
                // later entries must find rather than create again.
                await TryImportAsync(item, context);
            }
            return Clases;
        }

        /// <summary>
        /// Resolves the chain class → line → group → item. Each step runs only while EstadoValidar
        /// has no inconsistencies, so a missing class also skips the line, group and item.
        /// HandleError is passed the null check of the step just taken, with the failing name as
        /// its message argument.
        /// </summary>
        private static async Task TryImportAsync(InfoBaseImportarItem infoBase, DapperContext context)
        {

            var clase = await GetClaseByNameForImport(infoBase, context);
            infoBase.EstadoValidar.HandleError(clase == null, Errors.ITEMS_NoSePudoCrearLaClase, new object[] { infoBase.Clase });
            if (!infoBase.EstadoValidar.TieneInconsistencias)
            {
                var linea = await GetLineaByNameForImport(clase, infoBase, context);
                infoBase.EstadoValidar.HandleError(linea == null, Errors.ITEMS_NoSePudoCrearLaLinea, new object[] { infoBase.Linea });
                if (!infoBase.EstadoValidar.TieneInconsistencias)
                {
                    var grupo = await GetGrupoByNameForImport(linea, infoBase, context);
                    infoBase.EstadoValidar.HandleError(grupo == null, Errors.ITEMS_NoSePudoCrearElGrupo, new object[] { infoBase.Grupo });

                    if (!infoBase.EstadoValidar.TieneInconsistencias)
                        await CreateItemForImport(grupo, infoBase, context);
                }
            }
        }

        #region Guardado del servicio externo

        /// <summary>
        /// Running id for new items. It is read from the database once per SaveImportedItems call
        /// and advanced by SaveItem after each committed insert.
        /// </summary>
        private static decimal NextItemId { get; set; }
        /// <summary>
        /// Inventory document created at the start of SaveImportedItems for this save run.
        /// </summary>
        private static EngineDocument SaldosnicialesDoc { get; set; }
        

        /// <summary>
        /// Saves every item in the tree produced by ImportarItemsAsync. It first prepares an
        /// inventory document in backend mode for the system third party, then seeds NextItemId.
        /// The loops expect the line, group and item collections to be non-null; the import path
        /// initialises the lines and groups collections it touches.
        /// </summary>
        public static async Task SaveImportedItems(List<Merlin_ConceptosFacturacion_Clases> clases, DapperContext context)
        {
            try
            {
                var invDoc = EngineFuncs.GetDocDefinitionInventarioES();
                invDoc.Config.ModoProcesamiento = Modelos.Shared.Enums.ModoProcesamiento.Backend;
                invDoc.Config.ModoDummie = EngineDocumentMode.ENGINEDOC_PROCESSOR;
                invDoc.Config.IdTercero = (await TerceroFuncs.TerceroSistema(context)).NumIdContrato;

                SaldosnicialesDoc = await EngineFuncs.CreateDocument(invDoc.Config, context);

                // Must come before the loop, because SaveItem assigns ids from this value.
                NextItemId = await GetNexItemIdAsync(new Merlin_ConceptosFacturacion(), context);

                foreach (var clase in clases)
                {
                    foreach (var linea in clase.Merlin_ConceptosFacturacion_Lineas)
                    {
                        foreach (var grupo in linea.Merlin_ConceptosFacturacion_Grupos)
                        {
                            var items = grupo.Merlin_ConceptosFacturacion;
                            foreach(var item in items)
                            {
                                // Saves items one by one, in tree order. A failure is recorded on
                                // that item and does not stop the others.
                                await SaveItem(item, context);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged, so callers see the original exception and stack trace.
                throw;
            }
        }

        /// <summary>
        /// Writes one item inside its own transaction. Items already marked with inconsistencies
        /// are skipped. Any exception is recorded on the item rather than thrown, so
        /// SaveImportedItems goes on to the next item.
        /// </summary>
        private static async Task SaveItem(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            bool guardarInventario = false;

            try
            {
                if (!item.EstadoValidar.TieneInconsistencias)
                {
                    using (var dpCx = Cx.CloneOrDefault(context))
                    {
                        // Snapshot of the counter so a rollback can restore it. For example, with
                        // NextItemId 500, a failed insert puts it back to 500 rather than leaving
                        // it at 501.
                        var oldItemId = NextItemId;
                                        
                        dpCx.BeginTransaction();
                        try
                        {
                            
                            // Only items without an id are inserted with their points of sale,
                            // extended fields and system discounts. Items that already have an id
                            // get only their price detail rows.
                            if(item.NumIdConcepto == 0)
                            {
                                item.NumIdConcepto = NextItemId;
                                await dpCx.InsertAsync<Merlin_ConceptosFacturacion>(item);
                                await item.Merlin_ConceptosFacturacion_PuntosDeVenta.ForEachAsync(async pdv => {  await dpCx.InsertAsync(pdv);  });
                                await item.Merlin_ConceptosFacturacion_CamposExtendidos.ForEachAsync(async campoExtendido => { await dpCx.InsertAsync(campoExtendido); });
                                await item.Merlin_ConceptosFacturacion_DescuentosSistema.ForEachAsync(async desc => { await dpCx.InsertAsync(desc); });
                                // Advanced only after all inserts for this item succeed, so the
                                // next new item gets the following id.
                                NextItemId++;
                                guardarInventario = true;
                            }
                            
                            await item.Merlin_ListaPreciosdetalle.ForEachAsync(async pre => { await dpCx.InsertAsync(pre); });                           
                            

                            dpCx.Commit();
                            oldItemId = NextItemId;

                            // Runs after Commit, so a failure here still rolls back in the catch
                            // block, but the committed rows stay.
                            await item.InsertPreciosDetalle();

                            

                        }
                        catch (Exception exDb)
                        {
                            // The error is kept on the item itself, where the caller can read it
                            // after the save.
                            item.EstadoValidar.AddInconsistencia("", "ItemFuncsImportar.SaveItem()", exDb);
                            dpCx.Rollback();
                            NextItemId = oldItemId;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                item.EstadoValidar.AddInconsistencia("", "ItemFuncsImportar.Save()", ex);
            }
        }



        #endregion



        #region GetInfoFromDataBase
        /// <summary>
        /// Returns an existing item in the group when any non-empty key matches: ImportKey against
        /// StrReferenciaExterna04, CodigoUnico against StrCodigoSistemaPersonalizado, the barcode,
        /// or Referencia against StrCodigoInternoGeneral. An empty key never matches. A matched
        /// item is returned as is, without the row's values; only unmatched rows reach ItemImport.
        /// </summary>
        private static async Task<Merlin_ConceptosFacturacion> CreateItemForImport(Merlin_ConceptosFacturacion_Grupos grupo, InfoBaseImportarItem infoBase, DapperContext context)
        {
            // Creates the collection on first use so the search below never runs on null.
            grupo.Merlin_ConceptosFacturacion = grupo.Merlin_ConceptosFacturacion ?? new ObservableCollection<Merlin_ConceptosFacturacion>();
            Merlin_ConceptosFacturacion item = grupo.Merlin_ConceptosFacturacion
                                                    .Where(c => (c.StrReferenciaExterna04 == infoBase.ImportKey && !string.IsNullOrEmpty(infoBase.ImportKey))
                                                            || (c.StrCodigoSistemaPersonalizado == infoBase.CodigoUnico && !string.IsNullOrEmpty(infoBase.CodigoUnico))
                                                            || (c.StrCodBarras == infoBase.CodigoBarras && !string.IsNullOrEmpty(infoBase.CodigoBarras))
                                                            || (c.StrCodigoInternoGeneral == infoBase.Referencia && !string.IsNullOrEmpty(infoBase.Referencia)))
                                                    .FirstOrDefault();
            if (item != null)
                return item;


            return await ItemImport(grupo, infoBase, context);
        }

        /// <summary>
        /// Loads every unit of measure, without locking, only when the cache is null. Once the
        /// cache is a list, even an empty one, it is left as it is.
        /// </summary>
        private static async Task GetUnidadesDeMedida(DapperContext context)
        {

            using (DapperContext dpCx = Cx.Clone(context))
            {
                UnidadesDeMedida = UnidadesDeMedida ?? await dpCx.Select<Merlin_UnidadesDeMedida>().WithNoLock().ToListAsync<Merlin_UnidadesDeMedida>();                
            }
        }

        /// <summary>
        /// Sets the item's unit id from its unit code. The cache is tried first, then a direct
        /// query for that code. If neither finds the code, a GENERAL_UnidadDeMedidaNoExiste error
        /// is recorded and IntIdUM is left unchanged.
        /// </summary>
        public static async Task AddmeasureUnit(Merlin_ConceptosFacturacion tmpItem, string unidadDeMedida, DapperContext context)
        {
            await GetUnidadesDeMedida(context);

            using (var dpCx = Cx.CloneOrDefault(context))
            {
                var item = UnidadesDeMedida.Where(x => x.StrCodigoUM == unidadDeMedida).FirstOrDefault();
                if (item == null)
                    item = await dpCx.Select<Merlin_UnidadesDeMedida>().WithNoLock().Where(x => x.StrCodigoUM == unidadDeMedida).FirstOrDefaultAsync<Merlin_UnidadesDeMedida>();

                var um = item;
                tmpItem.EstadoValidar.HandleError(um == null, Errors.GENERAL_UnidadDeMedidaNoExiste, new object[] { unidadDeMedida });

                if (um != null)
                    tmpItem.IntIdUM = um.IntIdUM;


            }
        }
        /// <summary>
        /// Matches the class by exact code against the run's cache. When there is no match,
        /// ItemClassImport is called with the same row.
        /// </summary>
        private static async Task<Merlin_ConceptosFacturacion_Clases> GetClaseByNameForImport(InfoBaseImportarItem info, DapperContext context)
        {
            using (DapperContext dpCx = Cx.CloneOrDefault(context))
            {                               
                var clase = Clases.Where(x => x.StrCodigoClase == info.Clase).FirstOrDefault();
                if(clase == null)
                    clase = await ItemClassImport(info, context);
                
                return clase;
            }
        }


        /// <summary>
        /// Looks for the line by exact code inside the given class. When there is no match,
        /// GetOrCreateLineaProducto is called with the class, so lines are only ever searched under
        /// their own class.
        /// </summary>
        private static async Task<Merlin_ConceptosFacturacion_Lineas> GetLineaByNameForImport(Merlin_ConceptosFacturacion_Clases clase, InfoBaseImportarItem info, DapperContext context)
        {
            using (DapperContext dpCx = Cx.CloneOrDefault(context))
            {
                // Creates the lines collection on first use so that the search, and later
                // SaveImportedItems, never enumerate null.
                clase.Merlin_ConceptosFacturacion_Lineas = clase.Merlin_ConceptosFacturacion_Lineas ?? new ObservableCollection<Merlin_ConceptosFacturacion_Lineas>();
                var linea = clase.Merlin_ConceptosFacturacion_Lineas.Where(x => x.StrCodigoLinea == info.Linea).FirstOrDefault();
                if (linea == null)
                    linea = await GetOrCreateLineaProducto(info, context, clase);
               
                return linea;
            }
        }


        /// <summary>
        /// Looks for the group by exact code inside the given line. When there is no match,
        /// GetOrCreateGrupoProducto is called. The same group code under two different lines is
        /// resolved separately.
        /// </summary>
        private static async Task<Merlin_ConceptosFacturacion_Grupos> GetGrupoByNameForImport(Merlin_ConceptosFacturacion_Lineas linea, InfoBaseImportarItem info, DapperContext context)
        {
            using (DapperContext dpCx = Cx.CloneOrDefault(context))
            {           
                linea.Merlin_ConceptosFacturacion_Grupos = linea.Merlin_ConceptosFacturacion_Grupos ?? new ObservableCollection<Merlin_ConceptosFacturacion_Grupos>();
                var grupo = linea.Merlin_ConceptosFacturacion_Grupos.Where(x => x.StrCodigoGrupo == info.Grupo).FirstOrDefault();
                if (grupo == null)
                    grupo = await GetOrCreateGrupoProducto(info, context, linea);
                return grupo;
            }
       }



        /// <summary>
        /// Returns the first price list flagged as the system list, or null if none is flagged.
        /// </summary>
        public static async Task<Merlin_ListasPrecios> GetListaSistema(DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                var cmd = $@"select *
                            from Merlin_ListasPrecios
                            where BitListaSistema = 1 ";
                var lista = (await dpCx.QueryAsync<Merlin_ListasPrecios>(cmd)).FirstOrDefault();
                return lista;
            }
        }


        /// <summary>
        /// Returns every list of type 1 except the system list.
        /// </summary>
        public static async Task<List<Merlin_ListasPrecios>> GetListasPreciosVentasAsync(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var items = await dpCx.Select<Merlin_ListasPrecios>()
                                      .Where(x => x.IntIdTipoLista == 1 && x.BitListaSistema == false)
                                      .ToListAsync<Merlin_ListasPrecios>();

                return items;

            }
        }

        /// <summary>
        /// Returns the price list with the given id, or null when none exists.
        /// </summary>
        public static async Task<Merlin_ListasPrecios> GetListaPreciosByIdAsync(int id, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var item = await dpCx.Select<Merlin_ListasPrecios>()
                                            .WithNoLock()
                                            .Where(x => x.IntIdLista == id)
                                            .FirstOrDefaultAsync<Merlin_ListasPrecios>();

                return item;

            }
        }

        /// <summary>
        /// Returns the active price entry for one item on one list. The left outer join keeps the
        /// active row even when no detail row exists, in which case NumValorFacturacion comes back
        /// empty. The result is null when the item has no active entry on that list.
        /// </summary>
        public static async Task<PrecioSistema> GetPrecioActualItemPorLista(decimal item, int idLista, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var cmd = $@"select la.IntIdLista, la.NumIdPrecio, ld.NumValorFacturacion 
                   from merlin_ListaPreciosDetalle_Activa as la
                        left outer join Merlin_ListaPreciosdetalle as ld on la.NumIdPrecio = ld.NumIdPrecio
                    where la.IntIdLista = @idLista and la.NumIdConcepto = @item ";
                var res = (await dpCx.QueryAsync<PrecioSistema>(cmd, new { item, idLista })).FirstOrDefault();

                return res;
            }
        }


        /// <summary>
        /// Passes list id 0, which GetIdPrecioByItemAsync treats as "the system list".
        /// </summary>
        public static async Task<PrecioSistema> GetIdPrecioDelSistemaByItemAsync(decimal idItem, DapperContext context)
        {

            return await GetIdPrecioByItemAsync(idItem, 0, context);
        }

        public static async Task<PrecioSistema> GetIdPrecioByItemAsync(decimal idItem, int idLista, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                string command = string.Empty;

                if(idLista == 0)
                {
                    command = $@"SELECT PA.NumIdPrecio, L.IntIdLista 
                              FROM merlin_ListaPreciosDetalle_Activa AS PA INNER JOIN
                                   Merlin_ListasPrecios AS L ON PA.IntIdLista = L.IntIdLista
                              WHERE(L.BitListaSistema = 1) AND(PA.NumIdConcepto = @NumIdConcepto)";
                }
                else
                {
                    command = $@"SELECT PA.NumIdPrecio, L.IntIdLista, PA.NumValorFacturacion 
                              FROM merlin_ListaPreciosDetalle_Activa AS PA INNER JOIN
                                   Merlin_ListasPrecios AS L ON PA.IntIdLista = L.IntIdLista
                              WHERE(L.IntIdLista = @IntIdLista) AND(PA.NumIdConcepto = @NumIdConcepto)";

                }


                // Only the first matching row is used; the result is null when the item has no
                // active price on the chosen list.
                var precio = (await dpCx.QueryAsync<PrecioSistema>(command, new { NumIdConcepto = idItem, IntIdLista = idLista })).FirstOrDefault();

                return precio;
            }
        }


        #endregion

    }
}
