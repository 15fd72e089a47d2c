using EvvaRex.Tools.Dapper;
using System;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        /// <summary>
        /// Runs the writes of an item (GuardarConceptoAsync: prices, tags, taxes, costs) on a
        /// context cloned from the caller's, disposed when they end.
        /// </summary>
        static async Task MultiTasks(Func<DapperContext, Task> tareas, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
                await tareas(dpCx);
        }
    }
}
