/*
 * Supports physical inventory counts held in an EngineInventarioFisico: totals of counted
 * quantities, finding or creating an item's detail row for the current count, warehouse stock
 * balances from the kardex, default headers, and the stock snapshot. The engine carries the shared
 * state: Header supplies the inventory and warehouse ids, ConteoActual picks the count, Detail is
 * the in-memory list of rows, and Instantanea and Progreso receive snapshot rows and progress.
 * Snapshot generation takes its item ids from Detail, so it writes rows only for items already in
 * the detail list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.Options;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Options;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.BussinessObjects.Inventario {
	public static partial class InvFuncs {

		/// <summary>
		/// Only det's NumIdConcepto is used, so the result sums rows already saved in the database,
		/// not det's own unsaved quantity.
		/// </summary>
		public static async Task<decimal> GetCantidadTotalEnConteo(EngineInventarioFisico inv, Merlin_Inv_InventarioFisico_Detalle det, DapperContext context) {
			using (DapperContext dpCx = Cx.CloneOrDefault(context)) {
				if (inv.Header.PermitirMultiplesRegistrosPorConteo) {
					// With several registrations per count allowed, the lookup spans every count
					// of the inventory; otherwise it is limited to the current count. Either way
					// it sums NumCantidad over the matching rows, or returns 0 when none match.
					decimal cantidadTotalEnConteo = (await dpCx.QueryAsync<decimal?>("select sum(NumCantidad) from Merlin_Inv_InventarioFisico_Detalle with (nolock) where NumIdInventarioFisico = @idInv and NumIdConcepto = @idItem", new { idInv = inv.Header.NumIdInventarioFisico, idItem = det.NumIdConcepto })).FirstOrDefault() ?? 0;
					return cantidadTotalEnConteo;
				} else {
					decimal cantidadTotalEnConteo = (await dpCx.QueryAsync<decimal?>("select sum(NumCantidad) from Merlin_Inv_InventarioFisico_Detalle with (nolock) where NumIdInventarioFisico = @idInv and NumIdConcepto = @idItem and IntIdConteo = @idConteo", new { idInv = inv.Header.NumIdInventarioFisico, idItem = det.NumIdConcepto, idConteo = inv.ConteoActual })).FirstOrDefault() ?? 0;
					return cantidadTotalEnConteo;
				}
			}
		}

		/// <summary>
		/// Returns the detail for idItem in the current count, preferring the row already in
		/// inv.Detail. The database row with the same inventory, item and count is looked up. When
		/// it exists, its quantity and cost overwrite the local row's and an error inconsistency is
		/// attached. When it does not exist, a new validated model is built.
		/// </summary>
		public static async Task<Merlin_Inv_InventarioFisico_Detalle> GetOrCreateNewDetail(EngineInventarioFisico inv, decimal idItem) {

			Merlin_Inv_InventarioFisico_Detalle detalleActualLocal = inv.Detail.Where(x => x.NumIdConcepto == idItem && x.IntIdConteo == inv.ConteoActual).FirstOrDefault();

			Merlin_Inv_InventarioFisico_Detalle detalleActualBD = await Get();

			bool existeEnBD = detalleActualBD != null;
			if (detalleActualBD == null) {
				detalleActualBD = await BuildNewModel();
			} else {
				// This error travels with the returned detail. It is merged into the local row's
				// state by JoinSimple, or stays on the database row when there is no local row.
				detalleActualBD.EstadoValidar.AddInconsistencia("", Errors.INVENTARIOS_ItemYaIncluidoEnConteo.Descripcion, TipoInconsistencia.Error);
			}

			if (detalleActualLocal != null) {
				if (detalleActualBD != null) {
					if (existeEnBD) {
						detalleActualLocal.NumCantidad = detalleActualBD.NumCantidad;
						detalleActualLocal.NumCosto = detalleActualBD.NumCosto;
					}

					detalleActualLocal.EstadoValidar.JoinSimple(detalleActualBD.EstadoValidar);
				}

				return detalleActualLocal;
			} else {

				// The item master is loaded again here, even for a freshly built model that
				// already fetched it in BuildNewModel.
				detalleActualBD.Merlin_ConceptosFacturacion = await EvvaRex.BussinessObjects.Items.ItemFuncs.GetItemAsync(detalleActualBD.NumIdConcepto, inv.Context);
				// Only rows with a nonzero NumIdTransaccion join inv.Detail. Other rows are
				// returned without being tracked, so a repeat call for the same item finds no
				// local row.
				if (detalleActualBD.NumIdTransaccion != 0) inv.Detail.Add(detalleActualBD);
				return detalleActualBD;
			}

			async Task<Merlin_Inv_InventarioFisico_Detalle> Get() {
				using (DapperContext dpCx = Cx.CloneOrDefault(inv.Context)) {
					return await dpCx.Select<Merlin_Inv_InventarioFisico_Detalle>().Where(x => x.NumIdInventarioFisico == inv.Header.NumIdInventarioFisico && x.NumIdConcepto == idItem && x.IntIdConteo == inv.ConteoActual).FirstOrDefaultAsync<Merlin_Inv_InventarioFisico_Detalle>();
				}
			}


			// Fills in the inventory id, the item id and the item master, then runs the detail
			// validations on the unsaved model.
			async Task<Merlin_Inv_InventarioFisico_Detalle> BuildNewModel() {
				Merlin_Inv_InventarioFisico_Detalle det = new Merlin_Inv_InventarioFisico_Detalle() {
					NumIdInventarioFisico = inv.Header.NumIdInventarioFisico,
					NumIdConcepto = idItem,
					Merlin_ConceptosFacturacion = await EvvaRex.BussinessObjects.Items.ItemFuncs.GetItemAsync(idItem, inv.Context),
				};

				await RunDetailValidations(inv, det);

				return det;
			}
		}


		public static async Task<List<SaldoInventarioItem>> GetSaldoInventarioItemAsync(List<decimal> itemId, decimal bodega, DapperContext dpCx) {

			// The ledger sums OpCantidad 1 as stock in and 2 as stock out; other codes count as
			// zero quantity but still enter the cost average as outflows. Example: in 10 at 5 and
			// out 4 at 5 gives quantity 6 and unit cost (50 - 20) / 6 = 5. A net movement of zero
			// gives a unit cost of zero.
			var dpQuery = $@"select NumIdConcepto 
	, NumCantidad = sum(case when OpCantidad = 1 then NumCantidad when OpCantidad = 2 then NumCantidad * -1 else 0 end)
	, NumCostoPromedioUnitario = isnull(sum(case when OpCantidad = 1 then NumCantidad else NumCantidad * -1 end * NumCostoPromedioUnitario) / nullif(sum(case when OpCantidad = 1 then NumCantidad else NumCantidad * -1 end), 0), 0)
	, NumCostoPromedioTotal = sum(case when OpCantidad = 1 then NumCantidad else NumCantidad * -1 end * NumCostoPromedioUnitario)
from Merlin_KardexInventario
where IntIdBodega = @intIdBodega  and NumIdConcepto in @NumIdConcepto 
group by NumIdConcepto ";

			var p = new { intIdBodega = bodega, NumIdConcepto = itemId };
			// Items with no kardex movement in the warehouse produce no row, so the result can be
			// shorter than itemId and callers must match rows by NumIdConcepto.
			var data = await dpCx.QueryAsync<SaldoInventarioItem>(dpQuery, p);

			return data.AsList();

		}

		/// <summary>
		/// Inicializa un nuevo encabezado de inventario físico con valores por defecto:
		/// número de conteos = 2 y fecha de inventario = fecha actual del servidor.
		/// </summary>
		public static async Task<Merlin_Inv_InventarioFisico_Enc> GetNuevoEncabezadoAsync(DapperContext context) {
			// The creation stamp and the inventory date come from one server reading, so they
			// agree whatever the client clock says.
			DateTime fecha = await SrvFuncs.NowOnServerAsync(context);

			return new Merlin_Inv_InventarioFisico_Enc() {
				StrUsuariocrea = context.UserName,
				DatFechaCrea = fecha,
				StrNombreInventario = "Nuevo Inventario, Asígnale un nombre",
				IntNumeroConteos = 2,
				DatFechaInventario = fecha.TruncTime(),
			};
		}

		/// <summary>
		/// Consulta las existencias del inventario (tabla Merlin_KardexInventario)
		/// y agrega un registro de instantánea por cada concepto.
		/// </summary>
		public static async Task GenerarInstantaneaDesdeKardexAsync(EngineInventarioFisico inv) {
			using (DapperContext dpCx = Cx.CloneOrDefault(inv.Context)) {
				// Zero ids are dropped and duplicates are merged, so an item listed in several
				// counts gets one snapshot row.
				List<decimal> items = inv.Detail
					.Select(d => d.NumIdConcepto)
					.Where(d => d != 0)
					.Distinct()
					.ToList();

				// Each page becomes one balance query, and Dapper expands its id list into one SQL
				// parameter per id. With 2,000 ids plus the warehouse parameter, a query stays
				// under SQL Server's limit of 2,100 parameters per request.
				var paginas = items.GetPages(2_000);
				// The progress total grows by the number of pages, and each finished page adds one
				// step.
				inv.Progreso.IncrementarTotal(paginas.Count);

				foreach (var pagina in paginas) {
					await CargarSaldos(dpCx, pagina);
					inv.Progreso.IncrementarProgreso(1);
				}
			}

			inv.InstantaneaGenerada = true;

			async Task CargarSaldos(DapperContext dpCx, List<decimal> pagina) {
				List<decimal> items = pagina.Select<decimal, decimal>(s => s).ToList();

				// Balances are read through inv.Context, while the inserts below use the dpCx that
				// is passed in.
				List<SaldoInventarioItem> saldos = await GetSaldoInventarioItemAsync(items, inv.Header.IntIdBodega, inv.Context);

				foreach (var item in items) {
					// An item missing from the balance result still gets a snapshot row, with zero
					// quantity and zero costs.
					SaldoInventarioItem saldo = saldos.FirstOrDefault(x => x.NumIdConcepto == item) ?? new SaldoInventarioItem {
						NumCantidad = 0,
						NumCostoPromedioUnitario = 0,
						NumCostoPromedioTotal = 0
					};

					var instantanea = new Merlin_Inv_InventarioFisico_Instantanea() {
						NumIdInventarioFisico = inv.Header.NumIdInventarioFisico,
						NumIdConcepto = item,
						NumCantidad = saldo.NumCantidad,
						NumCostoUnitario = saldo.NumCostoPromedioUnitario,
						NumCostoTotal = saldo.NumCostoPromedioTotal,
					};

					// Each row is inserted on its own before it joins inv.Instantanea, so the
					// in-memory list holds only rows whose insert returned.
					await dpCx.InsertAsync(instantanea);

					inv.Instantanea.Add(instantanea);

					inv.Progreso.ActualizarProgreso(0);
				}

				inv.InstantaneaGenerada = true;
			}
		}
	}
}
