/*
 * A search with no settings of its own, whose selection is handled entirely by the base class.
 */
namespace EvvaRex.Modelos.Transaccional.Busquedas
{
    public class BusquedaDummie : BusquedaBase
    {
        public BusquedaDummie()
        {

        }
        public override void SelectItem(object clave, [System.Runtime.CompilerServices.CallerMemberName] string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
        }
    }
}
