/*
 * Displays a group item as a user control and pushes its bound values into whatever view model is
 * its DataContext. A new Grupo becomes the featured element of a MaestroFeatured manager, and a
 * new ParentId is copied into a GrupoVM. On load, the same manager fills Tabs with pages, and
 * selection changes in LstFeatures ask it to switch tabs. Each hand-off is skipped when the
 * DataContext has a different type.
 */
using EvvaRex.Common;
using EvvaRex.Modelos.Transaccional;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    public partial class ItemGrupo : UserControl
    {
        /// <summary>
        /// A null default means OnGrupoChanged runs once a group is set, and again if it is later
        /// set back to null, which clears the featured element.
        /// </summary>
        public static readonly DependencyProperty GrupoProperty =
                DependencyProperty.Register("Grupo", typeof(Merlin_ConceptosFacturacion_Grupos), typeof(ItemGrupo), new PropertyMetadata(null, OnGrupoChanged));

        public Merlin_ConceptosFacturacion_Grupos Grupo
        {
            get => (Merlin_ConceptosFacturacion_Grupos)GetValue(GrupoProperty);
            set => SetValue(GrupoProperty, value);
        }

        private static void OnGrupoChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ItemGrupo control)
            {
                // If the manager is not yet the DataContext when Grupo changes, the value is
                // dropped, and nothing here re-applies it later.
                if (control.DataContext is MaestroFeatured<Merlin_ConceptosFacturacion_Grupos, GrupoInfoGUIHelper> featureManager)
                    featureManager.FeatureSet.FeaturedElement = control.Grupo;
            }
        }
        public ItemGrupo()
        {
            InitializeComponent();
        }

        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once in WPF, so LoadPages may run on each load.
            if (this.DataContext is MaestroFeatured<Merlin_ConceptosFacturacion_Grupos, GrupoInfoGUIHelper> featureManager)
                featureManager.LoadPages(Tabs);
        }

        private void LstFeatures_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The manager maps the current LstFeatures selection to a page in Tabs.
            if (this.DataContext is MaestroFeatured<Merlin_ConceptosFacturacion_Grupos, GrupoInfoGUIHelper> featureManager)
                featureManager.SeleccionarTab(LstFeatures, Tabs);
        }
        public string ParentId
        {
            get => (string)GetValue(ParentIdProperty);
            set => SetValue(ParentIdProperty, value);
        }

        public static readonly DependencyProperty ParentIdProperty =
            DependencyProperty.Register("ParentId", typeof(string), typeof(ItemGrupo), new PropertyMetadata(null, OnParentIdChanged));

        private static void OnParentIdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ItemGrupo control)
            {
                // ParentId reaches the view model only through this callback, so a GrupoVM
                // assigned as DataContext after ParentId was set does not receive it here.
                if (control.DataContext is GrupoVM vm)
                {
                    vm.ParentID = control.ParentId;
                }
            }
        }
    }
}
