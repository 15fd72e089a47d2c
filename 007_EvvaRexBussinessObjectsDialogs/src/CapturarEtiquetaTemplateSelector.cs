/*
 * Chooses the data template for each GrupoCapturaEtiqueta item. It finds the tag group that
 * matches the item's own group and picks the "Unico" template when that group expects exactly one
 * tag, otherwise "Multiple". Items of any other type get null.
 */
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.BussinessObjects.Dialogs
{
    public class CapturarEtiquetaTemplateSelector: DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {

            FrameworkElement element = container as FrameworkElement;

            GrupoCapturaEtiqueta grupoCaptura = item as GrupoCapturaEtiqueta;

            if (grupoCaptura != null)
            {




                // Looks up the item's group among the TagGrupos of its Etiquetable by IdGrupoTag.
                var grupoTag = grupoCaptura.Etiquetable.TagGrupos.Where(x => x.IdGrupoTag == grupoCaptura.Grupo.IdGrupoTag).FirstOrDefault();

                // Examples: CantidadEsperada 1 with "=" or "<=" gives "Unico". CantidadEsperada 1
                // with ">=" or CantidadEsperada 2 with "=" gives "Multiple". The templates are
                // looked up from the container's resources.
                if (grupoTag.CantidadEsperada == 1 && (grupoTag.Multiplicidad == "=" || grupoTag.Multiplicidad == "<="))
                    return element.FindResource("Unico") as DataTemplate;
                else
                    return element.FindResource("Multiple") as DataTemplate;

            }
            else
                return null;
        }
    }
}
