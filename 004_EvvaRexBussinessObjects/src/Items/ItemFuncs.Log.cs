using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        /// <summary>
        /// Writes the task done on a pending price change to the users' activity log: who, where,
        /// the item and the change (Log_DetalleOperacionPendiente). Like the other activity logs, a
        /// failed insert is swallowed so logging never stops the task.
        /// </summary>
        public static async Task LogTransaccion(this Merlin_ConceptosFacturacion_Costos costo, DapperContext context, string tarea)
        {
            using (var dpCx = Cx.Clone(context))
            {
                try
                {
                    await dpCx.InsertAsync(new EvvaRex_Log_Actividades
                    {
                        Task = tarea,
                        Date = DateTime.Now,
                        UserName = dpCx.UserName,
                        Machine = dpCx.MachineName,
                        Reference = costo.NumIdConcepto.ToString(),
                        Detail = costo.Log_DetalleOperacionPendiente()
                    });
                }
                catch (Exception) { }
            }
        }
    }
}
