/*
 * Holds one cached object together with its key, its Type and the time it was cached.
 */
using System;

namespace EvvaRex.Modelos.Shared.Base
{
    public class CacheHolder
    {
        public Type Tipo { get; set; }
        public string Key { get; set; }
        public object Object { get; set; }
        public DateTime CachedDate { get; set; }
    }
}
