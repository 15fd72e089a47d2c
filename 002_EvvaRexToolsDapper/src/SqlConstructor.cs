using Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace EvvaRex.Tools.Dapper
{
    public static class DapperContextModelosExtensions
    {
        /// <summary>
        /// The context's model queries (myModelos), whose awaits resume on the captured context
        /// only when continueOnCapturedContext is true.
        /// </summary>
        public static ConfiguredDapperContext ConfigureAwait(this DapperContext context, bool continueOnCapturedContext)
            => new ConfiguredDapperContext(context, continueOnCapturedContext);
    }

    public class ConfiguredDapperContext
    {
        readonly DapperContext Context;
        readonly bool ContinueOnCapturedContext;

        public ConfiguredDapperContext(DapperContext context, bool continueOnCapturedContext)
        {
            Context = context;
            ContinueOnCapturedContext = continueOnCapturedContext;
        }

        public ConfiguredDapperContext myModelos => this;

        /// <summary>
        /// The rows of T that the statement built by sqlConstructor reads (see SqlConstructor).
        /// </summary>
        public async Task<List<T>> GetListAsync<T>(Action<SqlConstructor<T>> sqlConstructor = null, string primaryTables = null)
        {
            var x = new SqlConstructor<T>(primaryTables);
            sqlConstructor?.Invoke(x);
            return (await Context.QueryAsync<T>(x.Sql, new DynamicParameters(x.Parameters)).ConfigureAwait(ContinueOnCapturedContext)).ToList();
        }

        /// <summary>
        /// The one row read, null when none; more than one throws.
        /// </summary>
        public async Task<T> GetSingleAsync<T>(Action<SqlConstructor<T>> sqlConstructor = null, string primaryTables = null)
            => (await GetListAsync(sqlConstructor, primaryTables).ConfigureAwait(ContinueOnCapturedContext)).SingleOrDefault();
    }

    /// <summary>
    /// A piece of SQL text; every value the pieces hold is a parameter of their statement.
    /// </summary>
    public class SqlFragment
    {
        public SqlFragment(string sql) { Sql = sql; }
        public string Sql { get; }
        public override string ToString() => Sql;
    }

    /// <summary>
    /// The parts of one SELECT: the row type T is the table after FROM (named like the class),
    /// joined tables are named by their alias (else their class), values are @p0, @p1, ... in the
    /// order they are given.
    /// </summary>
    public class SqlStatement
    {
        public SqlStatement(Type table) { Table = table; }
        public Type Table { get; }
        public object[] Columns { get; set; }
        public List<string> Joins { get; } = new List<string>();
        public Dictionary<Type, string> Aliases { get; } = new Dictionary<Type, string>();
        public Dictionary<string, object> Parameters { get; } = new Dictionary<string, object>();

        /// <summary>
        /// How a column of the table is written: alias.column, or Table.column.
        /// </summary>
        public string ColumnOf(Type table, string column) => $"{(Aliases.TryGetValue(table, out var alias) ? alias : table.Name)}.{column}";

        public string Render(object part)
        {
            if (part is SqlFragment fragment) return fragment.Sql;
            if (part is object[] parts) return string.Join(" ", parts.Select(Render));
            var name = "@p" + Parameters.Count;
            Parameters.Add(name, part is EvvaRexValue value ? value.Value : part);
            return name;
        }
    }

    /// <summary>
    /// What the builder and the conditions of its WHERE share: columns, values, brackets, AND.
    /// </summary>
    public abstract class SqlExpressions<T>
    {
        protected SqlExpressions(SqlStatement statement) { Statement = statement; }
        protected internal SqlStatement Statement { get; }

        /// <summary>
        /// The condition, piece by piece, as the WHERE writes it (joined by spaces).
        /// </summary>
        public object[] Expressions { get; set; } = new object[0];

        public SqlFragment And => new SqlFragment("AND");
        public SqlFragment Bracket(object expression) => new SqlFragment($"({Statement.Render(expression)})");
        public SqlValues<T> Values => new SqlValues<T>(Statement);

        public SqlColumn<T> Column(string name) => new SqlColumn<T>(Statement, Statement.ColumnOf(typeof(T), name));
        public SqlColumn<T> Column(Expression<Func<T, object>> member) => Column(ExpressionsFuncs.GetMemberName(member.Body));
        public SqlColumn<T> Column<TRow>(Expression<Func<TRow, object>> member)
            => new SqlColumn<T>(Statement, Statement.ColumnOf(typeof(TRow), ExpressionsFuncs.GetMemberName(member.Body)));
    }

    public class SqlValues<T>
    {
        readonly SqlStatement Statement;
        public SqlValues(SqlStatement statement) { Statement = statement; }

        /// <summary>
        /// "@pN = column": the value first, as the caller gives it.
        /// </summary>
        public SqlFragment Equal(object value, object column) => new SqlFragment($"{Statement.Render(value)} = {Statement.Render(column)}");
    }

    /// <summary>
    /// The condition builder a Where lambda gets.
    /// </summary>
    public class SqlWhere<T> : SqlExpressions<T>
    {
        public SqlWhere(SqlStatement statement) : base(statement) { }

        public SqlFragment Equal(object left, object right) => new SqlFragment($"{Statement.Render(left)} = {Statement.Render(right)}");
    }

    /// <summary>
    /// Builds SELECT [columns] FROM T [INNER JOIN ...] [WHERE ...]. With no columns it reads the
    /// columns of the primaryTables (aliases, comma separated), else those of T.
    /// </summary>
    public class SqlConstructor<T> : SqlExpressions<T>
    {
        readonly string PrimaryTables;

        public SqlConstructor(string primaryTables = null) : base(new SqlStatement(typeof(T))) { PrimaryTables = primaryTables; }

        public SqlConstructor<T> Select(params object[] columns)
        {
            Statement.Columns = columns;
            return this;
        }

        /// <summary>
        /// The joins are written as they are made; From only continues the statement.
        /// </summary>
        public SqlConstructor<T> From(SqlJoins<T> joins) => this;

        public SqlJoins<T> Inner => new SqlJoins<T>(Statement);

        public SqlOperator<T> Equal => new SqlOperator<T>(Statement, null);

        public SqlConstructor<T> Where(object expression)
        {
            Expressions = new[] { expression };
            return this;
        }

        public SqlConstructor<T> Where(Func<SqlWhere<T>, object> condition) => Where(condition(new SqlWhere<T>(Statement)));

        public SqlConstructor<T> Where(Action<SqlWhere<T>> condition)
        {
            var q = new SqlWhere<T>(Statement);
            condition(q);
            Expressions = q.Expressions;
            return this;
        }

        public Dictionary<string, object> Parameters => Statement.Parameters;

        public string Sql
        {
            get
            {
                var table = typeof(T).Name;
                var columns = Statement.Columns?.Length > 0 ? string.Join(", ", Statement.Columns.Select(Statement.Render))
                    : string.IsNullOrWhiteSpace(PrimaryTables) ? $"{table}.*"
                    : string.Join(", ", PrimaryTables.Split(',').Select(t => $"{t.Trim()}.*"));
                var sql = $"SELECT {columns} FROM {table}" + string.Concat(Statement.Joins);
                var where = string.Join(" ", Expressions.Select(Statement.Render));
                return where.Length == 0 ? sql : $"{sql} WHERE {where}";
            }
        }
    }

    public class SqlJoins<T>
    {
        readonly SqlStatement Statement;
        public SqlJoins(SqlStatement statement) { Statement = statement; }

        public SqlJoins<T> Inner => this;

        public SqlJoins<T> Join<TJoin>(Func<SqlJoinOn<T, TJoin>, object> on) => Join(null, on);

        /// <summary>
        /// INNER JOIN TJoin [alias] ON the conditions (several are joined by AND).
        /// </summary>
        public SqlJoins<T> Join<TJoin>(string alias, Func<SqlJoinOn<T, TJoin>, object> on)
        {
            if (!string.IsNullOrEmpty(alias)) Statement.Aliases[typeof(TJoin)] = alias;
            var condition = on(new SqlJoinOn<T, TJoin>(Statement));
            var conditions = condition is object[] parts ? string.Join(" AND ", parts.Select(Statement.Render)) : Statement.Render(condition);
            Statement.Joins.Add($" INNER JOIN {typeof(TJoin).Name}{(string.IsNullOrEmpty(alias) ? "" : " " + alias)} ON {conditions}");
            return this;
        }
    }

    /// <summary>
    /// The condition of a join: its columns are of the joined table, those after Equal of T.
    /// </summary>
    public class SqlJoinOn<T, TJoin>
    {
        readonly SqlStatement Statement;
        public SqlJoinOn(SqlStatement statement) { Statement = statement; }

        public SqlColumn<T> Column(string name) => new SqlColumn<T>(Statement, Statement.ColumnOf(typeof(TJoin), name));
        public SqlColumn<T> Column(Expression<Func<TJoin, object>> member) => Column(ExpressionsFuncs.GetMemberName(member.Body));
    }

    public class SqlColumn<T> : SqlFragment
    {
        readonly SqlStatement Statement;
        public SqlColumn(SqlStatement statement, string sql) : base(sql) { Statement = statement; }

        public SqlOperator<T> Equal => new SqlOperator<T>(Statement, Sql);
        public SqlAs As => new SqlAs(Sql);
    }

    /// <summary>
    /// "left =" waiting for its right side: a column of T or a value.
    /// </summary>
    public class SqlOperator<T>
    {
        readonly SqlStatement Statement;
        readonly string Left;
        public SqlOperator(SqlStatement statement, string left) { Statement = statement; Left = left; }

        SqlFragment Right(string right) => new SqlFragment(Left == null ? $"= {right}" : $"{Left} = {right}");

        public SqlFragment Column(string name) => Right(Statement.ColumnOf(typeof(T), name));
        public SqlFragment Column(Expression<Func<T, object>> member) => Column(ExpressionsFuncs.GetMemberName(member.Body));
        public SqlFragment Values(object value) => Right(Statement.Render(value));
    }

    /// <summary>
    /// An aggregate of the column read under the column's own name.
    /// </summary>
    public class SqlAs
    {
        readonly string Column;
        public SqlAs(string column) { Column = column; }

        SqlFragment Aggregate(string function) => new SqlFragment($"{function}({Column}) AS {Column.Substring(Column.LastIndexOf('.') + 1)}");

        public SqlFragment DateMin() => Aggregate("MIN");
        public SqlFragment DateMax() => Aggregate("MAX");
    }
}
