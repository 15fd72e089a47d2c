/*
 * Declares a DatagridProxy specialised for ItemsSincronizarECommerceVM, with no added members.
 */
using EvvaRex.Administrativo.Controls.Feature.Items;
namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    public class ItemsSincronizarECommerceVMProxy : DatagridProxy<ItemsSincronizarECommerceVM>
    {
    }
}
