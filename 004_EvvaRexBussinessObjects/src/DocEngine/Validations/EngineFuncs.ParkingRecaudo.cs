/*
 * Supports charging for a parking session, made of payment-collection steps and a charge
 * calculation from entry and exit times. Most steps take the shared ParkingCollectPaymentResult,
 * merge errors into it or into its EstadoValidar, and return a bool so the caller can stop at the
 * first failing step. The printing step works on a cloned context and only fills PrintRows when
 * post-processing yields printing data. BuildParkingCargoAsync turns parked minutes into billable
 * tariff periods after entry grace and purchase courtesy, then prices them through a simulated
 * document.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Parking;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        public static partial class Parking
        {
			/// <summary>
			/// Looks up the document type for the electronic POS module at the station's site and
			/// stores it in the header field IntIdDocumentoConfirmar. A null estacionParms passes a
			/// null site to the selector. It returns false whenever the result holds errors,
			/// including ones added before this call.
			/// </summary>
			private static async Task<bool> AsignarTipoDocPosElectronicoAsync(
				ParkingCollectPaymentResult result,
				EngineDocument doc,
				Merlin_ParametrosEmpresa_Estaciones estacionParms,
				DapperContext dpCx)
			{
				int? idTipoDoc = await DocumentTypeSelectorAsync(Modules.VentasFacturacionPOSElectronico, estacionParms?.IdSede, dpCx);
				result.HandleError(!idTipoDoc.HasValue, Errors.FACTURACION_TipoDocFacturacionPOSElectronicoSinAsignar, null, TipoInconsistencia.Errores, null, false, "");
				if (!result.IsValid) return false;
				await SetHeaderValue(doc, "IntIdDocumentoConfirmar", idTipoDoc.Value);
				return true;
			}

			/// <summary>
			/// Same flow as the electronic variant, but for the plain POS module, and the error
			/// message names the module that has no document type.
			/// </summary>
			private static async Task<bool> AsignarTipoDocPosAsync(
				ParkingCollectPaymentResult result,
				EngineDocument doc,
				Merlin_ParametrosEmpresa_Estaciones estacionParms,
				DapperContext dpCx)
			{
				int? idTipoDoc = await DocumentTypeSelectorAsync(Modules.VentasPos, estacionParms?.IdSede, dpCx);
				result.HandleError(!idTipoDoc.HasValue, Errors.DOCUMENTO_ModuloSinDocumentoAsignado, new object[] { Modules.VentasPos }, TipoInconsistencia.Errores, null, false, "");
				if (!result.IsValid) return false;
				await SetHeaderValue(doc, "IntIdDocumentoConfirmar", idTipoDoc.Value);
				return true;
			}

			private static async Task<bool> GuardarDocumentoRecaudoAsync(
				ParkingCollectPaymentResult result,
				EngineDocument doc,
				DapperContext dpCx)
			{
				// After saving, the header's validation state is merged into the result under the
				// General group, so save errors reach the caller.
				await SaveProgramaticDocumentInExternalContext(doc, dpCx);
				result.EstadoValidar.JoinSimple(doc.Header.EstadoValidar, GrupoInconsistencias.General);
				return doc.IsValid;
			}

			private static async Task<bool> RecaudarDocumentoRecaudoAsync(
				ParkingCollectPaymentResult result,
				EngineDocument doc,
				ObservableCollection<Merlin_MediosPago> movimientoCaja,
				DapperContext dpCx)
			{
				// Records the payment movements against the document, then surfaces the header's
				// validation state through the result like the save step.
				await RecaudarDocumentoPos(doc, movimientoCaja, dpCx, null, false);
				result.EstadoValidar.JoinSimple(doc.Header.EstadoValidar, GrupoInconsistencias.General);
				return doc.IsValid;
			}

			private static async Task ConfirmarDocumentoDummieAsync(EngineDocument doc, DapperContext dpCx)
			{
				// Nothing happens for documents that are not dummy.
				if (await DocEsDummieAsync(doc))
					await ConfirmarDocumentoEnContextoExterno(doc, dpCx, true);
			}

			private static async Task<bool> ActualizarFechasDocumentoAsync(EngineDocument doc, DapperContext dpCx)
			{
				// One server timestamp is used for the collection, document and due dates, so all
				// three match. Only those three columns are updated.
				DateTime fecha = await SrvFuncs.NowOnServerAsync(dpCx);
				doc.Header.DatFechaRecaudo = fecha;
				doc.Header.DatFechaDocumento = fecha;
				doc.Header.DatFechaVencimiento = fecha;
				await dpCx.UpdateAsync<Merlin_MovimientoDocumentosFacturacion_Enc>(
					doc.Header,
					doc.Header.GetMemberNames<Merlin_MovimientoDocumentosFacturacion_Enc>(g => new { g.DatFechaRecaudo, g.DatFechaDocumento, g.DatFechaVencimiento }));
				return doc.IsValid;
			}

			private static async Task<bool> ReferenciarDocumentoEnSesionAsync(
				ParkingOpenSessionInfo session,
				EngineDocument doc,
				ParkingCargoResult cargo,
				DateTime fechaSalida,
				DapperContext dpCx)
			{
				List<EvvaRex_DocumentosReferenciados> refs = await GetDocReferenciadosAsync(session.StrIdDocumento, dpCx);
				// The first charge linked to a session is Parqueadero. Any later charge, or one
				// made after the grace expired following a POS invoice, is ParqueaderoAdicional.
				bool tieneFacturaPrincipal = refs.Any(x => x.IdTipoReferencia == (int)TipoReferenciaDocumento.Parqueadero);
				TipoReferenciaDocumento tipoRef = tieneFacturaPrincipal || cargo.BitGraciaExpiradaDespuesFacturaPos
					? TipoReferenciaDocumento.ParqueaderoAdicional
					: TipoReferenciaDocumento.Parqueadero;
				await ReferenciarDocumentoParkingEnContextoExterno(session.StrIdDocumento, doc.Header.StrIdDocumento, tipoRef, fechaSalida, dpCx);
				return true;
			}

			private static async Task ImprimirDocumentoRecaudoAsync(
				ParkingCollectPaymentResult result,
				EngineDocument doc,
				DapperContext dpCx)
			{
				// Post-processing runs on a cloned context that is disposed when printing
				// finishes.
				using (DapperContext postCx = Cx.Clone(dpCx))
				{
					InfoUbicacion infoPos = new InfoUbicacion();
					bool esElectronico = await EsDocElectronicoAsync(doc.Header.StrIdDocumento, postCx);
					// A sales note is also checked, so it is treated as electronic when the first
					// check fails.
					if (!esElectronico) esElectronico = await EsNotaVentaFace(doc.Header.StrIdDocumento, postCx);
					if (esElectronico)
					{
						await NotificarEnviandoDian(doc, postCx);
					}
					await PostprocesarDocumentoPosElectronicoAsync(infoPos, doc, null, postCx);

					DocumentPrintingData printData = infoPos.InfoImpresion?.FirstOrDefault();
					// Only the first printing entry is used. With none, PrintRows stays unchanged.
					if (printData == null) return;

					await ApplyParkingPrintFormatAsync(printData, postCx);
					InfoEmpresa infoE = await Cache.GetAsync<InfoEmpresa>(0, postCx);
					result.PrintRows = OPosFuncs.BuildPosDocument(printData, infoE);
					await AttachInvoicePrintEscPosAsync(result, infoE);
				}
			}
		
			internal static async Task<ParkingCargoResult> BuildParkingCargoAsync(
				Merlin_MovimientoDocumentos_Pedidos_Enc pedido,
				EvvaRex_Parqueadero_Pedido extension,
				DateTime fechaSalida,
				DapperContext context,
				bool cortesiaVistaPrevia = false,
				bool cortesiaPorFacturaVinculada = false,
				bool aplicarCourtesyPersistida = true,
				DateTime? entradaTarifa = null,
				bool aplicarGraciaEntrada = true
				)
			{
				using var dpCx = Cx.Clone(context);
				// Entry time precedence is the explicit tariff entry, then the event start, then
				// the delivery date.
				DateTime fechaEntrada = entradaTarifa ??
				        pedido.DatFechaInicioEvento ??
				        pedido.DatFechaEntrega;

				// Minutes are rounded up and never negative. For example, 61.2 minutes gives 62.
				// An entry of DateTime.MinValue counts as 0 minutes.
				int minutosRaw = fechaEntrada == DateTime.MinValue 
					? 0 
					: Math.Max(0, (int)Math.Ceiling((fechaSalida - fechaEntrada).TotalMinutes));

				int graciaEntrada = Math.Max(0, await Cache.GetParmAsync<int>("ParqueaderoMinutosGraciaEntrada", dpCx));

				// Stays within the entry grace return a zero charge with
				// BitGraciaEntradaSinFactura set, but still report the unit period value.
				if (aplicarGraciaEntrada && graciaEntrada > 0 && minutosRaw <= graciaEntrada)
				{
					decimal valorUnitarioGraciaEntrada = await ObtenerValorPeriodoTarifaAsync(dpCx);
					return new ParkingCargoResult
					{
						MinutosEstacionados = minutosRaw,
						MinutosFacturables = 0,
						PeriodosTarifa = 0,
						ValorUnitarioPeriodo = valorUnitarioGraciaEntrada,
						MontoCargo = 0m,
						BitGraciaEntradaSinFactura = true
					};
				}

				// The courtesy stored on the extension applies only when aplicarCourtesyPersistida
				// is set. A preview or a linked invoice can also trigger it.
				bool cortesiaPersistida = aplicarCourtesyPersistida && (extension?.BitCortesiaAplicada ?? false);
				bool aplicarCortesiaParaCargo = cortesiaPersistida || cortesiaVistaPrevia || cortesiaPorFacturaVinculada;

				int minutosGratisPorCompra = aplicarCortesiaParaCargo
					? await Cache.GetParmAsync<int>("ParqueaderoMinutosGratisPorCompra", dpCx)
					: 0;
				// Free minutes are subtracted from the stay. For example, 62 minutes with 30 free
				// leaves 32 billable minutes.
				int minutosFacturables = Math.Max(0, minutosRaw - minutosGratisPorCompra);

				// The period length is at least 1 so the division cannot be by zero. With a
				// 15-minute period, 32 minutes becomes ceil(2.13), which is 3 periods.
				int minutosPeriodoTarifa = Math.Max(1, await Cache.GetParmAsync<int>("ParqueaderoMinutosPeriodoTarifa", dpCx));
				int periodosTarifa = minutosFacturables <= 0 
					? 0 
					: (int)Math.Ceiling((double)minutosFacturables / (double)minutosPeriodoTarifa);

				decimal valorUnitario = await ObtenerValorPeriodoTarifaAsync(dpCx);
				decimal numIdContratoTarifa = await ResolverNumIdContratoTarifaAsync(pedido, dpCx);

				// The amount comes from simulating a document for the periods under the resolved
				// contract, not from unit value times periods.
				decimal montoCargo = periodosTarifa > 0 
					? await SimularMontoCargoDocumentoAsync(periodosTarifa, numIdContratoTarifa, dpCx) 
					: 0m;

				// The preview flag is reported only when the courtesy actually cuts the charge and
				// neither a stored nor an invoice-linked courtesy applies.
				bool cortesiaReduceCargo = aplicarCortesiaParaCargo && minutosGratisPorCompra > 0;
				return new ParkingCargoResult
				{
					MinutosEstacionados = minutosRaw,
					MinutosFacturables = minutosFacturables,
					PeriodosTarifa = periodosTarifa,
					ValorUnitarioPeriodo = valorUnitario,
					MontoCargo = montoCargo,
					BitCortesiaReduceCargo = cortesiaReduceCargo,
					BitCortesiaVistaPrevia = cortesiaVistaPrevia && !cortesiaPersistida && !cortesiaPorFacturaVinculada && cortesiaReduceCargo,
					BitGraciaEntradaSinFactura = false
				};
			}
        }
    }
}
