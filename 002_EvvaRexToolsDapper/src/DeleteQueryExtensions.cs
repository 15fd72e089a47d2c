using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace EvvaRex.Tools.Dapper
{
    /// <summary>
    /// Fluent delete: context.Delete().WhereIn&lt;T&gt;(x =&gt; ...).IfExists().ExecuteAsync() deletes
    /// the rows of T's table (named like the class) that match the condition.
    /// </summary>
    public static class DeleteQueryExtensions
    {
        public static Query Delete(this DapperContext context) => new Query(context) { PriorQueryPart = string.Empty };

        /// <summary>
        /// Names T's table as the one to delete from and adds the condition, joined with AND.
        /// </summary>
        public static Query WhereIn<T>(this Query q, Expression<Func<T, object>> expression) where T : class
        {
            q.SelectType = typeof(T);
            q.SelectPart = "delete from " + typeof(T).Name;
            return q.Where<T>(expression);
        }

        /// <summary>
        /// Runs the delete only when a row matches the conditions set so far.
        /// </summary>
        public static Query IfExists(this Query q)
        {
            q.PriorQueryPart = "if exists (select 1 from " + q.SelectType.Name + " " + q.WherePart + ")";
            return q;
        }

        public static Task<int> ExecuteAsync(this Query q, int? commandTimeOut = default)
        {
            ExecParms parms = q.BuildQuery();
            return q.Context.ExecuteAsync(parms.Command, parms.CommandParameters, commandTimeOut);
        }
    }
}
