using Dapper;
using System.Threading.Tasks;

namespace EvvaRex.Tools.Dapper
{
    /// <summary>
    /// One column and the value it must hold, as the filter of a row lookup.
    /// </summary>
    public class DbParam
    {
        public DbParam(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }

    public partial class DapperContext
    {
        /// <summary>
        /// The first row of T (the table named like the class) whose column select.Name holds select.Value, or default when there is none.
        /// </summary>
        public Task<T> QueryFirstOrDefaultAsync<T>(DbParam select)
        {
            var parameters = new DynamicParameters();
            parameters.Add(select.Name, select.Value);
            return Cx.QueryFirstOrDefaultAsync<T>($"select top 1 * from {typeof(T).Name} where {select.Name} = @{select.Name}", parameters, Transaction);
        }
    }
}
