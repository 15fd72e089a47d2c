/*
 * Plain holder pairing a string with an arbitrary object.
 */
using System;

namespace EvvaRex.Modelos.Shared.Base
{
    public class DummieObject
    {
        public string Dummie { get; set; }
        public object Object { get; set; }
    }
}
