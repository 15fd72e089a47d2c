using Dapper;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Tools.Dapper
{
    /// <summary>
    /// The context as the data writer of the records bound to it (BaseModel.Context), and the
    /// pin/port a document collected on this context takes when its order names none.
    /// </summary>
    public partial class DapperContext : IDataWriter
    {
        /// <summary>
        /// The stored row of the record, found by the values of its own key columns.
        /// </summary>
        public Task<T> GetDataAsync<T>(T registro) where T : class
            => Cx.QueryFirstOrDefaultAsync<T>(EntityExtensions.SelectByEntityKeyCommand(Cx, Transaction, Map, registro.GetType()), registro, Transaction);

        Task<bool> IDataWriter.UpdateAsync<T>(T registro) => UpdateAsync(registro);

        /// <summary>
        /// Pin/port of the payment device this context's work uses (as StrNumeroPin_x_Puerto of an
        /// order), or null.
        /// </summary>
        public string Ppg { get; set; }
    }

    public static partial class EntityExtensions
    {
        /// <summary>
        /// Select of the row of a table found by the record's own key values (parameters named as
        /// the key columns).
        /// </summary>
        public static string SelectByEntityKeyCommand(IDbConnection connection, IDbTransaction transaction, IDapperModel model, Type table)
        {
            var map = MapOf(connection, transaction, model, table);
            return $"select * from {map.Name} where {KeyFilter(map.Name, map.Keys.ToArray())}";
        }
    }
}
