/*
 * Handles item costing and its side effects on prices: notifying price changes after a price
 * import, preparing a new cost record while wiring change handlers that recompute suggested
 * prices, saving that cost, and checking reclassification rows against the item's current fields
 * and its class, line and group catalog. Every method opens its own clone of the passed
 * DapperContext through Cx.Clone and disposes it when its using block ends. The record that
 * CrearCosto returns is meant to be passed as costoInsert to AplicarCosteo. The two
 * reclassification helpers both record warnings or errors on the row, then merge the row's state
 * and log text into the shared ReclasificarPreviewResult.
 */
using AutoMapper;
using Dapper;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using static EvvaRex.BussinessObjects.Precios;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Admin;
using EvvaRex.Modelos.Shared.Plugins;
using EvvaRex.Tools;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MailKit.Search;
using System.Net.Sockets;
using System.Data;
using System.Diagnostics.Contracts;

namespace EvvaRex.BussinessObjects.Items
{
	public static partial class ItemFuncs
	{
		/// <summary>
		/// Each report with price info gets its price detail row reloaded by NumIdPrecio, without
		/// locking. The change is then notified, and the row's validation state is joined into the
		/// report. Reports whose InfoPrecio is null, or whose row is missing, are skipped without
		/// any message, and an empty list does nothing.
		/// </summary>
		public static async Task NotificarCambioPreciosInformeAsync(List<InformeImportarPrecios> procesados, DapperContext contexto)
		{
			// One cloned context serves every report in the loop and is disposed after the last
			// one.
			using (var dpCtx = Cx.Clone.Invoke(contexto))
			{
				foreach (var informe in procesados)
				{
					if (informe.InfoPrecio != null)
					{
						var itemPrecio = await dpCtx.Select<Merlin_ListaPreciosdetalle>()
													  .WithNoLock()
													  .Where(x => x.NumIdPrecio == informe.InfoPrecio.NumIdPrecio).FirstOrDefaultAsync();

						if (itemPrecio != null)
						{
							await ItemFuncs.NotificarCambioPrecioAsync(itemPrecio, dpCtx);
							informe.EstadoValidar.JoinSimple(itemPrecio);

						}
					}
				}
			}
		}

	/// <summary>
	/// Builds, but does not save, a cost record for idItem, and subscribes recalculation handlers
	/// to the item, to its last cost and to its main prices. The new record starts with
	/// NumCostoUltimo at zero and NumCostoAnteriorUltimo at the current standard cost, so a
	/// standard cost of 120 gives previous 120 and last 0. item.UltimoCosto must be non-null,
	/// because its event is subscribed directly.
	/// </summary>
	public static async Task<EvvaRex.Modelos.Shared.Transaccional.Merlin_ConceptosFacturacion_Costos?> CrearCosto(this Merlin_ConceptosFacturacion item, decimal idItem, DapperContext context)
	{
		using (var dpCx = Cx.Clone.Invoke(context))
		{
			// The flag is shared by closure between the handler on UltimoCosto and the handlers on
			// each main price. While one handler is awaiting, change events raised by its own
			// recalculation see true and are ignored, which stops margin and suggested-price
			// updates from re-triggering each other.
			bool actualizandoPrecio = false;
			CalculadoraPrecio calculadora = new CalculadoraPrecio(item, context);

			item.UltimoCosto.PropertyChanged += async (sender, e) =>
			{
				using (var dpCx2 = Cx.Clone.Invoke(context))
				{
					if (sender is Merlin_ListaPreciosdetalle registroCostos)
					{
						if (!actualizandoPrecio)
						{
							actualizandoPrecio = true;

							// A margin change recomputes the suggested price, and a
							// suggested-price change adjusts the exchange rate for a manual price.
							// Each event carries one property name, so at most one branch runs.
							if (e.PropertyName == "NumPorcentajeUtilidad")
							{
								await ItemFuncs.CalcularPrecioSugeridoAsync(item.UltimoCosto, dpCx2);
							}

							if (e.PropertyName == "PrecioSugerido")
							{
								await ItemFuncs.AjustarTasaCambioPrecioManual(item.UltimoCosto, registroCostos, dpCx2);
							}
							actualizandoPrecio = false;
						}
					}
				}
			};

			// A standard-cost change is copied into UltimoCosto.NumCostoUltimo, then the suggested
			// price is recomputed once for each entry in UltimoCosto.Precios. Unlike the other
			// handlers, this one does not check actualizandoPrecio.
			item.PropertyChanged += async (sender, e) =>
			{

				if (e.PropertyName == nameof(item.NumValorCostoEstandar))
				{
					item.UltimoCosto.NumCostoUltimo = item.NumValorCostoEstandar;

					foreach (var registroCostos in item.UltimoCosto.Precios)
					{
						// This handler clones its own context, like the other handlers.
						using (var dpCxCosto = Cx.Clone.Invoke(context))
						{
							await ItemFuncs.CalcularPrecioSugeridoAsync(item.UltimoCosto, dpCxCosto);
						}
					}
				}
			};

			// Passes true as the third argument and keeps only prices whose list has
			// IntIdTipoLista equal to 1.
			var preciosPrincipales2 = (await ItemFuncs.GetPreciosActualesByItemAsync(item.NumIdConcepto, context, true))
																								 .Where(x => x.Merlin_ListasPrecios.IntIdTipoLista == 1).ToList();


			preciosPrincipales2.ForEach(a =>
			{
				// Same logic as the UltimoCosto handler, but the event comes from the price row.
				// Recalculation still targets item.UltimoCosto, and the changed row is passed in
				// as the second argument.
				a.PropertyChanged += async (sender, e) =>
				{
					using (var dpCxPr = Cx.Clone.Invoke(context))
					{
						if (sender is Merlin_ListaPreciosdetalle registroCostos)
						{
							if (!actualizandoPrecio)
							{
								actualizandoPrecio = true;

								if (e.PropertyName == "NumPorcentajeUtilidad")
								{
									await ItemFuncs.CalcularPrecioSugeridoAsync(item.UltimoCosto, dpCxPr);
								}

								if (e.PropertyName == "PrecioSugerido")
								{
									await ItemFuncs.AjustarTasaCambioPrecioManual(item.UltimoCosto, registroCostos, dpCxPr);
								}
								actualizandoPrecio = false;
							}
						}
					}
				};
			});

			var costoInsert = new EvvaRex.Modelos.Shared.Transaccional.Merlin_ConceptosFacturacion_Costos
			{
				NumIdConcepto = idItem,
				NumCostoUltimo = default(decimal),
				IntIdMoneda = await Cache.GetParmAsync<int>("IntIdMoneda", dpCx, false),
				NumCostoAnteriorUltimo = item.NumValorCostoEstandar,
				StrIdDocumentoUltimoCosto = null,
				PrecioActualizado = false,
				EtiquetaPreciosPorImprimir = true,
				DatFechaCosto = DateTime.Now
			};

			// The returned record tells AplicarCosteo to insert it rather than update the last cost.
			calculadora.CrearCosto = true;
			return costoInsert;
		}
	}

	/// <summary>
	/// First write: when item.UltimoCosto exists and is valid, either inserts a new cost or updates
	/// the last one. Second write: only when calculadora.Item.UltimoCosto is valid, saves the
	/// standard cost and returns true; otherwise it returns false without that write. The first
	/// check reads item, while the second and all writes use calculadora.Item.
	/// </summary>
	public static async Task<bool> AplicarCosteo(this Merlin_ConceptosFacturacion_Costos? costoInsert, Merlin_ConceptosFacturacion item, CalculadoraPrecio calculadora, DapperContext context)
	{
		using (var dpCx = Cx.Clone.Invoke(context))
		{
			// The insert or update is attempted only when the last-cost record exists and reports
			// itself as valid.
			if (item.UltimoCosto != null)
			{
				if (((BaseModel)item.UltimoCosto).IsValid)
				{
					if (calculadora.CrearCosto || costoInsert != null)
					{
						// costoInsert takes priority; calculadora.Item.UltimoCosto is inserted
						// only when costoInsert is null and CrearCosto is set.
						var nuevoCosto = costoInsert ?? calculadora.Item.UltimoCosto;
						nuevoCosto.DatFechaCosto = DateTime.Now;
						await dpCx.InsertAsync(nuevoCosto);
					}
					else
					{
						// Shifts the cost history. With CostoAnterior 100 and a standard cost of
						// 110, the previous cost becomes 100 and the last cost becomes 110, and
						// the document id is cleared. GetMemberNames limits the UPDATE to these
						// three columns.
						calculadora.Item.UltimoCosto.NumCostoAnteriorUltimo = calculadora.CostoAnterior;
						calculadora.Item.UltimoCosto.NumCostoUltimo = calculadora.Item.NumValorCostoEstandar;
						calculadora.Item.UltimoCosto.StrIdDocumentoUltimoCosto = null;
						await dpCx.UpdateAsync(calculadora.Item.UltimoCosto, calculadora.Item.UltimoCosto.GetMemberNames(x => new
						{
							x.NumCostoUltimo,
							x.NumCostoAnteriorUltimo,
							x.StrIdDocumentoUltimoCosto
						}));
					}
				}
			}

			if (calculadora.Item.UltimoCosto != null && ((BaseModel)calculadora.Item.UltimoCosto).IsValid)
			{
				// Only the NumValorCostoEstandar column is written.
				await dpCx.UpdateAsync(calculadora.Item, calculadora.Item.GetMemberNames(x => new
				{
					x.NumValorCostoEstandar
				}));

				return true;
			}
			else
				return false;
		}
	}

	/// <summary>
	/// Compares the item field named by campo with the matching value on the row. The account
	/// fields map to row columns with different names, such as StrCuentaDestino to CuentaVentas. A
	/// campo not listed returns with nothing recorded.
	/// </summary>
	private static void CompararCampoReclasificacion(ReclasificarPreviewResult res, ReclasificarItemsPlugin row, Merlin_ConceptosFacturacion item, string campo)
	{
		string? currentStr = null;
		string? targetStr = null;

		switch (campo)
		{
			case nameof(Merlin_ConceptosFacturacion.StrDescripcionConcepto):
				currentStr = item.StrDescripcionConcepto ?? string.Empty;
				targetStr = row.StrDescripcionConcepto ?? string.Empty;
				break;
			case nameof(Merlin_ConceptosFacturacion.StrCodBarras):
				currentStr = item.StrCodBarras ?? string.Empty;
				targetStr = row.StrCodBarras ?? string.Empty;
				break;
			case nameof(Merlin_ConceptosFacturacion.StrReferencia):
				currentStr = item.StrReferencia ?? string.Empty;
				targetStr = row.StrReferencia ?? string.Empty;
				break;
			case nameof(Merlin_ConceptosFacturacion.StrItemCodigo):
				currentStr = item.StrItemCodigo ?? string.Empty;
				targetStr = row.StrItemCodigo ?? string.Empty;
				break;
			case nameof(Merlin_ConceptosFacturacion.BitControlInventario):
				currentStr = item.BitControlInventario.ToString();
				targetStr = row.BitControlInventario.ToString();
				break;
			case nameof(Merlin_ConceptosFacturacion.StrCuentaDestino):
				currentStr = item.StrCuentaDestino ?? string.Empty;
				targetStr = row.CuentaVentas ?? string.Empty;
				break;
			case nameof(Merlin_ConceptosFacturacion.StrCuentaDestinoDevoluciones):
				currentStr = item.StrCuentaDestinoDevoluciones ?? string.Empty;
				targetStr = row.CuentaDevVentas ?? string.Empty;
				break;
			case nameof(Merlin_ConceptosFacturacion.StrCuentaDestinoCompras):
				currentStr = item.StrCuentaDestinoCompras ?? string.Empty;
				targetStr = row.CuentasComprasGastos ?? string.Empty;
				break;
			case nameof(Merlin_ConceptosFacturacion.StrCuentaDestinoComprasDevoluciones):
				currentStr = item.StrCuentaDestinoComprasDevoluciones ?? string.Empty;
				targetStr = row.CuentaDevComprasGastos ?? string.Empty;
				break;
			case nameof(Merlin_ConceptosFacturacion.StrCuentaDestinoGastos):
				currentStr = item.StrCuentaDestinoGastos ?? string.Empty;
				targetStr = row.CuentaCostoInventario ?? string.Empty;
				break;
			case nameof(Merlin_ConceptosFacturacion.StrCuentaDestinoInventario):
				currentStr = item.StrCuentaDestinoInventario ?? string.Empty;
				targetStr = row.CuentaInventario ?? string.Empty;
				break;
			case nameof(Merlin_ConceptosFacturacion.StrCuentaContableDiferido):
				currentStr = item.StrCuentaContableDiferido ?? string.Empty;
				targetStr = row.CuentaDiferido ?? string.Empty;
				break;
			default:
				return;
		}

		// Text fields treat null as empty, are trimmed, and are compared ordinally, which is
		// case-sensitive. So "ABC " equals "ABC", but "abc" differs from "ABC", and the message
		// shows the trimmed values. BitControlInventario is compared through its ToString text.
		bool isTextField = campo != nameof(Merlin_ConceptosFacturacion.BitControlInventario);

		if (isTextField)
		{
			var currentTrim = (currentStr ?? string.Empty).Trim();
			var targetTrim = (targetStr ?? string.Empty).Trim();
			if (string.Equals(currentTrim, targetTrim, StringComparison.Ordinal))
				return;

			currentStr = currentTrim;
			targetStr = targetTrim;
		}
		else
		{
			if (string.Equals(currentStr, targetStr, StringComparison.Ordinal))
				return;
		}

		// A difference becomes a REPLACE warning carrying the concept id, the field and both
		// values. The row's state text is logged before the row is joined into the result.
		row.HandleError(true, Errors.GENERAL_GenericError,
			new object[] { $"[{row.NumIdConcepto}] {campo}: REPLACE | FROM='{currentStr}' TO='{targetStr}'" }, TipoInconsistencia.Advertencia);
		res.Logs.Add(row.EstadoValidar.ToString());

		res.EstadoValidar.Join(row);
	}

	/// <summary>
	/// Runs only when Clase, Linea and Grupo are all non-blank; otherwise nothing is checked or
	/// logged. The lookups go from class to line to group, and each one runs only when the one
	/// before it found a record.
	/// </summary>
	private static async Task ValidarGrupoReclasificacionAsync(ReclasificarPreviewResult res, DapperContext context, ReclasificarItemsPlugin row, Merlin_ConceptosFacturacion item)
	{
		if (!string.IsNullOrWhiteSpace(row.Clase) && !string.IsNullOrWhiteSpace(row.Linea) && !string.IsNullOrWhiteSpace(row.Grupo))
		{
			using (var dpCx = Cx.Clone.Invoke(context))
			{
				// The class matches on exact StrDescripcion equality. A missing class is reported
				// with Error severity, while a missing line or group is only a warning.
				var clase = await dpCx.Select<Merlin_ConceptosFacturacion_Clases>()
					.WithNoLock()
					.Where(x => x.StrDescripcion == row.Clase)
					.FirstOrDefaultAsync();

				row.HandleError(clase == null, Errors.GENERAL_GenericError,
					new object[] { $"[{row.NumIdConcepto}] Grupo: ERROR | Clase no existe ({row.Clase})" }, TipoInconsistencia.Error);

				if (clase != null)
				{
					// Usar query sin cache de parámetros para evitar stale params en reutilización de conexión
					var lineas = (await dpCx.Cx.QueryAsync<Merlin_ConceptosFacturacion_Lineas>(
						"select top 1 * from Merlin_ConceptosFacturacion_Lineas with (nolock) where NumIdClaseProducto = @NumIdClaseProducto and lower(LTRIM(rtrim(StrDescripcion))) = lower(LTRIM(rtrim(@StrDescripcion)))",
						new { NumIdClaseProducto = clase.NumIdClaseProducto, StrDescripcion = row.Linea.Trim() })).ToList();
					// The line and group queries compare trimmed, lowercased descriptions inside
					// the parent id, and top 1 keeps at most one row.
					var linea = lineas.FirstOrDefault();

					row.HandleError(linea == null, Errors.GENERAL_GenericError,
						new object[] { $"[{row.NumIdConcepto}] Grupo: ERROR | Linea no existe ({row.Linea}) en Clase ({row.Clase})" }, TipoInconsistencia.Advertencia);

					if (linea != null)
					{
						var grupos = (await dpCx.Cx.QueryAsync<Merlin_ConceptosFacturacion_Grupos>(
							"select top 1 * from Merlin_ConceptosFacturacion_Grupos with (nolock) where NumIdLineaProducto = @NumIdLineaProducto and lower(LTRIM(rtrim(StrDescripcion))) = lower(LTRIM(rtrim(@StrDescripcion)))",
							new { NumIdLineaProducto = linea.NumIdLineaProducto, StrDescripcion = row.Grupo.Trim() })).ToList();
						var grupo = grupos.FirstOrDefault();

						// A group missing under the found line is reported as an ADD warning that
						// uses the trimmed names.
						row.HandleError(grupo == null, Errors.GENERAL_GenericError,
							new object[] { $"[{row.NumIdConcepto}] Grupo: ADD | Grupo='{row.Grupo.Trim()}' (en Linea='{row.Linea.Trim()}')" }, TipoInconsistencia.Advertencia);

						if (grupo != null)
						{
							// The first argument is the mismatch test, so the REPLACE warning
							// applies when the item's current group id differs from the found
							// group's id.
							row.HandleError(item.NumIdgrupoProducto != grupo.NumIdGrupoProducto, Errors.GENERAL_GenericError,
								new object[] { $"[{row.NumIdConcepto}] Grupo: REPLACE | FROM='{item.NumIdgrupoProducto}' TO='{grupo.NumIdGrupoProducto}'" }, TipoInconsistencia.Advertencia);
						}
					}
				}

				// The join and the log run once all checks are done, so errors and warnings from
				// every level reach the result.
				res.EstadoValidar.Join(row);
				res.Logs.Add(row.EstadoValidar.ToString());
			}
		}
	}
}
}
