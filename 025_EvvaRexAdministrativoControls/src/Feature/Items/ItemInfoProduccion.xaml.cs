/*
 * WPF control typed on Merlin_ConceptosFacturacion and ItemInfoGUIHelper through
 * FeatureBaseControl, whose constructor only loads its XAML.
 */
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    public partial class ItemInfoProduccion : FeatureBaseControl<Modelos.Shared.Transaccional.Merlin_ConceptosFacturacion, ItemInfoGUIHelper>
    {
        public ItemInfoProduccion() : base()
        {
            InitializeComponent();
        }
    }
}
