/*
 * Code-behind for an item's prices and accounting view; the constructor only loads the XAML, and
 * everything else comes from the FeatureBaseControl base.
 */
using System.Windows;
using Merlin_ConceptosFacturacion = EvvaRex.Modelos.Shared.Transaccional.Merlin_ConceptosFacturacion;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// Interaction logic for ItemInfoPreciosYContable.xaml
    /// </summary>
    public partial class ItemInfoPreciosYContable : FeatureBaseControl<Merlin_ConceptosFacturacion, ItemInfoGUIHelper>
    {
        public ItemInfoPreciosYContable()
        {
            InitializeComponent();
        }
    }
}
