using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace EvvaRex.Tools.Dapper
{
    /// <summary>
    /// What a <see cref="SqlScriptBuilder{T}"/> reads from: the FROM text (a table or view with the
    /// joins it always needs) and the alias of its main table, which columns given without one take.
    /// </summary>
    public abstract class SqlScriptSource
    {
        protected SqlScriptSource(string from, string alias)
        {
            From = from;
            Alias = alias;
        }

        public string From { get; }

        public string Alias { get; }
    }

    /// <summary>
    /// A column of a built query. Column is read from the source's main alias unless it already names
    /// its table; ColumnDefinition is an SQL expression that takes the column's place ("V", or nothing,
    /// means the column's own value); Adicional is the aggregate that wraps it ("sum"); Prefijo "N" marks a
    /// numeric result, which gives 0 where SQL gives null; Alias is the result's name (Column by default).
    /// </summary>
    public class SqlColumnAlias
    {
        public const string Numerico = "N";
        public const string Valor = "V";

        public string Prefijo { get; set; }
        public string Column { get; set; }
        public string Alias { get; set; }
        public string ColumnDefinition { get; set; }
        public string Adicional { get; set; }

        /// <summary>
        /// The column (or its definition) as it is read, without aggregate or alias.
        /// </summary>
        public string Expression(string tableAlias)
            => string.IsNullOrEmpty(ColumnDefinition) || ColumnDefinition == Valor
                ? SqlUtils.Qualify(Column, tableAlias)
                : ColumnDefinition;

        /// <summary>
        /// The select-list item: aggregate, null as 0 for numeric columns, and the alias.
        /// </summary>
        public string ToSelect(string tableAlias)
        {
            var expr = Expression(tableAlias);
            if (!string.IsNullOrEmpty(Adicional)) expr = $"{Adicional}({expr})";
            if (Prefijo == Numerico) expr = $"isnull({expr}, 0)";
            return $"{expr} as [{(string.IsNullOrEmpty(Alias) ? Column : Alias)}]";
        }
    }

    public static class SqlUtils
    {
        /// <summary>
        /// How a condition compares its column with the value: EqualTo "=", NoEqualTo "&lt;&gt;"; with
        /// Condicion the value is the rest of the condition ("&lt; @Fecha").
        /// </summary>
        public enum Where
        {
            EqualTo = 1,
            NoEqualTo = 2,
            Condicion = 3
        }

        /// <summary>
        /// The column under the table alias, unless it already names its table or is an expression.
        /// </summary>
        public static string Qualify(string column, string tableAlias)
            => string.IsNullOrEmpty(tableAlias) || column.IndexOfAny(new[] { '.', '(', ' ' }) >= 0 ? column : $"{tableAlias}.{column}";

        public static string Condition(string column, Where where, string value)
        {
            switch (where)
            {
                case Where.EqualTo: return $"{column} = {value}";
                case Where.NoEqualTo: return $"{column} <> {value}";
                default: return $"{column} {value}";
            }
        }
    }

    /// <summary>
    /// Builds a grouped select over a <see cref="SqlScriptSource"/>: columns, joins, conditions (all
    /// joined with "and") and group-by columns, in any order of calls; ToString gives the script.
    /// Values come in as parameter names (@Name) or as the caller's constants.
    /// </summary>
    public class SqlScriptBuilder<T> where T : SqlScriptSource
    {
        private readonly List<string> _select = new List<string>();
        private readonly List<string> _joins = new List<string>();
        private readonly List<string> _where = new List<string>();
        private readonly List<string> _groupBy = new List<string>();

        public SqlScriptBuilder(T source)
        {
            Source = source;
        }

        public T Source { get; }

        public SqlScriptBuilder<T> Select(IEnumerable<SqlColumnAlias> columns)
        {
            _select.AddRange(columns.Select(c => c.ToSelect(Source.Alias)));
            return this;
        }

        /// <summary>
        /// One column named by a member of T (x => x.Column, or x => x.Column.ToString()).
        /// </summary>
        public SqlScriptBuilder<T> Select(string prefijo, Expression<Func<T, string>> column, string alias, string columnDefinition = null, string adicional = null)
        {
            var body = column.Body is MethodCallExpression call && call.Object != null ? call.Object : column.Body;
            return Select(new[] { new SqlColumnAlias { Prefijo = prefijo, Column = ExpressionsFuncs.GetMemberName(body), Alias = alias, ColumnDefinition = columnDefinition, Adicional = adicional } });
        }

        /// <summary>
        /// A condition on a column; tableAlias qualifies a bare column name.
        /// </summary>
        public SqlScriptBuilder<T> Where(string column, SqlUtils.Where where, string value, string tableAlias = null)
        {
            _where.Add(SqlUtils.Condition(SqlUtils.Qualify(column, tableAlias), where, value));
            return this;
        }

        public SqlScriptBuilder<T> Join(string table, string on)
        {
            _joins.Add($"inner join {table} on {on}");
            return this;
        }

        public SqlScriptBuilder<T> GroupBy(IEnumerable<SqlColumnAlias> columns)
        {
            _groupBy.AddRange(columns.Select(c => c.Expression(Source.Alias)));
            return this;
        }

        public override string ToString()
        {
            var cmd = $"select {string.Join(", ", _select)} \nfrom {Source.From}";
            if (_joins.Count > 0) cmd += $" \n{string.Join(" \n", _joins)}";
            if (_where.Count > 0) cmd += $" \nwhere {string.Join(" \n  and ", _where)}";
            if (_groupBy.Count > 0) cmd += $" \ngroup by {string.Join(", ", _groupBy)}";
            return cmd;
        }
    }

    public partial class DapperContext
    {
        /// <summary>
        /// A query builder over the given source (see <see cref="SqlScriptBuilder{T}"/>); the script it
        /// gives runs on this context like any other.
        /// </summary>
        public SqlScriptBuilder<T> SqlScriptUtils<T>(T source) where T : SqlScriptSource => new SqlScriptBuilder<T>(source);
    }
}
