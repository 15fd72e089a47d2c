using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Base
{
    /// <summary>
    /// Reads a record's stored row again and writes the record back: the data context does it, and
    /// a record bound to a context (BaseModel.Context) does it through that context.
    /// </summary>
    public interface IDataWriter
    {
        /// <summary>
        /// The stored row of the record, found by its key; null when there is none.
        /// </summary>
        Task<T> GetDataAsync<T>(T registro) where T : class;

        /// <summary>
        /// Writes every stored column of the record's row; true when a row changed.
        /// </summary>
        Task<bool> UpdateAsync<T>(T registro) where T : class;
    }
}
