/*
 * Declares a DatagridProxy specialised for ItemInfoMaterialesGuiHelper, adding no members of its
 * own.
 */
using EvvaRex.Administrativo.Controls.Feature.Items;
namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    public class ItemInfoMaterialesGuiHelperProxy : DatagridProxy<ItemInfoMaterialesGuiHelper>
    {
    }
}
