/*
 * Links a counter (POS) invoice to an open parking session by recording a document reference
 * between the session's order and the invoice. It then sets the session's courtesy flag when the
 * invoice's purchase amount, excluding the parking service concept, reaches a configured minimum.
 * That amount comes from the engine-loaded document, trying temporary mode before persistent mode,
 * and falls back to a SQL sum over Merlin_Movimientos. Further helpers persist references with a
 * base date, simulate a parking charge for a number of periods, and build a context carrying the
 * invoice's workstation. Others validate the parking header, store check-in photos and resolve POS
 * paper width, which is also written to shared static printer state.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Archivos;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Parking;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        public static partial class Parking
        {
            /// <summary>
            /// Vincula una factura de mostrador (POS) a una sesión de parqueadero abierta.
            /// </summary>
            public static async Task<ParkingLinkPosInvoiceResult> LinkPosInvoiceAsync(
                string strIdDocumentoPedido,
                string strIdDocumentoPos,
                DapperContext context)
            {
                // Errors accumulate in result through HandleError, and each stage returns early
                // once EstadoValidar reports inconsistencies.
                ParkingLinkPosInvoiceResult result = new ParkingLinkPosInvoiceResult();

                using DapperContext dpCx = Cx.Clone(context);

                string pedidoId = strIdDocumentoPedido?.Trim();
                string posId = strIdDocumentoPos?.Trim();

                // Both ids are checked before the early return, so a call missing both reports
                // both errors together.
                result.HandleError(pedidoId.IsNullOrEmptyOrWhiteSpace(), EvvaRex.Modelos.Shared.Base.Errors.PARQUEADERO_PedidoAbiertoNoEncontrado);
                result.HandleError(posId.IsNullOrEmptyOrWhiteSpace(), EvvaRex.Modelos.Shared.Base.Errors.PARQUEADERO_FacturaPosNoEncontrada);

                if (result.EstadoValidar.TieneInconsistencias)
                    return result;

                // Looks up the open session for the order id; a null result means the order has no
                // open session.
                ParkingOpenSessionInfo session = await GetOpenSessionInternalAsync(
                    pedidoId,
                    null,
                    dpCx);

                result.HandleError(session == null, EvvaRex.Modelos.Shared.Base.Errors.PARQUEADERO_PedidoAbiertoNoEncontrado);

                if (result.EstadoValidar.TieneInconsistencias)
                    return result;

                // The POS header must exist and must not be voided. Its date is reused later as
                // the reference base date.
                Merlin_MovimientoDocumentosFacturacion_Enc posEnc = await EngineFuncs.GetDocHeaderByIdAsync(posId, dpCx);

                result.HandleError(
                    posEnc == null || posEnc.BitEstadoAnulado,
                    EvvaRex.Modelos.Shared.Base.Errors.PARQUEADERO_FacturaPosNoEncontrada);

                if (result.EstadoValidar.TieneInconsistencias)
                    return result;

                // Documents that already reference the POS invoice. This is used to detect whether
                // another session has claimed it.
                List<EvvaRex.Modelos.Shared.Transaccional.EvvaRex_DocumentosReferenciados> incoming =
                    await EngineFuncs.GetDocsQueReferencianAsync(posId, dpCx);

                // A reference of type PedidoFAC, PedidoROS or EntregaEncomienda from any document
                // other than this order means the invoice belongs elsewhere. Ids are compared
                // case-insensitively, so "abc1" and "ABC1" count as the same order.
                bool vinculadaOtraSesion = incoming.Any(x =>
                    (x.IdTipoReferencia == (int)TipoReferenciaDocumento.PedidoFAC
                        || x.IdTipoReferencia == (int)TipoReferenciaDocumento.PedidoROS
                        || x.IdTipoReferencia == (int)TipoReferenciaDocumento.EntregaEncomienda)
                    && !string.Equals(x.DocumentoQueReferencia, pedidoId, StringComparison.OrdinalIgnoreCase));

                result.HandleError(vinculadaOtraSesion, EvvaRex.Modelos.Shared.Base.Errors.PARQUEADERO_FacturaPosVinculadaOtraSesion);

                if (result.EstadoValidar.TieneInconsistencias)
                    return result;

                List<EvvaRex.Modelos.Shared.Transaccional.EvvaRex_DocumentosReferenciados> refs =
                    await EngineFuncs.GetDocReferenciadosAsync(pedidoId, dpCx);

                // The order already references this invoice. No new reference is written, the
                // courtesy check is retried, and BitYaVinculado is set to true, so repeated calls
                // do not duplicate the link.
                if (refs.Any(x => string.Equals(
                        x.DocumentoReferenciado,
                        posId,
                        StringComparison.OrdinalIgnoreCase)))
                {
                    await TryPersistCourtesyFromLinkedPosInvoiceAsync(session, posId, dpCx);
                    result.StrIdDocumentoPedido = pedidoId;
                    result.StrIdDocumentoPos = posId;
                    result.BitYaVinculado = true;
                    return result;
                }

                // The first invoice linked to an order becomes the main PedidoFAC reference, and
                // every later one becomes PedidoROS. For example, a first POS invoice is linked as
                // PedidoFAC, and a second one, seeing that PedidoFAC exists, is linked as
                // PedidoROS.
                bool tieneFacturaPrincipal = refs.Any(x => x.IdTipoReferencia == (int)TipoReferenciaDocumento.PedidoFAC);
                TipoReferenciaDocumento tipoRef = tieneFacturaPrincipal
                    ? TipoReferenciaDocumento.PedidoROS
                    : TipoReferenciaDocumento.PedidoFAC;

                // DateTime.MinValue is treated as "no date", so no FechaBase is written for
                // headers lacking a real document date.
                DateTime? fechaBase = posEnc.DatFechaDocumento;

                if (fechaBase.HasValue && fechaBase.Value == DateTime.MinValue)
                    fechaBase = null;

                // The reference is written before the courtesy check, so the courtesy flag is only
                // attempted once the link exists.
                await ReferenciarDocumentoParkingEnContextoExterno(
                    pedidoId,
                    posId,
                    tipoRef,
                    fechaBase,
                    dpCx);

                await TryPersistCourtesyFromLinkedPosInvoiceAsync(session, posId, dpCx);

                result.StrIdDocumentoPedido = pedidoId;
                result.StrIdDocumentoPos = posId;
                result.BitYaVinculado = false;

                return result;
            }

            /// <summary>
            /// Public wrapper that clones the caller's context and delegates to the variant that
            /// works on an existing context.
            /// </summary>
            public static async Task ReferenciarDocumentoParkingAsync(
                string strIdDocumentoSesion,
                string strIdDocumentoReferenciado,
                TipoReferenciaDocumento tipo,
                DateTime? fechaBase,
                DapperContext context)
            {
                using DapperContext dpCx = Cx.Clone(context);
                await ReferenciarDocumentoParkingEnContextoExterno(
                    strIdDocumentoSesion,
                    strIdDocumentoReferenciado,
                    tipo,
                    fechaBase,
                    dpCx);
            }

            /// <summary>
            /// Creates the reference through the engine, then updates only the FechaBase column.
            /// Nothing is updated when no date is given or the engine returns no reference.
            /// </summary>
            private static async Task ReferenciarDocumentoParkingEnContextoExterno(
                string strIdDocumentoSesion,
                string strIdDocumentoReferenciado,
                TipoReferenciaDocumento tipo,
                DateTime? fechaBase,
                DapperContext dpCx)
            {
                EvvaRex_DocumentosReferenciados referencia =
                    await EngineFuncs.ReferenciarDocumentoEnContextoExterno(
                        strIdDocumentoSesion,
                        strIdDocumentoReferenciado,
                        tipo,
                        dpCx);

                if (!fechaBase.HasValue || referencia == null)
                    return;

                referencia.FechaBase = fechaBase;
                await dpCx.UpdateAsync(referencia,
                    referencia.GetMemberNames(c => c.FechaBase));
            }

            /// <summary>
            /// Unlike most public methods here, this passes the caller's context straight through
            /// without cloning it.
            /// </summary>
            public static async Task<List<EvvaRex.Modelos.Shared.Transaccional.EvvaRex_DocumentosReferenciados>> GetReferenciasParkingAsync(
                string strIdDocumentoSesion,
                DapperContext context)
            {
                return await EngineFuncs.GetDocReferenciadosAsync(strIdDocumentoSesion, context);
            }

            /// <summary>
            /// Builds a POS invoice for the given contract with one line of the parking service
            /// concept, using quantity equal to periods, totalizes it and returns ValorTotal. Any
            /// missing input, configuration, seller or an invalid document or line yields 0 instead
            /// of an error.
            /// </summary>
            private static async Task<decimal> SimularMontoCargoDocumentoAsync(
                int periodos,
                decimal numIdContrato,
                DapperContext dpCx)
            {
                if (periodos <= 0 || numIdContrato <= 0)
                    return 0;

                // Parking service concept id from cached parameters; zero or negative means it is
                // not configured.
                int idConcepto = await CacheInfo.Cache.GetParmAsync<int>("ParqueaderoIntIdConceptoServicio", dpCx);

                if (idConcepto <= 0)
                    return 0;

                // The seller is the contract tied to the logged-in user. Its id is passed when
                // creating the document.
                Merlin_Contratos vendedor = await BussinessObjects.Tercero.TerceroFuncs.GetTerceroByLoginName(dpCx);

                if (vendedor == null || vendedor.NumIdContrato <= 0)
                    return 0;

                EngineDocDefinition docDef = EngineFuncs.GetDocDefinitionFacturaPOS();
                docDef.Config.IdTercero = numIdContrato;
                docDef.Config.ModoProcesamiento = ModoProcesamiento.Persistente;

                EngineDocument doc = await EngineFuncs.CreateDocument(docDef.Config, dpCx, vendedor.NumIdContrato);

                if (!doc.IsValid)
                    return 0;

                decimal cantidad = Math.Max(1, periodos);
                MovimientoBase detalle = await EngineFuncs.AddItem(doc, idConcepto, cantidad);
                await EngineFuncs.TotalizarDocumentoInteractivo(doc);

                // The line's validity is checked after totalizing, so an invalid line still
                // returns 0 even though totals were computed.
                if (!detalle.IsValid)
                    return 0;

                return doc.Totals?.ValorTotal ?? 0;
            }

            /// <summary>
            /// Purchase amount excluding parking. For each mode, the first valid document with
            /// totals wins. Totals are recomputed when missing or zero, and each parking-concept
            /// line's total is subtracted, clamped at 0. For example, a total of 50,000 with a
            /// parking line of 5,000 gives 45,000. If neither mode yields totals, the SQL fallback
            /// is used.
            /// </summary>
            private static async Task<decimal?> ResolverMontoCompraGroceryExclParkingAsync(
                string strIdDocumentoPos,
                DapperContext dpCx)
            {
                if (strIdDocumentoPos.IsNullOrEmptyOrWhiteSpace())
                    return null;

                int idConceptoParking = await CacheInfo.Cache.GetParmAsync<int>("ParqueaderoIntIdConceptoServicio", dpCx);

                string posId = strIdDocumentoPos.Trim();

                foreach (ModoProcesamiento modo in new[] { ModoProcesamiento.Temporal, ModoProcesamiento.Persistente })
                {
                    EngineDocument doc = await EngineFuncs.LoadDocument(posId, modo, dpCx);

                    if (!doc.IsValid)
                        continue;

                    if (doc.Totals == null || doc.Totals.ValorTotal == 0)
                        await EngineFuncs.TotalizarDocumentoInteractivo(doc);

                    if (doc.Totals == null)
                        continue;

                    decimal total = doc.Totals.ValorTotal;

                    if (idConceptoParking > 0 && doc.Detail != null)
                    {
                        foreach (MovimientoBase line in doc.Detail.Where(m => m.NumIdConcepto == idConceptoParking))
                            total -= ResolverLineaTotalDocumento(line);
                    }

                    return Math.Max(0, total);
                }

                return await ResolverMontoCompraGroceryDesdeMovimientosAsync(posId, idConceptoParking, dpCx);
            }

            /// <summary>
            /// Line total is value plus taxes minus commercial discount and deductions. For
            /// example, 10,000 + 1,900 - 500 - 0 = 11,400. The SQL fallback computes the same
            /// formula per row.
            /// </summary>
            private static decimal ResolverLineaTotalDocumento(MovimientoBase line)
            {
                if (line == null)
                    return 0;

                return line.NumValor
                    + line.ValorTotalImpuestos
                    - line.NumValorDescuentoComercial
                    - line.NumValorDescuentosDeducciones;
            }

            /// <summary>
            /// Monto de compra para cortesía en pantalla: motor/captura primero; respaldo en Merlin_Movimientos.
            /// </summary>
            private static async Task<decimal?> ResolverMontoCompraPosCourtesyAsync(
                ParkingPosCourtesyPreviewInput preview,
                DapperContext dpCx)
            {
                if (preview == null)
                    return null;

                // A positive amount already supplied by the caller takes precedence. Zero or
                // negative values fall through to recomputing from the invoice.
                if (preview.NumMontoCompraPreview.HasValue && preview.NumMontoCompraPreview.Value > 0)
                    return preview.NumMontoCompraPreview.Value;

                return await ResolverMontoCompraGroceryExclParkingAsync(preview.StrIdDocumentoPos, dpCx);
            }

            private static async Task<bool> CourtesyElegiblePorMontoCompraAsync(
                decimal montoCompra,
                DapperContext dpCx)
            {
                if (montoCompra <= 0)
                    return false;

                // The minimum comes from cached parameters, and a value of zero or less disables
                // courtesy entirely. With a minimum of 30,000, a purchase of 45,000 qualifies and
                // 29,999 does not.
                decimal minimo = await CacheInfo.Cache.GetParmAsync<decimal>("ParqueaderoMontoMinimoCompra", dpCx);
                return minimo > 0 && montoCompra >= minimo;
            }

            private static async Task<decimal?> ResolverMontoCompraGroceryDesdeMovimientosAsync(
                string strIdDocumentoPos,
                int idConceptoParking,
                DapperContext dpCx)
            {
                if (strIdDocumentoPos.IsNullOrEmptyOrWhiteSpace())
                    return null;

                // Sums value plus taxes, taken from Merlin_Movimientos_Impuestos, minus discounts
                // per movement of the POS document, trimming stored ids before comparing. The
                // parking concept is excluded only when it is configured (> 0). SUM over no rows
                // returns NULL, which surfaces as a null result.
                decimal? total = (await dpCx.QueryAsync<decimal?>(@"SELECT SUM(
                            m.NumValor
                            + ISNULL((
                                SELECT SUM(i.NumValorImpuesto)
                                FROM Merlin_Movimientos_Impuestos i
                                WHERE i.NumIdTransaccion = m.NumIdTransaccion
                              ), 0)
                            - ISNULL(m.NumValorDescuentoComercial, 0)
                            - ISNULL(m.NumValorDescuentosDeducciones, 0))
                      FROM Merlin_Movimientos m
                      WHERE RTRIM(LTRIM(m.StrIdDocumento)) = @posId
                        AND (@idConceptoParking <= 0 OR m.NumIdConcepto <> @idConceptoParking)",
                    new { posId = strIdDocumentoPos.Trim(), idConceptoParking }))
                    .FirstOrDefault();

                // Negative sums are clamped to 0, matching the engine path.
                return total == null ? null : Math.Max(0, total.Value);
            }

            /// <summary>
            /// Returns a cloned context whose credentials' MachineName is the workstation stored on
            /// the POS header, so later work runs under that workstation. When any piece is
            /// missing, the original context is returned unchanged. A returned clone is not
            /// disposed here.
            /// </summary>
            private static async Task<DapperContext> ResolverContextoTarifaPosAsync(
                DapperContext dpCx,
                string strIdDocumentoPos)
            {
                if (strIdDocumentoPos.IsNullOrEmptyOrWhiteSpace())
                    return dpCx;

                Merlin_MovimientoDocumentosFacturacion_Enc enc =
                    await EngineFuncs.GetDocHeaderByIdAsync(strIdDocumentoPos.Trim(), dpCx);

                string estacion = enc?.StrEstacionDeTrabajo?.Trim();

                if (estacion.IsNullOrEmptyOrWhiteSpace())
                    return dpCx;

                DapperContext tarifaCx = Cx.Clone(dpCx);

                // Uses credentials already on the clone, otherwise fetches them through
                // Cx.GetCredentials.
                UserCredentials cred = tarifaCx.Credentials ?? Cx.GetCredentials(tarifaCx.GetCredentials());

                if (cred == null)
                    return dpCx;

                cred.MachineName = estacion;
                tarifaCx.Credentials = cred;

                return tarifaCx;
            }

            /// <summary>
            /// Default value, with VistaPrevia false and no POS id, means "no courtesy preview".
            /// </summary>
            private struct ParkingCheckoutCourtesyContext
            {
                public bool VistaPrevia { get; set; }
                public string StrIdDocumentoPosTarifa { get; set; }
            }

            /// <summary>
            /// A preview requires a session extension, a preview input with a POS id, a resolvable
            /// purchase amount and eligibility against the configured minimum. Otherwise the
            /// default context is returned.
            /// </summary>
            private static async Task<ParkingCheckoutCourtesyContext> ResolverContextoCourtesyCheckoutAsync(
                ParkingOpenSessionInfo session,
                ParkingPosCourtesyPreviewInput posCourtesyPreview,
                DapperContext dpCx)
            {
                if (session?.Extension == null || posCourtesyPreview == null ||
                    posCourtesyPreview.StrIdDocumentoPos.IsNullOrEmptyOrWhiteSpace())
                {
                    return new ParkingCheckoutCourtesyContext();
                }

                decimal? montoCompra = await ResolverMontoCompraPosCourtesyAsync(posCourtesyPreview, dpCx);

                if (montoCompra == null)
                    return new ParkingCheckoutCourtesyContext();

                if (!await CourtesyElegiblePorMontoCompraAsync(montoCompra.Value, dpCx))
                    return new ParkingCheckoutCourtesyContext();

                return new ParkingCheckoutCourtesyContext
                {
                    VistaPrevia = true,
                    StrIdDocumentoPosTarifa = posCourtesyPreview.StrIdDocumentoPos.Trim()
                };
            }

            /// <summary>
            /// Sets BitCortesiaAplicada once per session and updates only that column. It is
            /// skipped when the flag is already set or the amount is missing or below the minimum.
            /// Nothing here clears the flag.
            /// </summary>
            private static async Task TryPersistCourtesyFromLinkedPosInvoiceAsync(
                ParkingOpenSessionInfo session,
                string strIdDocumentoPos,
                DapperContext dpCx)
            {
                if (session?.Extension == null || session.Extension.BitCortesiaAplicada)
                    return;

                decimal? monto = await ResolverMontoCompraGroceryExclParkingAsync(strIdDocumentoPos, dpCx);

                if (monto == null)
                    return;

                if (!await CourtesyElegiblePorMontoCompraAsync(monto.Value, dpCx))
                    return;

                session.Extension.BitCortesiaAplicada = true;
                await dpCx.UpdateAsync(
                    session.Extension,
                    session.Extension.GetMemberNames(c => c.BitCortesiaAplicada));
            }

            public static async Task ValidarEncabezadoParkingAsync(EngineDocument doc)
            {
                // Only documents of the Parqueadero module are validated. Every other module
                // passes untouched.
                if (doc.Config.Module != Modules.Parqueadero)
                    return;

                // Loads the auxiliary order header when absent. The following check reads it
                // directly.
                if (doc.HeaderAuxPedidos == null)
                    await EngineFuncs.EncabezadoAuxiliarPedido(doc);

                // DatFechaInicioEvento left at DateTime.MinValue counts as missing and records an
                // error on the header.
                doc.Header.EstadoValidar.HandleError(
                    doc.HeaderAuxPedidos.DatFechaInicioEvento == DateTime.MinValue,
                    EvvaRex.Modelos.Shared.Base.Errors.PEDIDOS_LaFechaDeEntregaEsNecesaria);

                await Task.CompletedTask;
            }

            /// <summary>
            /// Guarda la foto de evidencia de check-in en el almacenamiento de archivos y
            /// retorna el identificador del archivo creado.
            /// </summary>
            public static async Task<string> SaveCheckInPhotoAsync(
                ParkingSaveCheckInPhotoInput input,
                IValidable validatable,
                DapperContext context)
            {
                // A missing input or empty base64 content records an error on the caller's
                // validatable object, and null is returned instead of a file id.
                validatable.HandleError(
                    input == null || input.Base64File.IsNullOrEmptyOrWhiteSpace(),
                    EvvaRex.Modelos.Shared.Base.Errors.ARCHIVOS_ArchivoSinAsignar);

                if (validatable.EstadoValidar.TieneInconsistencias)
                    return null;

                using DapperContext dpCx = Cx.Clone(context);

                // The name defaults to "parking-" plus a UTC timestamp formatted yyyyMMddHHmmss
                // with a .jpg extension. The description also has a default, and supplied values
                // are trimmed.
                EvvaRex.Modelos.Shared.Archivos.Merlin_Archivos info = new EvvaRex.Modelos.Shared.Archivos.Merlin_Archivos
                {
                    StrNombre = input.StrNombre.IsNullOrEmptyOrWhiteSpace()
                        ? $"parking-{DateTime.UtcNow:yyyyMMddHHmmss}.jpg"
                        : input.StrNombre.Trim(),
                    StrRuta = string.Empty,
                    StrDescripcion = input.StrDescripcion.IsNullOrEmptyOrWhiteSpace()
                        ? "Parking check-in photo evidence"
                        : input.StrDescripcion.Trim(),
                    AlmacenadoDotNet = true
                };

                // The base64 content is trimmed before saving as an attachment. The returned id is
                // passed back unchanged.
                string fileId = await BussinessObjects.FilesBO.ArchivoFuncs.SaveFileFromString(
                    dpCx,
                    info,
                    input.Base64File.Trim(),
                    fileType: FileType.Attachment);

                return fileId;
            }

            /// <summary>
            /// Obtiene los caracteres por línea de papel para impresión POS de parqueadero.
            /// </summary>
            public static async Task<int> ResolveParkingPaperWidthCharsAsync(DapperContext context)
            {
                using DapperContext dpCx = Cx.Clone(context);

                // Reads the width through a cloned context.
                return await GetParkingPaperWidthCharsCoreAsync(dpCx);
            }

            private static async Task ApplyParkingPrintLayoutAsync(DapperContext dpCx)
            {
                // Writes the static OPosFuncs.PaperWidthChars, which is shared by all subsequent
                // POS printing, not just this call.
                OPosFuncs.PaperWidthChars = await GetParkingPaperWidthCharsCoreAsync(dpCx);
            }

            private static async Task<int> GetParkingPaperWidthCharsCoreAsync(DapperContext dpCx)
            {
                // Configured width in characters; zero or negative falls back to
                // DefaultParkingPaperWidthChars.
                int paperWidth = await CacheInfo.Cache.GetParmAsync<int>("ParqueaderoPrintingPaperWidthChars", dpCx);

                return paperWidth > 0 ? paperWidth : DefaultParkingPaperWidthChars;
            }

            private static async Task ApplyParkingPrintFormatAsync(
                DocumentPrintingData printData,
                DapperContext dpCx)
            {
                // A null payload leaves both the payload and the static printer width untouched.
                if (printData == null)
                    return;

                int paperWidth = await GetParkingPaperWidthCharsCoreAsync(dpCx);

                // Creates the format info when absent so the width can always be stored on the
                // payload.
                if (printData.PosPrintingFormatInfo == null)
                    printData.PosPrintingFormatInfo = new PosPrintingFormatInfo();

                // The same width is written to the payload and to the shared static, keeping the
                // two consistent.
                printData.PosPrintingFormatInfo.PosPrintingPaperWidthChars = paperWidth;
                OPosFuncs.PaperWidthChars = paperWidth;
            }

            /// <summary>
            /// Construye el payload de impresion del ticket de entrada de vehiculo.
            /// Si se entrega <paramref name="header"/> ya cargado, se reutiliza sin consulta adicional.
            /// </summary>
            public static Task<ParkingEntryTicketPrintPayload> BuildEntryTicketPrintPayloadAsync(
                string strIdDocumento,
                string strPlaca,
                DateTime datEntrada,
                DapperContext context)
            {
                // Passes a null header, so the other overload performs the header lookup itself.
                return BuildEntryTicketPrintPayloadAsync(strIdDocumento, strPlaca, datEntrada, null, context);
            }
        }
    }
}
