/*
 * Search with no table, fields or context of its own; it keeps the base defaults, and SelectItem
 * runs only the base behaviour.
 */
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using EvvaRex.Modelos.Transaccional;
using System.Runtime.CompilerServices;

namespace EvvaRex.Modelos.SearchHelper
{
    public class BusquedaDummie : BusquedaBase
    {
        public BusquedaDummie()
        {
        }

        public override void SelectItem(object clave, [CallerMemberName] string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
        }
    }
}
