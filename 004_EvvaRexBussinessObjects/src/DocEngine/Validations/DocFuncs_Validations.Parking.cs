/*
 * Handles a parking exit: it finds an open parking session by document id or plate, prices it with
 * grace windows around any earlier POS invoice, and, when the operator must collect and the caller
 * confirms, issues an invoice and closes the session in one transaction. CollectPaymentAsync loads
 * the session through GetOpenSessionInternalAsync, which attaches the computed charge and payment
 * options. EmitirFacturaOperadorAsync runs its validations before opening the transaction; after
 * that, a false result from a checked step, or an exception, rolls the work back. Errors are
 * collected on the result object rather than thrown, and each caller stops once EstadoValidar
 * reports inconsistencies. The file also builds the entry-ticket print rows and resolves the
 * parking document prefix.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Pos.Print;
using EvvaRex.Tools.Dapper;
using Dapper;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Parking;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.BussinessObjects.Tesoreria;
using EvvaRex.BussinessObjects.CacheInfo;
using Serilog;
using DocumentFormat.OpenXml.Office2010.Excel;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        public static partial class Parking
        {

            /// <param name="parms">VM Parqueadero que inicializa los parámetros de cobro del parqueadero</param>
            /// <param name="context">Entorno ASYNC que ejecuta la operación</param>
            /// <returns>ParkingCollectPaymentResult</returns>
            public static async Task<ParkingCollectPaymentResult> CollectPaymentAsync(ParkingCollectPaymentParms parms, DapperContext context)
            {

                var result = new ParkingCollectPaymentResult();

                // All queries below run on a cloned context that is disposed when the block ends.
                using (var dpCx = Cx.Clone(context))
                {
                    // A null parms or a null id yields a null id here, and a null id sends the
                    // session lookup to the plate path, with no plate.
                    var strIdDocumento = parms?.StrIdDocumento?.Trim();
                    // One server timestamp serves as the exit time for both the charge calculation
                    // and the invoice, so the previewed amount and the billed amount are computed
                    // for the same instant.
                    var salida = await SrvFuncs.NowOnServerAsync(dpCx);

                    var session = await GetOpenSessionInternalAsync(
                        strIdDocumento, null, dpCx,
                        fechaSalida: salida);

                    result.HandleError(session == null,
                        Errors.PARQUEADERO_PedidoAbiertoNoEncontrado);

                    if (result.EstadoValidar.TieneInconsistencias)
                        return result;

                    var cargo = session.Cargo;
                    result.StrIdDocumento = session.StrIdDocumento;
                    result.Cargo = cargo;

                    // Preview-only exit: either the caller has not confirmed, or the charge does
                    // not need operator collection because of a grace state or because nothing is
                    // pending. The result then carries only the session id and the charge.
                    if (!parms.BitConfirmarCobro || !RequiereCobroOperador(cargo))
                    {
                        result.BitSoloVistaPreviaCobro = true;
                        return result;
                    }

                    result.HandleError(parms.IntIdMedioPago <= 0, Errors.TESORERIA_MedioPagoRequerido);

                    // A value of zero or less means "use the computed charge". Any explicit value
                    // must match it exactly: with a charge of 5000, NumValor 0 bills 5000, while
                    // NumValor 4500 records a mismatch error.
                    var valorCobro = parms.NumValor > 0 ? parms.NumValor : cargo.MontoCargo;
                    result.HandleError(valorCobro != cargo.MontoCargo, Errors.TESORERIA_ValorDocumentoDifiereCaja);

                    // Both the payment-method and the amount errors are recorded before returning,
                    // so the caller sees every problem at once.
                    if (result.EstadoValidar.TieneInconsistencias)
                        return result;

                    await EmitirFacturaOperadorAsync(session, cargo, salida, parms.IntIdMedioPago, valorCobro, result, dpCx);

                    if (result.EstadoValidar.TieneInconsistencias)
                        return result;

                    // After a successful invoice these flags are cleared, so the returned charge
                    // no longer satisfies RequiereCobroOperador.
                    cargo.BitGraciaExpiradaDespuesFacturaPos = false;
                    cargo.BitGraciaSalidaSinFactura = false;
                    cargo.BitCargoPendienteSinFactura = false;
                    result.Cargo = cargo;
                    result.BitSoloVistaPreviaCobro = false;
                }

                return result;
            }

            /// <summary>
            /// Gathers station parameters, the POS electronic mode, the seller, the contract and
            /// the service concept. It then runs the validations outside any transaction. Only if
            /// all of them pass does it open a transaction that creates the invoice, its cash
            /// movement and the session closure. It reports through result instead of returning a
            /// value.
            /// </summary>
            private static async Task EmitirFacturaOperadorAsync(
                ParkingOpenSessionInfo session,
                ParkingCargoResult cargo,
                DateTime fechaSalida,
                int intIdMedioPago,
                decimal valorCobro,
                ParkingCollectPaymentResult result,
                DapperContext dpCx)
            {
                await Funcs.EnsureWorkStationConfigAsync(dpCx);

                Engine.EngineDocument doc = null;
                System.Collections.ObjectModel.ObservableCollection<Merlin_MediosPago> movimientoCaja = null;

                // Station parameters are cached per machine name of the context.
                var estacionParms = await Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(dpCx.MachineName, dpCx);
                var modoPosElectronico = (ModoPosElectronico)(await Cache.GetParmAsync<int>("PosModoElectronico", dpCx));
                var vendedor = await TerceroFuncs.GetTerceroByLoginName(dpCx);

                // When the session header has no contract, the configured default is used; a
                // non-positive default records an error on result.
                var numIdContrato = session.Encabezado?.NumIdContrato ?? 0m;

                if (numIdContrato <= 0)
                {
                    numIdContrato = await ResolveDefaultNumIdContratoAsync(dpCx, result);
                }

                var idConcepto = await Cache.GetParmAsync<int>("ParqueaderoIntIdConceptoServicio", dpCx);

                // Tracks whether Commit ran, so the catch rolls back only uncommitted work and the
                // POS side effects run only after a commit.
                var committed = false;

                // Validations run in this order before any transaction is opened; the first
                // failure returns, leaving nothing to roll back.
                if (!ValidateCollectPaymentInputs(result, cargo, intIdMedioPago))
                {
                    return;
                }

                if (!await ValidateCollectPaymentStationAsync(result, estacionParms))
                {
                    return;
                }

                if (!await ValidateCollectPaymentIconoAsync(result, estacionParms, dpCx))
                {
                    return;
                }

                if (!await ValidateCollectPaymentVendedorAsync(result, vendedor))
                {
                    return;
                }

                if (!await ValidateCollectPaymentCajaAsync(result, cargo, session, dpCx))
                {
                    return;
                }

                // Every write from here to Commit shares this single transaction on dpCx.
                dpCx.BeginTransaction();

                try
                {
                    // The created document is handed back through a callback because async methods
                    // cannot declare out parameters; later steps use doc.
                    if (!await InitializeCollectPaymentDocumentAsync(
                            result, dpCx, estacionParms, vendedor, session, numIdContrato,
                            fechaSalida, cargo, idConcepto, valorCobro,
                            v => doc = v))
                    {
                        dpCx.Rollback();
                        return;
                    }

                    if (!await BuildCollectPaymentHeaderAsync(
                            result, dpCx, doc, fechaSalida, valorCobro, intIdMedioPago,
                            (m, b) => modoPosElectronico == ModoPosElectronico.Obligatorio && m == null && !b ?
                                (Merlin_MediosPago)null : m))
                    {
                        dpCx.Rollback();
                        return;
                    }

                    await ConfigureCollectPaymentInvoiceRoleAsync(result, doc, dpCx, cargo, idConcepto);

                    // The order's pin/port value is used when present, otherwise dpCx.Ppg.
                    if (!await InsertCollectPaymentDocumentAsync(result, doc, dpCx, session.Pedido?.StrNumeroPin_x_Puerto ?? dpCx.Ppg))
                    {
                        dpCx.Rollback();
                        return;
                    }

                    // The cash movement is captured through a callback, so it can be passed to the
                    // POS side effects after commit.
                    if (!await BuildCollectPaymentCajaAsync(
                            result, dpCx, doc, estacionParms, intIdMedioPago,
                            v => movimientoCaja = v))
                    {
                        dpCx.Rollback();
                        return;
                    }

                    // Closing the session inside the same transaction means the invoice and the
                    // closure either both commit or both roll back.
                    await CerrarSesionParqueaderoAsync(session, fechaSalida, dpCx);

                    dpCx.Commit();
                    committed = true;

                    // The invoice id and closed flag are set only after a successful commit.
                    result.StrIdDocumentoFactura = doc.Header.StrIdDocumento;
                    result.BitSesionCerrada = true;
                }

                catch (Exception ex)
                {
                    // An exception from any step is rolled back only if Commit has not run. It is
                    // then recorded as an inconsistency and not rethrown.
                    if (!committed)
                        dpCx.Rollback();
                    result.EstadoValidar.AddInconsistencia(ex);
                }

                // POS side effects run outside the transaction, and only when the commit happened
                // and no inconsistency has been recorded since.
                if (committed && result.IsValid)
                {
                    await SendCollectPaymentPosEffectsAsync(result, doc, movimientoCaja);
                }
            }

            /// <summary>
            /// Reads the default contract id from the cached parameter
            /// "ParqueaderoNumIdContratoDefault". When a validatable is given and the id is zero or
            /// less, it records TERCERO_NoExiste naming that parameter. The value is returned
            /// either way.
            /// </summary>
            public static async Task<decimal> ResolveDefaultNumIdContratoAsync(DapperContext context,
                IValidable validatable = null)
            {
                using (var dpCx = Cx.Clone(context))
                {
                    var id = await Cache.GetParmAsync<decimal>("ParqueaderoNumIdContratoDefault", dpCx);
                    validatable?.HandleError(
                        id <= 0,
                        Errors.TERCERO_NoExiste, new object[] { "ParqueaderoNumIdContratoDefault (Flex)" });
                    return id;
                }
            }


            public static void ValidarServidorDisponible(bool isOnline, IValidable validatable)
            {
                validatable.HandleError(!isOnline, Errors.PARQUEADERO_ServidorNoDisponible);
            }

            /// <summary>
            /// Looks up the open session by document id when one is given, otherwise by plate. The
            /// session must have an open extension row, an order header whose IdFlujoDetalle is 20
            /// and a document header that is not annulled. Any miss returns null. Unless
            /// enrichForCheckout is false, it then attaches the exit charge.
            /// </summary>
            private static async Task<ParkingOpenSessionInfo> GetOpenSessionInternalAsync(
                string strIdDocumento,
                string placa,
                DapperContext context,
                ParkingPosCourtesyPreviewInput posCourtesyPreview = null,
                bool enrichForCheckout = true,
                DateTime? fechaSalida = null)
            {
                using (var dpCx = Cx.Clone(context))
                {
                    EvvaRex_Parqueadero_Pedido extension;

                    // Only a null id takes the plate path; an empty string is still matched as a
                    // document id.
                    if (strIdDocumento != null)
                    {
                        extension = await dpCx.Select<EvvaRex_Parqueadero_Pedido>()
                            .Where(x => x.StrIdDocumento == strIdDocumento && x.BitSesionAbierta)
                            .FirstOrDefaultAsync();
                    }
                    else
                    {
                        extension = await FindOpenExtensionByPlateAsync(placa, dpCx);
                    }

                    if (extension == null)
                        return null;

                    var pedido = await GetDoumentHeaderPedidoAuxAsync(extension.StrIdDocumento, dpCx);
                    if (pedido == null || pedido.IdFlujoDetalle != 20)
                        return null;

                    var enc = await GetDocHeaderByIdAsync(extension.StrIdDocumento, dpCx);
                    if (enc == null || enc.BitEstadoAnulado)
                        return null;

                    // The entry time is DatFechaInicioEvento unless that is null or
                    // DateTime.MinValue, in which case DatFechaEntrega is used.
                    var session = new ParkingOpenSessionInfo
                    {
                        StrIdDocumento = extension.StrIdDocumento,
                        StrIdDocumentoFinal = enc?.StrIdDocumentoFinal?.Trim(),
                        StrPlaca = extension.StrPlaca,
                        DatEntrada = pedido.DatFechaInicioEvento == null || pedido.DatFechaInicioEvento == DateTime.MinValue ? pedido.DatFechaEntrega : pedido.DatFechaInicioEvento,
                        Extension = extension,
                        Pedido = pedido,
                        Encabezado = enc
                    };

                    if (enrichForCheckout)
                        await EnrichSessionForExitCheckoutAsync(session, dpCx, posCourtesyPreview, fechaSalida);

                    return session;
                }
            }

            /// <summary>
            /// Derives the POS payment state from the session's referenced documents: any type-6
            /// reference sets TieneSuplemento, and the first type-5 reference is taken as the
            /// parking POS invoice. Its date comes from the reference's FechaBase, or else from
            /// that document's header date. With no type-5 reference, the defaults are returned.
            /// </summary>
            private static async Task<ParkingPosPagoEstado> ResolverEstadoPagoPosAsync(
                string strIdDocumentoSesion,
                DateTime fechaSalida,
                DapperContext dpCx)
            {
                var estado = new ParkingPosPagoEstado();
                var refs = await GetDocReferenciadosAsync(strIdDocumentoSesion, dpCx);
                estado.TieneSuplemento = refs.Any(x => x.IdTipoReferencia == 6);

                var pagoPos = refs.FirstOrDefault(x => x.IdTipoReferencia == 5);
                if (pagoPos == null)
                    return estado;

                estado.TieneFacturaParqueadero = true;
                estado.FechaFacturaPos = pagoPos.FechaBase;
                if (!estado.FechaFacturaPos.HasValue)
                {
                    var enc = await GetDocHeaderByIdAsync(pagoPos.DocumentoReferenciado, dpCx);
                    estado.FechaFacturaPos = enc?.DatFechaDocumento;
                }

                var minutosGracia = await Cache.GetParmAsync<int>("ParqueaderoMinutosGracia", dpCx);
                // A negative grace setting is clamped to zero; with zero grace, DentroGraciaSalida
                // and RequiereSuplemento keep their defaults.
                estado.MinutosGraciaSalida = Math.Max(0, minutosGracia);

                if (estado.FechaFacturaPos.HasValue && estado.MinutosGraciaSalida > 0)
                {
                    // The gap is taken as an absolute value. With an invoice at 10:00 and 15 grace
                    // minutes, an exit at 10:12 is inside grace; an exit at 10:20 is outside and
                    // needs a supplement unless one already exists.
                    estado.DentroGraciaSalida = Math.Abs((fechaSalida - estado.FechaFacturaPos.Value).TotalMinutes) <= estado.MinutosGraciaSalida;
                    estado.RequiereSuplemento = !estado.DentroGraciaSalida && !estado.TieneSuplemento;
                }

                return estado;
            }

            /// <summary>
            /// Chooses the time from which the tariff is counted. In preview mode, or without a
            /// dated POS invoice, it is the real entry: DatFechaInicioEvento, or DatFechaEntrega
            /// when that is null. After a POS invoice, billing restarts once the exit grace ends:
            /// an invoice at 10:00 with 15 grace minutes counts from 10:15.
            /// </summary>
            private static DateTime ResolverEntradaTarifaParaCargo(
                Merlin_MovimientoDocumentos_Pedidos_Enc pedido,
                ParkingPosPagoEstado posPago,
                bool esPreviewMaui)
            {
                var entradaReal = pedido.DatFechaInicioEvento ?? pedido.DatFechaEntrega;

                if (esPreviewMaui || !posPago.TieneFacturaParqueadero || !posPago.FechaFacturaPos.HasValue)
                    return entradaReal;

                return posPago.MinutosGraciaSalida > 0
                    ? posPago.FechaFacturaPos.Value.AddMinutes(posPago.MinutosGraciaSalida)
                    : posPago.FechaFacturaPos.Value;
            }

            private static async Task<ParkingCargoResult> CalcularCargoParqueaderoParaSesionAsync(
                ParkingOpenSessionInfo session,
                DateTime salida,
                DapperContext dpCx,
                ParkingPosCourtesyPreviewInput posCourtesyPreview = null)
            {
                // Preview mode applies only when the courtesy input carries a non-blank POS
                // document id; the tariff is then resolved from that POS document's context
                // instead of dpCx.
                var esPreviewMaui = posCourtesyPreview != null && !posCourtesyPreview.StrIdDocumentoPos.IsNullOrEmptyOrWhiteSpace();
                var posPago = await ResolverEstadoPagoPosAsync(session.StrIdDocumento, salida, dpCx);
                var courtesy = await ResolverContextoCourtesyCheckoutAsync(session, posCourtesyPreview, dpCx);
                var tarifaCx = esPreviewMaui
                    ? await ResolverContextoTarifaPosAsync(dpCx, courtesy.StrIdDocumentoPosTarifa)
                    : dpCx;
                var entradaTarifa = ResolverEntradaTarifaParaCargo(session.Pedido, posPago, esPreviewMaui);
                // Entry grace is applied only when billing counts from the real entry; after a POS
                // invoice, the grace is already folded into entradaTarifa.
                var aplicarGraciaEntrada = esPreviewMaui || !posPago.TieneFacturaParqueadero;

                return await BuildParkingCargoAsync(
                    session.Pedido,
                    session.Extension,
                    salida,
                    tarifaCx,
                    courtesy.VistaPrevia,
                    false,
                    esPreviewMaui,
                    entradaTarifa,
                    aplicarGraciaEntrada);
            }

            /// <summary>
            /// Computes the charge for the given exit time, or for server time now, and applies the
            /// pending-invoice state. It then marks the session either as needing operator
            /// collection, with its POS payment options, or as a free exit.
            /// </summary>
            private static async Task EnrichSessionForExitCheckoutAsync(
                ParkingOpenSessionInfo session,
                DapperContext dpCx,
                ParkingPosCourtesyPreviewInput posCourtesyPreview = null,
                DateTime? fechaSalida = null)
            {
                var salida = fechaSalida ?? await SrvFuncs.NowOnServerAsync(dpCx);

                var cargo = await CalcularCargoParqueaderoParaSesionAsync(session, salida, dpCx, posCourtesyPreview);

                // This runs before RequiereCobroOperador, which reads the flags on the same charge
                // object.
                await AplicarEstadoFacturaPendienteAsync(
                    session.StrIdDocumento,
                    cargo,
                    dpCx,
                    salida);

                session.Cargo = cargo;

                if (RequiereCobroOperador(cargo))
                {
                    session.BitRequiereCobroOperador = true;
                    // Payment options are loaded only when collection is needed, and each one is
                    // projected to id, description and cash flag.
                    var medios = await GetMediosPagoPosAsync(dpCx);
                    session.MediosPago = medios?.Select(m => new ParkingMedioPagoOption
                    {
                        IntIdmedioPago = m.IntIdmedioPago,
                        StrDescripcionMedioPago = m.StrDescripcionMedioPago,
                        BitEfectivo = m.BitEfectivo
                    }).ToList();
                    return;
                }

                // A free exit is reported without closing the session here.
                session.BitSalidaGratuita = true;
                session.BitSesionCerrada = false;
            }

            /// <summary>
            /// Collection is required only for a non-null charge that is in neither
            /// grace-without-invoice state and is either still pending without an invoice or has
            /// expired its grace after a POS invoice.
            /// </summary>
            private static bool RequiereCobroOperador(ParkingCargoResult cargo)
                => cargo != null
                   && !cargo.BitGraciaEntradaSinFactura
                   && !cargo.BitGraciaSalidaSinFactura
                   && (cargo.BitCargoPendienteSinFactura || cargo.BitGraciaExpiradaDespuesFacturaPos);

            /// <summary>
            /// Renders the print rows to ESC/POS bytes without a paper cut and stores them as
            /// Base64. It does nothing when there are no rows. Any rendering failure is swallowed,
            /// leaving PrintEscPosBase64 unset.
            /// </summary>
            private static async Task AttachInvoicePrintEscPosAsync(
                ParkingCollectPaymentResult result,
                InfoEmpresa infoE)
            {
                if (result.PrintRows == null || result.PrintRows.Count == 0)
                    return;
                try
                {
                    var bytes = EscPos.BuildEscPosBytes(
                        result.PrintRows, infoE,
                        withPaperCut: false, dualBarcodeCodes: true);
                    result.PrintEscPosBase64 = Convert.ToBase64String(bytes);
                }
                catch
                {
                    // Impresión es opcional; el cierre de cobro ya fue confirmado.
                    await Task.CompletedTask;
                }
            }

            /// <summary>
            /// Builds the entry-ticket rows: company header, title, ticket number, plate, entry
            /// time, a rule line and a Code128 barcode. The scan value is returned alongside the
            /// rows. The header is taken from the argument or loaded by the trimmed id; when no
            /// header is found, the prefix is empty and the number is 0.
            /// </summary>
            public static async Task<ParkingEntryTicketPrintPayload> BuildEntryTicketPrintPayloadAsync(
                string strIdDocumento,
                string strPlaca,
                DateTime datEntrada,
                Merlin_MovimientoDocumentosFacturacion_Enc encabezado,
                DapperContext context)
            {
                using (var dpCx = Cx.Clone(context))
                {
                    var infoE = (await Cache.GetAsync<InfoEmpresa>(0, dpCx));
                    var doc = encabezado
                              ?? await GetDocHeaderByIdAsync(strIdDocumento?.Trim(), dpCx);
                    var tipoDoc = doc != null
                        ? await Cache.GetAsync<Merlin_TiposDocumentos>(doc.IntIdDocumento, dpCx)
                        : null;

                    // The parking print layout is applied before the rows are built.
                    await ApplyParkingPrintLayoutAsync(dpCx);

                    var prefix = tipoDoc?.StrPrefijoDocumento?.Trim() ?? string.Empty;
                    var numDoc = doc?.NumDocumentonumero ?? 0m;
                    var barcodeScanValue = ParkingTicketNumber.FormatScanValue(numDoc);
                    var ticketDisplay = ParkingTicketNumber.FormatDisplayNumber(prefix, numDoc);

                    var rows = new List<PrintingRow>();
                    if (infoE != null)
                    {
                        OPosFuncs.InfoEmpresa(rows, infoE);
                        // Printer-initialize rows are removed from the company header block, so
                        // the ticket rows do not carry that command.
                        rows.RemoveAll(r => r?.Text == EscCmd.InitializePrinter);
                    }

                    OPosFuncs.AddRow(rows, new PrintingRow(
                        "PARQUEADERO",
                        OPosAlignments.Center
                    )
                    { FontWeigth = OPosFontWeigths.Bold });

                    OPosFuncs.AddRow(rows, new PrintingRow(
                        ticketDisplay ?? "",
                        OPosAlignments.Center
                    )
                    { FontWeigth = OPosFontWeigths.Bold });

                    OPosFuncs.AddRow(rows, new PrintingRow(
                        $"Placa: {strPlaca?.Trim()}",
                        OPosAlignments.Center
                    )
                    { FontWeigth = OPosFontWeigths.Bold });

                    // The "g" format gives the short date and short time in the current culture.
                    OPosFuncs.AddRow(rows, new PrintingRow(
                        datEntrada.ToString("g", CultureInfo.CurrentCulture),
                        OPosAlignments.Center
                    ));

                    OPosFuncs.AddRow(rows, OPosFuncs.GetLine('_'));

                    // The barcode encodes the same scan value returned in the payload, so callers
                    // can match a scanned ticket to it.
                    OPosFuncs.AddRow(rows, new PrintingRow(
                        barcodeScanValue,
                        OPosAlignments.Center,
                        function: PrintFunction.Barcode128
                    ));

                    // Two blank rows add trailing feed after the barcode.
                    OPosFuncs.AddRow(rows, new PrintingRow(
                        " ",
                        OPosAlignments.Left
                    ));
                    OPosFuncs.AddRow(rows, new PrintingRow(
                        " ",
                        OPosAlignments.Left
                    ));

                    return new ParkingEntryTicketPrintPayload
                    {
                        Rows = rows,
                        BarcodeScanValue = barcodeScanValue
                    };
                }
            }

            /// <summary>
            /// Returns an empty prefix when the parking document context cannot be resolved.
            /// </summary>
            public static async Task<string> GetParkingDocumentPrefixAsync(DapperContext context)
            {
                var ctx = await GetParkingDocumentIdContextAsync(context);
                return ctx?.StrPrefijoDocumento ?? string.Empty;
            }

            /// <summary>
            /// The parking document type comes from the cached module parameters keyed 60. The
            /// result is null when that entry is missing or has no positive document id. The
            /// company id defaults to 0 and the prefix to an empty string when the company info or
            /// the document type is missing.
            /// </summary>
            public static async Task<ParkingDocumentIdContext> GetParkingDocumentIdContextAsync(DapperContext context)
            {
                using (var dpCx = Cx.Clone(context))
                {
                    var empresa = await Cache.GetAsync<InfoEmpresa>(0, dpCx);
                    var modulo = await Cache.GetAsync<Merlin_ParametrosEmpresa_x_Modulo>(60, dpCx);

                    if (modulo == null || modulo.IntIdDocumento <= 0)
                        return null;

                    var tipo = await Cache.GetAsync<Merlin_TiposDocumentos>(modulo.IntIdDocumento, dpCx);

                    return new ParkingDocumentIdContext
                    {
                        IntIdEmpresa = empresa?.IntIdEmpresa ?? 0,
                        StrPrefijoDocumento = tipo?.StrPrefijoDocumento?.Trim() ?? string.Empty
                    };
                }
            }
        }
    }
}
