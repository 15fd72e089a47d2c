/*
 * Code-behind for a view that pairs Merlin_ConceptosFacturacion_Grupos with GrupoInfoGUIHelper
 * through FeatureBaseControl. GrupoVM pairs the same two types in MaestroFeatured, and its
 * constructor is empty.
 */
using System.Windows;
using System.Windows.Controls;
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// Lógica de interacción para GrupoInfoGeneral.xaml
    /// </summary>
    public partial class GrupoInfoGeneral : FeatureBaseControl< Merlin_ConceptosFacturacion_Grupos, GrupoInfoGUIHelper>
    {
        public GrupoInfoGeneral()
        {
            InitializeComponent();
        }
    }
    public class GrupoVM: MaestroFeatured< Merlin_ConceptosFacturacion_Grupos, GrupoInfoGUIHelper>
    {
    public GrupoVM()
        {
            
        }
    }
}
