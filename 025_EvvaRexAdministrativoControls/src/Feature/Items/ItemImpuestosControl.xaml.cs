/*
 * Code-behind for a WPF control that shows Merlin_Impuestos_x_Concepto child rows of a
 * Merlin_ConceptosFacturacion parent. It gets its master/child behaviour from
 * MaestroFeaturedChildren and adds only a bindable ItemInfoImpuestosGuiHelper property.
 */
using System.Windows;
using System.Windows.Controls;
using EvvaRex.Administrativo.BO;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Administrativo.Controls.Feature.Items;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// Interaction logic for ItemImpuestosControl.xaml
    /// </summary>
    public partial class ItemImpuestosControl : MaestroFeaturedChildren<Merlin_ConceptosFacturacion, Merlin_Impuestos_x_Concepto, ItemInfoGUIHelper>
    {

        public ItemImpuestosControl()
        {
            // Loads the XAML markup; named elements stay null until this runs.
            InitializeComponent();
        }

        /// <summary>
        /// Dependency property so XAML can bind the helper; its default is null, so the getter
        /// returns null until a value is set.
        /// </summary>
        public static readonly DependencyProperty ImpuestosGuiHelperProperty = DependencyProperty.Register(
            "ImpuestosGuiHelper", typeof(ItemInfoImpuestosGuiHelper), typeof(ItemImpuestosControl), new PropertyMetadata(default(DataGrid)));

        public ItemInfoImpuestosGuiHelper ImpuestosGuiHelper
        {
            get { return (ItemInfoImpuestosGuiHelper)GetValue(ImpuestosGuiHelperProperty); }
            set { SetValue(ImpuestosGuiHelperProperty, value); }
        }
    }
}
