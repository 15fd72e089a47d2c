/*
 * Code-behind for a WPF control that shows Merlin_ConceptosFacturacion_RetencionesXConcepto child
 * rows of a Merlin_ConceptosFacturacion parent. It mirrors ItemImpuestosControl, with the same
 * helper property.
 */
using System.Windows;
using System.Windows.Controls;
using EvvaRex.Administrativo.BO;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Administrativo.Controls.Feature.Items;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// Interaction logic for ItemRetencionesControl.xaml
    /// </summary>
    public partial class ItemRetencionesControl : MaestroFeaturedChildren<Merlin_ConceptosFacturacion, Merlin_ConceptosFacturacion_RetencionesXConcepto, ItemInfoGUIHelper>
    {
        public ItemRetencionesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Same property name as in ItemImpuestosControl, but registered on this owner type, so the
        /// two registrations don't collide; the default is null.
        /// </summary>
        public static readonly DependencyProperty ImpuestosGuiHelperProperty = DependencyProperty.Register(
            "ImpuestosGuiHelper", typeof (ItemInfoImpuestosGuiHelper), typeof (ItemRetencionesControl), new PropertyMetadata(default(DataGrid)));

        public ItemInfoImpuestosGuiHelper ImpuestosGuiHelper
        {
            get { return (ItemInfoImpuestosGuiHelper)GetValue(ImpuestosGuiHelperProperty); }
            set { SetValue(ImpuestosGuiHelperProperty, value); }
        }
    }
}
