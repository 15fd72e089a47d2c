using Dapper;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace EvvaRex.Tools.Dapper
{
    /// <summary>
    /// Statements that write one entity: the table is named by the alias type, else by the entity
    /// type, and the row is found by the table's key in the key/column map. A table whose key the
    /// map lacks is read once from the SQL Server catalog into the map.
    /// </summary>
    public static partial class EntityExtensions
    {
        /// <summary>
        /// Writes the given columns (null: every stored property of the entity) of the entity's row;
        /// true when a row changed. Keys, identity and row-version columns are never written, and
        /// names the map does not know for the table are left out.
        /// </summary>
        public static async Task<bool> UpdateEntityColumns<T>(this IDbConnection connection, T entity, string[] columns, IDbTransaction transaction = null, int? commandTimeout = null, Type alias = null, IDapperModel model = null, string[] keyList = null)
        {
            var cmd = UpdateCommand(connection, transaction, model ?? new DapperModel(), alias ?? typeof(T), columns ?? StoredProperties(entity), keyList);
            return cmd != null && await connection.ExecuteAsync(cmd, entity, transaction, commandTimeout) > 0;
        }

        public static bool UpdateEntityColumnsSync<T>(this IDbConnection connection, T entity, string[] columns, IDbTransaction transaction = null, int? commandTimeout = null, Type alias = null, IDapperModel model = null, string[] keyList = null)
        {
            var cmd = UpdateCommand(connection, transaction, model ?? new DapperModel(), alias ?? typeof(T), columns ?? StoredProperties(entity), keyList);
            return cmd != null && connection.Execute(cmd, entity, transaction, commandTimeout) > 0;
        }

        /// <summary>
        /// "update T set A = @A, B = @B where K = @K"; null when no column is left to write.
        /// </summary>
        public static string UpdateCommand(IDbConnection connection, IDbTransaction transaction, IDapperModel model, Type table, string[] columns, string[] keyList = null)
        {
            var map = MapOf(connection, transaction, model, table);
            var keys = keyList ?? map.Keys.ToArray();
            var set = columns
                .Where(c => !keys.Contains(c, StringComparer.OrdinalIgnoreCase)
                            && (map.Columns.Count == 0 || map.Columns.Any(m => Same(m.ColumnName, c) && !m.IsIdentity && !m.IsTimeStamp)))
                .Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            return set.Count == 0 ? null : $"update {map.Name} set {string.Join(", ", set.Select(c => $"{c} = @{c}"))} where {KeyFilter(map.Name, keys)}";
        }

        /// <summary>
        /// Inserts the columns the entity carries; the identity column only with identityInsertOn.
        /// The statement returns the new identity value.
        /// </summary>
        public static (string Command, string Identity) InsertCommand(IDbConnection connection, IDbTransaction transaction, IDapperModel model, Type table, object entity, bool identityInsertOn)
        {
            var map = MapOf(connection, transaction, model, table);
            var identity = map.Columns.FirstOrDefault(c => c.IsIdentity)?.ColumnName;
            var columns = (map.Columns.Count > 0 ? map.Columns : DapperModel.ColumnsOf(entity.GetType()))
                .Where(c => !c.IsTimeStamp && (identityInsertOn || !c.IsIdentity) && PropertyOf(entity, c.ColumnName) != null)
                .Select(c => c.ColumnName).ToList();
            var insert = $"insert into {map.Name} ({string.Join(", ", columns)}) values ({string.Join(", ", columns.Select(c => "@" + c))})";
            return identityInsertOn && identity != null
                ? ($"set identity_insert {map.Name} on; {insert}; set identity_insert {map.Name} off; select cast(@{identity} as bigint)", identity)
                : ($"{insert}; select cast(scope_identity() as bigint)", identity);
        }

        /// <summary>
        /// Puts the identity the server gave into the entity's identity property; 0 when none.
        /// </summary>
        public static long SetIdentity(this (string Command, string Identity) insert, object entity, long? id)
        {
            var property = insert.Identity == null ? null : PropertyOf(entity, insert.Identity);
            if (id.HasValue && property?.CanWrite == true)
                property.SetValue(entity, Convert.ChangeType(id.Value, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType));
            return id ?? 0;
        }

        public static string DeleteCommand(IDbConnection connection, IDbTransaction transaction, IDapperModel model, Type table)
        {
            var map = MapOf(connection, transaction, model, table);
            return $"delete from {map.Name} where {KeyFilter(map.Name, map.Keys.ToArray())}";
        }

        /// <summary>
        /// Select (or count) of the row whose one-column key is @Id.
        /// </summary>
        public static string SelectByKeyCommand(IDbConnection connection, IDbTransaction transaction, IDapperModel model, Type table, bool count = false)
        {
            var map = MapOf(connection, transaction, model, table);
            if (map.Keys.Count != 1) throw new InvalidOperationException($"{map.Name}: a one-column key is needed to find the row by id.");
            return $"select {(count ? "count(*)" : "*")} from {map.Name} where {map.Keys[0]} = @Id";
        }

        /// <summary>
        /// Select of the rows holding the example's value in each stored column where it differs
        /// from the blank row; a null value there is compared with is null. A property whose setter
        /// keeps nothing (one that shows another column) is no filter.
        /// </summary>
        public static (string Command, DynamicParameters Parameters) SelectByExampleCommand(object example, object blank)
        {
            var parameters = new DynamicParameters();
            var filters = new List<string>();
            var probe = Activator.CreateInstance(example.GetType());
            foreach (var column in StoredProperties(example))
            {
                var property = PropertyOf(example, column);
                var value = property.GetValue(example);
                if (Equals(value, property.GetValue(blank))) continue;
                property.SetValue(probe, value);
                if (!Equals(value, property.GetValue(probe))) continue;
                if (value == null) { filters.Add($"{column} is null"); continue; }
                filters.Add($"{column} = @{column}");
                parameters.Add(column, value);
            }
            var where = filters.Count == 0 ? "" : " where " + string.Join(" and ", filters);
            return ($"select * from {example.GetType().Name}{where}", parameters);
        }

        /// <summary>
        /// Without a key the statement would reach every row of the table, so it is refused.
        /// </summary>
        static string KeyFilter(string table, string[] keys)
        {
            if (keys.Length == 0) throw new InvalidOperationException($"{table}: no key is known to find the row.");
            return string.Join(" and ", keys.Select(k => $"{k} = @{k}"));
        }

        static string[] StoredProperties(object entity) => DapperModel.ColumnsOf(entity.GetType()).Select(c => c.ColumnName).ToArray();

        static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        static PropertyInfo PropertyOf(object entity, string name)
            => entity.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);

        class TableMap
        {
            public string Name;
            public List<DapperEntityProperty> Columns;
            public List<string> Keys;
        }

        static readonly HashSet<string> Described = new HashSet<string>();

        static TableMap MapOf(IDbConnection connection, IDbTransaction transaction, IDapperModel model, Type type)
        {
            var name = type.Name;
            lock (Described)
            {
                if (!model.PrimaryKeys.Any(k => k.TableName == name) && connection is SqlConnection && Described.Add(name))
                    Describe(connection, transaction, model, name);
                return new TableMap
                {
                    Name = name,
                    Columns = model.Columns.Where(c => c.TableName == name).ToList(),
                    Keys = model.PrimaryKeys.Where(k => k.TableName == name).Select(k => k.ColumnName).ToList()
                };
            }
        }

        /// <summary>
        /// Replaces the map's entries for the table by its columns, key, identity and row-version
        /// columns as the catalog holds them.
        /// </summary>
        static void Describe(IDbConnection connection, IDbTransaction transaction, IDapperModel model, string table)
        {
            var columns = connection.Query<(string Name, bool IsKey, bool IsIdentity, bool IsTimeStamp)>(
                "select c.name, cast(case when ic.column_id is null then 0 else 1 end as bit), c.is_identity, cast(case when t.name = 'timestamp' then 1 else 0 end as bit) " +
                "from sys.columns c join sys.types t on t.user_type_id = c.user_type_id " +
                "left join sys.indexes i on i.object_id = c.object_id and i.is_primary_key = 1 " +
                "left join sys.index_columns ic on ic.object_id = i.object_id and ic.index_id = i.index_id and ic.column_id = c.column_id " +
                "where c.object_id = object_id(@table)", new { table }, transaction).ToList();
            if (columns.Count == 0) return;
            model.Columns.RemoveAll(c => c.TableName == table);
            model.Columns.AddRange(columns.Select(c => new DapperEntityProperty(table, c.Name, c.IsIdentity, c.IsTimeStamp)));
            model.PrimaryKeys.AddRange(columns.Where(c => c.IsKey).Select(c => new DapperEntityProperty(table, c.Name)));
        }
    }
}
