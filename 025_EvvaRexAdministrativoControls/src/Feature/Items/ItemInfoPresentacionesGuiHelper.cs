/*
 * Loads, edits and deletes the presentaciones of one Merlin_ConceptosFacturacion item. Assigning
 * Item triggers the property-changed handler, which fetches the rows through
 * ItemFuncs.GetPresentacionesItem. It wraps them in a new observable collection and prepares each
 * one. Preparing links a row to the item and gives it a product quick search, whose callback fills
 * in the chosen product. Rows added later are stamped with creation date and user, then prepared
 * the same way. The delete command removes a row from the database and from the list only when the
 * delete succeeds.
 */
using EvvaRex.BussinessObjects.Items;
using EvvaRex.BussinessObjects.Options;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.SearchHelper;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using System.ComponentModel;
using System.Threading.Tasks;
using EvvaRex.Tools.Dapper;
using System.Collections.Specialized;
using System.Windows.Input;
using static EvvaRex.Tools.Dapper.Cx;
using System;
using EvvaRex.Helpers;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    public class ItemInfoPresentacionesGuiHelper : BaseModel
    {
        Merlin_ConceptosFacturacion _Item;
        AsyncObservableCollection<Merlin_Conceptos_Presentaciones> _Presentaciones;
        Merlin_Conceptos_Presentaciones _PresentacionSeleccionada;
        IFeatureSet<Merlin_Conceptos_Presentaciones> _VldPresentaciones;

        /// <summary>
        /// Context is set and the handler attached before Item is assigned, because the handler's
        /// Item branch reads Context to load and prepare the rows.
        /// </summary>
        public ItemInfoPresentacionesGuiHelper(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            DelegateCommands();

            Context = context;

            PropertyChanged += ItemInfoMaterialesGuiHelper_PropertyChanged;

            Item = item;
        }

        /// <summary>
        /// Each Item change replaces the whole collection. The CollectionChanged subscription is
        /// attached after the collection is built, so the loaded rows do not pass through the
        /// new-row stamping and are instead prepared by the loop below.
        /// </summary>
        async void ItemInfoMaterialesGuiHelper_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Item))
            {
                Presentaciones = new AsyncObservableCollection<Merlin_Conceptos_Presentaciones>(await ItemFuncs.GetPresentacionesItem(Item, Context));

                Presentaciones.CollectionChanged += Presentaciones_CollectionChanged;

                foreach (Merlin_Conceptos_Presentaciones presentacion in Presentaciones)
                {
                    await PrepararPresentacion(presentacion);
                }
            }
        }

        /// <summary>
        /// Runs only for additions, since removals leave NewItems null. Each added presentacion
        /// gets the current time and Context.UserName as creation data before it is prepared.
        /// </summary>
        async void Presentaciones_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if(e.NewItems != null)
            {
                foreach (object item in e.NewItems)
                {
                    if (item is Merlin_Conceptos_Presentaciones p)
                    {
                        p.DatFechaCrea = DateTime.Now;
                        p.StrUsuarioCrea = Context.UserName;

                        await PrepararPresentacion(p);
                    }
                }
            }
        }

        /// <summary>
        /// Used for loading rows, building search parameters and lookups, and as the source that
        /// delete clones from.
        /// </summary>
        DapperContext Context { get; set; }
        public Merlin_ConceptosFacturacion Item
        {
            get { return _Item; }
            set { SetProperty(ref _Item, value, nameof(Item)); }
        }
        public AsyncObservableCollection<Merlin_Conceptos_Presentaciones> Presentaciones
        {
            get { return _Presentaciones; }
            set { SetProperty(ref _Presentaciones, value, nameof(Presentaciones)); }
        }

        public Merlin_Conceptos_Presentaciones PresentacionSeleccionada
        {
            get { return _PresentacionSeleccionada; }
            set { SetProperty(ref _PresentacionSeleccionada, value, nameof(PresentacionSeleccionada)); }
        }

        public IFeatureSet<Merlin_Conceptos_Presentaciones> VldPresentaciones
        {
            get
            {
                // Built lazily from Context on first read, so Context must already be set when the
                // view first asks for it.
                _VldPresentaciones = _VldPresentaciones ?? ItemFuncs.GetInfoPresentacionesXItemFeatureSet(Context);
                return _VldPresentaciones;
            }
            set { SetProperty(ref _VldPresentaciones, value, nameof(VldPresentaciones)); }
        }

        #region Delegate Commands
        void DelegateCommands()
        {
            EliminarPresentacionCommand = new DelegateCommand(ExecuteEliminarPresentacion, CanExecuteEliminarPresentacion, Key.Escape);
        }

        public DelegateCommand EliminarPresentacionCommand { get; set; }
        public bool CanExecuteEliminarPresentacion(object p)
        {
            return true;
        }
        /// <summary>
        /// Acts only when the argument is a Merlin_Conceptos_Presentaciones. It uses a cloned
        /// context and its own transaction. A false result from DeleteAsync rolls back and keeps
        /// the row in the list. An exception is recorded on the row as an error inconsistency and
        /// also rolls back.
        /// </summary>
        public async void ExecuteEliminarPresentacion(object p)
        {
            if (p is Merlin_Conceptos_Presentaciones pr)
            {
                using (DapperContext dpCx = Cx.CloneOrDefault.Invoke(Context))
                using (var transaction = dpCx.BeginTransaction())
                {
                    try
                    {
                        if (await dpCx.DeleteAsync<Merlin_Conceptos_Presentaciones>(pr))
                        {
                            transaction.Commit();

                            // Runs only after the commit, so the list never loses a row the
                            // database still holds from this delete.
                            Presentaciones.Remove(pr);
                        }
                        else
                            transaction.Rollback();
                    }
                    catch (Exception ex)
                    {
                        pr.EstadoValidar.AddInconsistencia("", "", ex, TipoInconsistencia.Error, GrupoInconsistencias.Comercial);

                        transaction.Rollback();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Ties the row to the current item and makes sure Merlin_ConceptosFacturacion1 exists
        /// before search parameters are hung on it. The search callback routes to
        /// OnItemPresentacionEncontrado.
        /// </summary>
        private async Task PrepararPresentacion(Merlin_Conceptos_Presentaciones presentacion)
        {
            presentacion.NumIdConcepto = Item.NumIdConcepto;

            presentacion.Merlin_ConceptosFacturacion1 = presentacion.Merlin_ConceptosFacturacion1 ?? new Merlin_ConceptosFacturacion();
            presentacion.Merlin_ConceptosFacturacion1.QuickSearchParms = SearchFuncs.GetSearchItemParms(Context, TipoDeItem.Producto, null, null, (s, r, c) => OnItemPresentacionEncontrado(s, r, c as DapperContext));
            // The row itself is the sender, which OnItemPresentacionEncontrado requires before it
            // changes anything.
            presentacion.Merlin_ConceptosFacturacion1.QuickSearchParms.Sender = presentacion;
            // A NumIdConceptoPresentacion of 0 means no product is chosen yet, so the search
            // starts empty. For example, a new row with 0 gets null, while a row with 15 gets
            // product 15 loaded by id.
            presentacion.Merlin_ConceptosFacturacion1.QuickSearchParms.SelectedItem = presentacion.NumIdConceptoPresentacion == 0 ? null : await SearchFuncs.GetItemById(presentacion.NumIdConceptoPresentacion, Context);
        }

        /// <summary>
        /// Sets the row's product id from results.Key, which must hold a boxed decimal for the cast
        /// to succeed. It then copies the product's description and its unit of measure, read from
        /// Cache by IntIdUM. It returns true in every case, and lookups use the Context field
        /// rather than the context argument.
        /// </summary>
        private async Task<bool> OnItemPresentacionEncontrado(object sender, SearchResults results, DapperContext context)
        {
            if (sender is Merlin_Conceptos_Presentaciones presentacion)
            {
                presentacion.NumIdConceptoPresentacion = (decimal)results.Key;

                var tmpItem = await ItemFuncs.GetItemAsync(presentacion.NumIdConceptoPresentacion, Context);

                presentacion.Merlin_ConceptosFacturacion1.StrDescripcionConcepto = tmpItem.StrDescripcionConcepto;
                presentacion.Merlin_ConceptosFacturacion1.Merlin_UnidadesDeMedida = await Cache.Get<Merlin_UnidadesDeMedida>(tmpItem.IntIdUM, Context);
            }

            return true;
        }
    }
}
