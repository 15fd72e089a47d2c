/*
 * Keeps the list of material rows of an item's technical sheet in step with the selected item and
 * with the searches made from each row. Assigning Item reloads Materiales from the database, but
 * only for produced items. Each loaded or newly added row then goes through PrepararMaterial,
 * which links it to the parent item, fills defaults and attaches item, unit and tag search
 * parameters. The callbacks of those searches write the chosen values back into the same row. Row
 * property changes re-run parts of that preparation, and a command deletes rows inside a
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.SearchHelper;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex_Tags = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Tags;


namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    public class ItemInfoMaterialesGuiHelper : BaseModel
    {
        #region VariablesLocales

        private Merlin_ConceptosFacturacion _Item;
        /// <summary>
        /// Replaced by a new collection on each load rather than cleared, and the collection-change
        /// handler is attached to each new instance.
        /// </summary>
        private AsyncObservableCollection<Merlin_Produccion_FT_Materiales> _Materiales;
        private Merlin_Produccion_FT_Materiales _ItemSeleccionado;

        #endregion
        #region Constructor

        public ItemInfoMaterialesGuiHelper(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            DelegateCommands();
            Context = context;
            // Attached before Item is assigned so that the constructor's own assignment goes
            // through this handler and loads the materials; Context is set first because loading
            // reads it.
            PropertyChanged += ItemInfoMaterialesGuiHelper_PropertyChanged;
            Item = item;
        }
        #endregion
        #region InyecccionPropiedadesLocales

        /// <summary>
        /// Each change of Item starts a new load, and CargarFichaTecnica drops any result that
        /// arrives after Item has changed again.
        /// </summary>
        private async void ItemInfoMaterialesGuiHelper_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Item))
                await CargarFichaTecnica();
        }

        /// <summary>
        /// Only additions are handled, and each added row is prepared in turn; removed rows are
        /// left as they are.
        /// </summary>
        private async void Materiales_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
                    if (item is Merlin_Produccion_FT_Materiales material)
                        await PrepararMaterial(material);
                }
            }
        }
        /// <summary>
        /// A change of NumIdConcepto prepares the row again; the handler stays attached once per
        /// row.
        /// </summary>
        private async void Material_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is Merlin_Produccion_FT_Materiales material)
            {

                if (e.PropertyName == nameof(Merlin_Produccion_FT_Materiales.NumIdConcepto))
                    await PrepararMaterial(material);

                // A new unit id reloads the standard consumption unit and its search filter.
                if (e.PropertyName == nameof(Merlin_Produccion_FT_Materiales.IntIdUM))
                    await CargarUnidadDeMedidaConsumoestandar(material);
                 
                if (e.PropertyName == nameof(Merlin_Produccion_FT_Materiales.IntIdUM))
                    await CargarUnidadDeMedidaConsumoestandar(material);

            }
        }
        #endregion
        #region PropiedadesLocales

        /// <summary>
        /// The load, the tag lookup and the delete wrap this in Cx.CloneOrDefault, while the other
        /// lookups use it directly.
        /// </summary>
        private DapperContext Context { get; set; }

        public Merlin_ConceptosFacturacion Item
        {
            get => _Item;
            set => SetProperty(ref _Item, value);
        }

        public AsyncObservableCollection<Merlin_Produccion_FT_Materiales> Materiales
        {
            get => _Materiales;
            set => SetProperty(ref _Materiales, value);
        }
        #endregion
        #region MetodosInternos

        public async Task CargarFichaTecnica()
        {
            using (var dpCx = Cx.CloneOrDefault(Context))
            {
                // Item is captured before the await so the check below can tell whether it was
                // replaced while the query ran; if so, this stale result is dropped and the newer
                // load takes over.
                var item = Item;
                // Items whose BitProducido is false get an empty list without a query.
                var materiales = item.BitProducido ?
                    new AsyncObservableCollection<Merlin_Produccion_FT_Materiales>(await ItemFuncs.GetMaterialesByItemAsync(item, dpCx)) :
                    new AsyncObservableCollection<Merlin_Produccion_FT_Materiales>();
                if (!ReferenceEquals(item, Item)) return;
                Materiales = materiales;
                 
                // Hooked after the assignment so rows the user adds later are prepared too; rows
                // already in the list are prepared by the loop below instead.
                Materiales.CollectionChanged += Materiales_CollectionChanged;

                foreach (Merlin_Produccion_FT_Materiales material in Materiales)
                    await PrepararMaterial(material);
            }
        }

        private async Task PrepararMaterial(Merlin_Produccion_FT_Materiales material)
        {
            // ActualizandoGui stays true for the whole preparation and is reset at the end.
            material.ActualizandoGui = true;
            material.NumIdConceptoPadre = Item.NumIdConcepto;

            // Runs only when the row has a concept id but no loaded item, for example a row whose
            // NumIdConcepto was just set; both units then default to the item's consumption unit
            // and both quantities to 1.
            if (material.Merlin_ConceptosFacturacion == null && material.NumIdConcepto != 0)
            {
                // A null IntIdUM_Consumo on the loaded item leaves unit 0, which means none.
                material.Merlin_ConceptosFacturacion = await ItemFuncs.GetItemAsync(material.NumIdConcepto, Context);
                material.IntIdUM = (int)(material.Merlin_ConceptosFacturacion.IntIdUM_Consumo ?? 0);
                material.IntIdUmPrincipal = (int)(material.Merlin_ConceptosFacturacion.IntIdUM_Consumo ?? 0);
                material.NumCantidad = 1;
                material.NumCantidadPrincipal = 1;

                // Marks the four defaulted properties for refresh and update.
                material.AddToRefreshAndUpdateList(nameof(material.NumCantidadPrincipal));
                material.AddToRefreshAndUpdateList(nameof(material.NumCantidad));
                material.AddToRefreshAndUpdateList(nameof(material.IntIdUM));
                material.AddToRefreshAndUpdateList(nameof(material.IntIdUmPrincipal));
            }
            // Item search whose callback, ItemFound, gets this row back through Sender.
            material.QuickSearchParms = SearchFuncs.GetSearchItemParms(Context, TipoDeItem.Maestra, null, null, (s, r, c) => ItemFound(s, r, c as DapperContext));
            material.QuickSearchParms.Sender = material;
            // A row with Id 0 gets one more than the largest Id in the list: with Ids 3, 5 and 0,
            // the new row becomes 6. A nonzero Id is kept.
            material.Id =  material.Id == 0?  Materiales.Max(m => m.Id) + 1 : material.Id;

            if (material.IntIdUM != 0) await CargarUnidadDeMedidaConsumoestandar(material);
            // Existing unit and tag objects are kept and only missing ones are created, but the
            // tag object always gets fresh search parameters.
            material.Merlin_UnidadesDeMedidaConsumoDelItem = material.Merlin_UnidadesDeMedidaConsumoDelItem ?? new Merlin_UnidadesDeMedida
            {
                QuickSearchParms = SearchFuncs.GetSearchUnidadMedidaParms(Context,  null, null, (s, r, c) => UnidadDeMedidaEnContrada(s, r, c as DapperContext), material)
            };
            material.Merlin_UnidadesDeMedidaConsumoEstandar = material.Merlin_UnidadesDeMedidaConsumoEstandar ?? new Merlin_UnidadesDeMedida();
            material.EvvaRex_Tags = material.EvvaRex_Tags ?? new EvvaRex_Tags();
            material.EvvaRex_Tags.QuickSearchParms = SearchFuncs.GetSearchTagsParms(Context, EvvaRexTagsGroups.Individual_FTMateriales, null, null, (s, r, c) => TagEncontrado(s, r, c as DapperContext), material);
            material.PropertyChanged -= Material_PropertyChanged;
            material.PropertyChanged += Material_PropertyChanged;
            material.ActualizandoGui = false;
        }
        /// <summary>
        /// Callback from the tag search: the result key is cast to int, stored as the row's
        /// IdTagOpcionesCompVariable, and the tag with that IdTag is read into EvvaRex_Tags.
        /// </summary>
        private async Task<bool> TagEncontrado(object sender, SearchResults resultado, DapperContext context)
        {
            if (sender is Merlin_Produccion_FT_Materiales material)
            {
               using(var dpCx = Cx.CloneOrDefault(Context))
               {
                    int? idTag = (int)resultado.Key;
                    material.IdTagOpcionesCompVariable = idTag;
                    material.EvvaRex_Tags = await dpCx.Select<EvvaRex_Tags>().Where(idTag, nameof(EvvaRex_Tags.IdTag)).FirstOrDefaultAsync();
                    // The fetched tag is a new object, so the search parameters are attached again
                    // for the next search from this row.
                    material.EvvaRex_Tags.QuickSearchParms = SearchFuncs.GetSearchTagsParms(Context, EvvaRexTagsGroups.Individual_FTMateriales, null, null, (s, r, c) => TagEncontrado(s, r, c as DapperContext), material);
               }
            }
            return true;
        }

        /// <summary>
        /// Does nothing for unit 0. Otherwise the unit comes from Cache, or is an empty unit when
        /// none is found.
        /// </summary>
        private async Task CargarUnidadDeMedidaConsumoestandar(Merlin_Produccion_FT_Materiales material)
        {
            if(material.IntIdUM != 0)
            {
                material.Merlin_UnidadesDeMedidaConsumoEstandar = await Cache.Get<Merlin_UnidadesDeMedida>(material.IntIdUM, Context) ?? new Merlin_UnidadesDeMedida();
                material.Merlin_UnidadesDeMedidaConsumoEstandar.QuickSearchParms = SearchFuncs.GetSearchUnidadMedidaParms(Context, null, null, (s, r, c) => UnidadDeMedidaEnContrada(s, r, c as DapperContext), material);
                // Limits the unit search to units of the same IntIdTipo; a unit with IntIdTipo 2
                // yields a filter of IntIdTipo = 2.
                material.Merlin_UnidadesDeMedidaConsumoEstandar.QuickSearchParms.WhereAdicional = $" IntIdTipo = {material.Merlin_UnidadesDeMedidaConsumoEstandar.IntIdTipo}";
            }
        }

       
        /// <summary>
        /// Callback from a unit search: the key becomes the row's IntIdUM, and the standard unit is
        /// reloaded with its type filter.
        /// </summary>
        private async Task<bool> UnidadDeMedidaEnContrada(object sender, SearchResults arg1, DapperContext arg2)
        {
            if(sender is Merlin_Produccion_FT_Materiales material)
            {
                material.IntIdUM = (int)arg1.Key;
                await CargarUnidadDeMedidaConsumoestandar(material);
            }
            return true;
        }

        /// <summary>
        /// Callback from the item search: the key becomes NumIdConcepto, the found item goes into
        /// Merlin_ConceptosFacturacionMaterial, and both units take its consumption unit, or 0 when
        /// it has none.
        /// </summary>
        private async Task<bool> ItemFound(object sender, SearchResults resultado, DapperContext context)
        {
            if (sender is Merlin_Produccion_FT_Materiales material)
            {
                var idMaterial = (decimal)resultado.Key;
                material.NumIdConcepto = idMaterial;
                material.Merlin_ConceptosFacturacionMaterial = await ItemFuncs.GetItemAsync(idMaterial, Context);
                material.IntIdUmPrincipal =(int)(material.Merlin_ConceptosFacturacionMaterial.IntIdUM_Consumo ?? 0);
                material.IntIdUM = (int)(material.Merlin_ConceptosFacturacionMaterial.IntIdUM_Consumo ?? 0);
                await CargarUnidadDeMedidaConsumoestandar(material);
            }
            return true;
        }
        #endregion
        #region Comandos
        private void DelegateCommands()
        {
            // The command is built with Key.Escape as its key argument, and
            // CanExecuteEliminarMaterial always allows it.
            EliminarMaterialCommand = new DelegateCommand(ExecuteEliminarMaterial, CanExecuteEliminarMaterial,System.Windows.Input.Key.Escape);
        }

        public Merlin_Produccion_FT_Materiales ItemSeleccionado
        {
            get => _ItemSeleccionado;
            set => SetProperty(ref _ItemSeleccionado, value);
        }

        public DelegateCommand EliminarMaterialCommand { get; set; }
        public bool CanExecuteEliminarMaterial(object p) 
        {
            return true;
        }

        /// <summary>
        /// Deletes the row passed as the parameter inside a transaction, which is committed and the
        /// row removed from Materiales only when DeleteAsync reports success. A false result rolls
        /// back and leaves the row in place, and an exception is recorded on the row's
        /// EstadoValidar before rolling back.
        /// </summary>
        public async void ExecuteEliminarMaterial(object p)
        {
            if (p is Merlin_Produccion_FT_Materiales material)
            {
                using (var dpCx = Cx.CloneOrDefault(Context))
                {
                    using (var transaction = dpCx.BeginTransaction())
                    {
                        try
                        {
                            var deleted = await dpCx.DeleteAsync(material);
                            if (deleted)
                            {
                                transaction.Commit();
                                Materiales.Remove(material);
                            }
                            else
                                transaction.Rollback();
                        }
                        catch(Exception ex)
                        {
                            material.EstadoValidar.AddInconsistencia("", "", ex);
                            transaction.Rollback();
                        }
                    }
                }
            }
        }
        #endregion
    }
}
