/*
 * Empty generic class with only a parameterless constructor; it holds no state.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Tools.Dapper
{
    public class Concept<T>
    {
        public Concept()
        {
        }
    }
}
