/*
 * Pairs a DnaElements value with an on/off state.
 */
using System;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.Security
{
    public class DnaObject
    {
        public DnaElements Element { get; set; }
        public Boolean State { get; set; }
    }
}
