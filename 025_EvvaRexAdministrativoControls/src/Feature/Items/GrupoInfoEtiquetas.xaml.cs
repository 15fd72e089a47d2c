/*
 * Code-behind for a tab page over a Merlin_ConceptosFacturacion_Grupos record with
 * GrupoInfoGUIHelper; its constructor only loads the XAML layout.
 */
using System.Windows.Controls;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Administrativo.Controls.Feature.Items;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// Interaction logic for GrupoInfoEtiquetas.xaml
    /// </summary>
    public partial class GrupoInfoEtiquetas : FeatureBaseControl<Merlin_ConceptosFacturacion_Grupos, GrupoInfoGUIHelper>
    {
        /// <summary>
        /// LoadPages creates pages with Activator.CreateInstance, which needs this public
        /// parameterless constructor.
        /// </summary>
        public GrupoInfoEtiquetas()
        {
            InitializeComponent();
        }
    }
}
