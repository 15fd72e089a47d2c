using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// The item's fixed-asset page (004's GetActivosFijosFeature): the fields its rules check.
    /// </summary>
    public partial class ItemActivoFijo : FeatureBaseControl<Merlin_ConceptosFacturacion, ItemInfoGUIHelper>
    {
        public ItemActivoFijo()
        {
            InitializeComponent();
        }
    }
}
