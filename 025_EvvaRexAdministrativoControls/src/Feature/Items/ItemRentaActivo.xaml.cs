using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// The item's fixed-asset rental page (004's GetRentaActivosFeature): the fields its rules check.
    /// </summary>
    public partial class ItemRentaActivo : FeatureBaseControl<Merlin_ConceptosFacturacion, ItemInfoGUIHelper>
    {
        public ItemRentaActivo()
        {
            InitializeComponent();
        }
    }
}
