/*
 * Closes MaestroFeatured over line records, so GetFeatureSet returns GetLineaStandardFeatureSet.
 */
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    public class LineaVM : MaestroFeatured<Merlin_ConceptosFacturacion_Lineas, ItemLineaGuiHelper>
    {
        public LineaVM()
        {
        }
    }
}
