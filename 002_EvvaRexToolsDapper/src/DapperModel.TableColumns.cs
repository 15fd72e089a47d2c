/*
 * Returns, in stored order, the _Columns names whose table name equals the simple type name of T;
 * the list is empty when none match.
 */
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.Tools.Dapper
{
    public partial class DapperModel : IDapperModel
    {
        public static List<string> GetTableColumns<T>()
        {
            var type = typeof(T);
            return _Columns.Where(x => x.TableName == type.Name).Select(x => (x.ColumnName)).ToList();
        }
    }
}
