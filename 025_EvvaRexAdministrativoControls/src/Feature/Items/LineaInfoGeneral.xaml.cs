/*
 * Code-behind for a tab page over a Merlin_ConceptosFacturacion_Lineas record using
 * ItemLineaGuiHelper; its constructor only loads the XAML layout.
 */
using System.Windows.Controls;
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// Interaction logic for LineaInfoGeneral.xaml
    /// </summary>
    public partial class LineaInfoGeneral : FeatureBaseControl<Merlin_ConceptosFacturacion_Lineas, ItemLineaGuiHelper>
    {
        public LineaInfoGeneral()
        {
            InitializeComponent();
        }
    }
}
