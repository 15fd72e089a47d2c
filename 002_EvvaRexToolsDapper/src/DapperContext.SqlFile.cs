using Dapper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace EvvaRex.Tools.Dapper
{
    public partial class DapperContext
    {
        /// <summary>
        /// Runs the query kept in a .sql file shipped beside the program (a path relative to the
        /// program's folder, such as "ABH\GetUbicacionPersonalConsumo.sql") with the given named
        /// parameters; each row comes back with its columns as members.
        /// </summary>
        public async Task<IEnumerable<dynamic>> QueryUsingSqlFileAsync(string sqlFile, object param = null)
        {
            var path = Path.Combine(AppContext.BaseDirectory, sqlFile.Replace('\\', Path.DirectorySeparatorChar));
            var cmd = File.ReadAllText(path);
            return await Cx.QueryAsync(cmd, param, Transaction);
        }
    }
}
