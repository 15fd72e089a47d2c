/*
 * Specialises DatagridProxy for ItemInfoGUIHelper; its explicit constructor is empty and adds no
 * behaviour.
 */
using EvvaRex.Administrativo.Controls.Feature.Items;
namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    public class ItemInfoGuiHelperProxy : DatagridProxy<ItemInfoGUIHelper> 
    {
        public ItemInfoGuiHelperProxy()
        {
        }
    }
}
