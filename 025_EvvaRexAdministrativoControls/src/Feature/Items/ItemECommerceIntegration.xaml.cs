/*
 * Code-behind for a view that pairs Merlin_ConceptosFacturacion with ItemInfoGUIHelper through
 * FeatureBaseControl; its constructor only loads the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using EvvaRex.Modelos.SearchHelper;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// Lógica de interacción para ItemECommerceIntegration.xaml
    /// </summary>
    public partial class ItemECommerceIntegration : FeatureBaseControl< Merlin_ConceptosFacturacion, ItemInfoGUIHelper>
    {
        public ItemECommerceIntegration()
        {
            InitializeComponent();
        }
    }
}
