/*
 * Shows the progress of a remote process as a list of InfoEstado entries and marks when it has
 * finished. Assigning StatusList shows the busy indicator, hides the close button and subscribes
 * to that list's changes. On each change, any added entry whose Tipo is Aprobado, Completado or
 * Fallido ends the wait: the indicator hides, the close button shows, FinalStatus takes that Tipo
 * and the stamp follows ShowAprovedStamp. Every change then rebuilds StatusListOrdered sorted by
 * Fecha and scrolls LstInfoEstado to its last item. The close command only collapses
 * EsperandoProcesoRemoto.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Recursos.Controles.Controls
{
    /// <summary>
    /// Lógica de interacción para ServiceStatus.xaml
    /// </summary>
    public partial class ServiceStatus : UserControl
    {
        /// <summary>
        /// Defaults to true and is read only when a terminal entry arrives, so changing it later
        /// does not alter a stamp already shown or hidden.
        /// </summary>
        public static readonly DependencyProperty ShowAprovedStampProperty = DependencyProperty.Register("ShowAprovedStamp", typeof(bool), typeof(ServiceStatus), new PropertyMetadata(true));
        public bool ShowAprovedStamp
        {
            get
            {
                return (bool)GetValue(ShowAprovedStampProperty);
            }
            set
            {
                SetValue(ShowAprovedStampProperty, value);
            }
        }

        
		/// <summary>
		/// The list the owner fills with entries; only assigning a new instance runs
		/// OnStatusListChanged, while adding entries goes through StatusList_CollectionChanged.
		/// </summary>
		public static readonly DependencyProperty StatusListProperty = DependencyProperty.Register("StatusList" , typeof(AsyncObservableCollection<InfoEstado>) , typeof(ServiceStatus) , new PropertyMetadata(null , OnStatusListChanged));
		public AsyncObservableCollection<InfoEstado> StatusList
        {
            get
            {
                return (AsyncObservableCollection<InfoEstado>)GetValue(StatusListProperty);
            }
            set
            {
                SetValue(StatusListProperty , value);
            }
        }
		
        /// <summary>
        /// Each non-null assignment resets the view to the busy state, even after an earlier list
        /// had finished; assigning null only unsubscribes and leaves the visibilities as they were.
        /// </summary>
        private static void OnStatusListChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ServiceStatus senderControl = d as ServiceStatus;
            if (senderControl != null)
            {
                AsyncObservableCollection<InfoEstado> oldList = e.OldValue as AsyncObservableCollection<InfoEstado>;
                if (oldList != null)
                {
                    oldList.CollectionChanged -= senderControl.StatusList_CollectionChanged;
                }
                if (senderControl.StatusList != null)
                {
                    senderControl.ObjInProc.Visibility = Visibility.Visible;
                    senderControl.BtnCerrar.Visibility = Visibility.Hidden;
                    // The handler is detached from the previous list and attached to the new one,
                    // so only the current list drives this control.
                    senderControl.StatusList.CollectionChanged += senderControl.StatusList_CollectionChanged;
                }
            }
            
        }
        
        /// <summary>
        /// Runs for every change to the subscribed list, including removals and resets, where
        /// NewItems is null and only the re-sort and scroll happen. If one batch holds several
        /// terminal entries, the last one sets FinalStatus.
        /// </summary>
        private void StatusList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (object objItem in e.NewItems)
                {
                    InfoEstado objStatus = objItem as InfoEstado;
                    if (objStatus != null)
                    {
                        // These three types are the terminal ones; any other Tipo, such as the
                        // default Guardando, leaves the busy indicator showing.
                        if (objStatus.Tipo == TipoInconsistencia.Aprobado ||
                            objStatus.Tipo == TipoInconsistencia.Completado ||
                            objStatus.Tipo == TipoInconsistencia.Fallido)
                        {

                            ObjInProc.Visibility = Visibility.Hidden;
                            BtnCerrar.Visibility = Visibility.Visible;

                            FinalStatus = objStatus.Tipo;

                            // The stamp's visibility is decided here and in the constructor, which
                            // hides it, but never by the property itself.
                            FinalStatusStamp.Visibility = this.ShowAprovedStamp ? Visibility.Visible : Visibility.Hidden;
                        }
                    }
                }
            }


            // Ordenar StatusList en StatusListOrdered
            StatusListOrdered = new AsyncObservableCollection<InfoEstado>(
                StatusList.OrderBy(o => o.Fecha).ToList());

            // Hacer scroll al último elemento
            LstInfoEstado.Items.MoveCurrentToLast();
            LstInfoEstado.ScrollIntoView(LstInfoEstado.Items.CurrentItem);
        }

        


        /// <summary>
        /// Keeps its default, Guardando, until a terminal entry arrives, and assigning a new
        /// StatusList does not reset it.
        /// </summary>
        public static readonly DependencyProperty FinalStatusProperty = DependencyProperty.Register("FinalStatus" , typeof(TipoInconsistencia) , typeof(ServiceStatus) , new PropertyMetadata(TipoInconsistencia.Guardando));
		public TipoInconsistencia FinalStatus
        {
            get
            {
                return (TipoInconsistencia)GetValue(FinalStatusProperty);
            }
            set
            {
                SetValue(FinalStatusProperty , value);
            }
        }
        
		/// <summary>
		/// Replaced by a new collection on every change instead of being edited in place. For
		/// example, entries added with Fecha 10:00 then 09:00 give 09:00, 10:00.
		/// </summary>
		public static readonly DependencyProperty StatusListOrderedProperty = DependencyProperty.Register("StatusListOrdered" , typeof(AsyncObservableCollection<InfoEstado>) , typeof(ServiceStatus) , new PropertyMetadata(null));
		public AsyncObservableCollection<InfoEstado> StatusListOrdered
        {
            get
            {
                return (AsyncObservableCollection<InfoEstado>)GetValue(StatusListOrderedProperty);
            }
            set
            {
                SetValue(StatusListOrderedProperty , value);
            }
        }

        
		/// <summary>
		/// Holds a Visibility rather than a bool and starts Collapsed; the owner shows it and the
		/// close command collapses it again.
		/// </summary>
		public static readonly DependencyProperty EsperandoProcesoRemotoProperty = DependencyProperty.Register("EsperandoProcesoRemoto" , typeof(Visibility) , typeof(ServiceStatus) , new PropertyMetadata(Visibility.Collapsed));
        public Visibility EsperandoProcesoRemoto
        {
            get
            {
                return (Visibility)GetValue(EsperandoProcesoRemotoProperty);
            }
            set
            {
                SetValue(EsperandoProcesoRemotoProperty , value);
            }
        }

        
		/// <summary>
		/// The command is created before InitializeComponent, so it already exists while the XAML
		/// is loaded; the stamp starts hidden whatever ShowAprovedStamp holds.
		/// </summary>
		public ServiceStatus()
        {
            CerrarProcesoRemotoCommand = new DelegateCommand(ExecuteCerrarProcesoRemoto, CanExecuteCerrarProcesoRemoto, Key.Escape);
            InitializeComponent();

            this.FinalStatusStamp.Visibility = Visibility.Hidden;
        }

        
		public DelegateCommand CerrarProcesoRemotoCommand { get; set; }
        /// <summary>
        /// Always returns true, so the close command is never disabled.
        /// </summary>
        public bool CanExecuteCerrarProcesoRemoto(object p)
        {
            return true;
        }

        /// <summary>
        /// Changes only EsperandoProcesoRemoto; StatusList, its subscription and FinalStatus stay
        /// as they are.
        /// </summary>
        public void ExecuteCerrarProcesoRemoto(object p)
        {
            
            EsperandoProcesoRemoto = Visibility.Collapsed;
        }
    }
}
