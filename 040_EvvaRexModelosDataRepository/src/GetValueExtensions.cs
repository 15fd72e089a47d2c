/*
 * Reads one column of one row by primary key for any object, using the object's runtime type name
 * as the table name. The key column comes from DapperModel._PrimaryKeys, and the query runs
 * through Dapper, either on a new connection or on one the caller supplies.
 */
using Dapper;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Linq;
using static EvvaRex.Modelos.Transaccional.Credentials;

namespace EvvaRex.Modelos.DataRepository
{
    public static class GetValueExtensions
    {

        public static object GetValue<T>(this T instance, object value, string fname, object defaulValue = null)
        {
            using (DbConnection CX = DapperConnectionFactory.Invoke())
            {
                // Opens and disposes its own connection around the shared implementation.
                return instance.GetValue((IDbConnection)CX, value, fname, defaulValue);
            }
        }

        public static object GetValue<T>(this T instance, IDbConnection context, object value, string fname, object defaulValue = null)
        {
            // Converts DateTime key values with ToANSI before binding them.
            if (value.GetType().Name == "DateTime")
                value = ((DateTime)value).ToANSI();
            string entityName = instance.GetType().Name;

            string idKey = DapperModel._PrimaryKeys.Where(x => x.TableName == entityName)
                .Select(s => s.ColumnName).FirstOrDefault();

            // For example, a Cliente instance whose key column is IntIdCliente, with fname
            // "StrNombre", gives "select StrNombre as Value from Cliente where IntIdCliente =
            // @Value ". Only the key value is bound as a parameter.
            string cmd = "select " + fname + " as Value from " + entityName + " where " + idKey + " = @Value ";

            GetValueResult result = context.Query<GetValueResult>(cmd, new { Value = value }).FirstOrDefault();

            // The default is returned only when no row exists. A row whose column is NULL returns
            // null, not the default.
            if (result == null)
                return defaulValue;

            return result?.Value;

        }
    }
    public class GetValueResult
    {
        public object Value { get; set; }
    }
}
