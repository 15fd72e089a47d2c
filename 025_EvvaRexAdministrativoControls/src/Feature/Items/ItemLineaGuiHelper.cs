/*
 * Manages the taxes (Impuestos) and retenciones attached to one Merlin_ConceptosFacturacion_Lineas
 * line, plus its Grupos. Assigning Item triggers CargarImpuestos. That method queries both row
 * types by the line's NumIdLineaProducto and prepares every row with a linked concept and a quick
 * search. When a search result arrives, ImpuestoEncontrado dispatches on the sender's type: it
 * stamps creation data, stores the chosen concept id and re-prepares that row. Tax rows added to
 * the collection later are prepared as well. The commands add or remove groups through ItemFuncs
 * and delete tax or retencion rows inside their own transactions.
 */
using EvvaRex.BussinessObjects.Items;
using EvvaRex.BussinessObjects.Options;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.SearchHelper;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    public class ItemLineaGuiHelper : BaseModel, IGuiHelper<Merlin_ConceptosFacturacion_Lineas>
    {
        Merlin_ConceptosFacturacion_Lineas _Item;
        string _ParentId;
        IFeatureSet<Merlin_ConceptosFacturacion_ImpuestosxLinea> _VldImpuestos;
        AsyncObservableCollection<Merlin_ConceptosFacturacion_ImpuestosxLinea> _Impuestos;
        AsyncObservableCollection<Merlin_ConceptosFacturacion_RetencionesxLinea> _Retenciones;

        /// <summary>
        /// Item is not set here; the caller assigns it, and that assignment is what starts loading.
        /// </summary>
        public ItemLineaGuiHelper()
        {
            DelegateCommands();

            Context = CloneOrDefault.Invoke(null);

            PropertyChanged += ItemLineaGuiHelper_PropertyChanged;
        }

        /// <summary>
        /// CargarImpuestos reads Item.NumIdLineaProducto, so assigning a null Item makes this
        /// handler fail.
        /// </summary>
        async void ItemLineaGuiHelper_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Item))
                await CargarImpuestos();
        }

        /// <summary>
        /// Attached only to Impuestos. New tax rows are prepared here, while their creation date
        /// and user are stamped later in ImpuestoEncontrado.
        /// </summary>
        async void ItemLineaGuiHelper_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (object item in e.NewItems)
                {
                    if (item is Merlin_ConceptosFacturacion_ImpuestosxLinea imp)
                        await PrepararImpuesto(imp);
                }
            }
        }

        #region Properties
        public DapperContext Context { get; set; }

        public Merlin_ConceptosFacturacion_Lineas Item
        {
            get { return _Item; }
            set { SetProperty(ref _Item, value, nameof(Item)); }
        }

        public string ParentId
        {
            get { return _ParentId; }
            set { SetProperty(ref _ParentId, value, nameof(ParentId)); }
        }

        public IFeatureSet<Merlin_ConceptosFacturacion_ImpuestosxLinea> VldImpuestos
        {
            get
            {
                _VldImpuestos = _VldImpuestos ?? ItemFuncs.GetImpuestosXLineaFeatureSet(Context);
                return _VldImpuestos;
            }
            set { SetProperty(ref _VldImpuestos, value, nameof(VldImpuestos)); }
        }

        public AsyncObservableCollection<Merlin_ConceptosFacturacion_ImpuestosxLinea> Impuestos
        {
            get { return _Impuestos; }
            set { SetProperty(ref _Impuestos, value, nameof(Impuestos)); }
        }

        public AsyncObservableCollection<Merlin_ConceptosFacturacion_RetencionesxLinea> Retenciones
        {
            get { return _Retenciones; }
            set { SetProperty(ref _Retenciones, value, nameof(Retenciones)); }
        }
        #endregion

        #region Funcional
        /// <summary>
        /// Both queries run on one cloned context that is disposed when loading ends. The Impuestos
        /// handler is attached after the collection is built, so loaded rows are prepared by the
        /// loop rather than by the handler. Retenciones gets no CollectionChanged handler.
        /// </summary>
        async Task CargarImpuestos()
        {
            using (DapperContext dpCx = Cx.CloneOrDefault.Invoke(Context))
            {
                // This instance is only used with nameof, to name the NumIdLineaProducto column
                // that both queries filter on.
                Merlin_ConceptosFacturacion_ImpuestosxLinea l = new Merlin_ConceptosFacturacion_ImpuestosxLinea();

                Impuestos = new AsyncObservableCollection<Merlin_ConceptosFacturacion_ImpuestosxLinea>(await dpCx
                    .Select<Merlin_ConceptosFacturacion_ImpuestosxLinea>()
                    .Where(Item.NumIdLineaProducto, nameof(l.NumIdLineaProducto))
                    .ToListAsync());

                Impuestos.CollectionChanged += ItemLineaGuiHelper_CollectionChanged;

                foreach (Merlin_ConceptosFacturacion_ImpuestosxLinea imp in Impuestos)
                {
                    await PrepararImpuesto(imp);
                }

                Retenciones = new AsyncObservableCollection<Merlin_ConceptosFacturacion_RetencionesxLinea>();

                Retenciones = new AsyncObservableCollection<Merlin_ConceptosFacturacion_RetencionesxLinea>(await dpCx
                    .Select<Merlin_ConceptosFacturacion_RetencionesxLinea>()
                    .Where(Item.NumIdLineaProducto, nameof(l.NumIdLineaProducto))
                    .ToListAsync());

                foreach (Merlin_ConceptosFacturacion_RetencionesxLinea ret in Retenciones)
                {
                    await PrepararRetencion(ret);
                }
            }
        }

        /// <summary>
        /// Fills NumIdLineaProducto only when it is 0, keeping any id already stored. Unlike
        /// PrepararImpuesto, the concept is fetched whatever NumIdConcepto_Retencion holds, and the
        /// search parameters go on that fetched concept rather than on the row.
        /// </summary>
        async Task PrepararRetencion(Merlin_ConceptosFacturacion_RetencionesxLinea ret)
        {
            ret.NumIdLineaProducto = ret.NumIdLineaProducto == 0 ? Item.NumIdLineaProducto : ret.NumIdLineaProducto;
            ret.Merlin_ConceptosFacturacionRetencion = await ItemFuncs.GetItemAsync(ret.NumIdConcepto_Retencion, Context);
            ret.Merlin_ConceptosFacturacionRetencion.QuickSearchParms = SearchFuncs.GetSearchItemParms(Context,
                                                                                                       TipoDeItem.IVABienes,
                                                                                                       callBack: null, asynCallBack: null, asynSenderCallBack: (s, r, c) => ImpuestoEncontrado(s, r, c as DapperContext));
        }

        /// <summary>
        /// A NumIdConcepto_Impuesto of 0 means no tax is chosen, so the concept stays null. For
        /// example, a new row holds 0 and shows an empty search. After the user picks a key of 12,
        /// ImpuestoEncontrado stores 12 and calls this again, which then loads concept 12. The row
        /// is passed as sender so the callback can tell which row to update.
        /// </summary>
        async Task PrepararImpuesto(Merlin_ConceptosFacturacion_ImpuestosxLinea imp)
        {
            imp.NumIdLineaProducto = imp.NumIdLineaProducto == 0 ? Item.NumIdLineaProducto : imp.NumIdLineaProducto;
            imp.QuickSearchParms = SearchFuncs.GetSearchItemParms(Context, TipoDeItem.IVABienes, callBack: null, asynCallBack: null, asynSenderCallBack: (s, r, c) => ImpuestoEncontrado(s, r, c as DapperContext), sender: imp);
            imp.Merlin_ConceptosFacturacion = imp.NumIdConcepto_Impuesto == 0 ? null : await ItemFuncs.GetItemAsync(imp.NumIdConcepto_Impuesto, Context);
        }

        /// <summary>
        /// The two type checks are independent, so a sender of any other type changes nothing.
        /// searchResults.Key must box a decimal for either cast to work. The method always returns
        /// true and uses the Context field, not the context argument.
        /// </summary>
        async Task<bool> ImpuestoEncontrado(object sender, SearchResults searchResults, DapperContext context)
        {
            if (sender is Merlin_ConceptosFacturacion_ImpuestosxLinea i)
            {
                i.DatFechaCrea = DateTime.Now;
                i.StrUsuariocrea = Context.UserName;
                // Only tax rows get the line id reset here; retencion rows keep theirs.
                i.NumIdLineaProducto = Item.NumIdLineaProducto;

                i.NumIdConcepto_Impuesto = (decimal)searchResults.Key;

                await PrepararImpuesto(i);
            }

            if (sender is Merlin_ConceptosFacturacion_RetencionesxLinea r)
            {
                r.DatFechaCrea = DateTime.Now;
                r.StrUsuariocrea = Context.UserName;

                r.NumIdConcepto_Retencion = (decimal)searchResults.Key;
                await PrepararRetencion(r);
            }

            return true;
        }
        #endregion

        #region Delegate Commands
        void DelegateCommands()
        {
            // The add and remove group commands act on Item.Grupos.
            AgregarGrupoCommand = new DelegateCommand(ExecuteAgregarGrupo, CanExecuteAgregarGrupo, Key.Escape);
            EliminarGrupoCommand = new DelegateCommand(ExecuteEliminarGrupo, CanExecuteEliminarGrupo, Key.Escape);

            EliminarImpuestoCommand = new DelegateCommand(ExecuteEliminarImpuesto, CanExecuteEliminarImpuesto, Key.Escape);
            EliminarRetencionCommand = new DelegateCommand(ExecuteEliminarRetencion, CanExecuteEliminarRetencion, Key.Escape);
        }

        public DelegateCommand AgregarGrupoCommand { get; set; }
        public bool CanExecuteAgregarGrupo(object p)
        {
            return true;
        }
        /// <summary>
        /// Does nothing until an Item is assigned. The new group is built by ItemFuncs.NuevoGrupo
        /// from the line and Context.
        /// </summary>
        public void ExecuteAgregarGrupo(object p)
        {
            if (Item != null)
                Item.Grupos.Add(ItemFuncs.NuevoGrupo(Item, Context));
        }

        public DelegateCommand EliminarGrupoCommand { get; set; }
        public bool CanExecuteEliminarGrupo(object p)
        {
            return true;
        }
        /// <summary>
        /// ItemFuncs.EliminarGrupo records any failure on the group's EstadoValidar. The group
        /// leaves Item.Grupos only when no inconsistencies remain, so a failed delete keeps it
        /// visible with its errors.
        /// </summary>
        public async void ExecuteEliminarGrupo(object p)
        {
            if (p is Merlin_ConceptosFacturacion_Grupos grupo)
            {
                await ItemFuncs.EliminarGrupo(grupo, Context);
                if (!grupo.EstadoValidar.TieneInconsistencias)
                    Item.Grupos.Remove(grupo);
            }
        }

        public DelegateCommand EliminarImpuestoCommand { get; set; }
        public bool CanExecuteEliminarImpuesto(object p)
        {
            return true;
        }
        /// <summary>
        /// Acts only on a tax row. It deletes in a transaction on a cloned context and removes the
        /// row from Impuestos only after the commit. A false result or an exception rolls back, and
        /// an exception is also recorded on the row as an error inconsistency.
        /// </summary>
        public async void ExecuteEliminarImpuesto(object p)
        {
            if (p is Merlin_ConceptosFacturacion_ImpuestosxLinea i)
            {
                using (DapperContext dpCx = Cx.CloneOrDefault.Invoke(Context))
                using (var transaction = dpCx.BeginTransaction())
                {
                    try
                    {
                        if (await dpCx.DeleteAsync<Merlin_ConceptosFacturacion_ImpuestosxLinea>(i))
                        {
                            transaction.Commit();

                            Impuestos.Remove(i);
                        }
                        else
                            transaction.Rollback();
                    }
                    catch (Exception ex)
                    {
                        i.EstadoValidar.AddInconsistencia("", "", ex, TipoInconsistencia.Error, GrupoInconsistencias.Comercial);
                        transaction.Rollback();
                    }
                }
            }
        }

        public DelegateCommand EliminarRetencionCommand { get; set; }
        public bool CanExecuteEliminarRetencion(object p)
        {
            return true;
        }
        /// <summary>
        /// Follows the same delete, commit and rollback rules as the tax command. On success the
        /// row is removed from Retenciones.
        /// </summary>
        public async void ExecuteEliminarRetencion(object p)
        {
            if (p is Merlin_ConceptosFacturacion_RetencionesxLinea i)
            {
                using (DapperContext dpCx = Cx.CloneOrDefault.Invoke(Context))
                using (var transaction = dpCx.BeginTransaction())
                {
                    try
                    {
                        if (await dpCx.DeleteAsync<Merlin_ConceptosFacturacion_RetencionesxLinea>(i))
                        {
                            transaction.Commit();

                            Retenciones.Remove(i);
                        }
                        else
                            transaction.Rollback();
                    }
                    catch (Exception ex)
                    {
                        i.EstadoValidar.AddInconsistencia("", "", ex, TipoInconsistencia.Error, GrupoInconsistencias.Comercial);
                        transaction.Rollback();
                    }
                }
            }
        }
        #endregion
    }
}
