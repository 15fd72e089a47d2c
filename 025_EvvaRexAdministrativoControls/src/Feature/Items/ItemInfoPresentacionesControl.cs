/*
 * Code-behind for an item's presentations child control: it loads its XAML and adds a bindable
 * PresentacionesGuiHelper next to the ItemInfoGUIHelper that the base class is typed on.
 */
using System.Windows;
using Merlin_ConceptosFacturacion = EvvaRex.Modelos.Shared.Transaccional.Merlin_ConceptosFacturacion;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// Interaction logic for ItemInfoPresentacionesControl.xaml
    /// </summary>
    public partial class ItemInfoPresentacionesControl : MaestroFeaturedChildren<Merlin_ConceptosFacturacion, EvvaRex.Modelos.Shared.Transaccional.Merlin_Conceptos_Presentaciones, ItemInfoGUIHelper>
    {
        /// <summary>
        /// Registered without metadata, so its default is null and it has no change callback; the
        /// wrapper property below reads and writes through it.
        /// </summary>
        public static readonly DependencyProperty PresentacionesGuiHelperProperty = DependencyProperty.Register("PresentacionesGuiHelper", typeof(ItemInfoPresentacionesGuiHelper), typeof(ItemInfoPresentacionesControl));
       
        public ItemInfoPresentacionesControl()
        {
            InitializeComponent();
        }

        public ItemInfoPresentacionesGuiHelper PresentacionesGuiHelper
        {
            get => (ItemInfoPresentacionesGuiHelper)GetValue(PresentacionesGuiHelperProperty);
            set => SetValue(PresentacionesGuiHelperProperty, value);
        }
    }
}
