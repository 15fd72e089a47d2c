/*
 * Handles asset rental work for the document engine: counting rental periods between two dates,
 * building an item's occupancy timeline, settling rentals at a date, and collecting settlement
 * data from an order. It also keeps the start of the mail import search window in cached
 * parameters, which ObtenerFechaInicioBusquedaAsync reads and ActualizarFechaUltimaBusquedaAsync
 * writes back. CalculoTablaPeridosAlquiler reads a cached flag to choose between classic unit
 * conversion and the period-type rules in CalculoPeriodosAlquilerPorTipoAsync. Validation problems
 * go through HandleError on the document's or validable's EstadoValidar, and the methods go on
 * with null or zero results.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Demanda;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

#nullable enable

#pragma warning disable

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
	public static partial class EngineFuncs
	{
		/// <summary>
		/// Returns the stored last search date plus one second, but never earlier than
		/// ComprasImportMailDiasAtras days before UtcNow. For example, with a 7-day limit, a last
		/// search 10 days ago gives UtcNow minus 7 days, and a last search 2 hours ago gives that
		/// instant plus 1 s.
		/// </summary>
		private static async Task<DateTime> ObtenerFechaInicioBusquedaAsync(DapperContext context)
		{
			DateTime fechaUltimaBusqueda = default;
			Int32 diasMaximosAtras = 7;

			try
			{
				fechaUltimaBusqueda = await Cache.GetParmAsync<DateTime>("ComprasImportFechaUltimaBusquedaMail", context, forceUpdate: true);
				// The value is later compared with DateTime.UtcNow, so a Local value is converted
				// and an Unspecified one is taken as already UTC.
				if (fechaUltimaBusqueda.Kind == DateTimeKind.Local)
					fechaUltimaBusqueda = fechaUltimaBusqueda.ToUniversalTime();
				else if (fechaUltimaBusqueda.Kind == DateTimeKind.Unspecified)
					fechaUltimaBusqueda = DateTime.SpecifyKind(fechaUltimaBusqueda, DateTimeKind.Utc);
			}
			catch
			{
				// A failed read counts as no stored date, so the day limit below is used.
				fechaUltimaBusqueda = default;
			}

			try
			{
				diasMaximosAtras = await Cache.GetParmAsync<int>("ComprasImportMailDiasAtras", context, forceUpdate: false);
				// A zero setting would make the window start at now, so it falls back to 7 days
				// like a failed read.
				if (diasMaximosAtras == 0)
					diasMaximosAtras = 7;
			}
			catch
			{
				diasMaximosAtras = 7;
			}

			DateTime fechaLimiteMinima = DateTime.UtcNow.AddDays(-diasMaximosAtras);

			if (fechaUltimaBusqueda == default || fechaUltimaBusqueda < fechaLimiteMinima)
			{
				return fechaLimiteMinima;
			}
			else
			{
				// Adding one second starts the search just after the instant the last search
				// already covered.
				return fechaUltimaBusqueda.AddSeconds(1);
			}
		}


		/// <summary>
		/// Saves the date as UTC to match the conversion done on reading. Errors only reach debug
		/// output, so the caller is never told that the update failed.
		/// </summary>
		private static async Task ActualizarFechaUltimaBusquedaAsync(DateTime fecha, DapperContext context)
		{
			try
			{
				var fechaUtc = fecha.Kind == DateTimeKind.Utc ? fecha : fecha.ToUniversalTime();
				await Cache.UpdateParmAsync("ComprasImportFechaUltimaBusquedaMail", fechaUtc, context);
			}
			catch (Exception ex)
			{
				Debug.WriteLine("Error updating ComprasImportFechaUltimaBusquedaMail: " + ex.Message);
			}
		}


		/// <summary>
		/// Finds the transactional concept of the document named in StrIdDocumentoBaseNota through
		/// its billing movement header. When none is found it records DocumentoBaseNotaRequerido
		/// and returns null.
		/// </summary>
		private static async Task<int?> GetIdConceptoTransaccionalByDocumentoBaseNotaAsync(EngineDocument doc, DapperContext dpCx)
		{
			var conceptoBase = await dpCx.Select<Merlin_ConceptosTransaccionales>()
				.WithNoLock()
				.Where("IntIdConceptoTransaccional in (select IntIdConceptoTransaccional  from Merlin_MovimientoDocumentosFacturacion_Enc where StrIdDocumento = @StrIdDocumento)")
				.AddParameter("StrIdDocumento", doc.Header.StrIdDocumentoBaseNota)
				.FirstOrDefaultAsync();

			doc.Header.EstadoValidar.HandleError(conceptoBase == null, Errors.DOCUMENTO_DocumentoBaseNotaRequerido);

			return conceptoBase?.IntIdConceptoTransaccional;
		}


		/// <summary>
		/// Clears both errors first so that a new calculation does not keep errors left by an
		/// earlier call.
		/// </summary>
		public static async Task<decimal> CalculoTablaPeridosAlquiler(IValidable vld, Merlin_ConceptosFacturacion itemAlquiler, DateTime? fechaInicial, DateTime? fechaFinal, DapperContext dpCx)
		{
			vld.EstadoValidar.RemoveError(Errors.RENTAACTIVOS_PeridosDeAlquilerRequeridos);
			vld.EstadoValidar.RemoveError(Errors.RENTAACTIVOS_InconsistenciasPrevias);


			//Version vieja, en la que los dias se calculan parcial o completos.
			var clasica = await Cache.GetParmAsync<bool>("RentaActivosCalculoPeriodosClasico", dpCx);
			if (clasica)
			{
				int numDias = 1;
				var umBase = await dpCx.Select<Merlin_UnidadesDeMedida>().Where(x => x.StrDescripcion == "SEGUNDOS").FirstOrDefaultAsync();
				vld.HandleError(umBase == null, Errors.RENTAACTIVOS_UMBaseSegundosNoEncontrada);
				int idUm;
				var um = await Cache.GetAsync<Merlin_UnidadesDeMedida>(idUm = itemAlquiler.IntIdUM_Alquiler ?? (await Cache.GetParmAsync<int>("IntIdUmPeriodoAlquilerBase", dpCx)), dpCx);	itemAlquiler.Merlin_UnidadesDeMedidaAlquiler = um;
				vld.HandleError(um == null, Errors.RENTAACTIVOS_UMBaseAlquilerNoExiste);
				// Classic path: seconds between the dates plus 2 are converted from the SEGUNDOS
				// unit into the rental unit. Both dates must have values. If the unit holds 86400
				// s, 1.5 days gives 129602 s, about 1.50002, which becomes 2.
				TimeSpan diff = (fechaFinal.Value - fechaInicial.Value); double segundosEntreFechas = diff.TotalSeconds + 2;
				var numCantidadPeriodosAlquiler = ItemFuncs.ConvertBetweenMeasureUnits(umBase, um, (decimal)segundosEntreFechas);
				//El minimo es 1, y se redondea al entero mas cercano.
				if (numCantidadPeriodosAlquiler < numDias) numCantidadPeriodosAlquiler = numDias;
				// Math.Round on a decimal with 0 digits rounds an exact .5 to the nearest even
				// number, so 2.5 becomes 2.
				numCantidadPeriodosAlquiler = Math.Round(numCantidadPeriodosAlquiler ?? 0, 0);
				return numCantidadPeriodosAlquiler ?? 0;
			}

			return await CalculoPeriodosAlquilerPorTipoAsync(vld, itemAlquiler, fechaInicial, fechaFinal, dpCx);
		}


		/// <summary>
		/// Rental periods by the period type of the item's rental unit (EvvaRex_TipoPeriodoAlquiler):
		/// whole periods of MinutosTotales, plus one for a started period unless the pickup falls
		/// within MinutosGraciaRecogida after the last whole period ends (with
		/// TiempoGraciaEnDiaCalendarioSiguiente, after the start of the next calendar day). The
		/// minimum is 1. Missing configuration or dates leave an error on vld and give 0.
		/// </summary>
		private static async Task<decimal> CalculoPeriodosAlquilerPorTipoAsync(IValidable vld, Merlin_ConceptosFacturacion itemAlquiler, DateTime? fechaInicial, DateTime? fechaFinal, DapperContext dpCx)
		{
			int idUm = itemAlquiler.IntIdUM_Alquiler ?? await Cache.GetParmAsync<int>("IntIdUmPeriodoAlquilerBase", dpCx);
			var um = await Cache.GetAsync<Merlin_UnidadesDeMedida>(idUm, dpCx);
			itemAlquiler.Merlin_UnidadesDeMedidaAlquiler = um;
			vld.HandleError(um == null, Errors.RENTAACTIVOS_UMBaseAlquilerNoExiste);
			// The period type is looked up with the same id as the unit of measure, so each rental
			// unit needs a matching EvvaRex_TipoPeriodoAlquiler row.
			var tipo = um == null ? null : await Cache.GetAsync<EvvaRex_TipoPeriodoAlquiler>(idUm, dpCx);
			vld.EstadoValidar.HandleError(um != null && tipo == null, Errors.RENTAACTIVOS_UnidadDeMedidaSinConfigurar, new object[] { um?.StrDescripcion });
			vld.HandleError(tipo == null || tipo.MinutosTotales <= 0 || !fechaInicial.HasValue || !fechaFinal.HasValue, Errors.RENTAACTIVOS_InconsistenciasPrevias);
			// Returns 0 when the unit or period type is missing, when MinutosTotales is not
			// positive, or when either date is null.
			if (vld.HasError(Errors.RENTAACTIVOS_InconsistenciasPrevias)) return 0;

			decimal minutos = (decimal)(fechaFinal.Value - fechaInicial.Value).TotalMinutes;
			decimal periodos = Math.Floor(minutos / tipo.MinutosTotales);
			if (minutos > periodos * tipo.MinutosTotales)
			{
				DateTime finPeriodos = fechaInicial.Value.AddMinutes((double)(periodos * tipo.MinutosTotales));
				// With MinutosTotales 1440 and 60 grace minutes, Monday 10:00 to Wednesday 10:30
				// gives 2 whole periods ending Wednesday 10:00. The limit is 11:00, so the result
				// stays 2. With the next-day flag the limit becomes Thursday 01:00.
				DateTime limiteGracia = (tipo.TiempoGraciaEnDiaCalendarioSiguiente ? finPeriodos.Date.AddDays(1) : finPeriodos).AddMinutes((double)tipo.MinutosGraciaRecogida);
				if (fechaFinal.Value > limiteGracia) periodos++;
			}
			return Math.Max(periodos, 1);
		}

		/// <summary>
		/// Sets Total from the item's active inventory and adds one TimeLineItem per rental event.
		/// It sums their amounts into Ocupado and then sets Disponible. Placeholder dates are
		/// replaced with the requested range, and the view window is set from the events, or from
		/// startDate and endDate when there are none.
		/// </summary>
		public static async Task GetOcupacionByItemAsync(TimeLineInfo info, decimal idItem, DapperContext context, OcupacionRentaActivosParms parms, DateTime startDate, DateTime endDate)
		{

			info.InventarioInfo.Total = await ItemFuncs.GetInventarioActivoByItemAsync(idItem, context);

			DateTime ahora = await SrvFuncs.NowOnServerAsync(context);
			info.Events = new AsyncObservableCollection<TimeLineItem>();
			var eventos = await GetOcupacionAfByItemAsync(parms, context);

			foreach (var evento in eventos)
			{
				var endDateOriginal = evento.DatFehaRecogida ?? evento.DatFechaEntrega;
				// A pickup that is already past is drawn up to now, and every other event is drawn
				// up to its pickup date, or the requested end date when it has none.
				var newEndDate = (evento.DatFehaRecogida ?? evento.DatFechaEntrega) < ahora ? ahora : (evento.DatFehaRecogida ?? endDate);


				// The box text is built from the pickup date, or the delivery date when there is
				// no pickup, relative to the server's current time.
				var leftBox = FormatDateOnBox(endDateOriginal, ahora);
				var tlEvent = new TimeLineItem(leftBox)
				{
					Amount = evento.NumCantidad,
					StartDate = evento.DatFechaEntrega,
					EndDate = newEndDate,
					Description = $"{evento.NumCantidad:F0}",
					ToolTipInfo = $"Documento: {Funcs.GetDocNumberWithPrefix(evento.StrIdDocumentoFinal)}\n" +
					   $"Item: {evento.StrDescripcionConcepto}\n" +
					   $"{"Activo fijo"}: {evento.NumCantidad:F0} x {evento.StrDescripcionConceptoActivo}\n" +
					   $"Cliente: {evento.StrNitUsuario.Trim()}-{evento.StrNombreUsuario}\n" +
					   $"Direccion: {evento.StrDireccion}\n" +
					   $"Teléfono Fijo: {evento.StrTelefono.Trim()}\n" +
					   $"Telefono Movil: {evento.StrTeleFonoMoviltercero}\n" +
					   $"{string.Format("{0}: {1:f}\n", "Entregar:", evento.DatFechaEntrega)}" +
					   $"{string.Format("{0}: {1:f}", "Debe devolver", evento.DatFehaRecogida)}",
				};

				info.InventarioInfo.Ocupado += getAmount(tlEvent);

				info.Events.Add(tlEvent);
			}
			// Available stock is worked out once all events have been added to Ocupado.
			info.InventarioInfo.Disponible = info.InventarioInfo.Total - info.InventarioInfo.Ocupado;
			//Se ponen todos los eventos que no tienen fecha inicial en la fecha inicial por mostrar
			foreach (var infoOcupacion in info.Events.Where(x => x.StartDate.Year == 1))
			{
				// Year 1 is the default DateTime value, so these events have no real start date.
				infoOcupacion.StartDate = startDate;
			}

			//Se ponen todos los eventos que no tienen fecha final al final de la ultima fecha por mostrar
			foreach (var infoOcupacion in info.Events.Where(x => x.EndDate.Year == 9999))
			{
				// Year 9999 marks an open end such as DateTime.MaxValue.
				infoOcupacion.EndDate = endDate;
			}

			if (info.Events.Count > 0)
			{
				// The window starts at FirstMonthDay of the earliest event start.
				info.StartDate = info.Events.Min(s => s.StartDate).FirstMonthDay();
				//Se amplia la fecha final en 2 dias, para que se vea mejor.
				info.EndDate = info.Events.Max(s => s.EndDate).AddDays(2);
			}
			else
			{
				info.StartDate = startDate.FirstMonthDay();
				info.EndDate = endDate;
			}

			// Local helper that gives the amount each event adds to Ocupado.
			decimal getAmount(TimeLineItem evt)
			{
				return evt.Amount;
			}
		}


		/// <summary>
		/// Looks up the reference type only while it is still NO_DEFINIDO, so later calls skip the
		/// lookup.
		/// </summary>
		private static async Task AsegurarTipoReferenciaAsync(EngineDocument doc)
		{
			if (doc.TipoReferencia == TipoReferenciaDocumento.NO_DEFINIDO)
			{
				await GetTipoReferenciaAsync(doc);
			}
		}


		public static async Task VldDocumentosAsocETPTAsync(EngineDocument doc, DapperContext context, DapperContext dpCx)
		{
			// Removes the settlement entry that refers to this same document before any
			// recalculation.
			var excluir = doc.InfoLiquidarAlquiler.LiquidacionesPorFecha.Where(x => x.DocumentoReferenciado == doc.Header.StrIdDocumento).FirstOrDefault();
			if (excluir != null) doc.InfoLiquidarAlquiler.LiquidacionesPorFecha.Remove(excluir);
			if (doc.TipoReferencia == TipoReferenciaDocumento.ETPT)
			{
				await LiquidarAFechaAsync(doc, await SrvFuncs.NowOnServerAsync(context), dpCx);
				foreach (var item in doc.InfoLiquidarAlquiler.Detalle)
				{
					// Each line is set to settle what is still outstanding. For example, 10 rented
					// with 4 settled before gives 6, and with 12 settled before it gives 0.
					item.CantidadLiquidar = item.CantidadAlquilada - item.CantidadLiquidadaAnterior;
					item.CantidadLiquidar = item.CantidadLiquidar < 0 ? 0 : item.CantidadLiquidar;
					await VldLiquidarRentaActivosAsync(doc, item);
				}
			}
		}


		/// <summary>
		/// Loads the order in CONSULTAR mode and merges its detail lines by NumIdConcepto. The
		/// first line of a concept sets the periods, the typed value and the fixed-asset item.
		/// Later lines of that concept only add their quantity, and a null quantity counts as 0.
		/// </summary>
		public static async Task<InfoLiquidarAlquilerHeader> FormatInfoLiquidarAlquiler(string idPedido, DapperContext dpCx)
		{
			InfoLiquidarAlquilerHeader info = new InfoLiquidarAlquilerHeader();
			var doc = await EngineFuncs.LoadDocument(idPedido, EvvaRex.Modelos.Shared.Enums.ModoProcesamiento.CONSULTAR, dpCx);
			info.InfoPedido = doc.HeaderAuxPedidos;
			foreach (MovimientoBase item in doc.Detail)
			{
				var existe = info.Detalle.FirstOrDefault(x => x.ItemAlquiler.NumIdConcepto == item.NumIdConcepto);
				if (existe != null)
				{
					existe.CantidadAlquilada += item.NumCantidadDigitada ?? 0;
				}
				else
				{
					// The fixed-asset item is fetched only when the billing concept names one and
					// is null otherwise.
					var itemActivoFijo = item.Merlin_ConceptosFacturacion.NumIdConceptoActivo == null ? null : await ItemFuncs.GetItemAsync(item.Merlin_ConceptosFacturacion.NumIdConceptoActivo.Value, dpCx);
					InfoLiquidarAlquiler tmpItem = new InfoLiquidarAlquiler()
					{
						ItemAlquiler = item.Merlin_ConceptosFacturacion,
						CantidadAlquilada = item.NumCantidadDigitada ?? 0,
						PeridosAlquiler = item.NumCantidadPeriodosAlquiler ?? 0,
						ItemActivoFijo = itemActivoFijo,
						NumValorFacturacionDigitado = item.NumValorFacturacionDigitado ?? 0
					};
					info.Detalle.Add(tmpItem);
				}
			}

			return info;

		}


	}

}
