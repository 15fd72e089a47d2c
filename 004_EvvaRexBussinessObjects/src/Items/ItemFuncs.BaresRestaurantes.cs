/*
 * Provides item operations for bars and restaurants: creating and renaming a child item for an
 * item's internal quantity, creating a named condition group, reading items, lines and groups from
 * database views, and building usage and sales statistics. Each public method works inside a using
 * scope built from the context it receives. The two write methods run their steps in one
 * transaction that is committed on success; on an exception they roll back and record it as an
 * inconsistency on the item or validable instead of rethrowing. The sales quick list reads three
 * cached parameters, sums sales per item over a recent period, then ranks the rows either by
 * quantity alone or round robin across the caller's lines or groups.
 */
using AutoMapper;
using Newtonsoft.Json;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;


namespace EvvaRex.BussinessObjects.Items
{
	public static partial class ItemFuncs
	{


		#region Cantidad interna

		/// <summary>
		/// Loads the unit of measure, runs two validations, then calls ProcesarCantidadInterna in
		/// the same transaction. Both HandleError calls pass the same error code: one for a missing
		/// or zero unit, one for a quantity below 1 when both quantity and unit are set. For
		/// example, a quantity of 0.5 with unit 3 fails the second check.
		/// </summary>
		public static async Task CantidadInterna(Merlin_ConceptosFacturacion item, DapperContext context)
		{
			using (var dpCx = Cx.Clone(context))
			{
				// Loaded before the transaction because ProcesarCantidadInterna builds the child
				// description from its StrCodigoUM.
				item.Merlin_UnidadesDeMedida = item.Merlin_UnidadesDeMedida ?? await Cache.GetAsync<Merlin_UnidadesDeMedida>(item.IntIdUM, context);
				//Lógica de negocio
				using (var transaction = dpCx.BeginTransaction())
				{
					try
					{
						const int UNIDAD = 1;

						item.EstadoValidar.HandleError(item.CantidadInternaUM.IsZeroOrNull(), Errors.ITEMS_CantidadInternaRequiereUnidadDeMedida);
						item.EstadoValidar.HandleError(item.CantidadInterna < UNIDAD && (item.CantidadInterna != null && item.CantidadInternaUM != null), Errors.ITEMS_CantidadInternaRequiereUnidadDeMedida);

						await ProcesarCantidadInterna(item, dpCx);
						// Commit runs even when validation recorded errors; in that case
						// ProcesarCantidadInterna skips all writes, because it checks
						// TieneInconsistencias.
						transaction.Commit();
					}
					catch (Exception ex)
					{
						item.EstadoValidar.AddInconsistencia(e: ex);
						transaction.Rollback();
					}
				}
			}

		}


		/// <summary>
		/// Acts only when CantidadInterna is strictly greater than 1, so a quantity of exactly 1
		/// passes validation but creates nothing. The child description prefixes the unit code, so
		/// unit code ABC and description Item give "(xABC) Item".
		/// </summary>
		static async Task ProcesarCantidadInterna(Merlin_ConceptosFacturacion item, DapperContext dpCx)
		{
			const int UNIDAD = 1;

			if (item.CantidadInterna > UNIDAD && !item.CantidadInternaUM.IsZeroOrNull() && !item.EstadoValidar.TieneInconsistencias)
			{
				string descripcionChild = "(x" + item.Merlin_UnidadesDeMedida.StrCodigoUM.Trim() + ") " + item.StrDescripcionConcepto.Trim();

				// The first run creates the child, links it to the parent, copies taxes and adds a
				// presentation; later runs only rename the existing child.
				if (item.CantidadInternaChild == null)
				{
					//Crear item Child

					var maxId = await dpCx.SelectMax<Merlin_ConceptosFacturacion>("NumIdConcepto").FirstOrDefaultAsync<decimal>();
					// The child starts as a mapped copy of the parent, then gets the internal
					// unit, the new description, an empty barcode and a back reference to the
					// parent.
					var newItem = TransMapper.Mapper.Map<Merlin_ConceptosFacturacion>(item);
					newItem.NumIdConcepto = 0;
					newItem.IntIdUM = item.CantidadInternaUM;
					newItem.StrDescripcionConcepto = descripcionChild;
					newItem.StrCodBarras = string.Empty;
					newItem.CantidadInternaParent = item.NumIdConcepto;
					// New id is the table maximum plus one, so a maximum of 120 gives 121.
					newItem.NumIdConcepto = maxId + 1;

					await dpCx.InsertAsync(newItem);

					item.CantidadInternaChild = newItem.NumIdConcepto;

					// Only the CantidadInternaChild member name is passed, so the parent's other
					// columns are left as stored.
					await dpCx.UpdateAsync(item, item.GetMemberNames(p => p.CantidadInternaChild));

					//Clonar Impuestos
					await ClonarImpuestosItem(item, newItem, dpCx);


					// Value is non-null here, because the greater-than check above is false for a
					// null quantity.
					Merlin_Conceptos_Presentaciones presentacion = await NuevaPresentacion(item, newItem.NumIdConcepto, item.CantidadInterna.Value, dpCx);

					await dpCx.InsertAsync(presentacion);
				}
				else
				{
					//Actualizar Child
					var child = new Merlin_ConceptosFacturacion() { NumIdConcepto = item.CantidadInternaChild.Value, StrDescripcionConcepto = descripcionChild };

					// Keyed by the stored child id; only the description column is named, so the
					// child's other data stays as created.
					await dpCx.UpdateAsync(child, child.GetMemberNames(p => p.StrDescripcionConcepto));
				}
			}
		}





		#endregion

		/// <summary>
		/// When a group with exactly this description already exists, nothing is inserted and 0 is
		/// returned rather than the existing id. The context is cast to DapperContext before the
		/// try block. With a null validable, a caught exception is rolled back without being
		/// recorded.
		/// </summary>
		public static async Task<int> CrearGrupoCondiciones(IValidable validable, string nombre, object context)
		{
			int idGrupo = 0;

			using (var dpCx = Cx.Clone((DapperContext)context))
			{
				using (var transaction = dpCx.BeginTransaction())
				{
					try
					{
						var existe = (await dpCx.SelectCount<Merlin_BR_Condiciones_Item_Grupos>()
							.Where(nombre, nameof(Merlin_BR_Condiciones_Item_Grupos.StrDescripcionGrupo), FilterType.Equal, Where.Inicio)
							.QueryAsync<int>()).FirstOrDefault();

						if (existe == 0)
						{
							// The new group id is the current maximum plus one. The method returns
							// the id just inserted.
							idGrupo = (await dpCx.QueryAsync<int>("select Max(IntIdGrupoCondiciones) from Merlin_BR_Condiciones_Item_Grupos ")).FirstOrDefault();
							var nuevo = new Merlin_BR_Condiciones_Item_Grupos()
							{
								IntIdGrupoCondiciones = idGrupo + 1,
								StrDescripcionGrupo = nombre
							};
							await dpCx.InsertAsync(nuevo);
							idGrupo = nuevo.IntIdGrupoCondiciones;
						}

						transaction.Commit();
					}
					catch (Exception ex)
					{
						validable?.EstadoValidar.AddInconsistencia(e: ex);
						transaction.Rollback();
					}


				}
			}

			return idGrupo;
		}

		/// <summary>
		/// An idGrupo of 0 returns every row in the view, inactive ones included; any other value
		/// returns only active items of that product group.
		/// </summary>
		public static async Task<List<T>> GetItemsBR_ByGrupoAsync<T>(decimal idGrupo, DapperContext context)
		{
			using (var dpCx = Cx.CloneCx(context))
			{
				var cmd = "select * from Merlin_vw_BR_ConceptosFacturacion ";

				if (idGrupo != 0)
					cmd += "    where Inactivo = 0 and NumIdgrupoProducto = @NumIdgrupoProducto ";

				var lst = (await dpCx.QueryAsync<T>(cmd, new { NumIdgrupoProducto = idGrupo })).ToList();

				return lst;
			}
		}


		/// <summary>
		/// Returns lodging-rate items plus items whose id appears as a tagged entity of type 1
		/// under tag group 48; IdEntidad is cast to decimal to compare with NumIdConcepto.
		/// </summary>
		public static async Task<List<T>> ItemsQueSePuedenReservar<T>(DapperContext context)
		{
			using (var dpCx = Cx.CloneOrDefault(context))
			{
				var cmd =
						"select * " +
						"   from Merlin_ConceptosFacturacion " +
						"   where EsTarifaHospedaje = 1 or " +
						"       NumIdConcepto in (select cast(IdEntidad as decimal) " +
						"       from EvvaRex_Tags_EntidadesEtiquetadas " +
						"       where IdTipoEntidad = 1 and IdTag in (select IdTag from EvvaRex_Tags where IdGrupoTag = 48)) ";

				return (await dpCx.QueryAsync<T>(cmd)).ToList();
			}
		}

		public static async Task<T> GetItemBRAsync<T>(decimal idItem, DapperContext context)
		{
			using (var dpCx = Cx.CloneCx(context))
			{
				var cmd = "select * from Merlin_vw_BR_ConceptosFacturacion where NumIdConcepto = @NumIdConcepto ";
				// Returns the default of T when no row has that id.
				return (await dpCx.QueryAsync<T>(cmd, new { NumIdConcepto = idItem })).FirstOrDefault();
			}
		}

		public static async Task<List<T>> GetLineasAsync<T>(ItemsRequeridos itemsRequeridos, DapperContext context)
		{
			using (var dpCx = Cx.Clone(context))
			{
				var cmd = "select * from Merlin_vw_BR_ConceptosFacturacion_Lineas ";

				// Any other ItemsRequeridos value adds no filter and returns all lines.
				switch (itemsRequeridos)
				{
					case ItemsRequeridos.BaresRestaurantes:
						cmd += " Where BitIncluir_BR = 1 ";
						break;
					case ItemsRequeridos.NoBaresRestaurantes:
						cmd += " Where BitIncluir_BR = 0 ";
						break;
				}

				var lst = (await dpCx.QueryAsync<T>(cmd)).ToList();

				return lst;
			}
		}

		public static async Task<List<T>> GetGruposAsync<T>(ItemsRequeridos itemsRequeridos, DapperContext context)
		{
			using (var dpCx = Cx.Clone(context))
			{
				var cmd = "select * from Merlin_vw_BR_ConceptosFacturacion_Grupos ";

				switch (itemsRequeridos)
				{
					case ItemsRequeridos.BaresRestaurantes:
						// For bars and restaurants, groups with an IntIdCEN are included even when
						// BitIncluir_BR is 0.
						cmd += " Where BitIncluir_BR = 1 or IntIdCEN is not null ";
						break;
					case ItemsRequeridos.NoBaresRestaurantes:
						cmd += " Where BitIncluir_BR = 0 ";
						break;
				}

				var lst = (await dpCx.QueryAsync<T>(cmd)).ToList();

				return lst;
			}
		}



		public static async Task<List<EstadisticasCondiciones>> GetEstadisticasCondicionesAsync(DapperContext context)
		{
			using (var dpCx = Cx.Clone(context))
			{
				// Conditions are joined to order lines by transaction only, so a condition in a
				// transaction with lines for two items counts once for each item. Each item keeps
				// its five most used conditions, with ties going to the lower condition id.
				var cmd = @"
WITH a AS (
    SELECT
        ped.NumIdConcepto,
        cnd.IntIdCondicion,
        COUNT_BIG(*) AS VecesUsada
    FROM Merlin_BR_Condiciones_x_Pedido AS cnd
    JOIN Merlin_Movimientos_Pedidos AS ped
        ON ped.NumIdTransaccion = cnd.NumIdTransaccion
    WHERE ped.NumIdConcepto IS NOT NULL
    GROUP BY
        ped.NumIdConcepto,
        cnd.IntIdCondicion
)
SELECT NumIdConcepto, IntIdCondicion, VecesUsada
FROM (
    SELECT a.*,
           ROW_NUMBER() OVER (
             PARTITION BY a.NumIdConcepto
             ORDER BY a.VecesUsada DESC, a.IntIdCondicion
           ) AS rn
    FROM a
) d
WHERE rn <= 5;
";

				var lst = (await dpCx.QueryAsync<EstadisticasCondiciones>(cmd)).ToList();

				return lst;
			}
		}





		public static async Task<List<EstadisticasVentasItem>> GetEstadisticasVentasQuickListAsync(
			DapperContext context,
			IReadOnlyList<EvvaRex.Modelos.Shared.Merlin_vw_BR_ConceptosFacturacion_Lineas> lineas,
			IReadOnlyList<EvvaRex.Modelos.Shared.Merlin_vw_BR_ConceptosFacturacion_Grupos> grupos,
			bool limitarBusquedaItemsACarta = false)
		{
			using (var dpCx = Cx.Clone(context))
			{
				var months = await Cache.GetParmAsync<int>("ABH_QuickList_NumeroMesesEstadistica", dpCx);
				var topN = await Cache.GetParmAsync<int>("ABH_QuickList_NumeroItems", dpCx);
				var orderMode = await Cache.GetParmAsync<int>("ABH_QuickList_Order", dpCx);

				// Zero or negative parameters fall back to 3 months and 10 items; orderMode has no
				// fallback, and unknown values use plain quantity order.
				if (months <= 0)
					months = 3;

				if (topN <= 0)
					topN = 10;

				// Sums quantity per active item over the last Months months, counted back from the
				// database server's current date.
				var cmd = @"
SELECT
    ped.NumIdConcepto,
    SUM(ped.NumCantidad) AS CantidadVendida,
    g.NumIdLineaProducto,
    c.NumIdgrupoProducto AS NumIdGrupoProducto
FROM Merlin_Movimientos_Pedidos AS ped
INNER JOIN Merlin_vw_BR_ConceptosFacturacion AS c ON c.NumIdConcepto = ped.NumIdConcepto
INNER JOIN Merlin_vw_BR_ConceptosFacturacion_Grupos AS g ON g.NumIdGrupoProducto = c.NumIdgrupoProducto
WHERE c.Inactivo = 0
  AND ped.NumIdConcepto IS NOT NULL
  AND ped.DatFechaGenera >= DATEADD(month, -@Months, GETDATE())";

				if (limitarBusquedaItemsACarta)
				{
					// This filter reads the base groups table, not the view, and keeps only groups
					// with an IntIdCEN.
					cmd += @"
  AND c.NumIdgrupoProducto IN (
      SELECT NumIdGrupoProducto
      FROM Merlin_ConceptosFacturacion_Grupos
      WHERE IntIdCEN IS NOT NULL)";
				}

				cmd += @"
GROUP BY ped.NumIdConcepto, g.NumIdLineaProducto, c.NumIdgrupoProducto";

				var rows = (await dpCx.QueryAsync<VentasDemandaRow>(cmd, new { Months = months })).ToList();

				return ApplyQuickListOrder(rows, orderMode, topN, lineas, grupos);
			}
		}






		/// <summary>
		/// A null lineas or grupos list gives an empty bucket order; the round robin then takes
		/// nothing and falls back to quantity order, so the result matches the default branch.
		/// </summary>
		private static List<EstadisticasVentasItem> ApplyQuickListOrder(
			List<VentasDemandaRow> rows,
			int orderMode,
			int topN,
			IReadOnlyList<EvvaRex.Modelos.Shared.Merlin_vw_BR_ConceptosFacturacion_Lineas> lineas,
			IReadOnlyList<EvvaRex.Modelos.Shared.Merlin_vw_BR_ConceptosFacturacion_Grupos> grupos)
		{
			if (rows.Count == 0 || topN <= 0)
				return new List<EstadisticasVentasItem>();

			switch ((AbhQuickListOrderMode)orderMode)
			{
				case AbhQuickListOrderMode.PorLinea:
					return BuildQuickListRoundRobin(
						rows,
						topN,
						lineas?.Select(l => l.NumIdLineaProducto).Distinct().ToList() ?? new List<decimal>(),
						r => r.NumIdLineaProducto);

				case AbhQuickListOrderMode.PorGrupo:
					return BuildQuickListRoundRobin(
						rows,
						topN,
						grupos?.Select(g => g.NumIdGrupoProducto).Distinct().ToList() ?? new List<decimal>(),
						r => r.NumIdGrupoProducto);

				default:
					return rows
						.OrderByDescending(r => r.CantidadVendida)
						.ThenBy(r => r.NumIdConcepto)
						.Take(topN)
						.Select((r, index) => ToEstadisticasVentasItem(r, index + 1))
						.ToList();
			}
		}

		/// <summary>
		/// Each bucket is a queue sorted by quantity descending, then by id. Each pass takes one
		/// row per bucket in bucketOrder. For example, buckets L1 [a 50, b 30] and L2 [c 40] with
		/// order L1, L2 and topN 3 give a, c, b.
		/// </summary>
		private static List<EstadisticasVentasItem> BuildQuickListRoundRobin(
			List<VentasDemandaRow> rows,
			int topN,
			List<decimal> bucketOrder,
			Func<VentasDemandaRow, decimal> bucketKey)
		{
			var byBucket = rows
				.GroupBy(bucketKey)
				.ToDictionary(
					g => g.Key,
					g => new Queue<VentasDemandaRow>(
						g.OrderByDescending(x => x.CantidadVendida)
						 .ThenBy(x => x.NumIdConcepto)));

			var result = new List<EstadisticasVentasItem>();
			var orden = 1;

			while (result.Count < topN)
			{
				var tomoAlguno = false;

				foreach (var bucket in bucketOrder)
				{
					if (result.Count >= topN)
						break;

					if (byBucket.TryGetValue(bucket, out var queue) && queue.Count > 0)
					{
						result.Add(ToEstadisticasVentasItem(queue.Dequeue(), orden++));
						tomoAlguno = true;
					}
				}

				// A pass that takes nothing means every listed bucket is empty; rows from buckets
				// missing from bucketOrder are only reached here, appended by quantity until topN,
				// and the loop then ends.
				if (!tomoAlguno)
				{
					var remanentes = rows
						.Where(r => !result.Any(x => x.NumIdConcepto == r.NumIdConcepto))
						.OrderByDescending(r => r.CantidadVendida)
						.ThenBy(r => r.NumIdConcepto);

					foreach (var remanente in remanentes)
					{
						if (result.Count >= topN)
							break;

						result.Add(ToEstadisticasVentasItem(remanente, orden++));
					}

					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Orden is the 1-based position in the final list.
		/// </summary>
		private static EstadisticasVentasItem ToEstadisticasVentasItem(VentasDemandaRow row, int orden)
		{
			return new EstadisticasVentasItem
			{
				NumIdConcepto = row.NumIdConcepto,
				CantidadVendida = row.CantidadVendida,
				Orden = orden
			};
		}
	}


}
