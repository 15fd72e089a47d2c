/*
 * Declares a DatagridProxy specialised for ItemLineaGuiHelper, adding no members of its own.
 */
using EvvaRex.Administrativo.Controls.Feature.Items;
namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    public class ItemLineaGuiHelperProxy : DatagridProxy<ItemLineaGuiHelper> { }
}
