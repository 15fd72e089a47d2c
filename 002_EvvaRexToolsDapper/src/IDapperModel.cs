/*
 * Exposes a mapped entity's primary-key and column property lists.
 */
using System.Collections.Generic;

namespace EvvaRex.Tools.Dapper
{
    public interface IDapperModel
    {
        List<DapperEntityProperty> PrimaryKeys { get; }
        List<DapperEntityProperty> Columns { get; }
    }
}
