/*
 * Reads one column of one row by primary key, taking the table name from the instance's runtime
 * type name and the key column from DapperModel._PrimaryKeys.
 */
using Dapper;

using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Tools.Dapper;

using System;
using System.Data;
using System.Linq;

namespace EvvaRex.BussinessObjects.DataRepository;

public static class GetValueExtensions
{
    public static object GetValue<T>(this T instance, IDbConnection context, object value, string fname, object defaulValue = default)
    {
        // DateTime keys are converted with ToANSI before being bound as the parameter.
        if (value.GetType().Name == "DateTime")
            value = ((DateTime)value).ToANSI();
        var _properties = DapperModel._PrimaryKeys;

        string entityName = instance.GetType().Name;

        string primaryKey = _properties.Where(x => x.TableName == entityName).Select(s => s.ColumnName).FirstOrDefault();

        // Table, column and key names are spliced into the SQL text; only the key value goes in as
        // a parameter.
        var _q = $@"select {fname} as Value from {entityName} where {primaryKey} = @Value ";
        var Value = context.Query<GetValueResult>(_q, new { Value = value }).FirstOrDefault();

        // No matching row yields defaulValue instead of null.
        if (Value == null) return defaulValue;  // Puede ser que el valor no pertenezca

        return Value?.Value;
    }
    
}
