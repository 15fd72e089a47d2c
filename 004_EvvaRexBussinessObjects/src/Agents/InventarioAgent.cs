/*
 * Assigns the last cost to pending document items through AdminFuncs. It can limit each run to a
 * configured number of distinct documents. Any exception is swallowed.
 */
namespace EvvaRex.BussinessObjects.Agents
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Tools.Dapper;
    using Admin;
    using CacheInfo;
    using Notifications;
    using Modelos.Shared.Admin;
    using System.Threading.Tasks;

    public class InventarioAgent : BaseAgent
    {
        public InventarioAgent() : base()
        {
            DiagnoseTasks = new List<Func<Task>>
            {
                DiagnoseDocumentosSinCostoAsignado,
            };
            RepairTasks = new List<Func<Task>>
            {
            };
        }

        async Task DiagnoseDocumentosSinCostoAsignado()
        {
            try
            {
                using (var dpCx = Cx.Clone((DapperContext)Context))
                {
                    await AgentNotification.SavechangesAddingLineToDescription("Obtener ultimo costo");
                    // Por performance, la idea es actualizar costos de a lotes, por eso se configura.
                    // Si no se configura, intentará traerlo todo.
                    int tamLote = await Cache.GetParmAsync<int>("Agente_Inv_TamLoteActualizarUltimoCosto", dpCx);
                    var items = await AdminFuncs.GetItemsPorActualizarUltimoCostoAsync(dpCx);
                    // With a lot size of 3 and items from documents A, A, B, C and D, docs becomes
                    // A, B and C, the first three distinct ids in item order. The next statement
                    // keeps every item of those documents. A lot size of 0 or less skips the
                    // filter and returns all items.
                    var docs = tamLote > 0 ?
                        items.Select(s => s.StrIdDocumento)
                            .Distinct()
                            .Take(tamLote).ToList() : new List<string>();
                    var itemsPorActualizarUltimoCostos = tamLote > 0 ?
                        items.Where(x => docs.Contains(x.StrIdDocumento)).ToList()
                        : items;

                    await AdminFuncs.AsignarUltimoCostoVentasAsync(itemsPorActualizarUltimoCostos, (DapperContext)Context);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
