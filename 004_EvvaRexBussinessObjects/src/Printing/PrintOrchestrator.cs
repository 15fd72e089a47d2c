/*
 * Sends a document's comanda tickets to network printers, one per CEN, and records a success or
 * failure outcome for each CEN. ImprimirComandaNetworkAsync loads the comanda entries and the
 * company print info on a cloned connection, then awaits PrintComandaCenAsync for each entry in
 * turn. An entry is skipped when onlyCenIds excludes it, when ShouldPrintCen rejects it, or when
 * its printer string does not parse. Problems are gathered in result.Estado and in the outcomes,
 * and AddOutcome keeps at most one outcome per CEN id, the latest one winning.
 */
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.POS;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Pos;
using EvvaRex.Pos.Print;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Printing
{
    public static class PrintOrchestrator
    {
        /// <summary>
        /// A null or empty onlyCenIds means every CEN is considered.
        /// </summary>
        public static async Task<ComandaNetworkPrintResult> ImprimirComandaNetworkAsync(
            string idDocumento,
            PrintVersionOptions printVersion,
            DapperContext context,
            IReadOnlyList<int> onlyCenIds = null)
        {
            var result = new ComandaNetworkPrintResult
            {
                Estado = new EstadoProceso(idDocumento)
            };
            using (var dpCx = Cx.Clone(context))
            {
                List<ComandaPrintInfo> comandas = await EngineFuncs.GetInfoImpresionComandaAsync(idDocumento, printVersion, dpCx);
                // With no comanda entries, the result carries an empty state and no outcomes.
                if (comandas == null || comandas.Count == 0) return result;

                InfoEmpresa infoEmpresa = await PosFuncs.GetPosPrintingInfoAsync(0, dpCx);
                // If company info cannot be loaded, nothing prints, and every CEN that would have
                // been considered gets a failure outcome with the same message.
                if (infoEmpresa == null)
                {
                    var message = "No se pudo cargar la información de empresa para impresión.";
                    result.Estado.AddInconsistencia("Imprimiendo", message);
                    AddGlobalFailure(result, comandas, onlyCenIds, message);
                    return result;
                }
                infoEmpresa.UpdateLogoBytes();

                foreach (ComandaPrintInfo item in comandas)
                {
                    await PrintComandaCenAsync(item, infoEmpresa, result, onlyCenIds);
                }
            }
            return result;
        }

        private static async Task PrintComandaCenAsync(
            ComandaPrintInfo item,
            InfoEmpresa infoEmpresa,
            ComandaNetworkPrintResult result,
            IReadOnlyList<int> onlyCenIds)
        {
            // Filters run in this order: a missing CEN, then the onlyCenIds filter, then the
            // printing flags and rows.
            if (item == null || item.Cen == null) return;
            int cenId = item.Cen.IntIdCEN;
            if (onlyCenIds != null && onlyCenIds.Count > 0 && !onlyCenIds.Contains(cenId)) return;
            if (!ShouldPrintCen(item)) return;

            string cenLabel = FormatCenLabel(item.Cen);
            string cenNombre = item.Cen.StrNombreCEN != null ? item.Cen.StrNombreCEN.Trim() : string.Empty;

            PrinterEndpoint endpoint;
            // A printer string that does not parse returns without an inconsistency or outcome, so
            // that CEN is simply absent from Outcomes.
            if (!PrinterEndpointParser.TryParse(item.Cen.StrImpresoraCEN, out endpoint)) return;
            if (endpoint.Transport != PrintTransportKind.NetworkRaw)
            {
                result.Estado.AddInconsistencia(cenLabel, "Solo se admite impresión de red (NetworkRaw) en esta fase.");
                AddOutcome(result, cenId, cenNombre, false, "Solo se admite impresión de red (NetworkRaw) en esta fase.");
                return;
            }

            // Builds LAN printer settings from the parsed endpoint, with the cash drawer left
            // closed and a single copy.
            var outPosPrintingInfo = EscPos.Copies(
                EscPos.DontOpenDrawer(
                    EscPos.NewLanPrinter(endpoint.IPv4, endpoint.Port, false, true, endpoint.OposPrintLegacyImages)), 1);
            outPosPrintingInfo.OposPrinter.DontPrintLogo = endpoint.DontPrintLogo;

            await EscPos.PrintDocument(outPosPrintingInfo, item.Rows, infoEmpresa);
            // This CEN's validation messages are merged into the overall state, and on failure the
            // outcome's message is that state's text.
            result.Estado.JoinSimple(outPosPrintingInfo.EstadoValidar);
            if (outPosPrintingInfo.EstadoValidar.TieneInconsistencias)
            {
                string m = outPosPrintingInfo.EstadoValidar.ToString();
                AddOutcome(result, cenId, cenNombre, false, m);
            }
            else
            {
                AddOutcome(result, cenId, cenNombre, true, string.Empty);
            }
        }

        /// <summary>
        /// Applies the same null, ShouldPrintCen and onlyCenIds filters as PrintComandaCenAsync but
        /// does not parse printer strings. It can therefore report CENs that would otherwise have
        /// been skipped for an unparsable printer.
        /// </summary>
        private static void AddGlobalFailure(
            ComandaNetworkPrintResult result,
            List<ComandaPrintInfo> comandas,
            IReadOnlyList<int> onlyCenIds,
            string message)
        {
            foreach (ComandaPrintInfo item in comandas)
            {
                if (item == null || item.Cen == null) continue;
                if (!ShouldPrintCen(item)) continue;
                int cenId = item.Cen.IntIdCEN;
                if (onlyCenIds != null && onlyCenIds.Count > 0 && !onlyCenIds.Contains(cenId)) continue;
                string cenNombre = item.Cen.StrNombreCEN != null ? item.Cen.StrNombreCEN.Trim() : string.Empty;
                AddOutcome(result, cenId, cenNombre, false, message);
            }
        }

        /// <summary>
        /// Removing before adding keeps one outcome per CEN; when two entries share a CEN id, the
        /// later entry's result is kept.
        /// </summary>
        private static void AddOutcome(ComandaNetworkPrintResult result, int cenId, string cenName, bool success, string message)
        {
            result.Outcomes.RemoveAll(x => x.IntIdCEN == cenId);
            result.Outcomes.Add(new ComandaCenPrintOutcome
            {
                IntIdCEN = cenId,
                StrNombreCEN = cenName,
                Success = success,
                Message = message
            });
        }

        /// <summary>
        /// Printing requires both printer flags on the CEN and at least one row to print.
        /// </summary>
        private static bool ShouldPrintCen(ComandaPrintInfo item)
        {
            if (item == null || item.Cen == null) return false;
            return item.Cen.BitUseImpresora
                && item.Cen.BitUsarImpresoraPos
                && item.Rows != null
                && item.Rows.Count > 0;
        }

        /// <summary>
        /// For code " K1 " and name "Bar" this returns "Imprimir en Comanda K1 (Bar)". A blank code
        /// falls back to the numeric id, and a blank name drops the parenthesised part.
        /// </summary>
        private static string FormatCenLabel(Merlin_BR_CEN cen)
        {
            if (cen == null) return "Imprimir en Comanda";
            string codigo = cen.StrCodigoCEN.IsNullOrEmptyOrWhiteSpace() ? cen.IntIdCEN.ToString() : cen.StrCodigoCEN.Trim();
            string nombre = cen.StrNombreCEN.IsNullOrEmptyOrWhiteSpace() ? string.Empty : " (" + cen.StrNombreCEN.Trim() + ")";
            return "Imprimir en Comanda " + codigo + nombre;
        }
    }
}
