// Stands in for DapperExtensions (DapperExtensions.DapperAsyncExtensions), which no registry serves:
// only the insert the code makes on a plain connection, over Dapper.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Dapper;

namespace DapperExtensions
{
    public static class DapperAsyncExtensions
    {
        /// <summary>
        /// Inserts the entity into the table named like its type: every public property whose name is a
        /// column of that table, leaving out identity and computed columns, which the server fills.
        /// Returns the identity the server gave the row (null when the table has none).
        /// </summary>
        public static async Task<dynamic> InsertAsync<T>(this IDbConnection connection, T entity, IDbTransaction transaction = null, int? commandTimeout = null) where T : class
        {
            string table = typeof(T).Name;
            var columns = (await connection.QueryAsync<string>(
                "select name from sys.columns where object_id = object_id(@table) and is_identity = 0 and is_computed = 0",
                new { table }, transaction, commandTimeout)).ToHashSet(StringComparer.OrdinalIgnoreCase);
            var args = new DynamicParameters();
            var names = new List<string>();
            foreach (var p in typeof(T).GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && columns.Contains(p.Name)))
            {
                names.Add(p.Name);
                args.Add(p.Name, p.GetValue(entity));
            }
            if (names.Count == 0) throw new InvalidOperationException($"No column of {table} matches a property of {typeof(T).FullName}");
            string cmd = $"insert into [{table}] ({string.Join(", ", names.Select(n => "[" + n + "]"))}) values ({string.Join(", ", names.Select(n => "@" + n))}); select scope_identity()";
            return await connection.ExecuteScalarAsync<decimal?>(cmd, args, transaction, commandTimeout);
        }
    }
}
