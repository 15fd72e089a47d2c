/*
 * Provides the physical inventory count operations for the shared InvFuncs class. It builds item
 * filter scripts and exposes validation sets for the header and the count lines of an
 * EngineInventarioFisico. It also creates, saves and deletes count headers and lines, and queries
 * the items that can be counted. The line validators share state: the item check stamps the
 * inventory id and the current count onto the line, and the sequence check later reads that count.
 * Most writes run on a context obtained from Cx.CloneOrDefault inside a transaction, and failures
 * are recorded on EstadoValidar rather than thrown.
 */
using Dapper;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Common;
using EvvaRex.Common.Extensions;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Contabilidad;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

/// <summary>
/// Todos los procedimientos de inventarios
/// </summary>
namespace EvvaRex.BussinessObjects.Inventario
{
	public static partial class InvFuncs
	{
		/// <summary>
		/// Picks the item script by query mode: SaldoActual builds it from inventory balances, and
		/// any other mode builds it from the item classifications.
		/// </summary>
		public static string GetFiltro(FiltroAnalisisInv filtroParms)
		{
			if (filtroParms.ModoConsulta == FiltroAnalisisInv.Modo.SaldoActual)
				return GetScriptItemsDesdeInventario(filtroParms);
			else
				return GetScriptItemsDesdeClasificacions(filtroParms);
		}


		/// <summary>
		/// Permite obtener el Script necesario de acuerdo con el filtro de inventario suministrado.
		/// </summary>
		/// <param name="filtro">Detalla los criterios de filtrado de acuerdo con la estructura del cliente.</param>
		public static string GetScriptFiltroItems(this FiltroItems filtro)
		{
			// The leading "1 = 1" is always true, so the filter fragments can follow it. If every
			// fragment is an empty string, the trimmed result is just "1 = 1".
			string s = $" 1 = 1 {FiltroClase(filtro)} {FiltroLinea(filtro)} {FiltroGrupo(filtro)} {FiltroItem(filtro)} ".Trim();
			return s;
		}
		
		public static List<ValidationItem<EngineInventarioFisico>> VldSetHeaderFisico
		{
			get
			{
				// A new list is built on every get. Callers therefore never share or mutate a
				// cached set.
				List<ValidationItem<EngineInventarioFisico>> result = new List<ValidationItem<EngineInventarioFisico>>();
				// The one header rule runs ValidarEncabezadoFisico. It is tied to the name, count
				// number and warehouse members, which come from the anonymous projection.
				result.Add(new ValidationItem<EngineInventarioFisico>(1, ValidarEncabezadoFisico, h.GetMemberNames((Merlin_Inv_InventarioFisico_Enc g) => new
				{
					g.StrNombreInventario,
					g.IntNumeroConteos,
					g.IntIdBodega,
					g.Merlin_INV_Bodegas
				}), false));
				return result;
			}
		}

		public static List<ValidationItem<EngineInventarioFisico, Merlin_Inv_InventarioFisico_Detalle>> VldSetDetalleFisico
		{
			get
			{
				// The order matters for shared state. The item check assigns IntIdConteo, and
				// VldConteoFisicoAsync, added last, reads that value.
				List<ValidationItem<EngineInventarioFisico, Merlin_Inv_InventarioFisico_Detalle>> result = new List<ValidationItem<EngineInventarioFisico, Merlin_Inv_InventarioFisico_Detalle>>();
				result.Add(new ValidationItem<EngineInventarioFisico, Merlin_Inv_InventarioFisico_Detalle>(1, VldItemDetalleConteoFisicoAsync, d.GetMemberNames((Merlin_Inv_InventarioFisico_Detalle g) => g.NumIdConcepto)));
				result.Add(new ValidationItem<EngineInventarioFisico, Merlin_Inv_InventarioFisico_Detalle>(11001, VldCantidadDetalleConteoFisicoAsync, d.GetMemberNames((Merlin_Inv_InventarioFisico_Detalle g) => g.NumCantidad)));
				result.Add(new ValidationItem<EngineInventarioFisico, Merlin_Inv_InventarioFisico_Detalle>(11101, VldCostoDetalleConteoFisicoAsync, d.GetMemberNames((Merlin_Inv_InventarioFisico_Detalle g) => new
				{
					NumCosto = g.NumCosto
				})));
				result.Add(new ValidationItem<EngineInventarioFisico, Merlin_Inv_InventarioFisico_Detalle>(11011, VldConteoFisicoAsync, d.GetMemberNames((Merlin_Inv_InventarioFisico_Detalle g) => new
				{
					NumCosto = g.NumCosto,
					NumCantidad = g.NumCantidad,
					NumIdConcepto = g.NumIdConcepto
				})));
				return result;
			}
		}

		/// <summary>
		/// The snapshot has no validation rules. Each access returns a fresh empty list.
		/// </summary>
		public static List<ValidationItem<EngineInventarioFisico, Merlin_Inv_InventarioFisico_Instantanea>> VldSetInstantaneaFisico => new List<ValidationItem<EngineInventarioFisico, Merlin_Inv_InventarioFisico_Instantanea>>();

		/// <summary>
		/// Permite validar la secuencia en que se esta definiendo el conteo.
		/// </summary>
		/// <param name="inv">Motor del inventario fisico</param>
		/// <param name="det">Linea de dettale de conteo</param>
		/// <param name="context">Conexion de base de datos.</param>
		public static void VldConteoFisicoAsync(EngineInventarioFisico inv, Merlin_Inv_InventarioFisico_Detalle det, DapperContext context)
		{
			// The next allowed count is one past the counts already recorded on the header.
			int conteoPosible = (inv.Header.IntNumeroConteos + 1);
			// The condition passed to HandleError holds when the line's count is neither the next
			// one nor an existing count on a header with 1 or 2 counts. With IntNumeroConteos = 2,
			// counts 1, 2 and 3 pass and 4 fails. With 0, only count 1 passes.
			det.EstadoValidar.HandleError(det.IntIdConteo != conteoPosible && !(det.IntIdConteo <= inv.Header.IntNumeroConteos && inv.Header.IntNumeroConteos > 0 && inv.Header.IntNumeroConteos <= 2), Errors.INVENTARIOS_ElConteoIndicadoNoEsValido);
		}

		/// <summary>
		/// Procedimiento de validación asincrono para Items en un conteo de Inventario fisico.
		/// </summary>
		/// <param name="inv">Instancia del engine de inventario fisico asociado.</param>
		/// <param name="det">Detalle actual que esta siendo evaluado por el sistema de justificación. .</param>
		/// <param name="context">Contexto de conexion a base de datos.</param>
		public static void VldItemDetalleConteoFisicoAsync(EngineInventarioFisico inv, Merlin_Inv_InventarioFisico_Detalle det, DapperContext context)
		{
			// Stamps the line with the header id and the engine's current count before the checks.
			// Later validators and saves depend on these values.
			det.NumIdInventarioFisico = inv.Header.NumIdInventarioFisico;
			det.IntIdConteo = inv.ConteoActual;
			det.EstadoValidar.HandleError(det.NumIdConcepto == 0, Errors.ITEMS_SeRequiereUnItem);
			// The item must appear in the engine's snapshot. Items not programmed for this
			// physical inventory are rejected.
			det.EstadoValidar.HandleError(inv.Instantanea.Where(x => x.NumIdConcepto == det.NumIdConcepto).FirstOrDefault() == null, Errors.INVENTARIOS_ItemNoProgramadoEnFisico);
		}

		/// <summary>
		/// Este proceso asincrono se encarga de determinar si la cantidad corresponde a un valor aceptable por el sistema.
		/// </summary>
		/// <param name="inv">Engine del inventario.</param>
		/// <param name="det">Detalle de conteo fisico.</param>
		/// <param name="context">Contexto de conexion a la base de datos deseado.</param>
		public static void VldCantidadDetalleConteoFisicoAsync(EngineInventarioFisico inv, Merlin_Inv_InventarioFisico_Detalle det, DapperContext context)
		{
			// Quantities of zero or less hit GENERAL_CantidadDebeSerMayorQueCero.
			det.EstadoValidar.HandleError(det.NumCantidad <= 0, Errors.GENERAL_CantidadDebeSerMayorQueCero);
			// The running total is recomputed even when the check above fails. For example, 5
			// already counted plus 3 entered gives 8.
			det.CantidadTotal = det.CantidadTotalEnConteo + det.NumCantidad;
			// Marks CantidadTotal so it appears in the refresh list.
			det.AddToRefreshList(nameof(det.CantidadTotal));
		}

		public static async Task VldCostoDetalleConteoFisicoAsync(EngineInventarioFisico inv, Merlin_Inv_InventarioFisico_Detalle det, DapperContext context)
		{
			// A cost is only derived when none was entered. A user-supplied cost is kept as is.
			if (det.NumCosto == 0)
			{
				Merlin_Inv_InventarioFisico_Instantanea infoInstantanea = inv.Instantanea.Where(x => x.NumIdConcepto == det.NumIdConcepto).FirstOrDefault();
				decimal costoOtroConteo = await GetCostoMenorCantidadTotalSiEsPosibleAsync(inv, det, context);
				// Fallback chain: first the cost from the other count, then the snapshot unit
				// cost, then the item's last cost. For example, other count 0 and snapshot 12.5
				// gives 12.5.
				det.NumCosto = costoOtroConteo == 0
					? (infoInstantanea.NumCostoUnitario == 0
						? await GetUltimoCostoItemAsync(det.NumIdConcepto, context)
						: infoInstantanea.NumCostoUnitario)
					: costoOtroConteo;
			}
			// A zero or negative cost left after the fallbacks fails with
			// INVENTARIOS_CostoNoPuedeSerCero.
			det.EstadoValidar.HandleError(det.NumCosto <= 0, Errors.INVENTARIOS_CostoNoPuedeSerCero);
		}

		public static async Task<Merlin_Inv_InventarioFisico_Detalle> GetDetalleConteoParaItemAsync(EngineInventarioFisico inv, decimal idItem)
		{
			// When several records per count are allowed, there is no single existing line to
			// reuse, so null is returned.
			if (inv.Header.PermitirMultiplesRegistrosPorConteo)
				return null;
			else
				return await GetDetalleConteoByIdItemAsync(inv, idItem);
		}

		public static async Task<EngineInventarioFisico> PrepararNuevoInventarioFisico(DapperContext context)
		{
			// The engine keeps the caller's context. GuardarDetalleAsync and
			// EliminarDetalleConteoAsync later obtain their contexts from it.
			EngineInventarioFisico fisico = new EngineInventarioFisico { Context = context };
			fisico.Header = await PrepararNuevoHeaderFisico(context);
			// Both collections start empty. The validators search Instantanea, so it must be
			// filled before lines are validated.
			fisico.Instantanea = new AsyncObservableCollection<Merlin_Inv_InventarioFisico_Instantanea>();
			fisico.Detail = new AsyncObservableCollection<Merlin_Inv_InventarioFisico_Detalle>();
			return fisico;
		}

		private static async Task GuardarEncabezado(EngineInventarioFisico inv, string campo, DapperContext context)
		{
			decimal? idInv;
			// A zero id means the header has not been stored yet.
			if (inv.Header.NumIdInventarioFisico == 0)
			{
				idInv = await context.SelectMax<Merlin_Inv_InventarioFisico_Enc>("NumIdInventarioFisico").FirstOrDefaultAsync<decimal>();
				// The new id is the current maximum plus one. For example, a maximum of 41 gives
				// 42.
				inv.Header.NumIdInventarioFisico = idInv.GetValueOrDefault() + 1;
				await context.InsertAsync(inv.Header);
			}
			else
			{
				List<string> campos = null;
				// A single field name limits the update to that column. Without one, null is
				// passed as the field list.
				if (campo != null) campos = new List<string>() { campo };
				await context.UpdateAsync(inv.Header, fields: campos);
			}
		}

		private static async Task<bool> GuardarDetalleAsync(EngineInventarioFisico inv, Merlin_Inv_InventarioFisico_Detalle det, string campo)
		{
			bool ok = false;
			// Runs on the context from Cx.CloneOrDefault using the engine's context, inside its
			// own transaction.
			using (DapperContext dpCx = Cx.CloneOrDefault(inv.Context))
			{
				try
				{
					dpCx.BeginTransaction();
					// A zero NumIdTransaccion marks a new line. Only new lines get the creating
					// user and timestamp.
					if (det.NumIdTransaccion == 0)
					{
						det.StrUsuarioCrea = dpCx.UserName;
						det.DatFechaCrea = DateTime.Now;
						await dpCx.InsertAsync(det);
					}
					else
					{
						List<string> campos = null;
						if (campo != null) campos = new List<string>() { campo };
						await dpCx.UpdateAsync(det, fields: campos);
					}
					dpCx.Commit();
					ok = true;
				}
				catch (Exception ex)
				{
					// On any exception the transaction is rolled back, the error is stored on the
					// line's EstadoValidar, and false is returned.
					dpCx.Rollback();
					det.EstadoValidar.AddInconsistencia("", "", ex);
				}
			}
			return ok;
		}

		/// <summary>
		/// Permite eliminar un inventario fisico preparado.
		/// </summary>
		/// <param name="inv">Engine del inventario fisico.</param>
		/// <param name="context">Contexto de conexion a la base de datos.</param>
		public static async Task<bool> DeleteInvFisicoAsync(EngineInventarioFisico inv, DapperContext context)
		{
			bool ok = false;
			using (DapperContext dpCx = Cx.CloneOrDefault(context))
			{
				// The count check runs on the caller's context, not on the context from
				// Cx.CloneOrDefault.
				inv.EstadoValidar.HandleError(await InventarioTieneConteos(inv, context), Errors.INVENTARIO_NoSePuedeEliminarConConteos);
				// Any inconsistency already on the engine also blocks the deletion, not just the
				// one raised by the count check.
				if (!inv.EstadoValidar.TieneInconsistencias)
				{
					try
					{
						dpCx.BeginTransaction();
						// One batch deletes the snapshot rows, then the count lines, then the
						// header, so no child rows remain for the header.
						var sCmd = @"delete from Merlin_Inv_InventarioFisico_Instantanea where NumIdInventarioFisico = @NumIdInventarioFisico delete from Merlin_Inv_InventarioFisico_Detalle where NumIdInventarioFisico = @NumIdInventarioFisico delete from Merlin_Inv_InventarioFisico_Enc where NumIdInventarioFisico = @NumIdInventarioFisico ";
						await dpCx.ExecuteAsync(sCmd, new { NumIdInventarioFisico = inv.Header.NumIdInventarioFisico });
						dpCx.Commit();
						ok = true;
					}
					catch (Exception ex)
					{
						dpCx.Rollback();
						// The failure is recorded with this method's name, and the method returns
						// false.
						inv.EstadoValidar.AddInconsistencia("", $"InvFuncs.DeleteInvFisicoAsync()", ex);
					}
				}
			}
			return ok;
		}

		public static async Task EliminarDetalleConteoAsync(EngineInventarioFisico inv, Merlin_Inv_InventarioFisico_Detalle det)
		{
			// An adjusted inventory is left untouched, and the method returns without any error.
			if (!inv.Header.BitEstadoAjustado)
			{
				using (DapperContext dpCx = Cx.CloneOrDefault(inv.Context))
				{
					// The database delete happens first. The line is removed from the in-memory
					// Detail only if that delete does not throw.
					await dpCx.DeleteAsync(det);
					inv.Detail.Remove(det);
				}
			}
		}

		/// <summary>
		/// Esta validación se encarga de procesar los datos suministrados por el encabezado de Fisico o el Asistente de configuración de Fisico.
		/// </summary>
		/// <param name="inv">Engine Actual del inventario fisico.</param>
		/// <param name="context">Contexto de conexion a la base de datos.</param>
		public static void ValidarEncabezadoFisico(EngineInventarioFisico inv, DapperContext context)
		{

			// The selected warehouse object wins. Its id replaces IntIdBodega when the two differ
			// or the id is null.
			if (inv.Header.Merlin_INV_Bodegas != null && (inv.Header.Merlin_INV_Bodegas?.IntIdBodega != inv.Header.IntIdBodega || inv.Header.IntIdBodega == null)) 
				inv.Header.IntIdBodega = inv.Header.Merlin_INV_Bodegas.IntIdBodega;

			inv.EstadoValidar.HandleError(inv.Context == null, Errors.CONTEXTO_NoSuministrado);
			// Besides empty or whitespace names, the default placeholder text counts as a missing
			// name.
			inv.EstadoValidar.HandleError(inv.Header.StrNombreInventario == "Nuevo Inventario, Asígnale un nombre" || inv.Header.StrNombreInventario.IsNullOrEmptyOrWhiteSpace(), Errors.INVENTARIOS_DebesAsignarUnNombreAlInvFisico);
			inv.EstadoValidar.HandleError(inv.Header.IntIdBodega == null, Errors.INVENTARIOS_BodegaRequerida);
			inv.EstadoValidar.HandleError(inv.Header.BitEstadoAjustado, Errors.INVENTARIOS_FisicoAjustado);
			// Only one or two counts are accepted.
			inv.EstadoValidar.HandleError(inv.Header.IntNumeroConteos < 1 || inv.Header.IntNumeroConteos > 2, Errors.INVENTARIOS_NumeroDeConteosErrado);
		}

		/// <summary>
		/// Procedimiento que se encarga de retornar los Items inventariables de un grupo de inventario
		/// </summary>
		public static async Task<List<InfoClasificacionItem>> GetItemsInventariablesByGroupAsync(decimal idGrupo, DapperContext context)
		{
			using (DapperContext dpCx = Cx.CloneOrDefault(context))
			{
				// Inner joins require the item's group, line and class rows to exist. Only active,
				// inventory-controlled items of the given group are returned.
				var cmd = @"SELECT   I.NumIdConcepto, I.StrDescripcionConcepto, I.BitControlInventario, G.NumIdGrupoProducto, G.StrDescripcion, L.NumIdLineaProducto, L.StrDescripcion AS StrDescripcionLinea, 
                         C.NumIdClaseProducto, C.StrDescripcion AS StrDescripcionClase
FROM         Merlin_ConceptosFacturacion AS I INNER JOIN
                         Merlin_ConceptosFacturacion_Grupos AS G ON I.NumIdgrupoProducto = G.NumIdGrupoProducto INNER JOIN
                         Merlin_ConceptosFacturacion_Lineas AS L ON G.NumIdLineaProducto = L.NumIdLineaProducto INNER JOIN
                         Merlin_ConceptosFacturacion_Clases AS C ON L.NumIdClaseProducto = C.NumIdClaseProducto
WHERE     (I.BitControlInventario = 1) and (I.Inactivo = 0) and (I.NumIdGrupoProducto = @NumIdGrupoProducto) ";
				return (await dpCx.QueryAsync<InfoClasificacionItem>(cmd: cmd, param: new { NumIdGrupoProducto = idGrupo })).ToList();
			}
		}

		/// <summary>
		/// Procedimiento que se encarga de retornar un Item inventariable por su id
		/// </summary>
		public static async Task<InfoClasificacionItem> GetItemInventariablesByIdAsync (decimal idItem, DapperContext context)
		{
			using (DapperContext dpCx = Cx.CloneOrDefault(context))
			{
				var cmd = @"SELECT   I.NumIdConcepto, I.StrDescripcionConcepto, I.BitControlInventario, G.NumIdGrupoProducto, G.StrDescripcion, L.NumIdLineaProducto, L.StrDescripcion AS StrDescripcionLinea, 
                         C.NumIdClaseProducto, C.StrDescripcion AS StrDescripcionClase
FROM         Merlin_ConceptosFacturacion AS I INNER JOIN
                         Merlin_ConceptosFacturacion_Grupos AS G ON I.NumIdgrupoProducto = G.NumIdGrupoProducto INNER JOIN
                         Merlin_ConceptosFacturacion_Lineas AS L ON G.NumIdLineaProducto = L.NumIdLineaProducto INNER JOIN
                         Merlin_ConceptosFacturacion_Clases AS C ON L.NumIdClaseProducto = C.NumIdClaseProducto
WHERE     (I.BitControlInventario = 1) and (I.Inactivo = 0) and (I.NumidConcepto = @NumidConcepto) ";
				// Uses the same joins and filters as the group query. The result is null when the
				// item is missing, inactive or not inventory-controlled.
				return (await dpCx.QueryAsync<InfoClasificacionItem>(cmd: cmd, param: new { NumidConcepto = idItem })).FirstOrDefault();
			}
		}
	}
}
