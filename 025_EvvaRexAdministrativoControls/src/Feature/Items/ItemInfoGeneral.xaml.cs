/*
 * Code-behind for a WPF form over a Merlin_ConceptosFacturacion, built on FeatureBaseControl with
 * ItemInfoGUIHelper.
 */
using System.Windows;
using EvvaRex.BussinessObjects;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Administrativo.Controls.Feature.Items;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// Interaction logic for ItemInfoGeneral.xaml
    /// </summary>
    public partial class ItemInfoGeneral : FeatureBaseControl<Merlin_ConceptosFacturacion, ItemInfoGUIHelper>
    {
        public ItemInfoGeneral()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Override of the base hook: moves keyboard focus to the description box whenever the item
        /// changes.
        /// </summary>
        public override void ItemChanged( )
        {
            this.TxtDescripcion.Focus();
        }
    }
}
