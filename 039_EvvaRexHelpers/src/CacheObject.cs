using EvvaRex.Tools.Dapper;
using System;
using System.Threading.Tasks;

namespace EvvaRex.Helpers
{
    /// <summary>
    /// One entry of the cache catalog: the type it loads, the query that reads it (with @Key..@Key4),
    /// or, for types built in code, the action that gets the raw key, the credentials and the context.
    /// </summary>
    public class CacheObject
    {
        public Type Tipo { get; set; }
        public string Query { get; set; }
        public Func<object, string, DapperContext, Task<object>> GetAction { get; set; }
        public Type FuncParmType { get; set; }
    }

    /// <summary>A company parameter read once as a column of Merlin_ParametrosEmpresa.</summary>
    public class ParametroEmpresa
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    /// <summary>Up to four keys of one cache lookup.</summary>
    public class CacheHelperParms
    {
        public CacheHelperParms(object key, object key2, object key3 = null, object key4 = null)
        {
            Key = key; Key2 = key2; Key3 = key3; Key4 = key4;
        }
        public object Key { get; set; }
        public object Key2 { get; set; }
        public object Key3 { get; set; }
        public object Key4 { get; set; }

        /// <summary>Joins the trimmed keys with "_", skipping null ones: "A", 5, null, "x" gives "A_5_x".</summary>
        public string GetKey()
            => $"{Key?.ToString().Trim()}" +
               $"{(Key2 == null ? string.Empty : $"_{Key2.ToString().Trim()}")}" +
               $"{(Key3 == null ? string.Empty : $"_{Key3.ToString().Trim()}")}" +
               $"{(Key4 == null ? string.Empty : $"_{Key4.ToString().Trim()}")}";
    }
}
