/*
 * Code-behind for a tab page that shows a Merlin_ConceptosFacturacion_Grupos record through
 * GrupoInfoGUIHelper; all it does is load its XAML.
 */
using System.Windows.Controls;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Administrativo.Controls.Feature.Items;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// Interaction logic for GrupoInfoABH.xaml
    /// </summary>
    public partial class GrupoInfoABH : FeatureBaseControl<Merlin_ConceptosFacturacion_Grupos, GrupoInfoGUIHelper>
    {
        /// <summary>
        /// LoadPages creates pages with Activator.CreateInstance, which needs this public
        /// parameterless constructor.
        /// </summary>
        public GrupoInfoABH()
        {
            InitializeComponent();
        }
    }
}
