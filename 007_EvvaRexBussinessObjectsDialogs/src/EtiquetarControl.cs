/*
 * Drives a tag-capture panel whose state lives in a CapturarEtiquetaInfo object supplied through
 * the EtiquetarInfo dependency property. Assigning that object plugs EscucharMensajes into it, so
 * a NuevaEtiqueta message opens a new tag for editing, fetched through a cloned Dapper context.
 * Selection changes from the single- and multi-select lists both go through ProcesarSeleccion,
 * which syncs each tag's IsSelected flag and then fires the info object's callbacks.
 * ReorderCommand cycles a group's tag order through code, name and selected-first, and
 * CerrarEtiquetaCommand leaves edit mode.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.BussinessObjects.Dialogs
{
    /// <summary>
    /// Lógica de interacción para EtiquetarControl.xaml
    /// </summary>
    public partial class EtiquetarControl : UserControl
    {
        public static readonly DependencyProperty EtiquetarInfoProperty =
            DependencyProperty.Register(nameof(EtiquetarInfo), typeof(CapturarEtiquetaInfo), typeof(EtiquetarControl),
                new PropertyMetadata(null, OnEtiquetarInfoChanged));

        public EtiquetarControl()
        {
            // Both commands exist before InitializeComponent runs, so anything resolved while the
            // markup loads finds them.
            ReorderCommand = new DelegateCommandBase(ExecuteReorder, CanExecuteReorder);
            CerrarEtiquetaCommand = new DelegateCommandBase(ExecuteCerrarEtiqueta, CanExecuteCerrarEtiqueta);
            this.InitializeComponent();
        }

        public CapturarEtiquetaInfo EtiquetarInfo
        {
            get => (CapturarEtiquetaInfo)GetValue(EtiquetarInfoProperty);
            set => SetValue(EtiquetarInfoProperty, value);
        }

        private static void OnEtiquetarInfoChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only a non-null new value receives the handler; the info object calls back into this
            // control through it.
            if (d is EtiquetarControl ctrl && ctrl.EtiquetarInfo != null)
            {
                ctrl.EtiquetarInfo.EscucharMensajes = ctrl.EscucharMensajes;
            }
        }

        private async Task EscucharMensajes(GenericMessage message)
        {
            // Only NuevaEtiqueta messages carrying a GrupoCapturaEtiqueta are handled. The group's
            // context is cast to DapperContext and cloned, and the clone is disposed once the
            // awaited fetch finishes.
            if (message.MessageType == MessageType.NuevaEtiqueta && message.Value is GrupoCapturaEtiqueta grp)
            {
                using (DapperContext dpCx = Cx.Clone((DapperContext)grp.Context))
                {
                    EtiquetarInfo.EtiquetaEnEdicion = await DialogFuncs.GetNuevaEtiquetaAsync(grp.Grupo.IdGrupoTag, dpCx, true);
                    EtiquetarInfo.EditandoEtiqueta = true;
                    // Subscribing here means edit mode ends as soon as the new tag reports an
                    // IdTag change.
                    EtiquetarInfo.EtiquetaEnEdicion.PropertyChanged += EtiquetaEnEdicion_PropertyChanged;
                }
            }
        }

        private void EtiquetaEnEdicion_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IdTag")
            {
                EtiquetarInfo.EditandoEtiqueta = false;
            }
        }

        /// <summary>
        /// Both lists' handlers are async void and share ProcesarSeleccion, so the two lists follow
        /// one path.
        /// </summary>
        private async void LstUnicoSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            await ProcesarSeleccion(e);
        }

        private async Task ProcesarSeleccion(SelectionChangedEventArgs e)
        {
            // Non-EvvaRex_Tags items are skipped. The flags are updated before the callbacks run,
            // so both callbacks see the new IsSelected values.
            foreach (object item in e.AddedItems)
            {
                if (item is EvvaRex_Tags sel)
                {
                    sel.IsSelected = true;
                }
            }

            foreach (object item in e.RemovedItems)
            {
                if (item is EvvaRex_Tags sel)
                {
                    sel.IsSelected = false;
                }
            }

            EtiquetarInfo.SelectionChanged?.Invoke();
            if (EtiquetarInfo.SelectionChangedAsync != null)
            {
                await EtiquetarInfo.SelectionChangedAsync();
            }
        }

        private async void LstMultiSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            await ProcesarSeleccion(e);
        }

        public DelegateCommandBase ReorderCommand { get; set; }

        public bool CanExecuteReorder(object p)
        {
            return true;
        }

        public void ExecuteReorder(object p)
        {
            // Non-group parameters are ignored. Example: a group at Codigo advances to Nombre and
            // its tags are resorted by NombreTag, then Codigo.
            if (p is EvvaRex_GrupoTag g)
            {
                GrupoCapturaEtiqueta d = EtiquetarInfo.DetalleGrupos.FirstOrDefault(x => x.Grupo == g);
                EtiquetasOrder orden = SiguienteOrden(d.Order);
                if (orden == EtiquetasOrder.Nombre)
                {
                    // Each branch replaces Tags with a new sorted ObservableCollection instead of
                    // sorting in place.
                    d.Tags = new ObservableCollection<EvvaRex_Tags>(d.Tags.OrderBy(o => o.NombreTag).ThenBy(o => o.Codigo));
                }
                else if (orden == EtiquetasOrder.Codigo)
                {
                    d.Tags = new ObservableCollection<EvvaRex_Tags>(d.Tags.OrderBy(o => o.Codigo).ThenBy(o => o.NombreTag));
                }
                else if (orden == EtiquetasOrder.Seleccionados)
                {
                    // Sorting descending on the bool puts selected tags first, with code then name
                    // breaking ties.
                    d.Tags = new ObservableCollection<EvvaRex_Tags>(d.Tags.OrderByDescending(o => o.IsSelected).ThenBy(o => o.Codigo).ThenBy(o => o.NombreTag));
                }
                // Saving the new order lets the next call advance from it.
                d.Order = orden;
            }
        }

        public DelegateCommandBase CerrarEtiquetaCommand { get; set; }

        public bool CanExecuteCerrarEtiqueta(object p)
        {
            return true;
        }

        public void ExecuteCerrarEtiqueta(object p)
        {
            // Closing only clears EditandoEtiqueta; the edited tag remains in EtiquetaEnEdicion.
            EtiquetarInfo.EditandoEtiqueta = false;
        }

        /// <summary>
        /// Cycles Codigo to Nombre to Seleccionados and back to Codigo; any unlisted value restarts
        /// at Codigo.
        /// </summary>
        internal static EtiquetasOrder SiguienteOrden(EtiquetasOrder actualOrder)
        {
            switch (actualOrder)
            {
                case EtiquetasOrder.Codigo:
                    return EtiquetasOrder.Nombre;
                case EtiquetasOrder.Nombre:
                    return EtiquetasOrder.Seleccionados;
                case EtiquetasOrder.Seleccionados:
                    return EtiquetasOrder.Codigo;
                default:
                    return EtiquetasOrder.Codigo;
            }
        }
    }
}
