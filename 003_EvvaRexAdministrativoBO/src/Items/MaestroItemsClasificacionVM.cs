/*
 * Drives a browsable four-level item catalog (class, line, group, item) for a view. Classes are
 * loaded when the object is built; selecting a class, line or group loads its children on first
 * use and hooks their collection so a newly added entry with id 0 becomes the selection. Every
 * property change goes through one handler, which also records in Nivel the level last selected
 * and refreshes commands. The commands switch the view mode in ModoMaestroItem, and
 * ActualizarModelo reloads the whole tree and reselects the previous class, line and group by id.
 */
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System.Threading.Tasks;
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Specialized;
using System.Threading;
using EvvaRex.BussinessObjects;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Data.SqlTypes;
using GenericMessage = EvvaRex.Modelos.Shared.Base.Messaging.GenericMessage;
using MessageType = EvvaRex.Modelos.Shared.Enums.MessageType;
using EvvaRex.BussinessObjects.Contabilidad;

namespace EvvaRex.Administrativo.BO.Items
{
    public class MaestroItemsClasificacionVM : EvvaRexViewModelBase
    {
        #region private Lists

        private NivelSeleccionado _Nivel;
        private AsyncObservableCollection<Merlin_ConceptosFacturacion_Clases> _Model;
        private AsyncObservableCollection<Merlin_ConceptosFacturacion_Clases> _Clases;
        private Merlin_ConceptosFacturacion_Clases _ClaseSeleccionada;
        private Merlin_ConceptosFacturacion_Lineas _LineaSeleccionada;
        private Merlin_ConceptosFacturacion_Grupos _GrupoSeleccionado;
        private Merlin_ConceptosFacturacion _ItemSeleccionado;
        private ModoDetalleMaestroItems _ModoMaestroItem;
        #endregion

        #region constructor
        public MaestroItemsClasificacionVM(DapperContext context) { Init(context); }
        /// <summary>
        /// Otherwise identical to the other constructor; the context comes from Cx.CloneOrDefault
        /// with a null argument.
        /// </summary>
        public MaestroItemsClasificacionVM() { Init(Cx.CloneOrDefault((DapperContext)null)); }
        private void Init(DapperContext context)
        {
            Context = context;
            DelegateCommands();
            // Subscribed before the load below so that choosing the first class already starts
            // loading its lines; that handler is async void, so the constructor's wait does not
            // cover the line load.
            PropertyChanged += MaestroItemsClasificacionVM_PropertyChanged;
            // Registers ListenedAsync for GenericMessage under this instance's MyGuid token.
            Messenger.Default.Register<GenericMessage>(this, MyGuid, ListenedAsync, true);

            // The load runs on a worker thread and is waited for, so Clases and
            // ClaseSeleccionada are set when the constructor returns.
            Task.Run(async () =>
            {
                Clases = new AsyncObservableCollection<Merlin_ConceptosFacturacion_Clases>(await ItemFuncs.GetItemClasesAsync(Context));
                // Model and Clases refer to the same collection instance.
                Model = Clases;
                ClaseSeleccionada = Clases.FirstOrDefault();
            }).GetAwaiter().GetResult();
        }

        public override void ListenedAsync(GenericMessage msg)
        {
            // Base handling runs first; message types other than the one below change nothing
            // here.
            base.ListenedAsync(msg);
            switch (msg.MessageType)
            {
                case MessageType.DevolverEnfoqueAMaestroItems:
                    //Volver al modo de vista detalle
                    ModoMaestroItem = ModoDetalleMaestroItems.DetalleItem;
                    break;
            }
        }

        /// <summary>
        /// True while a group's items are being loaded, so the handler's own reassignments of
        /// GrupoSeleccionado do not start a second load.
        /// </summary>
        bool ActualizandoGrupo { get; set; }
        private async void MaestroItemsClasificacionVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Children load only while the collection is empty, so a class with no lines in the
            // data is queried again each time it is selected.
            if (e.PropertyName == "ClaseSeleccionada" && ClaseSeleccionada != null && ClaseSeleccionada.Lineas.Count() == 0)
            {
                ClaseSeleccionada.Lineas = new AsyncObservableCollection<Merlin_ConceptosFacturacion_Lineas>(await ItemFuncs.GetLineasByClaseAsync(ClaseSeleccionada.NumIdClaseProducto, Context));
                ClaseSeleccionada.Lineas.CollectionChanged += Lineas_CollectionChanged;
            }

            if (e.PropertyName == "LineaSeleccionada" && LineaSeleccionada != null && LineaSeleccionada.Grupos.Count() == 0)
            {
                LineaSeleccionada.Grupos = new AsyncObservableCollection<Merlin_ConceptosFacturacion_Grupos>(await ItemFuncs.GetGruposAsync(LineaSeleccionada.NumIdLineaProducto, Context));
                LineaSeleccionada.Grupos.CollectionChanged += Grupos_CollectionChanged;
            }

            // GrupoSeleccionado is cleared during the load and set back afterwards so bindings see
            // a change once Items is replaced. The flag stays set through the reassignment, which
            // stops a group with no items from starting the load again.
            if (e.PropertyName == "GrupoSeleccionado" && GrupoSeleccionado != null && GrupoSeleccionado.Items.Count() == 0 && !ActualizandoGrupo)
            {
                ActualizandoGrupo = true;
                var tmpGrupo = GrupoSeleccionado;
                GrupoSeleccionado = null;
                tmpGrupo.Items = new AsyncObservableCollection<Merlin_ConceptosFacturacion>(await ItemFuncs.GetItemsByGrupoAsync(tmpGrupo.NumIdGrupoProducto, Context));
                tmpGrupo.Items.CollectionChanged += Items_CollectionChanged;
                GrupoSeleccionado = tmpGrupo;
                ActualizandoGrupo = false;
            }
            // Runs for every property name, including those raised while a group is cleared and
            // restored, so Nivel follows the most recent selection change.
            SeleccionarNivel(e.PropertyName);
            RefreshCommands();
        }

        /// <summary>
        /// Selects an item as soon as one with NumIdConcepto 0 is added to the loaded group; items
        /// that already have an id are added without changing the selection. The two handlers below
        /// do the same for groups and lines.
        /// </summary>
        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (var nuevo in e.NewItems)
                    if (nuevo is Merlin_ConceptosFacturacion g)
                        if (g.NumIdConcepto == 0) ItemSeleccionado = g;
        }

        private void Grupos_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (var nuevo in e.NewItems)
                    if (nuevo is Merlin_ConceptosFacturacion_Grupos g)
                        if (g.NumIdGrupoProducto == 0) GrupoSeleccionado = g;
        }

        private void Lineas_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (var nuevo in e.NewItems)
                    if (nuevo is Merlin_ConceptosFacturacion_Lineas g)
                        if (g.NumIdLineaProducto == 0) LineaSeleccionada = g;
        }
        #endregion

        /// <summary>
        /// Maps a selection property name to its level; any other name leaves Nivel as it was. The
        /// e-commerce sync and tax type levels are set directly by their commands instead.
        /// </summary>
        private void SeleccionarNivel(string propertyName)
        {
            switch (propertyName)
            {
                case "ClaseSeleccionada":
                    Nivel = NivelSeleccionado.Clase;
                    break;
                case "LineaSeleccionada":
                    Nivel = NivelSeleccionado.Linea;
                    break;
                case "GrupoSeleccionado":
                    Nivel = NivelSeleccionado.Grupo;
                    break;
                case "ItemSeleccionado":
                    Nivel = NivelSeleccionado.Item;
                    break;
            }
        }

        public NivelSeleccionado Nivel
        {
            get { return _Nivel; }
            set { SetProperty(ref _Nivel, value); }
        }

        /// <summary>
        /// ExecuteActualizarModelo sets this to null before reloading, so it changes twice: first
        /// to null, then to the new classes.
        /// </summary>
        public AsyncObservableCollection<Merlin_ConceptosFacturacion_Clases> Model
        {
            get { return _Model; }
            set { SetProperty(ref _Model, value); }
        }

        private DapperContext Context { get; set; }

        public AsyncObservableCollection<Merlin_ConceptosFacturacion_Clases> Clases
        {
            get { return _Clases; }
            set { SetProperty(ref _Clases, value); }
        }


        public Merlin_ConceptosFacturacion_Clases ClaseSeleccionada
        {
            get { return _ClaseSeleccionada; }
            set { SetPropertyNocheckChange(ref _ClaseSeleccionada, value); }
        }

        public Merlin_ConceptosFacturacion_Lineas LineaSeleccionada
        {
            get { return _LineaSeleccionada; }
            set { SetPropertyNocheckChange(ref _LineaSeleccionada, value); }
        }

        public Merlin_ConceptosFacturacion_Grupos GrupoSeleccionado
        {
            get { return _GrupoSeleccionado; }
            set { SetPropertyNocheckChange(ref _GrupoSeleccionado, value); }
        }

        public Merlin_ConceptosFacturacion ItemSeleccionado
        {
            get { return _ItemSeleccionado; }
            set { SetProperty(ref _ItemSeleccionado, value); }
        }

        public ModoDetalleMaestroItems ModoMaestroItem
        {
            get { return _ModoMaestroItem; }
            set { SetProperty(ref _ModoMaestroItem, value); }
        }

        #region Commands

        private void DelegateCommands()
        {
            ModoDetalleCommand = new DelegateCommandBase(ExecuteModoDetalle, CanExecuteModoDetalle);
            ModoListaCommand = new DelegateCommandBase(ExecuteModoLista, CanExecuteModoLista);
            ModoSincronizarECommerceCommand = new DelegateCommandBase(ExecuteModoSincronizarECommerce, CanExecuteModoSincronizarECommerce);
            ActualizarModeloCommand = new DelegateCommandBase(ExecuteActualizarModelo, CanExecuteActualizarModelo);
            TiposImpuestosCommand = new DelegateCommandBase(ExecuteTiposImpuestos, CanExecuteTiposImpuestos);

        }
        /// <summary>
        /// All CanExecute methods here return true, so the refresh does not change which commands
        /// are enabled; only ActualizarModeloCommand is notified.
        /// </summary>
        private void RefreshCommands()
        {
            ActualizarModeloCommand.RaiseCanExecuteChanged();
        }

        public DelegateCommandBase ModoDetalleCommand { get; set; }
        public bool CanExecuteModoDetalle(object p) { return true; }
        public void ExecuteModoDetalle(object p)
        {
            ModoMaestroItem = ModoDetalleMaestroItems.DetalleItem;
        }

        public DelegateCommandBase ModoListaCommand { get; set; }
        public bool CanExecuteModoLista(object p) { return true; }
        public void ExecuteModoLista(object p)
        {
            ModoMaestroItem = ModoDetalleMaestroItems.Lista;
            // Clearing and restoring the group raises GrupoSeleccionado twice, so SeleccionarNivel
            // moves Nivel from Item back to Grupo; the group's items are already loaded, so no
            // query runs unless the group is empty.
            if (Nivel == NivelSeleccionado.Item)
            {
                var tmpGrupo = GrupoSeleccionado;
                GrupoSeleccionado = null;
                GrupoSeleccionado = tmpGrupo;
            }
        }

        public DelegateCommandBase ModoSincronizarECommerceCommand { get; set; }
        public bool CanExecuteModoSincronizarECommerce(object p) { return true; }
        public void ExecuteModoSincronizarECommerce(object p)
        {
            ModoMaestroItem = ModoDetalleMaestroItems.SincronizarECommerce;
            // Nivel is set directly because no selection property changes here.
            Nivel = NivelSeleccionado.SincronizarECommerce;
        }

        public DelegateCommandBase ActualizarModeloCommand { get; set; }
        public bool CanExecuteActualizarModelo(object p) { return true; }
        public async void ExecuteActualizarModelo(object p)
        {
            // The old selections are kept because the reload replaces every class object; they are
            // matched back by id below. ItemSeleccionado is not restored.
            var tmpClase = ClaseSeleccionada;
            var tmpLinea = LineaSeleccionada;
            var tmpGrupo = GrupoSeleccionado;
            Model = null;
            Clases = new AsyncObservableCollection<Merlin_ConceptosFacturacion_Clases>(await ItemFuncs.GetItemClasesAsync(Context));
            Model = Clases;
            if (tmpClase != null) ClaseSeleccionada = Clases.Where(x => x.NumIdClaseProducto == tmpClase.NumIdClaseProducto).FirstOrDefault();
            // The pause gives the async handler, which is not awaited, time to fill the reselected
            // class's lines before they are searched; if no line matches, FirstOrDefault leaves
            // LineaSeleccionada null. The second pause does the same for groups.
            await Task.Delay(200);
            // Lines are read from the reloaded class object.
            if (tmpLinea != null && ClaseSeleccionada != null) LineaSeleccionada = ClaseSeleccionada.Lineas.Where(x => x.NumIdLineaProducto == tmpLinea.NumIdLineaProducto).FirstOrDefault();
            await Task.Delay(200);
            if (tmpGrupo != null && LineaSeleccionada != null) GrupoSeleccionado = LineaSeleccionada.Grupos.Where(x => x.NumIdGrupoProducto == tmpGrupo.NumIdGrupoProducto).FirstOrDefault();
        }

        public DelegateCommandBase TiposImpuestosCommand { get; set; }
        public bool CanExecuteTiposImpuestos(object p) { return true; }
        public void ExecuteTiposImpuestos(object p)
        {
            ModoMaestroItem = ModoDetalleMaestroItems.TiposDeImpuestos;
            Nivel = NivelSeleccionado.TiposDeImpuestos;
        }



        #endregion

        #region Acciones
        /// <summary>
        /// Setting ItemSeleccionado moves Nivel to Item through the handler before the view
        /// switches to detail mode.
        /// </summary>
        public void EditarItem(Merlin_ConceptosFacturacion item)
        {
            ItemSeleccionado = item;
            ModoMaestroItem = ModoDetalleMaestroItems.DetalleItem;

        }
        #endregion
    }
}
