/*
 * Declares a DatagridProxy specialised for ItemInfoImpuestosGuiHelper, with no added members.
 */
using EvvaRex.Administrativo.Controls.Feature.Items;
namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    public class ItemInfoImpuestosGuiHelperProxy : DatagridProxy<ItemInfoImpuestosGuiHelper> { }
}
