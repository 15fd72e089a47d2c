/*
 * Code-behind for a user control that passes two dependency properties into its DataContext view
 * model and forwards UI events to it. When Linea changes, the new value becomes the
 * FeaturedElement of a MaestroFeatured view model. When ParentId changes, it is copied into a
 * LineaVM. The Loaded and list-selection handlers give the Tabs control, and the list, to that
 * same MaestroFeatured view model. Each step does nothing if the DataContext is of another type.
 * Values set before the DataContext exists are not pushed later.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ViewModel = EvvaRex.Modelos.Shared.Transaccional.Merlin_ConceptosFacturacion_Lineas;
using EvvaRex.Administrativo.Controls.Feature;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// Interaction logic for ItemLinea.xaml
    /// </summary>
    public partial class ItemLinea : UserControl
    {
        /// <summary>
        /// The default is null, and OnLineaChanged fires only on a real change, so setting the same
        /// object again does not push it again.
        /// </summary>
        public static readonly DependencyProperty LineaProperty = DependencyProperty.Register("Linea", typeof(ViewModel), typeof(ItemLinea), new PropertyMetadata(default(ViewModel), OnLineaChanged));
        public static readonly DependencyProperty ParentIdProperty = DependencyProperty.Register("ParentId", typeof(String), typeof(ItemLinea), new PropertyMetadata(default(String), OnParentIdChanged));

        public ItemLinea()
        {
            InitializeComponent();
        }

        public ViewModel Linea
        {
            get { return (ViewModel)GetValue(LineaProperty); }
            set { SetValue(LineaProperty, value); }
        }

        private static void OnLineaChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ItemLinea control)
            {
                if (control.DataContext is MaestroFeatured<ViewModel, Feature.Items.ItemLineaGuiHelper> vm)
                    vm.FeatureSet.FeaturedElement = control.Linea;
            }
        }

        /// <summary>
        /// Runs after InitializeComponent has built Tabs, so the view model can fill its pages.
        /// </summary>
        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is MaestroFeatured<ViewModel, Feature.Items.ItemLineaGuiHelper> vm)
                vm.LoadPages(Tabs);
        }

        /// <summary>
        /// The view model reads the selection from LstFeatures to pick which tab to show.
        /// </summary>
        private void LstFeatures_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext is MaestroFeatured<ViewModel, Feature.Items.ItemLineaGuiHelper> vm)
                vm.SeleccionarTab(LstFeatures, Tabs);
        }

        public string ParentId
        {
            get { return (string)GetValue(ParentIdProperty); }
            set { SetValue(ParentIdProperty, value); }
        }

        private static void OnParentIdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ItemLinea control)
            {
                if (control.DataContext is Feature.Items.LineaVM vm)
                {
                    vm.ParentID = control.ParentId;
                }
            }

        }
    }
}
