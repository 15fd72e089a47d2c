/*
 * Code-behind for a view that pairs Merlin_ConceptosFacturacion with ItemInfoGUIHelper through
 * FeatureBaseControl. It adds nothing beyond loading its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.SearchHelper;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// Lógica de interacción para ItemInfoABH.xaml
    /// </summary>
    public partial class ItemInfoABH : FeatureBaseControl<Merlin_ConceptosFacturacion, ItemInfoGUIHelper>
    {
        public ItemInfoABH()
        {
            InitializeComponent();
        }
 
    }
}
