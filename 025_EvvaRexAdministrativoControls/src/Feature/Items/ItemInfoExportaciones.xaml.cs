/*
 * Two code-behind classes for Merlin_ConceptosFacturacion views that use ItemInfoGUIHelper. One is
 * a FeatureBaseControl view. The other is a MaestroFeaturedChildren control over the
 * Merlin_ConceptosFacturacion_InfoExportaciones children.
 */
using System.Windows;
using System.Windows.Controls;
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// Lógica de interacción para ItemInfoExportaciones.xaml
    /// </summary>
    public partial class ItemInfoExportaciones : FeatureBaseControl< Merlin_ConceptosFacturacion, ItemInfoGUIHelper>
    {
        public ItemInfoExportaciones()
        {
            InitializeComponent();
        }
    }
    public partial class ItemInfoExportacionesControl : MaestroFeaturedChildren< Merlin_ConceptosFacturacion, Merlin_ConceptosFacturacion_InfoExportaciones, ItemInfoGUIHelper>
    {
        public ItemInfoExportacionesControl()
        {
            InitializeComponent();
            // Set after InitializeComponent and turns on the base class's
            // ValidateOnSelectedItemChanged option for this control.
            ValidateOnSelectedItemChanged = true;
        }
    }
}
