/*
 * Static helpers that run report queries and a last-cost update job through Dapper contexts. Every
 * method works on a context obtained from Cx.Clone with the given context and disposes it in a
 * finally block or using statement, even when the query throws. The report methods take their SQL
 * and parameters from a model object (GetQuery and GetParms) and return the rows as a DataTable or
 * a typed list. GetItemsPorActualizarUltimoCostoAsync lists sales movements whose document is not
 * yet processed for last cost. AsignarUltimoCostoVentasAsync takes such a list, picks each item's
 * cost from its history, writes it to each movement and then flags each document as processed.
 */
using Dapper;
using EvvaRex.Modelos.Shared.Admin;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Pos;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using EvvaRex.Common.Extensions;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared;

namespace EvvaRex.BussinessObjects.Admin
{
	public static class AdminFuncs
	{

		public static async Task<DataTable> GetOlapUtilidadBaseAsync(DateTime startDate, DateTime endDate, bool incluirCeros, DapperContext context)
		{
			// The clone is the only context this method touches, and the finally block disposes it
			// once the awaited query finishes or fails.
			EvvaRex.Tools.Dapper.DapperContext dpCx = Cx.Clone.Invoke(context);
			try
			{
				UtilidadBrutaOlapModel m = new UtilidadBrutaOlapModel();
				// The incluirCeros flag goes to the model, which chooses the query text; the dates
				// only reach the query as parameters.
				string cmd = m.GetQuery(incluirCeros);
				return await dpCx.QueryToDataTableAsync<UtilidadBrutaOlapModel>(cmd, m.GetParms(startDate, endDate), 0);
			}
			finally
			{
				if (dpCx != null)
				{
					dpCx.Dispose();
				}
			}
		}

		public static async Task<DataTable> GetOlapRetencionesBaseAsync(DateTime start, DateTime end, DapperContext context)
		{
			EvvaRex.Tools.Dapper.DapperContext dpCx = Cx.Clone.Invoke(context);
			try
			{
				RetencionesOlapModel m = new RetencionesOlapModel();
				// This report always passes true to GetQuery, so the caller cannot choose the
				// query variant.
				string cmd = m.GetQuery(true);
				return await dpCx.QueryToDataTableAsync<RetencionesOlapModel>(cmd, m.GetParms(start, end), 0);
			}
			finally
			{
				if (dpCx != null)
				{
					dpCx.Dispose();
				}
			}
		}

		public static async Task<DataTable> GetOlapComisionesBaseAsync(DateTime start, DateTime end, bool consultarZeros, DapperContext context)
		{
			EvvaRex.Tools.Dapper.DapperContext dpCx = Cx.Clone.Invoke(context);
			try
			{
				ComisionesOlapModel m = new ComisionesOlapModel();
				string cmd = m.GetQuery(consultarZeros);
				return await dpCx.QueryToDataTableAsync<ComisionesOlapModel>(cmd, m.GetParms(start, end), 0);
			}
			finally
			{
				if (dpCx != null)
				{
					dpCx.Dispose();
				}
			}
		}

		/// <summary>
		/// Runs the same query as GetOlapComisionesBaseAsync but maps the rows to
		/// ComisionesOlapModel objects instead of a DataTable.
		/// </summary>
		public static async Task<List<ComisionesOlapModel>> GetComisionesBaseAsync(DateTime start, DateTime end, bool consultarZeros, DapperContext context)
		{
			EvvaRex.Tools.Dapper.DapperContext dpCx = Cx.Clone.Invoke(context);
			try
			{
				ComisionesOlapModel m = new ComisionesOlapModel();
				string cmd = m.GetQuery(consultarZeros);
				return (await dpCx.QueryAsync<ComisionesOlapModel>(cmd, m.GetParms(start, end))).ToList();
			}
			finally
			{
				if (dpCx != null)
				{
					dpCx.Dispose();
				}
			}
		}

		public static async Task<DataTable> GetOlapDocumentosElectronicosBaseAsync(DateTime start, DateTime end, DapperContext context)
		{
			EvvaRex.Tools.Dapper.DapperContext dpCx = Cx.Clone.Invoke(context);
			try
			{
				DocumentosElectronicosOlapModel m = new DocumentosElectronicosOlapModel();
				string cmd = m.GetQuery(true);
				return await dpCx.QueryToDataTableAsync<DocumentosElectronicosOlapModel>(cmd, m.GetParms(start, end), 0);
			}
			finally
			{
				if (dpCx != null)
				{
					dpCx.Dispose();
				}
			}
		}

		/// <summary>
		/// An empty list returns before any context is cloned; a null list throws from Any.
		/// </summary>
		public static async Task AsignarUltimoCostoVentasAsync(List<ItemsPorActualizarUltimoCosto> itemsPorActualizar, DapperContext context)
		{
			if (!itemsPorActualizar.Any())
			{
				return;
			}

			EvvaRex.Tools.Dapper.DapperContext dpCx = Cx.Clone.Invoke(context);
			try
			{
				// itemsCostoHistorico holds the item ids whose history was already queried, and
				// costos holds every history row fetched, so each item's history is read from the
				// database once per call.
				List<decimal> itemsCostoHistorico = new List<decimal>();

				List<HistoricoUltimoCosto> costos = new List<HistoricoUltimoCosto>();

				// Items are grouped by document so that each document gets its own update context
				// and is flagged once, after all its movements.
				List<string> documentosPorActualizar = (from s in itemsPorActualizar
				select s.StrIdDocumento).Distinct().ToList<string>();
				foreach (string idDocumento in documentosPorActualizar)
				{
					List<ItemsPorActualizarUltimoCosto> itemsEsteDoc = (from x in itemsPorActualizar
					where x.StrIdDocumento == idDocumento
					select x).ToList<ItemsPorActualizarUltimoCosto>();

					using (EvvaRex.Tools.Dapper.DapperContext dpCxActualzar = Cx.Clone.Invoke(context))
					{
						foreach (ItemsPorActualizarUltimoCosto item in itemsEsteDoc)
						{
							decimal idItem = item.NumIdConcepto;
							// FirstOrDefault yields zero when the id is not in the cache, so zero
							// means "not yet queried"; an item id of zero is therefore queried
							// again on every occurrence.
							decimal existe = itemsCostoHistorico.FirstOrDefault((decimal x) => x == idItem);

							List<HistoricoUltimoCosto> source;
							if (existe == decimal.Zero)
							{
								using (EvvaRex.Tools.Dapper.DapperContext dpCxTmp = Cx.Clone.Invoke(context))
								{
									// Fetches the item's history from module 13 movements,
									// excluding retention concepts, in ascending document date
									// order.
									string cmd = ("select 'C' as Origen, mov.NumIdConcepto , mov.NumCostoUnitaro, mov.NumValorFacturacion, mov.NumValor, dbo.Fn_TotalImpuestosPorTransaccion('M',mov.NumIdTransaccion) as Impuesto," +
									              "mov.NumCantidadDigitada, mov.NumCantidadObsequio , enc.DatFechaDocumento \n" +
									              "    from Merlin_Movimientos as mov with (nolock) \n" +
									              "        left outer join Merlin_MovimientoDocumentosFacturacion_Enc as enc with (nolock) on mov.StrIdDocumento = enc.StrIdDocumento \n" +
									              "        left outer join Merlin_ConceptosFacturacion as itm with (nolock) on itm.NumIdConcepto = mov.NumIdConcepto \n" +
									              "    where mov.IntIdModulo = 13 \n") + "       and itm.BitEsretencion = 0 " + "       and mov.NumIdConcepto = @IdItem \n    order by NumIdConcepto, DatFechaDocumento \n";
									List<HistoricoUltimoCosto> datos = (await dpCxTmp.QueryAsync<HistoricoUltimoCosto>(cmd, new {IdItem = idItem}, null, null)).ToList();
									itemsCostoHistorico.Add(idItem);
									costos.AddRange(datos);
									source = datos;
								}
							}
							else
							{
								// Rows taken from the cache keep the query's ascending date order,
								// which the fallback choice below depends on.
								source = (from x in costos
								where x.NumIdConcepto == idItem
								select x).ToList();
							}

							// The newest row dated on or before the movement wins; otherwise the
							// earliest row dated after it; otherwise the item's standard cost.
							// With history on days 5 (cost 10) and 20 (cost 12), a movement on day
							// 10 gets 10, and one on day 3 also gets 10.
							HistoricoUltimoCosto costo = source.OrderByDescending((HistoricoUltimoCosto o) => o.DatFechaDocumento).FirstOrDefault((HistoricoUltimoCosto x) => x.NumIdConcepto == item.NumIdConcepto && x.DatFechaDocumento <= item.DatFechaDocumento) ?? source.FirstOrDefault((HistoricoUltimoCosto x) => x.NumIdConcepto == item.NumIdConcepto && x.DatFechaDocumento > item.DatFechaDocumento) ?? new HistoricoUltimoCosto
							{
								NumCostoUnitaro = item.NumValorCostoEstandar
							};
							if (costo != null)
							{
								item.NumCostoUltimo = costo.NumCostoUnitaro;
							}

							// Only the key and the new cost are set, and the member list names
							// only NumCostoUltimo as the column to update.
							Merlin_Movimientos mov = new Merlin_Movimientos
							{
								NumIdTransaccion = item.NumIdTransaccion,
								NumCostoUltimo = item.NumCostoUltimo
							};
							await dpCxActualzar.UpdateAsync<Merlin_Movimientos>(mov, mov.GetMemberNames<Merlin_Movimientos>(new Expression<Func<Merlin_Movimientos, object>>[]
							{
								(Merlin_Movimientos g) => g.NumCostoUltimo
							}), null, null, null);
						}

						// The document is flagged through the outer context after its items are
						// updated, which removes its rows from the next
						// GetItemsPorActualizarUltimoCostoAsync result.
						Merlin_MovimientoDocumentosFacturacion_Enc doc = new Merlin_MovimientoDocumentosFacturacion_Enc
						{
							StrIdDocumento = itemsEsteDoc.First().StrIdDocumento,
							ProcesadoUltimoCosto = true
						};
						await dpCx.UpdateAsync<Merlin_MovimientoDocumentosFacturacion_Enc>(doc, doc.GetMemberNames<Merlin_MovimientoDocumentosFacturacion_Enc>(new Expression<Func<Merlin_MovimientoDocumentosFacturacion_Enc, object>>[]
						{
							(Merlin_MovimientoDocumentosFacturacion_Enc g) => g.ProcesadoUltimoCosto
						}), null, null, null);
					}
				}
			}
			finally
			{
				if (dpCx != null)
				{
					dpCx.Dispose();
				}
			}
		}

		public static async Task<List<ItemsPorActualizarUltimoCosto>> GetItemsPorActualizarUltimoCostoAsync(DapperContext context)
		{
			EvvaRex.Tools.Dapper.DapperContext dpCxTmp = Cx.Clone.Invoke(context);
			try
			{
				// The WHERE conditions on the left-joined tables drop movements that have no
				// header, module or concept row. The sort by document id groups each document's
				// movements together.
				string cmd = "select 'M' as Origen, mov.NumIdTransaccion, mov.IdProduccion, mov.NumIdConcepto, mov.StrIdDocumento, itm.NumValorCostoEstandar, enc.DatFechaDocumento \n" + "    from Merlin_Movimientos as mov with (nolock) \n" + "        left outer join Merlin_MovimientoDocumentosFacturacion_Enc as enc with (nolock) on mov.StrIdDocumento = enc.StrIdDocumento \n" + "        left outer join Merlin_Modulos as mod with (nolock) on enc.IntIdModulo = mod.IntIdModulo \n" + "        left outer join Merlin_ConceptosFacturacion as itm with (nolock) on itm.NumIdConcepto = mov.NumIdConcepto \n" + "    where mod.BitAplicaExclusivoVentas = 1 \n" + "        and itm.BitEsretencion = 0 \n" + "        and enc.ProcesadoUltimoCosto = 0     order by enc.StrIdDocumento \n";
				return (await dpCxTmp.QueryAsync<ItemsPorActualizarUltimoCosto>(cmd, null, null, null)).ToList();
			}
			finally
			{
				if (dpCxTmp != null)
					dpCxTmp.Dispose();
			}
		}
	}
}
