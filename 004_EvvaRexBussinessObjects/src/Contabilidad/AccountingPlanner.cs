/*
 * Hands rule planning for a snapshot and an optional comprobante id straight to
 * AccountingRulesEngine.PlanAsync and returns its result.
 */
using EvvaRex.Tools.Dapper;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Contabilidad
{
    internal static class AccountingPlanner
    {
        public static async Task<AccountingRulesPlanResult> PlanAsync(AccountingSnapshot snapshot, int? comprobanteId, DapperContext context, System.Threading.CancellationToken ct)
        {
            return await AccountingRulesEngine.PlanAsync(snapshot, comprobanteId, context, ct);
        }
    }
}
