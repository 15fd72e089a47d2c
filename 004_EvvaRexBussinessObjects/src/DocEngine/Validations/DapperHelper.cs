using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Lists read through the context in one go (EngineFuncs.DatosComanda): with one type, the rows as that type;
    /// with several, each row cut into those types at its '_SplitPoint_' columns and built by map.
    /// </summary>
    internal static class DapperHelper
    {
        internal static List<T> GetListConst<T>(string sql, object param, DapperContext context, Type[] types, Func<object[], T> map = null)
            => types.Length <= 1 || map == null
                ? context.Query<T>(sql, param).ToList()
                : context.Query(sql, types, map, param, context.Transaction, splitOn: "_SplitPoint_");
    }
}
