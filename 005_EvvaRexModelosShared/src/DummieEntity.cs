/*
 * Declares an empty model that derives from BaseModel and adds nothing.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    public class DummieEntity : BaseModel
    {
        public DummieEntity() { }
    }
}
