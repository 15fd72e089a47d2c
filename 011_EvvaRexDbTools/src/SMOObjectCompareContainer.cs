/*
 * Pairs a source and a target SMO object with the operation decided for them; Operation starts as
 * NotSet until other code assigns it.
 */
using Microsoft.SqlServer.Management.Smo;

namespace EvvaRex.DbTools {
    public class SMOObjectCompareContainer {
        public SMOObjectCompareContainer(SqlSmoObject source, SqlSmoObject target) {
            Source = source;
            Target = target;
            Operation = DbOperation.NotSet;
        }
        public SqlSmoObject Source { get; set; }
        public SqlSmoObject Target { get; set; }
        public DbOperation Operation { get; set; }
    }

}
