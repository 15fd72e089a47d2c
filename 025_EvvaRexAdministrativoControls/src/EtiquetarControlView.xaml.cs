/*
 * Creates an EtiquetarControlVM in the constructor and sets it as the DataContext before the XAML
 * loads, so bindings in the markup resolve against it. An IEtiquetable bound to ItemEtiquetable is
 * handed to the view model's Entidad. The view model is private to the control. The
 * PropertyChanged handler and the tree event handlers are empty.
 */
using EvvaRex.Administrativo.BO.ViewModel;
using EvvaRex.Modelos.Transaccional.Tags;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;

namespace EvvaRex.Administrativo.Controls
{
    public partial class EtiquetarControlView: UserControl
    {
        public EtiquetarControlView()
        {
            ViewModel = new EtiquetarControlVM();
            this.DataContext = ViewModel;
            InitializeComponent();
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;

        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            
        }

        private EtiquetarControlVM ViewModel { get; set; }

        #region Propiedades

        public IEtiquetable ItemEtiquetable
        {
            get { return (IEtiquetable)GetValue(ItemEtiquetableProperty); }
            set {  SetValue(ItemEtiquetableProperty, value); }
        }

        public static readonly DependencyProperty ItemEtiquetableProperty =
          DependencyProperty.Register("ItemEtiquetable", typeof(IEtiquetable), typeof(EtiquetarControlView),
            new PropertyMetadata(OnItemEtiquetableChanged));

        /// <summary>
        /// ViewModel is assigned in the constructor, so it always exists by the time a value can be
        /// set here. Clearing ItemEtiquetable passes null to Entidad.
        /// </summary>
        private static void OnItemEtiquetableChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as EtiquetarControlView;
            control.ViewModel.Entidad = ((IEtiquetable)e.NewValue);
        }

        private void HierarchicalDataTemplate_Expanded(object sender, RoutedEventArgs e)
        {

        }

        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
        }
    }

    #endregion


}
