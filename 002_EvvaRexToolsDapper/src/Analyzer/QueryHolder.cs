/*
 * Times a list of typed SQL queries against one DapperContext connection and transaction in three
 * ways. GetQueryHolder starts a holder, and AddQuery and AddParms fill it. The three analysis
 * methods then run the queries: WarmUpAsync runs them all once and times the whole pass,
 * AnalyzeOneByOneAsync times each query on its own, and AnalyzeAsQueryMultipleAsync sends them as
 * one batch and reads the result sets back in order. Each method returns the same holder so calls
 * can be chained, and each writes its timings into fields of the holder and its QueryPart entries.
 */
using Dapper;
using EvvaRex.Modelos.Shared;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Tools.Dapper.Analyzer
{
    /// <summary>
    /// Shared state for one analysis run: the queries, the connection context, the default
    /// parameters, and one millisecond total for each analysis method.
    /// </summary>
    public class QueryHolder
    {
        public string Name { get; set; }
        public List<QueryPart> Queries { get; set; } = new List<QueryPart>();
        public DapperContext Context { get; set; }
        public object Parms { get; set; }

        public int Total1by1TimeExecution { get; set; } = default;
        public int TotalQMTimeExecution { get; set; } = default;

        public int TotalWarmTimeExecution { get; set; } = default;


    }

    /// <summary>
    /// One query to time; ExecutionTime is overwritten by whichever analysis method ran last.
    /// </summary>
    public class QueryPart
    {
        public Type Target { get; set; }
        public string Sql { get; set; }
        public object Param { get; set; } = null;
        public int ExecutionTime { get; set; } = default;

        public string QueryName { get; set; }


    }

    public static class QueryHolderExtensions
    {

        public static QueryHolder GetQueryHolder(this DapperContext context, string contextName)
        {
            QueryHolder retVal = new QueryHolder() { Name = contextName, Context = context };

            return retVal;
        }

        /// <summary>
        /// T is used only for its Type, which later tells Dapper how to map the rows.
        /// </summary>
        public static QueryHolder AddQuery<T>(this QueryHolder holder, string sql, object parms, string name)
        {
            holder.Queries.Add(new QueryPart()
            {
                Target = typeof(T),
                Sql = sql,
                Param = parms,
                QueryName = name
            });

            return holder;
        }

        public static async Task<QueryHolder> WarmUpAsync(this QueryHolder holder)
        {
            Stopwatch sw = Stopwatch.StartNew();

            foreach (QueryPart query in holder.Queries)
            {
                // A query's own Param takes precedence over the holder-wide Parms, and the
                // returned rows are not kept.
                await holder.Context.Cx.QueryAsync(query.Target, query.Sql, query.Param ?? holder.Parms, holder.Context.Transaction);
            }

            sw.Stop();
            holder.TotalWarmTimeExecution = (int)sw.ElapsedMilliseconds;
            return holder;
        }

        public static async Task<QueryHolder> AnalyzeOneByOneAsync(this QueryHolder holder)
        {
            foreach (QueryPart query in holder.Queries)
            {
                Stopwatch sw = Stopwatch.StartNew();

                await holder.Context.Cx.QueryAsync(query.Target, query.Sql, query.Param ?? holder.Parms, holder.Context.Transaction);

                sw.Stop();
                query.ExecutionTime = (int)sw.ElapsedMilliseconds;
                // Adds to the total rather than resetting it, so a second call counts both runs.
                holder.Total1by1TimeExecution += query.ExecutionTime;
            }
            return holder;
        }

        public static async Task<QueryHolder> AnalyzeAsQueryMultipleAsync(this QueryHolder holder)
        {
            Stopwatch sw = Stopwatch.StartNew();

            // The batch is one command, so all parameter objects go into one set: the holder-wide
            // Parms form the base and each query's non-null Param is added on top.
            var multiParms = new DynamicParameters(holder.Parms);
            foreach (QueryPart query in holder.Queries)
            {
                if (query.Param != null)
                    multiParms.AddDynamicParams(query.Param);
            }

            // Statements are joined with ";\n" in list order, which is why the loop below reads
            // grid N for query N.
            using (var multi = await holder.Context.Cx.QueryMultipleAsync(string.Join(";\n", holder.Queries.ConvertAll(q => q.Sql)), multiParms, holder.Context.Transaction))
            {
                foreach (QueryPart query in holder.Queries)
                {
                    // The time for each query covers only the reading of its grid;
                    // QueryMultipleAsync itself is counted only in the total set at the end.
                    Stopwatch querySw = Stopwatch.StartNew();
                    var result = await multi.ReadAsync(query.Target);
                    querySw.Stop();
                    query.ExecutionTime = (int)querySw.ElapsedMilliseconds;
                }
            }

            sw.Stop();
            holder.TotalQMTimeExecution = (int)sw.ElapsedMilliseconds;
            return holder;
        }




        public static QueryHolder AddParms(this QueryHolder holder, object parms)
        {
            holder.Parms = parms;
            return holder;
        }
    }
}
