using System;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.CacheInfo
{
    /// <summary>
    /// One entry of the cache catalog: the type it loads and either the query that reads it (with
    /// @Key..@Key4) or, for types built in code, the loader that gets the key and the DapperContext.
    /// </summary>
    public class CacheObject
    {
        public Type Tipo { get; set; }
        public string Query { get; set; }
        public Func<object, object, Task<object>> GetAction { get; set; }
        public Type FuncParmType { get; set; }
    }
}
