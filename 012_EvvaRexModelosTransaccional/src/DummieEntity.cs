/*
 * Empty BaseModel subclass with only a parameterless constructor; it adds no members.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Transaccional
{
    public class DummieEntity : BaseModel
    {
        public DummieEntity() { }
    }
}
