using EvvaRex.Modelos.Shared.Enums;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Security
{
    public interface ISecurable
    {
        /// <summary>
        /// Authorization tickets needed to init this instance.
        /// </summary>
        List<AuthorizeRequest> Tickets { get; set; }
        /// <summary>
        /// These are plain settable strings, and the interface constrains neither their format nor
        /// null.
        /// </summary>
        string OriginalData { get; set; }
        string SecurableBaseType { get; set; }
        /// <summary>
        /// Discovered securable info.
        /// </summary>
        DnaElements Dna { get; }
    }
}
