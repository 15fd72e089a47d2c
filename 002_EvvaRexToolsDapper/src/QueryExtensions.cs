/*
 * Builds and runs SQL through a fluent chain on a DapperContext. The Select family starts a Query
 * whose SelectPart names the table by the simple name of T or of the given Type. Where, Filter,
 * Between, Or, GroupBy and OrderBy append clause text and named parameters. BuildQuery joins the
 * parts and turns the parameters into an ExpandoObject, and Query, QueryAsync, SelectScalarAsync
 * and the list helpers run the result through the context. Values travel as parameters, while
 * field names, operators and raw clause strings go into the SQL text as given.
 */
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Tools.Dapper
{
    public static class QueryExtensions
    {
        //Sql Básicos...
        public static Query Select(this DapperContext context, string select)
        {
            // The given string becomes the whole select part, so it must already contain its own
            // from clause; Where and the other clause methods are appended after it.
            Query q = new Query(context) { PriorQueryPart = string.Empty };

            q.SelectPart = select;
            return q;
        }

        public static Query Select(this DapperContext context, Type type, List<string> fields = null)
        {
            Query q = new Query(context) { PriorQueryPart = string.Empty };
            // Without fields the query reads every column with *; the table name is type.Name,
            // without its namespace.
            q.SelectPart =
                "select " + (fields == null ? "*" : ListHelper.StringListToString(fields, false, "'")) + " \n"
                + "  from " + type.Name + "  ";
            return q;
        }

        public static Query<T> SelectCount<T>(this DapperContext context)
        {
            var type = typeof(T);
            var q = new Query<T>(context) { PriorQueryPart = string.Empty };
            // The single column is aliased Count, so SelectScalarAsync<int> can read it directly.
            q.SelectPart =
                "select count(*) as Count \n"
                + "  from " + type.Name + "  ";

            return q;
        }

        public static Query<T> SelectDistinct<T>(this DapperContext context, params System.Linq.Expressions.Expression<Func<T, Object>>[] expressions)
        {
            // Only the first name from the member list is used, and further members and
            // expressions are ignored. Passing no expressions at all makes First throw
            // InvalidOperationException.
            return context.SelectDistinct<T>(new List<string>() { NameReaderExtensions.ListarMiembrosForSql(expressions).First() });
        }

        public static Query<T> SelectDistinct<T>(this DapperContext context, List<string> fields)
        {
            var type = typeof(T);
            var q = new Query<T>(context) { PriorQueryPart = string.Empty };
            q.SelectPart =
                "select distinct " + ListExtensions.StringListToString(fields, false, "'", ",", false) + " \n"
                + "  from " + type.Name + "  ";
            return q;
        }


        public static Query<T> SelectMax<T>(this DapperContext context, string field)
        {
            var type = typeof(T);
            var q = new Query<T>(context) { PriorQueryPart = string.Empty };
            // COALESCE turns an empty table or an all-null column into 0 instead of null. The
            // field goes into the SQL text as given, and the result column is named max.
            q.SelectPart =
                "select coalesce(Max(" + field + "),0) as max \n"
                + "  from " + type.Name + "  ";
            return q;
        }

        public static Query<T> SelectMax<T>(this DapperContext context, params System.Linq.Expressions.Expression<Func<T, Object>>[] expressions)
        {
            // Take(1).First() keeps only the first member name, as in SelectDistinct.
            var field = NameReaderExtensions.ListarMiembrosForSql(expressions).Take(1).First();
            return context.SelectMax<T>((field));
        }

        public static Query<T> SelectSum<T>(this DapperContext context, params System.Linq.Expressions.Expression<Func<T, Object>>[] expressions)
        {
            string field = NameReaderExtensions.ListarMiembrosForSql(expressions).Take(1).First();
            return context.SelectSum<T>(field);
        }

        public static Query<T> SelectSum<T>(this DapperContext context, string field)
        {
            var type = typeof(T);
            var q = new Query<T>(context) { PriorQueryPart = string.Empty };
            // The alias is Suma followed by the trimmed field, so field Total yields the column
            // SumaTotal.
            q.SelectPart =
                "select COALESCE(sum(" + field + "),0) as Suma" + field.Trim() + " \n"
                + "  from " + type.Name + "  ";
            return q;
        }




        public static Query<T> Select<T>(this DapperContext context, string field)
        {
            return context.Select<T>(new List<string>() { field });
        }

        public static Query<T> Select<T>(this DapperContext context, params System.Linq.Expressions.Expression<Func<T, Object>>[] expressions)
        {
            // Renamed anonymous members become "column as alias" entries, so new { Id =
            // x.IntIdArchivo } selects IntIdArchivo as Id.
            return context.Select<T>(NameReaderExtensions.ListarMiembrosForSql(expressions));
        }

        public static Query<T> Select<T>(this DapperContext context, List<string> fields = null)
        {
            var type = typeof(T);
            var q = new Query<T>(context) { PriorQueryPart = string.Empty };
            q.SelectPart =
                "select " + (fields == null ? "*" : ListHelper.StringListToString(fields, false, "'")) + " \n"
                + "  from " + type.Name + "  ";
            return q;
        }

        public static Query<T> SelectTop<T>(this DapperContext context, int count)
        {
            var type = typeof(T);
            var q = new Query<T>(context) { PriorQueryPart = string.Empty };
            // count is formatted into the text; for example, 5 gives select top 5 * from the
            // table.
            q.SelectPart =
            string.Format("select top {0} * \n", count)
                + "  from " + type.Name + "  ";
            return q;
        }

        public static Query Where(this Query q, WhereOBject whereObj, Where whereSymbol = Dapper.Where.and)
        {
            // The clause is added first and its parameters after; a parameter name already on the
            // query keeps its earlier value.
            q.SetWhere(whereObj.SqlWhereClause, whereSymbol);
            return ParmDict(q, whereObj);
        }

        private static Query ParmDict(Query q, WhereOBject whereObj)
        {
            var dict = whereObj.GetParmsDictionary();
            foreach (var item in dict)
            {
                q.AddParameter(item.Key, item.Value);
            }
            return q;
        }

        public static Query Where<T>(this Query q, System.Linq.Expressions.Expression<Func<T, Object>> expression) where T : class
        {
            var whereObj = WhereExtensions.WhereClause<T>(expression);
            // Always joins with and; use the WhereOBject overload to choose or.
            q.SetWhere(whereObj.SqlWhereClause, Dapper.Where.and);
            return ParmDict(q, whereObj);
        }

        public static Query Where(this Query q, decimal? value, string fieldName, FilterType filterType = FilterType.Equal, Where whereSymbol = Dapper.Where.and)
        {
            // fName.Prefixed goes into the SQL text and fName.Value names the parameter, so
            // p.Precio is compared with @Precio.
            var fName = GetFieldName(fieldName);
            // A null value switches to the null form of the operator: Equal gives is null and
            // Diferent gives is not null. The parameter is still registered, holding null.
            if (!value.HasValue)
                q.SetWhere($" {fName.Prefixed} {QueryExtensions.GetSymbol(filterType, true)}", whereSymbol);
            else
                q.SetWhere($" {fName.Prefixed} {QueryExtensions.GetSymbol(filterType, false)} @{fName.Value} ", whereSymbol);



            q.SetParameter(fName.Value, value);
            return q;
        }

        public static Query Where(this Query q, DateTime value, string fieldName, FilterType filterType = FilterType.Equal, Where whereSymbol = Dapper.Where.and)
        {
            var fName = GetFieldName(fieldName);

            q.SetWhere($" {fName.Prefixed} {QueryExtensions.GetSymbol(filterType, false)} @{fName.Value} ",
                   whereSymbol);
            // The parameter carries the ToANSI text, not the DateTime value itself.
            q.SetParameter(fName.Value, QueryExtensions.ToANSI(value));
            return q;
        }

        /// <summary>
        /// Writes year, month and day with no separators, then a space and a 24-hour time with
        /// milliseconds. Month, day, hour, minute and second are zero-padded to two digits by hand,
        /// and the year is printed as is. For example, month 3, day 5, hour 7 and 45 milliseconds
        /// come out as 03, 05, 07 and 045.
        /// </summary>
        public static string ToANSI(DateTime Fecha)
        {
            int Dia = Fecha.Day;
            int Mes = Fecha.Month;
            int Año = Fecha.Year;
            int Hora = Fecha.Hour;
            int Minutos = Fecha.Minute;
            int Segundos = Fecha.Second;
            long Milisegundos = Fecha.Millisecond;

            string d, m, s, h, mt, a;

            d = (Dia < 10) ? ("0" + Dia.ToString().Trim()) : Dia.ToString().Trim();
            m = (Mes < 10) ? ("0" + Mes.ToString().Trim()) : Mes.ToString().Trim();
            h = (Hora < 10) ? ("0" + Hora.ToString().Trim()) : Hora.ToString().Trim();

            mt = (Minutos < 10) ? ("0" + Minutos.ToString().Trim()) : Minutos.ToString().Trim();
            s = (Segundos < 10) ? ("0" + Segundos.ToString().Trim()) : Segundos.ToString().Trim();
            a = Año.ToString().Trim();

            return string.Format("{0}{1}{2} {3}:{4}:{5}.{6:000}",a ,m ,d,h, mt, s, Milisegundos);

        }

        public static Query Where(this Query q, string value, string fieldName, FilterType filterType = FilterType.Equal, Where whereSymbol = Dapper.Where.and)
        {
            var fName = GetFieldName(fieldName);
            // Only null takes the is null form; an empty string is compared as a value through the
            // @ parameter.
            if (value == null)
                q.SetWhere($" {fName.Prefixed} {QueryExtensions.GetSymbol(filterType, true)} ", whereSymbol);
            else
                q.SetWhere($" {fName.Prefixed} {QueryExtensions.GetSymbol(filterType, false)} @{fName.Value} ", whereSymbol);
            q.SetParameter(fName.Value, value);
            return q;
        }


        public static Query Where(this Query q, int? value, string fieldName, FilterType filterType = FilterType.Equal)
        {
            var fName = GetFieldName(fieldName);
            // Same as the decimal? overload, except that the join is always and.
            if (!value.HasValue)
                q.SetWhere($" {fName.Prefixed} {QueryExtensions.GetSymbol(filterType, true)}", Dapper.Where.and);
            else
                q.SetWhere($" {fName.Prefixed} {QueryExtensions.GetSymbol(filterType, false)} @{fName.Value} ", Dapper.Where.and);


            q.SetParameter(fName.Value, value);
            return q;
        }


        public static Query Where(this Query q, string expression)
        {
            // The expression goes into the SQL text as written, so any @ names it uses must be
            // added with AddParameter.
            q.SetWhere(expression, Dapper.Where.and);
            return q;
        }

        public static Query AddParameter(this Query q, string fieldName, object value)
        {
            // Goes through SetParameter, so a name that is already set keeps its first value.
            q.SetParameter(fieldName, value);
            return q;
        }

        public static Query LockMode(this Query q, LockMode mode)
        {
            // The hint is appended to SelectPart, right after the table name written by the Select
            // methods. Lock adds with (rowlock), NoLock adds with (nolock), and any other mode
            // adds nothing. Calling it twice appends two hints.
            q.SelectPart = q.SelectPart + (mode == Dapper.LockMode.Lock ? " with (rowlock) " : (mode == Dapper.LockMode.NoLock) ? " with (nolock)" : string.Empty);
            return q;
        }

        public static Query WithLock(this Query q)
        {
            q.SelectPart = q.SelectPart + " with (rowlock) ";
            return q;
        }

        public static Query WithNoLock(this Query q)
        {
            q.SelectPart = q.SelectPart + " with (nolock)";
            return q;
        }

        /// <summary>
        /// isNull turns Equal and Diferent into is null / is not null and the other comparisons into a
        /// comparison with null, which matches no row. Unlisted filter types fall back to equality.
        /// </summary>
        private static string GetSymbol(FilterType filterType, bool isNull = false)
        {
            switch (filterType)
            {
                case FilterType.Equal:
                    return isNull ? "is null" : "=";
                case FilterType.Diferent:
                    return isNull ? "is not null" : "!=";
                case FilterType.GreatherThan:
                    return isNull ? "> null" : ">";
                case FilterType.LessThan:
                    return isNull ? "< null" : "<";
                case FilterType.LessOrEqual:
                    return isNull ? "<= null" : "<=";
                case FilterType.GreatherOrEqual:
                    return isNull ? ">= null" : ">=";
                default:                   
                    return isNull ? "is null" : "="; 
            }
        }

        public static Query Filter(this Query q, int value, string fieldName, FilterType filterType = FilterType.Equal)
        {
            var fName = GetFieldName(fieldName);
            // A value of 0 means no filter: SetWhere gets an empty string and adds nothing, yet
            // the parameter is still registered with 0. For example, Filter(7, "a.IdTipo") adds
            // a.IdTipo = @IdTipo with IdTipo set to 7.
            q.SetWhere((value == 0) ? string.Empty : $" {fName.Prefixed} {QueryExtensions.GetSymbol(filterType, false)} @{fName.Value} ", Dapper.Where.and);
            q.SetParameter(fName.Value, value);
            return q;
        }

        /// <summary>
        /// Adds a condition joined with OR: the field compared with the value.
        /// </summary>
        public static Query Or(this Query q, string value, string fieldName, FilterType filterType = FilterType.Equal)
            => q.Where(value, fieldName, filterType, Dapper.Where.or);

        /// <summary>
        /// Adds a condition joined with OR in the written form field, SQL operator, value
        /// ("UPCCode", "=", code); the value goes as a parameter.
        /// </summary>
        public static Query Or(this Query q, string fieldName, string sqlOperator, string value)
        {
            var fName = GetFieldName(fieldName);
            // The operator goes into the text as written. When this is the first condition,
            // SetWhere writes WHERE and the or symbol is not used.
            q.SetWhere($" {fName.Prefixed} {sqlOperator} @{fName.Value} ", Dapper.Where.or);
            q.SetParameter(fName.Value, value);
            return q;
        }

        /// <summary>
        /// The first column of the first row the query reads, or the default of T without rows.
        /// </summary>
        public static Task<T> SelectScalarAsync<T>(this Query q, int? commandTimeOut = default)
        {
            // BuildQuery runs at call time, so clauses added after this call do not affect the
            // running command.
            ExecParms parms = q.BuildQuery();
            return q.Context.ExecuteScalarAsync<T>(parms.Command, parms.CommandParameters, commandTimeOut);
        }

        public static Query Between(this Query q, object start, object end, string fieldName)
        {
            var fName = GetFieldName(fieldName);
            // Two parameters are derived from the field name: between on o.Fecha uses @FechaStart
            // and @FechaEnd.
            q.SetWhere($" {fName.Prefixed} between @{fName.Value}Start and @{fName.Value}End ", Dapper.Where.and);
            q.SetParameter($"{fName.Value}Start", start);
            q.SetParameter($"{fName.Value}End", end);
            return q;
        }

        public static Query GroupBy(this Query q, string s)
        {
            q.SetGroupBy(s);
            return q;
        }

        public static Query OrderBy(this Query q, string s)
        {
            // Always ascending; use OrderByDesc<T> for descending order.
            q.SetOrderBy(s, Dapper.OrderBy.ASC);
            return q;
        }

        public static Query OrderBy<T>(this Query q, params System.Linq.Expressions.Expression<Func<T, Object>>[] expressions)
        {
            // All member names are joined into one entry, and ASC is written once after the last
            // of them; SQL reads every listed column as ascending.
            q.SetOrderBy(ListExtensions.StringListToString(NameReaderExtensions.ListarMiembrosForSql(expressions), false, "'", ",", false), Dapper.OrderBy.ASC);
            return q;
        }

        public static Query OrderByDesc<T>(this Query q, params System.Linq.Expressions.Expression<Func<T, Object>>[] expressions)
        {
            // Only the first member name is used, sorted descending.
            q.SetOrderBy(NameReaderExtensions.ListarMiembrosForSql(expressions).Take(1).First(), Dapper.OrderBy.DESC);
            return q;
        }

        public static ExecParms BuildQuery(this Query q)
        {
            ExecParms parms = new ExecParms();
            // Parts are joined in SQL order: prior text, select, where, group by, then order by,
            // each non-blank part on its own line. For example, a select * part for
            // Merlin_Archivos plus Where((int?)5, "IntIdArchivo") yields select * from
            // Merlin_Archivos, then WHERE ( IntIdArchivo = @IntIdArchivo ), with IntIdArchivo set
            // to 5.
            parms.Command =
                ((q.PriorQueryPart.IsNullOrEmptyOrWhiteSpace()) ? string.Empty : q.PriorQueryPart + " \n")
                + q.SelectPart + " "
                + ((q.WherePart.IsNullOrEmptyOrWhiteSpace()) ? string.Empty : "\n" + q.WherePart) + " "
                + ((q.GroupByPart.IsNullOrEmptyOrWhiteSpace()) ? string.Empty : "\n" + q.GroupByPart) + " "
                + ((q.OrderByPart.IsNullOrEmptyOrWhiteSpace()) ? string.Empty : "\n" + q.OrderByPart + " ") + " ";
            // The parameters go out as an ExpandoObject with one member per dictionary entry.
            parms.CommandParameters = DictionaryToObject(q.GetParms());
            return parms;
        }

        public async static Task<List<T>> QueryAsync<T>(this Query q, int? commandTimeOut = default, CommandType? commandType = default)
        {
            ExecParms parms = q.BuildQuery();
            return (await q.Context.QueryAsync<T>(parms.Command, parms.CommandParameters, commandTimeOut, commandType)).ToList();
        }
        public async static Task<T> FirstOrDefaultAsync<T>(this Query q, int? commandTimeOut = default, CommandType? commandType = default)
        {
            // Reads every row the query returns and then takes the first. No top clause is added,
            // so narrow the query with SelectTop or Where when only one row matters.
            return (await q.QueryAsync<T>(commandTimeOut, commandType)).FirstOrDefault();
        }

        public static T FirstOrDefault<T>(this Query q, int? commandTimeOut = default, CommandType? commandType = default)
        {
            return q.Query<T>(commandTimeOut, commandType).FirstOrDefault();
        }

        public async static Task<List<T>> ToListAsync<T>(this Query q, int? commandTimeOut = default, CommandType? commandType = default)
        {
            return (await q.QueryAsync<T>(commandTimeOut, commandType)).ToList();
        }
        public async static Task<System.Collections.ObjectModel.ObservableCollection<T>> ToObservableAsync<T>(this Query q, int? commandTimeOut = default, CommandType? commandType = default)
        {
            return new System.Collections.ObjectModel.ObservableCollection<T>((await q.QueryAsync<T>(commandTimeOut, commandType)).ToList());
        }

        public static System.Collections.ObjectModel.ObservableCollection<T> ToObservable<T>(this Query q, int? commandTimeOut = default, CommandType? commandType = default)
        {
            return new System.Collections.ObjectModel.ObservableCollection<T>(q.Query<T>(commandTimeOut, commandType).ToList());
        }

        public static List<T> ToList<T>(this Query q, int? commandTimeOut = default, CommandType? commandType = default)
        {
            return q.Query<T>(commandTimeOut, commandType).ToList();
        }

        public static List<T> Query<T>(this Query q, int? commandTimeOut = default, CommandType? commandType = default)
        {
            var parms = q.BuildQuery();
            return q.Context.Query<T>(parms.Command, parms.CommandParameters, commandTimeOut, commandType).ToList();
        }

        private static object DictionaryToObject(IDictionary<string, object> dictionary)
        {
            // Entries are added through the key-value collection view of the ExpandoObject, each
            // key becoming a member; keys cannot repeat because they come from a dictionary.
            var expo = new ExpandoObject();
            var d = expo as ICollection<KeyValuePair<String, Object>>;
            foreach (var item in dictionary)
            {
                d.Add(item);
            }
            object obj = expo;
            return obj;
        }

        private static FieldName GetFieldName(string fieldName)
        {
            // Splits on dots: p.Precio gives Prefixed p.Precio and Value Precio, while Precio
            // gives Precio for both.
            var prefix = fieldName.Split('.');

            FieldName result = new FieldName { Prefixed = (prefix.Count() == 2) ? fieldName : prefix[0], Value = (prefix.Count() == 2) ? prefix[1] : fieldName };

            return result;
        }

        /// <summary>
        /// Prefixed is written into the SQL text and Value is used for parameter names. Same-named
        /// fields of different tables therefore share one parameter, and the first value wins.
        /// </summary>
        private class FieldName
        {
            public string Prefixed { get; set; }
            public string Value { get; set; }
        }
    }
}
