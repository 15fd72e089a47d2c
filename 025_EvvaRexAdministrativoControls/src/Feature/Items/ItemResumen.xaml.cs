using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// The item's statistics page (004's GetResumenItemFeature): its current prices and weekly sales, loaded when the page is selected.
    /// </summary>
    public partial class ItemResumen : FeatureBaseControl<Merlin_ConceptosFacturacion, ItemInfoGUIHelper>
    {
        public ItemResumen()
        {
            InitializeComponent();
        }
    }
}
