/*
 * Declares a DatagridProxy specialised for LineaVM, adding no members of its own.
 */
using EvvaRex.Administrativo.Controls.Feature.Items;
namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    public class ItemLineaVMProxy : DatagridProxy<LineaVM> { }
}
