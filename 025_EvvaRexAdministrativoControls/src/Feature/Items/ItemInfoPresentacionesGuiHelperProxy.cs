/*
 * Declares a DatagridProxy specialised for ItemInfoPresentacionesGuiHelper, with no added members.
 */
using EvvaRex.Administrativo.Controls.Feature.Items;
namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    public class ItemInfoPresentacionesGuiHelperProxy : DatagridProxy<ItemInfoPresentacionesGuiHelper> { }
}
