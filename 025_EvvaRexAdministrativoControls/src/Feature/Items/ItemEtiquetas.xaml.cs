using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// The item's tags page (004's GetEtiquetarFeature): the tags of the item as the helper reads them.
    /// </summary>
    public partial class ItemEtiquetas : FeatureBaseControl<Merlin_ConceptosFacturacion, ItemInfoGUIHelper>
    {
        public ItemEtiquetas()
        {
            InitializeComponent();
        }
    }
}
