/*
 * Holds one SQL statement as separate text parts plus a name-to-value parameter dictionary, which
 * the QueryExtensions methods fill and BuildQuery joins. Because each part is kept apart, where,
 * group by and order by entries can be added in any order and still come out in SQL order.
 */
using System;
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Helpers;

namespace EvvaRex.Tools.Dapper
{
    public class Query
    {
        public Type SelectType { get; set; }
        public string PriorQueryPart { get; set; }
        public DapperContext Context { get; set; }
        public string SelectPart { get; set; }
        public string WherePart { get; private set; }
        public string OrderByPart { get; private set; }
        public string GroupByPart { get; private set; }
        private Dictionary<string, Object> Parameters { get; set; }

        public Query(DapperContext context)
        {
            this.Context = context;
            Parameters = new Dictionary<string, object>();
        }

        public void SetWhere(string s, Where symbol = Where.and)
        {
            var _where = WherePart;
            // A blank s adds nothing. The first clause gets WHERE and parentheses, unless it
            // already starts with lowercase where, in which case it is kept as given. Later
            // clauses get a newline, the enum name of symbol and parentheses. For example, a = @a
            // followed by b = @b with Where.or gives WHERE (a = @a), then a new line with or (b =
            // @b).
            var _sWhere = s.IsNullOrEmptyOrWhiteSpace() ? string.Empty :
                                                                        string.IsNullOrEmpty(WherePart) ? (!(s.Trim().StartsWith("where"))) ? $"WHERE ({s}) " : s ?? "" : $"    \n{symbol} ({s}) ";
            WherePart = _where + _sWhere;
        }

        public void SetGroupBy(string s)
        {
            // The first call writes GROUP BY s, and later calls append a comma and s.
            GroupByPart +=
                (string.IsNullOrEmpty(GroupByPart) ? "GROUP BY " + s : (", " + s));
        }

        public void SetOrderBy(string s, OrderBy order = OrderBy.ASC)
        {
            // Example: Name, then Fecha with DESC, give ORDER BY Name ASC, Fecha DESC.
            OrderByPart +=
                (string.IsNullOrEmpty(OrderByPart) ?
                    string.Format("ORDER BY {0} {1}", s, order) :
                    string.Format(", {0} {1}", s, order));
        }

        /// <summary>
        /// SelectPart, PriorQueryPart and the parameters are left as they are.
        /// </summary>
        public void ResetParts()
        {
            this.WherePart = string.Empty;
            this.GroupByPart = string.Empty;
            this.OrderByPart = string.Empty;
        }

        private class Parameter
        {
            public string Name { get; set; }
            public object Value { get; set; }
        }

        public void SetParameter(string fieldName, object value)
        {
            object val = null;
            // The first value stored under a name wins; later calls with the same name are ignored
            // without error.
            if (Parameters.TryGetValue(fieldName, out val) != true)
                Parameters.Add(fieldName, value);
        }

        public void SetParameter(Dictionary<string, object> parms)
        {
            foreach (var item in parms)
                SetParameter(item.Key, item.Value);
        }

        /// <summary>
        /// Returns the live dictionary, so changes made through it alter this query's parameters.
        /// </summary>
        public Dictionary<string, Object> GetParms() {
            return Parameters;
        }

        /// <summary>
        /// The same query (text and parameters) reading its rows as TResult.
        /// </summary>
        public Query<TResult> To<TResult>()
        {
            var q = new Query<TResult>(Context)
            {
                PriorQueryPart = PriorQueryPart,
                SelectPart = SelectPart,
                WherePart = WherePart,
                OrderByPart = OrderByPart,
                GroupByPart = GroupByPart
            };
            q.SetParameter(Parameters);
            return q;
        }
    }
}
