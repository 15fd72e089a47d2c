/*
 * An internal class with no members, visible only inside its own assembly.
 */
namespace EvvaRex.ServiciosPublicosBO.ClasesAuxiliares
{
    internal class ItemsEnFacturacion
    {
    }
}
