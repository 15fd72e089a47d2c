/*
 * Resolves an open parking session from a scanned value, and holds small lookups and data holders
 * shared by the rest of the partial class. The scan is tried in order as an exact document id, as
 * a ticket number mapped to a document id, and as a numeric document number. Each path ends in
 * GetOpenSessionInternalAsync, passing along the same courtesy preview, checkout flag and exit
 * time. Every helper works on its own clone of the DapperContext, which is disposed when the
 * method ends. Other helpers resolve the POS price list and an order's contract.
 */
using AutoMapper;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Parking;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        public static partial class Parking
        {
            /// <summary>
            /// Resuelve la sesión abierta de parqueadero a partir de un valor escaneado:
            /// id documento, número de ticket resuelto a id documento o número de documento.
            /// </summary>
            private static async Task<ParkingOpenSessionInfo> GetOpenSessionByResolvedScanAsync(
                string scannedValue,
                DapperContext context,
                ParkingPosCourtesyPreviewInput posCourtesyPreview,
                bool enrichForCheckout,
                DateTime? fechaSalida)
            {
                // Local owned copy so the caller's DapperContext is never modified.
                using var ownedCtx = Cx.Clone(context);
                // Trimming lets scanner whitespace still match exactly; a null scannedValue throws
                // here before any lookup.
                var scan = scannedValue.Trim();

                // 1) strIdDocumento exacto.
                var found = await GetOpenSessionInternalAsync(scan, null, ownedCtx, posCourtesyPreview, enrichForCheckout, fechaSalida);
                // The first interpretation that yields a session wins, so later readings of the
                // same scan are never tried.
                if (found != null) return found;

                // 2) Número de ticket resuelto a strIdDocumento según el contexto de documento de parqueadero.
                var ctx = await GetParkingDocumentIdContextAsync(ownedCtx);
                // Ticket resolution depends on the parking document context; if it fails, or the
                // resolved id has no open session, control falls through to the numeric attempt.
                if (ParkingTicketNumber.TryResolveStrIdDocumentoFromScan(ctx, scan, out var resolvedId))
                {
                    found = await GetOpenSessionInternalAsync(resolvedId, null, ownedCtx, posCourtesyPreview, enrichForCheckout, fechaSalida);
                    if (found != null) return found;
                }

                // 3) Número de documento decimal.
                if (ParkingTicketNumber.TryParseScanValue(scan, out var numero))
                {
                    // Once the scan parses as a number, this result is returned as is, including
                    // null, so the method ends here.
                    return await GetOpenSessionByNumDocumentonumeroAsync(numero, ownedCtx, posCourtesyPreview, enrichForCheckout, fechaSalida);
                }

                // Reached only when the scan matched no id, no resolvable ticket and no parsable
                // number.
                return null;
            }

            /// <summary>
            /// Busca el documento de parqueadero (módulo 60) no anulado con el número dado y resuelve su sesión abierta.
            /// </summary>
            private static async Task<ParkingOpenSessionInfo> GetOpenSessionByNumDocumentonumeroAsync(
                decimal numDocumentonumero,
                DapperContext context,
                ParkingPosCourtesyPreviewInput posCourtesyPreview,
                bool enrichForCheckout,
                DateTime? fechaSalida)
            {
                using var dpCx = Cx.Clone(context);

                // Module 60 parameters come from the cache; missing configuration or a
                // non-positive document type ends the lookup with null.
                var modulo = await Cache.GetAsync<Merlin_ParametrosEmpresa_x_Modulo>(60, dpCx);
                if (modulo == null || modulo.IntIdDocumento <= 0) return null;

                // Only non-voided headers of module 60 and the configured document type qualify;
                // if several share the number, the first returned is used.
                var docEnc = await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>()
                    .Where(x => x.IntIdModulo == 60 && x.IntIdDocumento == modulo.IntIdDocumento && x.NumDocumentonumero == numDocumentonumero && !x.BitEstadoAnulado)
                    .FirstOrDefaultAsync();
                if (docEnc == null || docEnc.StrIdDocumento.IsNullOrEmptyOrWhiteSpace()) return null;

                // The stored id is trimmed so padding in the column does not defeat the exact id
                // match.
                return await GetOpenSessionInternalAsync(docEnc.StrIdDocumento.Trim(), null, dpCx, posCourtesyPreview, enrichForCheckout, fechaSalida);
            }

            /// <summary>
            /// Lista de precios del contrato asociado al tercero POS de la estación actual; 0 si no hay.
            /// </summary>
            private static async Task<int> ResolvePosIntIdListaPreciosAsync(DapperContext dpCx)
            {
                // Without a machine name no station row can be looked up, so the price list is 0.
                if (string.IsNullOrWhiteSpace(dpCx.MachineName)) return 0;

                // Station configuration is ensured before the cached station row is read by
                // machine name.
                await Funcs.EnsureWorkStationConfigAsync(dpCx);
                var estacion = await Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(dpCx.MachineName, dpCx);
                var numIdTerceroPos = estacion?.NumIdTercero_POS;
                // A missing station, a null POS third party or a value of zero or less all give 0.
                if (!numIdTerceroPos.HasValue || numIdTerceroPos.Value <= 0) return 0;

                // The contract is matched by NumIdContrato against the station's POS third-party
                // value; a missing contract or a null price list gives 0.
                var contrato = await dpCx.Select<Merlin_Contratos>()
                    .Where(x => x.NumIdContrato == numIdTerceroPos.Value)
                    .FirstOrDefaultAsync();
                return contrato?.IntIdListaPrecios ?? 0;
            }

            /// <summary>
            /// Contrato del documento del pedido si existe; si no, el contrato por defecto.
            /// </summary>
            private static async Task<decimal> ResolveNumIdContratoPedidoAsync(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, DapperContext dpCx)
            {
                if (pedido != null && !pedido.StrIdDocumento.IsNullOrEmptyOrWhiteSpace())
                {
                    var docHeader = await GetDocHeaderByIdAsync(pedido.StrIdDocumento, dpCx);
                    // Only a header with a positive contract wins; otherwise control falls to the
                    // default.
                    if (docHeader != null && docHeader.NumIdContrato > 0) return docHeader.NumIdContrato;
                }

                // Reached for a null order, a blank document id, a missing header or a
                // non-positive contract.
                return await ResolveDefaultNumIdContratoAsync(dpCx, null);
            }

            /// <summary>
            /// Payment state at POS exit: parking invoice and supplement presence, whether exit is
            /// within grace, whether a supplement is required, the POS invoice date and the grace
            /// minutes.
            /// </summary>
            private struct ParkingPosPagoEstado
            {
                public bool TieneFacturaParqueadero;
                public bool TieneSuplemento;
                public bool DentroGraciaSalida;
                public bool RequiereSuplemento;
                public DateTime? FechaFacturaPos;
                public int MinutosGraciaSalida;
            }
        }

        /// <summary>
        /// Loaded data for an order ticket: operating version, order lines, deleted or modified
        /// lines and variable production components.
        /// </summary>
        private sealed class ComandaDatosCarga
        {
            public int VersionOperativa { get; set; }
            public List<Merlin_Movimientos_Pedidos> LineasPedido { get; set; }
            public List<Merlin_Movimientos_Pedidos_EliminadosModificados> LineasEliminadas { get; set; }
            public List<Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariablesComanda> ComponentesVariables { get; set; }
        }

        /// <summary>
        /// One inventory movement of a document: concept, quantity, direction as text and unit
        /// cost.
        /// </summary>
        private class MovimientoInvDocumento
        {
            public decimal NumIdConcepto { get; set; }
            public decimal NumCantidad { get; set; }
            public string StrSentido { get; set; }
            public decimal NumCostoUnitaro { get; set; }
        }
    }

    public static partial class EngineFuncs
    {
        public partial class InfoImpuesto
        {
            /// <summary>
            /// Tax type id and its description, added to the InfoImpuesto partial class.
            /// </summary>
            public int IntIdTipoImpuesto { get; set; }
            public string StrDescripcionTipoImpuesto { get; set; }
        }
    }
}
