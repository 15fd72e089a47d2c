/*
 * Runs ContabFuncs.AccountDocumentPreviewAsync for many document ids at once and gathers the
 * results into one list. A semaphore caps how many calls run at the same time.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Contabilidad
{
    public static class AccountingParallelPreview
    {
        public static async Task<List<AccountingResult>> AccountDocumentsPreviewAsync(IEnumerable<string> documentIds, DapperContext context, int degreeOfParallelism = 4, CancellationToken ct = default(CancellationToken))
        {
            // Null, blank and repeated ids are removed first, so each document is previewed once.
            // If no ids remain, an empty list comes back.
            var ids = (documentIds ?? System.Array.Empty<string>()).Where(x => !string.IsNullOrWhiteSpace(x)).Distinct().ToList();
            var results = new List<AccountingResult>();
            if (ids.Count == 0) return results;

            // A degreeOfParallelism of zero or less is raised to 1.
            var gate = new SemaphoreSlim(System.Math.Max(1, degreeOfParallelism));

            try
            {
                var tasks = ids.Select(async id =>
                {
                    await gate.WaitAsync(ct);
                    try { return await ContabFuncs.AccountDocumentPreviewAsync(id, context, ct); }
                    finally { gate.Release(); }
                }).ToList();

                // Results follow the order of the filtered ids. If any call fails or is cancelled,
                // the exception rises from here and none of the results are returned.
                var done = await Task.WhenAll(tasks);
                results.AddRange(done);
            }
            finally
            {
                gate.Dispose();
            }

            return results;
        }
    }
}
