using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Runs a database action on a clone of the caller's context, disposed when the action ends.
    /// </summary>
    internal static class DbRepository
    {
        public static async Task RunDbActionAsync(DapperContext context, Func<DapperContext, Task> action)
        {
            using (var dpCx = Cx.Clone(context))
                await action(dpCx);
        }
    }

    public static partial class EngineFuncs
    {
        /// <summary>
        /// Numbers the imported rows in sheet order (Sec 1, 2, 3 ...).
        /// </summary>
        internal static void WithIndex(this IEnumerable<ImportComprasExcelDetail> detail)
        {
            int sec = 0;
            foreach (var det in detail)
                det.Sec = ++sec;
        }
    }
}
