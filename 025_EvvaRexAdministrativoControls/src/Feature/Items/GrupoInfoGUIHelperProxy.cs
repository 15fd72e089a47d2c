/*
 * Declares a DatagridProxy specialised for GrupoInfoGUIHelper, with no members of its own.
 */
using EvvaRex.Administrativo.Controls.Feature.Items;
namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    public class GrupoInfoGUIHelperProxy: DatagridProxy<GrupoInfoGUIHelper> { }
}
