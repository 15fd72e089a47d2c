/*
 * Holds one EvvaRexTags value paired with a boolean IsTagged flag.
 */
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Helpers
{
    public class TagsEmpresa
    {
        public EvvaRexTags Tag { get; set; }
        public bool IsTagged { get; set; }
    }
}
