/*
 * Loads and edits the tax and withholding rows linked to one billing concept. When a
 * PropertyChanged for Item arrives, the handler runs CargarImpuestos, which queries both tables by
 * Item.NumIdConcepto, fills each row's related concept and quick-search parameters, and hooks the
 * collection-changed handlers. Rows added later are tied to Item in those handlers, and a picked
 * search result writes its key back into the row. Refresh messages reload both lists, and the two
 * delete commands remove a row in a transaction before dropping it from its list.
 */
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.SearchHelper;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using EvvaRex.Modelos.Shared;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    public class ItemInfoImpuestosGuiHelper : BaseModel
    {
        private Merlin_ConceptosFacturacion _Item;
        private AsyncObservableCollection<Merlin_ConceptosFacturacion_RetencionesXConcepto> _Retenciones;
        private AsyncObservableCollection<Merlin_Impuestos_x_Concepto> _Impuestos;

        /// <summary>
        /// Context is assigned and the PropertyChanged handler attached before Item, so a change
        /// raised by setting Item finds the handler in place and Context ready for its queries.
        /// </summary>
        public ItemInfoImpuestosGuiHelper(Merlin_ConceptosFacturacion item, Tools.Dapper.DapperContext context)
        {
            DelegateCommands();
            Context = context;
            PropertyChanged += ItemInfoImpuestosGuiHelper_PropertyChanged;
            Item = item;
        }

        private async void ItemInfoImpuestosGuiHelper_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Item))
            {
                // Listens for messages tagged with this Item's MyGuid, so a Refresh sent under
                // that token reloads both lists through EscucharMensajes.
                MessengerHelper.RegisterByToken<GenericMessage>(this, Item.MyGuid, EscucharMensajes);
                await CargarImpuestos();
            }
        }
        private DapperContext Context { get; set; }
        public Merlin_ConceptosFacturacion Item
        {
            get { return _Item; }
            set { SetProperty(ref _Item, value); }
        }
        public AsyncObservableCollection<Merlin_ConceptosFacturacion_RetencionesXConcepto> Retenciones
        {
            get { return _Retenciones; }
            set { SetProperty(ref _Retenciones, value); }
        }
        public AsyncObservableCollection<Merlin_Impuestos_x_Concepto> Impuestos
        {
            get { return _Impuestos; }
            set { SetProperty(ref _Impuestos, value); }
        }
        private async Task CargarImpuestos() {
            Query query = Context.Select<Merlin_Impuestos_x_Concepto>().Where(Item.NumIdConcepto, nameof(Merlin_Impuestos_x_Concepto.NumIdConcepto));
            // Each load replaces the collection, so bound grids receive a new instance and the
            // handler below is attached to that instance.
            Impuestos = new AsyncObservableCollection<Merlin_Impuestos_x_Concepto>(await query.QueryAsync<Merlin_Impuestos_x_Concepto>());
            // The handler is attached after the collection is filled from the query, so loaded
            // rows do not pass through Impuestos_CollectionChanged; the loop below gives them
            // their search parameters instead.
            Impuestos.CollectionChanged += Impuestos_CollectionChanged;
            foreach (var impuesto in Impuestos)
            {
                // Lookups run one row at a time: with three rows, three awaited calls finish in
                // sequence before the retenciones query starts.
                impuesto.Merlin_ConceptosFacturacion1 = await ItemFuncs.GetImpuestoInfo(impuesto.NumIdConcepto_Impuesto, Context);
                impuesto.QuickSearchParms = SearchFuncs.GetSearchItemParms(Context, TipoDeItem.Impuesto, null, null, (s, r, c) => ImpuestoEncontrado(s, r, c as DapperContext));
                // The search callback receives this row as sender, which ImpuestoEncontrado needs
                // to pass its type test.
                impuesto.QuickSearchParms.Sender = impuesto;
            }

            //Retenciones
            query = Context.Select<Merlin_ConceptosFacturacion_RetencionesXConcepto>().Where(Item.NumIdConcepto, nameof(Merlin_ConceptosFacturacion_RetencionesXConcepto.NumIdConcepto));
            Retenciones = new AsyncObservableCollection<Merlin_ConceptosFacturacion_RetencionesXConcepto>(await query.QueryAsync<Merlin_ConceptosFacturacion_RetencionesXConcepto>());
            Retenciones.CollectionChanged += Retenciones_CollectionChanged;
            foreach (var retencion in Retenciones)
            {
                retencion.Merlin_ConceptosFacturacionRetencion = await Cache.Get<Merlin_ConceptosFacturacion>(retencion.NumIdConcepto_Retencion, Context);
                retencion.QuickSearchParms = SearchFuncs.GetSearchItemParms(Context, TipoDeItem.Retencion, null, null, (s, r, c) => RetencionEncontrada(s, r, c as DapperContext));
            }
        }

        /// <summary>
        /// Only added rows are handled. A row that already has QuickSearchParms is left unchanged,
        /// while a fresh row is tied to the current Item through NumIdConcepto and given its own
        /// search parameters.
        /// </summary>
        private void Retenciones_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
                    if (item is Merlin_ConceptosFacturacion_RetencionesXConcepto retencion)
                    {
                        if (item is Merlin_ConceptosFacturacion_RetencionesXConcepto _RetencionXConcepto)
                        {
                            if (_RetencionXConcepto.QuickSearchParms == null)
                            {
                                _RetencionXConcepto.NumIdConcepto = Item.NumIdConcepto;
                                _RetencionXConcepto.QuickSearchParms = SearchFuncs.GetSearchItemParms(Context, TipoDeItem.Retencion, null, null, (s, r, c) => RetencionEncontrada(s, r, c as DapperContext));
                                _RetencionXConcepto.QuickSearchParms.Sender = _RetencionXConcepto;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs when the user picks a search result. The chosen key becomes
        /// NumIdConcepto_Retencion, the row is stamped with the context's user name and the server
        /// date, and its linked concept is reloaded. s.Key must hold a boxed decimal, or the
        /// unboxing cast throws. Returns true whether or not the sender matched.
        /// </summary>
        private async Task<bool> RetencionEncontrada(object sender, SearchResults s, DapperContext context)
        {
            if (sender is Merlin_ConceptosFacturacion_RetencionesXConcepto retencion)
            {
                retencion.NumIdConcepto_Retencion = (decimal)s.Key;
                retencion.StrUsuarioCrea = Context.UserName;
                retencion.DatFechaCrea = await FechasHelper.SrvDateAsync(Context);
                retencion.Merlin_ConceptosFacturacionRetencion = await ItemFuncs.GetImpuestoInfo(retencion.NumIdConcepto_Retencion, context);
            }
            return true;
        }
        /// <summary>
        /// Mirrors Retenciones_CollectionChanged for tax rows: a new row without search parameters
        /// gets the Item's NumIdConcepto and parameters whose Sender is that row.
        /// </summary>
        private void Impuestos_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
                    if (item is Merlin_Impuestos_x_Concepto impuesto)
                    {
                        if (impuesto.QuickSearchParms == null)
                        {
                            impuesto.NumIdConcepto = Item.NumIdConcepto;
                            impuesto.QuickSearchParms = SearchFuncs.GetSearchItemParms(Context, TipoDeItem.Impuesto, null, null, (s, r, c) => ImpuestoEncontrado(s, r, c as DapperContext));
                            impuesto.QuickSearchParms.Sender = impuesto;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Writes the picked key into NumIdConcepto_Impuesto and reloads the tax's concept info
        /// through the context handed over by the search; no creation user or date is set here.
        /// </summary>
        private async Task<bool> ImpuestoEncontrado(object sender, SearchResults s, DapperContext context)
        {
            if (sender is Merlin_Impuestos_x_Concepto impuesto)
            {
                impuesto.NumIdConcepto_Impuesto = (decimal)s.Key;
                impuesto.Merlin_ConceptosFacturacion1 = await ItemFuncs.GetImpuestoInfo(impuesto.NumIdConcepto_Impuesto, context);
            }
            return true;
        }

        /// <summary>
        /// Only Refresh messages reload; other message types are ignored.
        /// </summary>
        private async void EscucharMensajes(GenericMessage obj)
        {
            if (obj.MessageType == MsgEventTypes.Refresh)
            {
                await CargarImpuestos();
            }
        }

        #region Commands
        /// <summary>
        /// Both delete commands are bound to the Escape key and are created in the constructor
        /// before Context is set.
        /// </summary>
        private void DelegateCommands()
        {
            EliminarRetencionCommand = new DelegateCommand(ExecuteEliminarRetencion, CanExecuteEliminarRetencion, Key.Escape);
            EliminarImpuestoCommand = new DelegateCommand(ExecuteEliminarImpuesto, CanExecuteEliminarImpuesto, Key.Escape);
        }
        public DelegateCommand EliminarRetencionCommand { get; set; }
        /// <summary>
        /// Always enabled; ExecuteEliminarRetencion ignores parameters that are not retention rows.
        /// </summary>
        public bool CanExecuteEliminarRetencion(object p)
        {
            return true;
        }
        /// <summary>
        /// Deletes the row inside a transaction opened on the context from
        /// Cx.CloneOrDefault(Context). The row leaves Retenciones only after a successful commit.
        /// If DeleteAsync returns false, the transaction is rolled back and the row stays. An
        /// exception is recorded on the row's EstadoValidar before rollback. The using declarations
        /// dispose the transaction, then the context, when the method ends.
        /// </summary>
        public async void ExecuteEliminarRetencion(object p)
        {
            if (p is Merlin_ConceptosFacturacion_RetencionesXConcepto retencion)
            {
                using var dpCx = Cx.CloneOrDefault(Context);
                using var transaction = dpCx.BeginTransaction();
                try
                {
                    if (await dpCx.DeleteAsync(retencion))
                    {
                        transaction.Commit();
                        Retenciones.Remove(retencion);
                    }
                    else transaction.Rollback();
                }
                catch (Exception ex)
                {
                    retencion.EstadoValidar.AddInconsistencia("", "", ex);
                    transaction.Rollback();
                }
            }
        }
        public DelegateCommand EliminarImpuestoCommand { get; set; }
        public bool CanExecuteEliminarImpuesto(object p)
        {
            return true;
        }
        /// <summary>
        /// Same flow as ExecuteEliminarRetencion for tax rows: delete, commit, then remove from
        /// Impuestos; otherwise roll back and keep the row, recording any exception on its
        /// EstadoValidar.
        /// </summary>
        public async void ExecuteEliminarImpuesto(object p)
        {
            if (p is Merlin_Impuestos_x_Concepto impuesto)
            {
                using var dpCx = Cx.CloneOrDefault(Context);
                using var transaction = dpCx.BeginTransaction();
                try
                {
                    if (await dpCx.DeleteAsync(impuesto))
                    {
                        transaction.Commit();
                        Impuestos.Remove(impuesto);
                    }
                    else transaction.Rollback();
                }
                catch (Exception ex)
                {
                    impuesto.EstadoValidar.AddInconsistencia("", "", ex);
                    transaction.Rollback();
                }
            }
        }
        #endregion
    }
}
