/*
 * Runs the parking workflow over a cloned Dapper context. Check-in creates and confirms a parking
 * order document, then inserts an EvvaRex_Parqueadero_Pedido row with BitSesionAbierta set.
 * Lookups find open sessions by document id or plate, and a paged query lists open sessions joined
 * to order and billing headers. Sessions are closed either when their document is annulled or when
 * an exit is validated with no pending charge. A POS service line can be pointed at an open order
 * when its concept matches the configured parking service concept.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Parking;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Enums;
using Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        public static partial class Parking
        {
            const int DefaultParkingPaperWidthChars = 32;

            /// <summary>Registra entrada (documento 60 + auxiliar ocupación) y marca la placa como sesión abierta.</summary>
            public static async Task<ParkingCheckInResult> CheckInAsync(ParkingCheckInParms parms, DapperContext context)
            {
                // Errors are collected on result.EstadoValidar, and each stage returns early once
                // TieneInconsistencias is set.
                var result = new ParkingCheckInResult();
                using var dpCx = context.Clone();

                var placa = NormalizarPlaca(parms?.StrPlaca);
                result.StrPlaca = placa;
                result.HandleError(placa.IsNullOrEmptyOrWhiteSpace(), Errors.PARQUEADERO_PlacaRequerida);
                if (result.EstadoValidar.TieneInconsistencias) return result;

                // This first check rejects a plate that already has an open session before any
                // document is created.
                if (await HasOpenSessionForPlateAsync(placa, dpCx))
                {
                    result.HandleError(true, Errors.PARQUEADERO_PlacaConTicketAbierto);
                    return result;
                }

                var vendedorSesion = await TerceroFuncs.GetTerceroByLoginName(dpCx);
                var idVendedor = vendedorSesion?.NumIdContrato;
                // This error is not returned here. It accumulates with the contract check below,
                // so both problems can be reported together at the early return.
                result.HandleError(idVendedor == null || idVendedor <= 0, Errors.DOCUMENTO_RequiereVendedor);

                if (parms.NumIdContrato <= 0)
                    parms.NumIdContrato = await ResolveDefaultNumIdContratoAsync(dpCx, result);

                // The extra argument names the Flex parameter consulted for the default contract.
                // A zero after resolution means that parameter is missing or invalid.
                result.HandleError(parms.NumIdContrato <= 0, Errors.TERCERO_NoExiste, ["ParqueaderoNumIdContratoDefault (Flex)"]);
                if (result.EstadoValidar.TieneInconsistencias) return result;

                var docDef = EngineFuncs.GetDocDefinitionParkingPedido();
                // The resolved contract must be placed on the definition's config before
                // CreateDocument, which builds the document from that config.
                docDef.Config.IdTercero = parms.NumIdContrato;

                var doc = await EngineFuncs.CreateDocument(docDef.Config, dpCx, idTerceroVendedor: idVendedor);

                // Problems can sit on the document or on its header, so both states are merged
                // into the result.
                result.EstadoValidar.JoinSimple(doc.EstadoValidar);
                result.EstadoValidar.JoinSimple(doc.Header.EstadoValidar);
                if (result.EstadoValidar.TieneInconsistencias) return result;

                // The entry header data is applied before confirmation, so it is saved as part of
                // the confirmed document.
                await AplicarEncabezadoEntradaAsync(doc, dpCx);

                var ok = await ConfirmarDocumentoEnContextoExterno(doc, dpCx);
                result.EstadoValidar.JoinSimple(doc.EstadoValidar);
                result.EstadoValidar.JoinSimple(doc.Header.EstadoValidar);
                if (!ok || result.EstadoValidar.TieneInconsistencias)
                    return result;

                // Defensa ante race entre validación previa y confirmación final.
                if (await HasOpenSessionForPlateAsync(placa, dpCx))
                {
                    result.HandleError(true, Errors.PARQUEADERO_PlacaConTicketAbierto);
                    return result;
                }

                // The extension row is inserted only after the document is confirmed and the plate
                // has been checked again. Its BitSesionAbierta = true is what the listing queries
                // below treat as an open session.
                var extension = new EvvaRex_Parqueadero_Pedido
                {
                    StrIdDocumento = doc.Header.StrIdDocumento,
                    StrPlaca = placa,
                    StrIdArchivoFoto = parms.StrIdArchivoFoto,
                    BitCortesiaAplicada = false,
                    BitSesionAbierta = true
                };

                await dpCx.InsertAsync(extension);

                result.StrIdDocumento = doc.Header.StrIdDocumento;
                return result;
            }

            /// <summary>
            /// Pedido abierto (auxiliar con <c>BitSesionAbierta</c>) y facturación viva. Útil para el drawer CXC al abrir un pedido desde el grid POS.
            /// </summary>
            public static async Task<ParkingOpenSessionInfo> GetOpenPedidoByStrIdDocumentoAsync(string strIdDocumento, DapperContext context, ParkingPosCourtesyPreviewInput posCourtesyPreview = null)
            {
                // A blank id returns null without querying.
                if (strIdDocumento.IsNullOrEmptyOrWhiteSpace())
                    return null;
                // Passing a null plate makes the internal lookup search by document id.
                return await GetOpenSessionInternalAsync(strIdDocumento.Trim(), null, context, posCourtesyPreview);
            }

            public static async Task<ParkingOpenSessionInfo> GetOpenPedidoByPlateAsync(
                string strPlaca,
                DapperContext context,
                ParkingPosCourtesyPreviewInput posCourtesyPreview = null)
            {
                // The plate is normalized, so lookups match the form stored at check-in.
                var placa = NormalizarPlaca(strPlaca);
                if (placa.IsNullOrEmptyOrWhiteSpace()) return null;
                return await GetOpenSessionInternalAsync(null, placa, context, posCourtesyPreview);
            }

            public static async Task<bool> ExistsOpenSessionForPlateAsync(string strPlaca, DapperContext context)
            {
                var placa = NormalizarPlaca(strPlaca);
                if (placa.IsNullOrEmptyOrWhiteSpace()) return false;

                using var dpCx = context.Clone();
                return await HasOpenSessionForPlateAsync(placa, dpCx);
            }

            /// <summary>
            /// Page size is capped at 30. For example, take 0 or take 50 gives 30, take 10 gives
            /// 10, and a negative skip becomes 0.
            /// </summary>
            public static async Task<ParkingOpenSessionsPageResult> ListOpenSessionsAsync(string plateContains, int skip, int take, DapperContext context)
            {
                using var dpCx = context.Clone();

                const int idFlujoDetalleVehiculoPendiente = 20; // flujo "ocupado" de ocupación parqueadero
                const int maxTake = 30;
                int pageSize = take <= 0 ? maxTake : Math.Min(take, maxTake);
                int offset = skip < 0 ? 0 : skip;
                var filter = NormalizarPlaca(plateContains);

                // The count uses the same joins and filters as the list query, so TotalCount and
                // HasMore describe the same set.
                const string countSql = @"SELECT COUNT(1) 
FROM EvvaRex_Parqueadero_Pedido pp
INNER JOIN Merlin_MovimientoDocumentos_Pedidos_Enc pe ON pe.StrIdDocumento = pp.StrIdDocumento
INNER JOIN Merlin_MovimientoDocumentosFacturacion_Enc enc ON enc.StrIdDocumento = pp.StrIdDocumento
WHERE pp.BitSesionAbierta = 1
  AND pe.IdFlujoDetalle = @Ocupado
  AND enc.BitEstadoAnulado = 0
  AND (@PlateFilter IS NULL OR pp.StrPlaca LIKE '%' + @PlateFilter + '%')";

                // DatEntrada falls back to DatFechaEntrega when DatFechaInicioEvento is null or at
                // or before 1753-01-02, which treats SQL Server's minimum-date range as unset.
                // OFFSET/FETCH relies on the ORDER BY by plate for stable pages.
                const string listSql = @"
SELECT
    pp.StrPlaca,
    CASE
        WHEN pe.DatFechaInicioEvento IS NULL OR pe.DatFechaInicioEvento <= '1753-01-02'
            THEN pe.DatFechaEntrega
        ELSE pe.DatFechaInicioEvento
    END AS DatEntrada,
    LTRIM(RTRIM(enc.StrIdDocumentoFinal)) AS StrIdDocumentoFinal

FROM EvvaRex_Parqueadero_Pedido pp
INNER JOIN Merlin_MovimientoDocumentos_Pedidos_Enc pe ON pe.StrIdDocumento = pp.StrIdDocumento
INNER JOIN Merlin_MovimientoDocumentosFacturacion_Enc enc ON enc.StrIdDocumento = pp.StrIdDocumento
WHERE pp.BitSesionAbierta = 1
  AND pe.IdFlujoDetalle = @Ocupado
  AND enc.BitEstadoAnulado = 0
  AND (@PlateFilter IS NULL OR pp.StrPlaca LIKE '%' + @PlateFilter + '%')
ORDER BY pp.StrPlaca ASC
OFFSET @Skip ROWS FETCH NEXT @Take ROWS ONLY";

                // An empty filter is sent as null, so the @PlateFilter IS NULL branch disables the
                // LIKE filter. The count query ignores Skip and Take.
                var parms = new
                {
                    Ocupado = idFlujoDetalleVehiculoPendiente,
                    PlateFilter = string.IsNullOrEmpty(filter) ? (string)null : filter,
                    Skip = offset,
                    Take = pageSize
                };

                var total = (await dpCx.QueryAsync<int>(countSql, parms)).FirstOrDefault();
                var rows = (await dpCx.QueryAsync<ParkingOpenSessionListItem>(listSql, parms)).ToList();
                // HasMore example: with offset 30, 30 rows returned and a total of 75, the check
                // is 60 < 75, so it is true.
                return new ParkingOpenSessionsPageResult
                {
                    Items = rows,
                    TotalCount = total,
                    HasMore = offset + rows.Count < total
                };
            }

            /// <summary>
            /// This uses the caller's context directly instead of a clone, so the close runs within
            /// whatever context the caller is using.
            /// </summary>
            public static async Task LiberarSesionPorAnulacionDocumentoAsync(string strIdDocumento, DapperContext dpCx)
            {
                if (strIdDocumento.IsNullOrEmptyOrWhiteSpace())
                    return;

                var row = await dpCx.Select<EvvaRex_Parqueadero_Pedido>()
                    .Where(x => x.StrIdDocumento == strIdDocumento).FirstOrDefaultAsync();
                // There is nothing to release when the document has no parking row or its session
                // is already closed.
                if (row == null || !row.BitSesionAbierta)
                    return;

                var enc = await EngineFuncs.GetDocHeaderByIdAsync(strIdDocumento, dpCx);
                // A missing header does not stop closing; only a header from a module other than
                // Parqueadero does.
                if (enc != null
                    && !(enc.IntIdModulo == (int)Modules.Parqueadero))
                    return;

                // Without the order auxiliary header the session cannot be closed, and the method
                // returns quietly.
                var pedido = await GetDoumentHeaderPedidoAuxAsync(strIdDocumento, dpCx);
                if (pedido == null)
                    return;

                // The exit time comes from the server clock.
                var salida = await SrvFuncs.NowOnServerAsync(dpCx);
                // The session is built only from the order and extension row, with no charge
                // lookup, because annulment closes it regardless of any charge.
                var session = new ParkingOpenSessionInfo { Pedido = pedido, Extension = row };
                await CerrarSesionParqueaderoAsync(session, salida, dpCx);
            }

            public static async Task<ParkingValidateExitResult> ValidateExitAsync(ParkingValidateExitParms parms, DapperContext context)
            {
                var result = new ParkingValidateExitResult();
                using var dpCx = context.Clone();

                // One server timestamp is used both to resolve the session and its charge and to
                // close it, so the two agree.
                var salida = await SrvFuncs.NowOnServerAsync(dpCx);
                var session = await ResolverSesionAbiertaAsync(parms, result, dpCx, salida);
                if (session == null)
                    return result;

                // A scanned document is optional. When given, it must be linked to the resolved
                // session, or the exit is rejected.
                if (!parms.StrIdDocumentoEscaneado.IsNullOrEmptyOrWhiteSpace())
                {
                    var doc = parms.StrIdDocumentoEscaneado.Trim();
                    var vinculado = await DocumentoVinculadoASesionAsync(session.StrIdDocumento, doc, dpCx);
                    result.HandleError(!vinculado, Errors.PARQUEADERO_DocumentoNoVinculadoASesion);
                    if (result.EstadoValidar.TieneInconsistencias) return result;
                }

                var cargo = session.Cargo;
                result.Cargo = cargo;

                // The session is closed only when RequiereCobroOperador does not flag the charge.
                // Otherwise the exit requires an invoice first.
                result.HandleError(RequiereCobroOperador(cargo), Errors.PARQUEADERO_CargoPendienteRequiereFactura);
                if (result.EstadoValidar.TieneInconsistencias) return result;

                await CerrarSesionParqueaderoAsync(session, salida, dpCx);
                return result;
            }

            /// <summary>Asigna pedido abierto en línea de servicio si la línea es el concepto de ocupación (<c>ParqueaderoIntIdConceptoServicio</c>).</summary>
            public static async Task SetPosOpenSaleLinePedidoReferenceAsync(EngineDocument doc, MovimientoBase detalle, string pedidoStrIdDocumento, DapperContext context)
            {
                // With a null document or line there is nothing to record the error on, so the
                // method returns without action.
                if (doc == null || detalle == null) return;

                var pedidoId = pedidoStrIdDocumento?.Trim();
                detalle.EstadoValidar.HandleError(pedidoId.IsNullOrEmptyOrWhiteSpace(), Errors.PARQUEADERO_PedidoAbiertoNoEncontrado);
                if (detalle.EstadoValidar.TieneInconsistencias) return;

                // The error reuses TERCERO_NoExiste with the Flex parameter name. It fires when
                // the parameter is unset, or when the line's concept is not the configured parking
                // service concept.
                var idConceptoServicio = await Cache.GetParmAsync<int>("ParqueaderoIntIdConceptoServicio", context);
                detalle.EstadoValidar.HandleError(idConceptoServicio <= 0 || detalle.NumIdConcepto != idConceptoServicio, Errors.TERCERO_NoExiste,
                    new object[] { "ParqueaderoIntIdConceptoServicio (Flex)" });
                if (detalle.EstadoValidar.TieneInconsistencias) return;

                // The order must currently resolve to an open session before the line may
                // reference it.
                var session = await GetOpenSessionInternalAsync(pedidoId, null, context, null, false);
                detalle.EstadoValidar.HandleError(session == null, Errors.PARQUEADERO_PedidoAbiertoNoEncontrado);
                if (detalle.EstadoValidar.TieneInconsistencias) return;

                // If the line already references this order, ignoring case and surrounding spaces,
                // no update is made.
                if (string.Equals(detalle.StrIdDocumentoreferencia?.Trim(), pedidoId, StringComparison.OrdinalIgnoreCase))
                    return;

                // The reference is set through SetDetailValue by property name rather than by
                // assigning the field.
                await EngineFuncs.SetDetailValue(doc, detalle, nameof(detalle.StrIdDocumentoreferencia), pedidoId);
            }
        }
    }
}
