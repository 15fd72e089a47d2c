/*
 * Code-behind for an item's price-list detail child control: its constructor only loads the XAML,
 * and all other behavior comes from the MaestroFeaturedChildren base with these type arguments.
 */
using System.Windows;
using Merlin_ConceptosFacturacion = EvvaRex.Modelos.Shared.Transaccional.Merlin_ConceptosFacturacion;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// Interaction logic for ItemInfoPreciosControl.xaml
    /// </summary>
    public partial class ItemInfoPreciosControl : MaestroFeaturedChildren<Merlin_ConceptosFacturacion, EvvaRex.Modelos.Shared.Transaccional.Merlin_ListaPreciosdetalle, ItemInfoGUIHelper>
    {
        public ItemInfoPreciosControl()
        {
            InitializeComponent();
        }
    }
}
