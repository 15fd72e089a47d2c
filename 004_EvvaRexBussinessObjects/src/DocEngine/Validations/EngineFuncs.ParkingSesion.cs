/*
 * Finds, opens and closes parking sessions by running Dapper queries and partial updates against
 * the order and parking-extension tables. Open sessions can be looked up by session document id,
 * by plate or by scanned ticket, and each hit is enriched for checkout; ResolverSesionAbiertaAsync
 * tries those lookups in a fixed order. Closing a session writes the exit dates first, then the
 * order's flow state, then clears the extension's open flag. Other helpers set pending-invoice
 * flags on a charge result, check whether two documents are linked, and read the tariff price
 * using a fallback price list.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Parking;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Errors = EvvaRex.Modelos.Shared.Base.Errors;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        public static partial class Parking
        {
            /// <summary>
            /// Runs three separate updates in a fixed order: exit dates, then the order's
            /// IdFlujoDetalle, then the extension's BitSesionAbierta. Each update writes only the
            /// named members, so other columns loaded into these objects are not written back.
            /// </summary>
            private static async Task CerrarSesionParqueaderoAsync(
                ParkingOpenSessionInfo session,
                DateTime salida,
                DapperContext dpCx)
            {
                await CerrarFechasPedidoAsync(session.Pedido, salida, dpCx);

                // Entry stamps 20, which is also the @Ocupado value HasOpenSessionForPlateAsync
                // filters on, so after this change that query no longer matches the order.
                session.Pedido.IdFlujoDetalle = 21;
                await dpCx.UpdateAsync(session.Pedido, session.Pedido.GetMemberNames(g => g.IdFlujoDetalle));

                // Both plate helpers filter on BitSesionAbierta = 1, so clearing the flag removes
                // the row from their results.
                session.Extension.BitSesionAbierta = false;
                await dpCx.UpdateAsync(session.Extension, session.Extension.GetMemberNames(g => g.BitSesionAbierta));
            }

            /// <summary>
            /// Public entry point: it always enriches for checkout and passes no exit date.
            /// </summary>
            public static Task<ParkingOpenSessionInfo> GetOpenPedidoByScannedTicketAsync(
                string scannedValue,
                DapperContext context,
                ParkingPosCourtesyPreviewInput posCourtesyPreview = null)
            {
                return ResolveOpenPedidoByScannedTicketInternalAsync(scannedValue, context, posCourtesyPreview, enrichForCheckout: true);
            }

            private static Task<ParkingOpenSessionInfo> ResolveOpenPedidoByScannedTicketInternalAsync(
                string scannedValue,
                DapperContext context,
                ParkingPosCourtesyPreviewInput posCourtesyPreview,
                bool enrichForCheckout,
                DateTime? fechaSalida = null)
            {
                // A blank scan returns a finished null task without building SQL. The query lives
                // in a separate async method, so this guard runs synchronously.
                if (scannedValue.IsNullOrEmptyOrWhiteSpace())
                    return Task.FromResult<ParkingOpenSessionInfo>(null);

                return ResolveOpenPedidoByScannedTicketCoreAsync(scannedValue, context, posCourtesyPreview, enrichForCheckout, fechaSalida);
            }

            private static async Task<ParkingOpenSessionInfo> ResolveOpenPedidoByScannedTicketCoreAsync(
                string scannedValue,
                DapperContext context,
                ParkingPosCourtesyPreviewInput posCourtesyPreview,
                bool enrichForCheckout,
                DateTime? fechaSalida)
            {
                // Adds a join on the parking extension to the shared POS preview SQL. The trimmed
                // scan is matched against the session id, the vehicle document id or the device
                // response id, so any of the three printed values finds the session.
                var sql = (ParqueaderoFacturaCtePosJoinHelper.BuildPosPreviewOpenPedidoSql() + $@"
JOIN EvvaRex_Parqueadero_Pedido pp ON pp.StrIdDocumento = row.StrIdDocumento
WHERE pp.StrIdDocumento = @ScannedValue
   OR pp.StrIdDocumentoVehiculo = @ScannedValue
   OR pp.StrIdDocumentoRespuestaEquipo = @ScannedValue");

                // If several rows match, only the first returned row is used.
                var row = (await context.QueryAsync<InvoicePosOpenPedidoRow>(sql,
                    new { ScannedValue = scannedValue.Trim() },
                    commandType: System.Data.CommandType.Text)).FirstOrDefault();

                // No match returns null and skips enrichment.
                if (row == null) return null;

                return await EnrichOpenSessionPreviewAsync(row, context, posCourtesyPreview, enrichForCheckout, fechaSalida);
            }

            /// <summary>
            /// Tries the lookups in priority order: session document id, then normalized plate,
            /// then scanned ticket. Each later lookup runs only when the earlier ones returned null
            /// and its own input is non-blank. Example: with a blank id, a plate of " abc123 " is
            /// searched as "ABC123"; if that misses, the scan is tried. If every lookup misses,
            /// HandleError records PARQUEADERO_PedidoAbiertoNoEncontrado and null is still
            /// returned, so callers must check the validatable as well as the result.
            /// </summary>
            private static async Task<ParkingOpenSessionInfo> ResolverSesionAbiertaAsync(
                ParkingValidateExitParms parms,
                IValidable validatable,
                DapperContext dpCx,
                DateTime fechaSalida)
            {
                ParkingOpenSessionInfo session = null;

                if (!parms.StrIdDocumento.IsNullOrEmptyOrWhiteSpace())
                {
                    session = await GetOpenSessionInternalAsync(
                        parms.StrIdDocumento.Trim(), null, dpCx, null, enrichForCheckout: true, fechaSalida: fechaSalida);
                }

                if (session == null && !parms.StrPlaca.IsNullOrEmptyOrWhiteSpace())
                {
                    session = await GetOpenSessionInternalAsync(
                        null, NormalizarPlaca(parms.StrPlaca), dpCx, null, enrichForCheckout: true, fechaSalida: fechaSalida);
                }

                if (session == null && !parms.StrIdDocumentoEscaneado.IsNullOrEmptyOrWhiteSpace())
                {
                    session = await ResolveOpenPedidoByScannedTicketInternalAsync(
                        parms.StrIdDocumentoEscaneado.Trim(), dpCx, null, enrichForCheckout: true, fechaSalida: fechaSalida);
                }

                validatable.HandleError(session == null, Errors.PARQUEADERO_PedidoAbiertoNoEncontrado);
                return session;
            }

            /// <summary>
            /// Builds the auxiliary header first, because the stamps below write into
            /// doc.HeaderAuxPedidos. A single NowOnServerAsync read makes all five dates identical.
            /// Flow 20 is what the open-plate query expects.
            /// </summary>
            private static async Task AplicarEncabezadoEntradaAsync(EngineDocument doc, DapperContext dpCx)
            {
                await EncabezadoAuxiliarPedido(doc);

                var now = await SrvFuncs.NowOnServerAsync(dpCx);

                doc.HeaderAuxPedidos.DatFechaPedido = now;
                doc.HeaderAuxPedidos.DatFechaEntrega = now;
                doc.HeaderAuxPedidos.DatFechaInicioEvento = now;
                doc.HeaderAuxPedidos.DatFehaRecogida = now;
                doc.HeaderAuxPedidos.DatFechaFinEvento = now;
                doc.HeaderAuxPedidos.IdFlujoDetalle = 20;
            }

            /// <summary>
            /// Sets only the two end-of-stay dates and leaves the start dates from entry untouched.
            /// </summary>
            private static async Task CerrarFechasPedidoAsync(
                Merlin_MovimientoDocumentos_Pedidos_Enc pedido,
                DateTime salida,
                DapperContext dpCx)
            {
                pedido.DatFehaRecogida = salida;
                pedido.DatFechaFinEvento = salida;
                await dpCx.UpdateAsync(pedido, pedido.GetMemberNames(g => new { g.DatFehaRecogida, g.DatFechaFinEvento }));
            }

            /// <summary>
            /// A null charge is ignored. Otherwise the three flags are always reset, so stale
            /// values never survive. With entry grace, all three stay false. If a POS parking
            /// invoice exists with a date and positive exit grace, the expired flag copies
            /// RequiereSuplemento; inside the grace window only BitGraciaSalidaSinFactura is set,
            /// and outside it the pending flag copies RequiereSuplemento. Without such an invoice,
            /// the pending flag is set only when MontoCargo is above 0: 5000 sets it, 0 leaves
            /// everything false.
            /// </summary>
            private static async Task AplicarEstadoFacturaPendienteAsync(
                string strIdDocumentoSesion,
                ParkingCargoResult cargo,
                DapperContext dpCx,
                DateTime? fechaSalida = null)
            {
                if (cargo == null) return;

                cargo.BitGraciaExpiradaDespuesFacturaPos = false;
                cargo.BitGraciaSalidaSinFactura = false;
                cargo.BitCargoPendienteSinFactura = false;

                if (cargo.BitGraciaEntradaSinFactura)
                    return;

                // A supplied exit time takes priority, so the check is evaluated at the caller's
                // instant. Server time is read only when none is given.
                var salida = fechaSalida ?? await SrvFuncs.NowOnServerAsync(dpCx);
                var posPago = await ResolverEstadoPagoPosAsync(strIdDocumentoSesion, salida, dpCx);

                if (posPago.TieneFacturaParqueadero && posPago.FechaFacturaPos.HasValue && posPago.MinutosGraciaSalida > 0)
                {
                    cargo.BitGraciaExpiradaDespuesFacturaPos = posPago.RequiereSuplemento;

                    if (posPago.DentroGraciaSalida)
                    {
                        cargo.BitGraciaSalidaSinFactura = true;
                        return;
                    }

                    cargo.BitCargoPendienteSinFactura = posPago.RequiereSuplemento;
                    return;
                }

                if (cargo.MontoCargo <= 0)
                    return;

                cargo.BitCargoPendienteSinFactura = true;
            }

            /// <summary>
            /// Runs three case-insensitive checks, cheapest first: equal ids, then documents the
            /// session references, then documents referencing the scanned one. The database is
            /// queried only when the earlier check fails.
            /// </summary>
            private static async Task<bool> DocumentoVinculadoASesionAsync(
                string strIdDocumentoSesion,
                string strIdDocumentoEscaneado,
                DapperContext dpCx)
            {
                if (string.Equals(strIdDocumentoSesion, strIdDocumentoEscaneado, StringComparison.OrdinalIgnoreCase))
                    return true;

                var refs = await GetDocReferenciadosAsync(strIdDocumentoSesion, dpCx);

                if (refs.Any(x => string.Equals(x.DocumentoReferenciado, strIdDocumentoEscaneado, StringComparison.OrdinalIgnoreCase)))
                    return true;

                var incoming = await GetDocsQueReferencianAsync(strIdDocumentoEscaneado, dpCx);

                return incoming.Any(x => string.Equals(x.DocumentoQueReferencia, strIdDocumentoSesion, StringComparison.OrdinalIgnoreCase));
            }

            /// <summary>
            /// Returns 0 when the concept parameter or the price list is not positive, or when no
            /// current price exists, so callers get 0 instead of an error.
            /// </summary>
            private static async Task<decimal> ObtenerValorPeriodoTarifaAsync(DapperContext dpCx)
            {
                var idConcepto = await Cache.GetParmAsync<int>("ParqueaderoIntIdConceptoServicio", dpCx);
                if (idConcepto <= 0) return 0;

                var idLista = await ResolverIntIdListaPreciosTarifaAsync(dpCx);
                if (idLista <= 0) return 0;

                var precio = await ItemFuncs.GetPrecioActualItemPorLista(idConcepto, idLista, dpCx);
                return precio?.NumValorFacturacion ?? 0;
            }

            /// <summary>
            /// The tariff-specific list is read with noFallBack: true, and only a positive value is
            /// used. Otherwise the general prorating list parameter is returned unchecked; a result
            /// of 0 or less is treated as missing by ObtenerValorPeriodoTarifaAsync.
            /// </summary>
            private static async Task<int> ResolverIntIdListaPreciosTarifaAsync(DapperContext dpCx)
            {
                var intIdLista = await Cache.GetParmAsync<int>(
                    ParqueaderoFacturacionConstants.PARM_INT_ID_LISTA_PRECIOS_TARIFA,
                    dpCx,
                    noFallBack: true);

                if (intIdLista > 0)
                {
                    return intIdLista;
                }

                return await Cache.GetParmAsync<int>(ParqueaderoProrroteoConstants.PARM_INT_ID_LISTA_PRECIOS, dpCx);
            }

            #region Private Helpers


            /// <summary>
            /// Matches the UPPER(LTRIM(RTRIM(...))) applied to the column in the plate queries.
            /// Those helpers do not normalize their own argument, so callers pass the plate through
            /// here first.
            /// </summary>
            private static string NormalizarPlaca(string placa) =>
                placa.IsNullOrEmptyOrWhiteSpace() ? null : placa.Trim().ToUpperInvariant();

            /// <summary>
            /// True only when a row has the open flag set, flow 20 and a non-voided billing header.
            /// A blank plate returns false without querying.
            /// </summary>
            private static async Task<bool> HasOpenSessionForPlateAsync(string placa, DapperContext dpCx)
            {
                if (placa.IsNullOrEmptyOrWhiteSpace()) return false;

                var found = (await dpCx.QueryAsync<int>(
                    @"
SELECT TOP 1 1
FROM EvvaRex_Parqueadero_Pedido pp
INNER JOIN Merlin_MovimientoDocumentos_Pedidos_Enc pe ON pe.StrIdDocumento = pp.StrIdDocumento
INNER JOIN Merlin_MovimientoDocumentosFacturacion_Enc enc ON enc.StrIdDocumento = pp.StrIdDocumento
WHERE pp.BitSesionAbierta = 1
  AND pe.IdFlujoDetalle = @Ocupado
  AND enc.BitEstadoAnulado = 0
  AND UPPER(LTRIM(RTRIM(pp.StrPlaca))) = @Placa",
                    new { Ocupado = 20, Placa = placa })).FirstOrDefault();

                return found == 1;
            }

            /// <summary>
            /// Checks only the open flag, without the flow and void conditions used by
            /// HasOpenSessionForPlateAsync, so the two helpers can disagree for the same plate.
            /// </summary>
            private static async Task<EvvaRex_Parqueadero_Pedido> FindOpenExtensionByPlateAsync(
                string placa,
                DapperContext dpCx)
            {
                if (placa.IsNullOrEmptyOrWhiteSpace()) return null;

                return (await dpCx.QueryAsync<EvvaRex_Parqueadero_Pedido>(
                    @"
SELECT TOP 1 pp.*
FROM EvvaRex_Parqueadero_Pedido pp
WHERE pp.BitSesionAbierta = 1
  AND UPPER(LTRIM(RTRIM(pp.StrPlaca))) = @Placa",
                    new { Placa = placa })).FirstOrDefault();
            }

            #endregion
        }
    }
}
