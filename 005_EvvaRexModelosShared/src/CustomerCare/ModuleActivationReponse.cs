/*
 * A plain response that pairs a DnaElements value with a Guid string and an active flag, with no
 * base class.
 */
using EvvaRex.Modelos.Shared.Enums;
using System;

namespace EvvaRex.Modelos.Shared.CustomerCare
{
    public class ModuleActivationReponse
    {
        public DnaElements DnaElement { get; set; }
        public string Guid { get; set; }
        public bool IsActive { get; set; }
    }
}
