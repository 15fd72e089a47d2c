using EvvaRex.BussinessObjects.Printing;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Tools.Dapper;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.ABH
{
    /// <summary>
    /// Kitchen tickets of the local host: prints a table's order to the network printer of each
    /// station and keeps the stations that failed on the order's table link
    /// (Merlin_BR_Documentos_Mesa.StrComandaPrintEstado, a ComandaPrintEstado as JSON) until a
    /// reprint of them succeeds.
    /// </summary>
    public static class ComandaPrintFuncs
    {
        const string SelectLinks = @"select d.IntIdMesa, d.StrIdDocumento, d.StrComandaPrintEstado, m.StrNombreMesa
            from Merlin_BR_Documentos_Mesa d with(nolock) left join Merlin_BR_Mesas m with(nolock) on m.IntIdMesa = d.IntIdMesa ";

        /// <summary>The table (location) the document is opened on, or null when it is on none.</summary>
        public static async Task<int?> GetUbicacionIdForDocumentAsync(string idDocumento, DapperContext context)
        {
            if (string.IsNullOrWhiteSpace(idDocumento)) return null;
            using (var dpCx = Cx.Clone(context))
                return await dpCx.ExecuteScalarAsync<int?>(
                    "select top 1 IntIdMesa from Merlin_BR_Documentos_Mesa with(nolock) where StrIdDocumento = @idDocumento",
                    new { idDocumento = idDocumento.Trim() });
        }

        /// <summary>
        /// Prints the document's tickets (only the stations in onlyCenIds when given) and stores
        /// what is still failing: the stations printed now leave the earlier failures, those that
        /// failed now join them. Answers the table's alert (with no failed stations once all are
        /// printed, so clients drop it), or null when nothing failed before or now.
        /// </summary>
        public static async Task<ComandaPrintAlert> ExecuteComandaPrintAsync(int idUbicacion, string idDocumento, PrintVersionOptions printVersion, DapperContext context, IReadOnlyList<int> onlyCenIds = null)
        {
            using (var dpCx = Cx.Clone(context))
            {
                ComandaNetworkPrintResult result = await PrintOrchestrator.ImprimirComandaNetworkAsync(idDocumento, printVersion, dpCx, onlyCenIds);

                idDocumento = idDocumento.Trim();
                var link = (await dpCx.QueryAsync<ComandaPrintLink>(SelectLinks + "where d.IntIdMesa = @idUbicacion and d.StrIdDocumento = @idDocumento",
                    new { idUbicacion, idDocumento })).FirstOrDefault();
                var previous = Read(link?.StrComandaPrintEstado);

                var failed = (previous?.FailedCens ?? new List<ComandaCenPrintFailure>())
                    .Where(f => !result.Outcomes.Any(o => o.IntIdCEN == f.IntIdCEN)).ToList();
                failed.AddRange(result.Outcomes.Where(o => !o.Success)
                    .Select(o => new ComandaCenPrintFailure { IntIdCEN = o.IntIdCEN, StrNombreCEN = o.StrNombreCEN, Message = o.Message }));
                if (previous == null && failed.Count == 0) return null;

                var estado = new ComandaPrintEstado
                {
                    IntIdMesa = idUbicacion,
                    StrIdDocumento = idDocumento,
                    PrintVersion = printVersion,
                    FailedCens = failed,
                    LastAttemptUtc = DateTime.UtcNow
                };
                await dpCx.ExecuteAsync("update Merlin_BR_Documentos_Mesa set StrComandaPrintEstado = @estado where IntIdMesa = @idUbicacion and StrIdDocumento = @idDocumento",
                    new { estado = failed.Count == 0 ? null : JsonConvert.SerializeObject(estado), idUbicacion, idDocumento });
                return ToAlert(estado, link?.StrNombreMesa);
            }
        }

        /// <summary>The alerts of every open order with stations still failing, for clients that connect late.</summary>
        public static async Task<List<ComandaPrintAlert>> GetPendingPrintAlertsAsync(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var links = await dpCx.QueryAsync<ComandaPrintLink>(SelectLinks + "where d.StrComandaPrintEstado is not null");
                return links.Select(l => (estado: Read(l.StrComandaPrintEstado), l.StrNombreMesa))
                    .Where(x => x.estado?.FailedCens?.Count > 0)
                    .Select(x => ToAlert(x.estado, x.StrNombreMesa)).ToList();
            }
        }

        static ComandaPrintEstado Read(string json)
            => string.IsNullOrWhiteSpace(json) ? null : JsonConvert.DeserializeObject<ComandaPrintEstado>(json);

        static ComandaPrintAlert ToAlert(ComandaPrintEstado estado, string nombreMesa) => new ComandaPrintAlert
        {
            IntIdMesa = estado.IntIdMesa,
            StrIdDocumento = estado.StrIdDocumento,
            StrNombreMesa = nombreMesa?.Trim() ?? string.Empty,
            PrintVersion = estado.PrintVersion,
            FailedCens = estado.FailedCens ?? new List<ComandaCenPrintFailure>(),
            LastAttemptUtc = estado.LastAttemptUtc
        };

        /// <summary>A row of SelectLinks.</summary>
        class ComandaPrintLink
        {
            public int IntIdMesa { get; set; }
            public string StrIdDocumento { get; set; }
            public string StrComandaPrintEstado { get; set; }
            public string StrNombreMesa { get; set; }
        }
    }
}
