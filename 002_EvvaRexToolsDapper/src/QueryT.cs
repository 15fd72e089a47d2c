using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace EvvaRex.Tools.Dapper
{
    /// <summary>
    /// The query Select&lt;T&gt; starts: the same builder, typed by the row it reads, so that its
    /// conditions and orders are lambdas over T and its results come back as T without naming T
    /// again. Each step hands on to the QueryExtensions step of the same name.
    /// </summary>
    public class Query<T> : Query
    {
        public Query(DapperContext context) : base(context)
        {
            SelectType = typeof(T);
        }

        Query<T> Then(Query _) => this;

        public Query<T> Where(Expression<Func<T, object>> expression) => Then(QueryExtensions.Where(this, WhereExtensions.WhereClause(expression)));
        public Query<T> Where<TRow>(Expression<Func<TRow, object>> expression) => Then(QueryExtensions.Where(this, WhereExtensions.WhereClause(expression)));
        public Query<T> Where(WhereOBject whereObj, Where whereSymbol = Dapper.Where.and) => Then(QueryExtensions.Where(this, whereObj, whereSymbol));
        public Query<T> Where(string expression) => Then(QueryExtensions.Where(this, expression));
        public Query<T> Where(string value, string fieldName, FilterType filterType = FilterType.Equal, Where whereSymbol = Dapper.Where.and) => Then(QueryExtensions.Where(this, value, fieldName, filterType, whereSymbol));
        public Query<T> Where(decimal? value, string fieldName, FilterType filterType = FilterType.Equal, Where whereSymbol = Dapper.Where.and) => Then(QueryExtensions.Where(this, value, fieldName, filterType, whereSymbol));
        public Query<T> Where(int? value, string fieldName, FilterType filterType = FilterType.Equal) => Then(QueryExtensions.Where(this, value, fieldName, filterType));
        public Query<T> Where(DateTime value, string fieldName, FilterType filterType = FilterType.Equal, Where whereSymbol = Dapper.Where.and) => Then(QueryExtensions.Where(this, value, fieldName, filterType, whereSymbol));
        public Query<T> Filter(int value, string fieldName, FilterType filterType = FilterType.Equal) => Then(QueryExtensions.Filter(this, value, fieldName, filterType));
        public Query<T> AddParameter(string fieldName, object value) => Then(QueryExtensions.AddParameter(this, fieldName, value));
        public Query<T> LockMode(LockMode mode) => Then(QueryExtensions.LockMode(this, mode));
        public Query<T> WithLock() => Then(QueryExtensions.WithLock(this));
        public Query<T> WithNoLock() => Then(QueryExtensions.WithNoLock(this));
        public Query<T> OrderBy(string s) => Then(QueryExtensions.OrderBy(this, s));
        public Query<T> OrderBy(params Expression<Func<T, object>>[] expressions) => Then(QueryExtensions.OrderBy(this, expressions));
        public Query<T> OrderByDesc(params Expression<Func<T, object>>[] expressions) => Then(QueryExtensions.OrderByDesc(this, expressions));
        public Query<T> Or(string value, string fieldName, FilterType filterType = FilterType.Equal) => Then(QueryExtensions.Or(this, value, fieldName, filterType));
        public Query<T> Or(string fieldName, string sqlOperator, string value) => Then(QueryExtensions.Or(this, fieldName, sqlOperator, value));
        public Query<T> OrderByDescending(params Expression<Func<T, object>>[] expressions) => OrderByDesc(expressions);

        /// <summary>
        /// Reads only the first count rows (SELECT TOP count), in the order given.
        /// </summary>
        public Query<T> Take(int count)
        {
            SelectPart = Regex.Replace(SelectPart, @"^\s*select\s+(top\s+\d+\s+)?", $"select top {count} ", RegexOptions.IgnoreCase);
            return this;
        }

        /// <summary>
        /// Reads only the columns of the given members in place of the select's column list (a TOP
        /// stays), so that FirstOrDefaultAsync&lt;TValue&gt; gives the value of the first row.
        /// </summary>
        public Query<T> Select(params Expression<Func<T, object>>[] expressions)
        {
            var columns = string.Join(", ", NameReaderExtensions.ListarMiembrosForSql(expressions));
            SelectPart = Regex.Replace(SelectPart, @"^(\s*select\s+(top\s+\d+\s+)?).*?(\s+from\s)", m => m.Groups[1].Value + columns + m.Groups[3].Value,
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return this;
        }

        public async Task<T> FirstOrDefaultAsync(int? commandTimeOut = default, CommandType? commandType = default) => Each(await QueryExtensions.FirstOrDefaultAsync<T>(this, commandTimeOut, commandType));
        public T FirstOrDefault(int? commandTimeOut = default, CommandType? commandType = default) => Each(QueryExtensions.FirstOrDefault<T>(this, commandTimeOut, commandType));
        public async Task<List<T>> QueryAsync(int? commandTimeOut = default, CommandType? commandType = default) => Each(await QueryExtensions.QueryAsync<T>(this, commandTimeOut, commandType));
        public async Task<List<T>> ToListAsync(int? commandTimeOut = default, CommandType? commandType = default) => Each(await QueryExtensions.ToListAsync<T>(this, commandTimeOut, commandType));
        public List<T> ToList(int? commandTimeOut = default, CommandType? commandType = default) => Each(QueryExtensions.ToList<T>(this, commandTimeOut, commandType));
        public async Task<ObservableCollection<T>> ToObservableAsync(int? commandTimeOut = default, CommandType? commandType = default) => Each(await QueryExtensions.ToObservableAsync<T>(this, commandTimeOut, commandType));
        public ObservableCollection<T> ToObservable(int? commandTimeOut = default, CommandType? commandType = default) => Each(QueryExtensions.ToObservable<T>(this, commandTimeOut, commandType));

        private Action<T> _OnResult;

        /// <summary>
        /// Runs the action on every row the query reads, before the rows are handed back.
        /// </summary>
        public Query<T> OnResult(Action<T> action)
        {
            _OnResult += action;
            return this;
        }

        private TRows Each<TRows>(TRows rows) where TRows : IEnumerable<T>
        {
            if (_OnResult != null && rows != null)
                foreach (var row in rows)
                    _OnResult(row);
            return rows;
        }

        private T Each(T row)
        {
            if (_OnResult != null && row != null)
                _OnResult(row);
            return row;
        }

        /// <summary>
        /// Reads the highest value of the member under the member's own name in place of the
        /// select's column list, so that FirstOrDefaultAsync gives a row whose member holds the
        /// maximum of the rows the conditions keep (null when none).
        /// </summary>
        public Query<T> Max(Expression<Func<T, object>> expression)
        {
            var column = NameReaderExtensions.ListarMiembrosForSql(new[] { expression })[0];
            SelectPart = Regex.Replace(SelectPart, @"^(\s*select\s+(top\s+\d+\s+)?).*?(\s+from\s)", m => m.Groups[1].Value + $"max({column}) as {column}" + m.Groups[3].Value,
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return this;
        }

        /// <summary>
        /// True when the query reads at least one row (it reads only the first).
        /// </summary>
        /// <summary>
        /// The one row that meets the condition, null when none; more than one throws.
        /// </summary>
        public async Task<T> SingleAsync(Expression<Func<T, object>> expression) => System.Linq.Enumerable.SingleOrDefault(await Where(expression).Take(2).ToListAsync());

        public async Task<bool> AnyAsync(int? commandTimeOut = default, CommandType? commandType = default) => (await Take(1).ToListAsync(commandTimeOut, commandType)).Count > 0;

        private readonly HashSet<string> _Included = new HashSet<string>();

        /// <summary>
        /// Fills the navigation property of every row read with its related row(s) (see
        /// EntityExtensions.LoadNavigation); a navigation is loaded once however often it is named.
        /// </summary>
        public Query<T> Include(Expression<Func<T, object>> navigation)
        {
            var property = EntityExtensions.NavigationOf(navigation);
            if (_Included.Add(property.Name))
                OnResult(row => EntityExtensions.LoadNavigation(row, property, null, Context));
            return this;
        }

        public Query<T> IncludeRelated(Expression<Func<T, object>> navigation) => Include(navigation);

        /// <summary>
        /// The rows read, as an observable collection.
        /// </summary>
        public ObservableCollection<T> Observable() => ToObservable();

        /// <summary>
        /// Reads every column (the select as it stands).
        /// </summary>
        public Query<T> Select() => this;

        /// <summary>
        /// Reads the rows in the order of the key (identity) of TRow's table, the oldest first.
        /// </summary>
        public Query<T> WithIdentity<TRow>() => OrderBy(EntityExtensions.KeyOf(Context, typeof(TRow)));

        /// <summary>
        /// Keeps the rows that have a row of TJoin: the condition names the column of T that holds
        /// the key of TJoin (j.Id), as in j => j.Where(x => x.Column == j.Id); the columns read
        /// stay those of T. TContext is the context whose map gives the key of TJoin.
        /// </summary>
        public Query<T> Join<TJoin, TContext>(Func<JoinOn<T, TJoin>, JoinOn<T, TJoin>> on) where TContext : DapperContext
        {
            var join = on(new JoinOn<T, TJoin>());
            var body = join.Condition.Body is UnaryExpression u ? u.Operand : join.Condition.Body;
            var equal = (BinaryExpression)body;
            var column = ((MemberExpression)(equal.Left is MemberExpression l && l.Expression is ParameterExpression ? equal.Left : equal.Right)).Member.Name;
            var table = typeof(T).Name;
            var joined = typeof(TJoin).Name;
            SelectPart = Regex.Replace(SelectPart, @"^(\s*select\s+(top\s+\d+\s+)?)\*", m => m.Groups[1].Value + table + ".*", RegexOptions.IgnoreCase)
                + $" inner join {joined} on {table}.{column} = {joined}.{EntityExtensions.KeyOf(Context, typeof(TJoin))} ";
            return this;
        }
    }

    public static class TypedQueryExtensions
    {
        /// <summary>
        /// Query() of a typed query (a member of Query&lt;T&gt; cannot bear the class's name).
        /// </summary>
        public static List<T> Query<T>(this Query<T> q, int? commandTimeOut = default, CommandType? commandType = default) => QueryExtensions.Query<T>(q, commandTimeOut, commandType);
    }

    /// <summary>
    /// The condition of a join: Id stands for the key of the joined row.
    /// </summary>
    public class JoinOn<T, TJoin>
    {
        public decimal Id => 0;
        public LambdaExpression Condition { get; private set; }
        public JoinOn<T, TJoin> Where(Expression<Func<T, object>> condition)
        {
            Condition = condition;
            return this;
        }
    }
}
