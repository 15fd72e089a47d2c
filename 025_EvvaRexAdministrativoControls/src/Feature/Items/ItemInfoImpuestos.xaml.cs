/*
 * WPF user control whose generic base is typed over Merlin_ConceptosFacturacion and
 * ItemInfoGUIHelper; its own code only loads its XAML.
 */
using EvvaRex.Common;
using EvvaRex.Modelos.Transaccional;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// Interaction logic for ItemInfoImpuestos.xaml
    /// </summary>
    public partial class ItemInfoImpuestos : FeatureBaseControl<Merlin_ConceptosFacturacion, ItemInfoGUIHelper>
    {
        #region Constructors
        public ItemInfoImpuestos() : base()
        {
            // Builds the elements declared in the XAML; without it the control shows nothing and
            // named elements stay null.
            InitializeComponent();
        }
        #endregion
    }
}
