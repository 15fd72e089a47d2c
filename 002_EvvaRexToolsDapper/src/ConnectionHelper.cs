using System;
using System.Data;

namespace EvvaRex.Tools.Dapper
{
    /// <summary>
    /// The older name of Cx that callers still use: each member hands on to Cx's.
    /// </summary>
    public static class ConnectionHelper
    {
        public static ContextFactory CloneOrDefault => Cx.CloneOrDefault;
        public static Func<DapperContext, DapperContext> CloneCx => Cx.CloneCx;

        /// <summary>
        /// A new context over what the caller holds: a context (cloned), a connection, a connection
        /// string, or an Entity Framework context (its Database.Connection; EF lives in parts that
        /// reference this one, so it is reached late-bound).
        /// </summary>
        public static Func<object, DapperContext> DapperContextFromEfFactory => source => source switch
        {
            DapperContext context => Cx.Clone(context),
            IDbConnection connection => Cx.DapperContextFromIdBConnection(connection),
            string connectionString => Cx.DapperContextFromEfFactory(connectionString),
            _ => Cx.DapperContextFromEfFactory((string)((dynamic)source).Database.Connection.ConnectionString)
        };
    }
}
