/*
 * Declares a DatagridProxy specialised for ItemClaseVM, adding no members of its own.
 */
using EvvaRex.Administrativo.BO.Items;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    public class ItemClaseVMProxy : DatagridProxy<ItemClaseVM> { }
}
