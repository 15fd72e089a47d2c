/*
 * Validation and lookup helpers for a billing item and its related rows. The Clasificar methods
 * check the item's category flags for combinations that may not go together, and report them
 * through HandleError on the object's EstadoValidar instead of throwing. Each of them checks only
 * when ItemEnUso returns false. The price lookup loads an item's active prices on non-system lists
 * and can add unsaved placeholder rows for the other lists. Further helpers seed and check export
 * data, copy tax rows between items, create, check, delete and load presentations, and load and
 * check units of measure. Most queries run on a context cloned from the caller's with Cx.Clone.
 */
using AutoMapper;
using DocumentFormat.OpenXml.Wordprocessing;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Items
{
	public static partial class ItemFuncs
	{

		/// <summary>
		/// Production conflicts with the interest, labor, CIF, cooperative-contribution and
		/// lodging-tariff flags; for example BitProducido and BitEsManoDeObra both true make the
		/// condition true, so ITEMS_NoSePuedeClasificarProduccion is passed.
		/// </summary>
		public static async Task ClasificarProduccion(Merlin_ConceptosFacturacion? item, DapperContext context)
		{
			if (!await ItemEnUso(item, context))
			{
				item.EstadoValidar.HandleError(item.BitProducido && (item.BitInteresPorMora ||
				  item.BitInteresCorriente ||
				  item.BitEsManoDeObra ||
				  item.BitEsCostoIndirectoCIF ||
				  item.BitConceptoAporteCooperativas || item.EsTarifaHospedaje), Errors.ITEMS_NoSePuedeClasificarProduccion);
			}
			
		}


		/// <summary>
		/// Labor conflicts with the same group, with production in place of labor.
		/// </summary>
		public static async Task ClasificarManoDeObra(Merlin_ConceptosFacturacion? item, DapperContext context)
		{
			if (!await ItemEnUso(item, context))
			{
				item.EstadoValidar.HandleError(item.BitEsManoDeObra && (item.BitInteresPorMora ||
				 item.BitInteresCorriente ||
				 item.BitProducido ||
				 item.BitEsCostoIndirectoCIF ||
				 item.BitConceptoAporteCooperativas || item.EsTarifaHospedaje), Errors.ITEMS_NoSePuedeClasificarManoDeObra);
			}
		}

		/// <summary>
		/// BitEsManoDeObra is not in this list, so a CIF-plus-labor item passes this check;
		/// ClasificarManoDeObra is the one that catches that pair.
		/// </summary>
		public static async Task ClasificarCostiIndirectoCIF(Merlin_ConceptosFacturacion? item, DapperContext context)
		{
			if (!await ItemEnUso(item, context))
			{
				item.EstadoValidar.HandleError(item.BitEsCostoIndirectoCIF && (item.BitInteresPorMora ||
				 item.BitInteresCorriente ||
				 item.BitProducido ||
				 item.BitConceptoAporteCooperativas || item.EsTarifaHospedaje), Errors.ITEMS_NoSePuedeClasificarCostoIndirecto);
			}
			
		}

		/// <summary>
		/// CIF is not in this list, although ClasificarCostiIndirectoCIF counts the cooperative
		/// flag as a conflict.
		/// </summary>
		public static async Task ClasificarAporteCooperativa(Merlin_ConceptosFacturacion? item,DapperContext context)
		{
			if (!await ItemEnUso(item, context))
			{
				item.EstadoValidar.HandleError(item.BitConceptoAporteCooperativas && (item.BitInteresPorMora ||
				 item.BitInteresCorriente ||
				 item.BitProducido||
				 item.BitEsManoDeObra || item.EsTarifaHospedaje), Errors.ITEMS_NoSePuedeClasificarAporte);
			}
			
		}

		/// <summary>
		/// Prorating conflicts only with the two interest flags and CIF; production, labor and the
		/// rest may be combined with it.
		/// </summary>
		public static async Task ClasificarProrrateable(Merlin_ConceptosFacturacion? item, DapperContext context)
		{
			if (!await ItemEnUso(item, context))
			{
				item.EstadoValidar.HandleError(item.BitProrrateable && (item.BitInteresPorMora || item.BitInteresCorriente || item.BitEsCostoIndirectoCIF), Errors.ITEMS_NoSePuedeClasificarProrratearContratos);
			}
			
		}

		/// <summary>
		/// This is the only list apart from ClasificarCuentasParticipacion that also counts
		/// BitEsMaterialDeEmpaque as a conflict.
		/// </summary>
		public static async Task ClasificarHospedaje(Merlin_ConceptosFacturacion? item,DapperContext context)
		{
			if (!await ItemEnUso(item, context))
			{
				item.EstadoValidar.HandleError(item.EsTarifaHospedaje && (item.BitInteresPorMora ||
				item.BitInteresCorriente ||
				item.BitEsCostoIndirectoCIF ||
				item.BitProducido ||
				item.BitEsMaterialDeEmpaque ||
				item.BitEsManoDeObra ||
				 item.BitConceptoAporteCooperativas), Errors.ITEMS_NoSePuedeClasificarHospedaje);
			}
		}

		/// <summary>
		/// Same conflict list as lodging, but EsTarifaHospedaje itself is not part of it.
		/// </summary>
		public static async Task ClasificarCuentasParticipacion(Merlin_ConceptosFacturacion? item,DapperContext context)
		{
			if (!await ItemEnUso(item, context))
			{
				item.EstadoValidar.HandleError(item.ItemDeCuentaEnParticipacion && (item.BitInteresPorMora ||
				   item.BitInteresCorriente ||
				   item.BitEsCostoIndirectoCIF ||
				   item.BitProducido ||
				   item.BitEsMaterialDeEmpaque ||
				   item.BitEsManoDeObra ||
				   item.BitConceptoAporteCooperativas), Errors.ITEMS_NoSePuedeClasificarCuentasParticipacion);
			}
		}

		/// <summary>
		/// Overload that only passes the item's NumIdConcepto to the decimal version.
		/// </summary>
		public static async Task<List<Merlin_ListaPreciosdetalle>> GetPreciosActivosPorItem(Merlin_ConceptosFacturacion item, bool todasLasListas, DapperContext context)
		{
			return await GetPreciosActivosPorItem(item.NumIdConcepto, todasLasListas, context);
		}

		public static async Task<List<Merlin_ListaPreciosdetalle>> GetPreciosActivosPorItem(decimal item,bool todasLasListas,DapperContext context)
		{
			using var dpCx = Cx.Clone(context);

			// The join with merlin_ListaPreciosDetalle_Activa keeps only active price rows, and
			// BitListaSistema = 0 drops system lists. The _SplitPoint_ aliases mark where Dapper
			// cuts each row into the three mapped objects.
			string cmd = $@"SELECT  Merlin_ListaPreciosdetalle.*,    Merlin_ListasPrecios.IntIdLista AS _SplitPoint_,    Merlin_ListasPrecios.*,    Merlin_ListasPrecios_Tipos.IntIdTipoLista AS _SplitPoint_,    Merlin_ListasPrecios_Tipos.*    FROM Merlin_ListaPreciosdetalle INNER JOIN        merlin_ListaPreciosDetalle_Activa AS A ON Merlin_ListaPreciosdetalle.NumIdPrecio = A.NumIdPrecio INNER JOIN        Merlin_ListasPrecios ON Merlin_ListaPreciosdetalle.IntIdlista = Merlin_ListasPrecios.IntIdLista INNER JOIN        Merlin_ListasPrecios_Tipos ON Merlin_ListasPrecios.IntIdTipoLista = Merlin_ListasPrecios_Tipos.IntIdTipoLista    WHERE(Merlin_ListaPreciosdetalle.NumIdConcepto = @NumIdConcepto) AND(Merlin_ListasPrecios.BitListaSistema = 0)    ORDER BY Merlin_ListasPrecios.StrNombreLista";

			// The map callback hangs each row's list on its price and the list type on that list,
			// so every returned price carries both.
			var precios = (await dpCx.QueryAsync<Merlin_ListaPreciosdetalle, Merlin_ListasPrecios, Merlin_ListasPrecios_Tipos, 
				Merlin_ListaPreciosdetalle>(cmd, (precio, lista, tipoLista) =>
				{
					precio.Merlin_ListasPrecios = lista;
					precio.Merlin_ListasPrecios.Merlin_ListasPrecios_Tipos = tipoLista;
					return precio;
				}, new { NumIdConcepto = item })).ToList();


			// With todasLasListas set, each remaining non-system list gets an unsaved price row.
			// They go on the same cloned context.
			if (todasLasListas)
				await AddListasInactivas(item, precios, dpCx);

			// Sorting again is needed because the added rows sit at the end of the list, after the
			// rows the SQL already ordered by list name.
			return precios.OrderBy(o=>o.Merlin_ListasPrecios.StrNombreLista).ToList();
		}

		/// <summary>
		/// Loads all list types once and every list with BitListaSistema equal to 0, then adds a
		/// new detail only for lists that have no row in precios. For example, with lists A, B and
		/// C and a price only in A, rows for B and C are added, dated now and owned by the context
		/// user.
		/// </summary>
		private static async Task AddListasInactivas(decimal item, List<Merlin_ListaPreciosdetalle> precios, DapperContext context)
		{
			var tiposDelistas = await context.Select<Merlin_ListasPrecios_Tipos>().ToListAsync();

			(await context.Select<Merlin_ListasPrecios>()
							   .Where(0, nameof(Merlin_ListasPrecios.BitListaSistema)).ToListAsync())
								   .ForEach(l =>
								   {
									   // A list can hold several price rows, so FirstOrDefault
									   // here only tests whether the list already has one.
									   var precio = precios.Where(x => x.IntIdlista == l.IntIdLista).FirstOrDefault();
									   if (precio is null)
									   {
										   // The type is looked up in the list loaded above
										   // instead of with a query per list; it stays null if no
										   // type matches.
										   l.Merlin_ListasPrecios_Tipos = tiposDelistas.Where(x => x.IntIdTipoLista == l.IntIdTipoLista).FirstOrDefault();
										   precios.Add(new()
										   {
											   IntIdlista = l.IntIdLista,
											   NumIdConcepto = item,
											   DatFechaActivacion = DateTime.Now,
											   Merlin_ListasPrecios = l,
											   StrUsuariocrea = context.UserName,
											   DatFechacrea = DateTime.Now
										   });
									   }
								   });
		}

		/// <summary>
		/// All three name fields start as the item description. The record is built in memory only
		/// and is not saved here.
		/// </summary>
		public static Merlin_ConceptosFacturacion_InfoExportaciones GetNewInfoExportacionesItem(Merlin_ConceptosFacturacion item, DapperContext context)
		{
			return new()
			{
				NumIdConcepto = item.NumIdConcepto,
				StrNombreEstandarizado = item.StrDescripcionConcepto,
				StrNombrePopular = item.StrDescripcionConcepto,
				StrNombreResumido = item.StrDescripcionConcepto,
				DatFechaCrea = DateTime.Now,
				StrUsuarioCrea = context.UserName
			};
		}

		/// <summary>
		/// Null, empty and whitespace-only codes all count as missing.
		/// </summary>
		public static void TieneHtsCodigoArancelario(Merlin_ConceptosFacturacion_InfoExportaciones infoExp, DapperContext context)
		{
			infoExp.EstadoValidar.HandleError(infoExp.StrHTSCodigoArancelario.IsNullOrEmptyOrWhiteSpace(), Errors.ITEMS_HTSCodigoArancelarioRequerido);
		}

		public static void TieneCodigoGenerico(Merlin_ConceptosFacturacion_InfoExportaciones infoExp, DapperContext context)
		{
			infoExp.EstadoValidar.HandleError(infoExp.StrCodigoGenerico.IsNullOrEmptyOrWhiteSpace(), Errors.ITEMS_HTSCodigoGenericoRequerido);
		}

		/// <summary>
		/// Makes the destination's tax rows match the origin's: it deletes every destination row
		/// first, then inserts each origin row again under the destination id. Reads use the clone,
		/// but deletes and inserts go through the caller's context.
		/// </summary>
		public static async Task ClonarImpuestosItem(Merlin_ConceptosFacturacion origen, Merlin_ConceptosFacturacion destino, DapperContext context)
		{
			using var dpCx = Cx.Clone(context);

			var impuestosOrigen = await dpCx.Select<Merlin_Impuestos_x_Concepto>().Where(origen.NumIdConcepto, nameof(origen.NumIdConcepto)).ToListAsync();
			// nameof yields just "NumIdConcepto", so this filters the same column as the line
			// above, now by the destination id.
			var impuestosDestino = await dpCx.Select<Merlin_Impuestos_x_Concepto>().Where(destino.NumIdConcepto, nameof(origen.NumIdConcepto)).ToListAsync();

			foreach (var impuesto in impuestosDestino)
				await context.DeleteAsync(impuesto);

			foreach (var impuesto in impuestosOrigen)
			{
				// The loaded origin objects are changed in place and inserted as new rows for the
				// destination.
				impuesto.NumIdConcepto = destino.NumIdConcepto;
				await context.InsertAsync<Merlin_Impuestos_x_Concepto>(impuesto);
			}
		}

		/// <summary>
		/// New presentations use operation 1 and a fixed quantity. The object is returned even when
		/// a check fails, so callers have to read EstadoValidar to see whether it is valid.
		/// </summary>
		public static async Task<Merlin_Conceptos_Presentaciones> NuevaPresentacion(Merlin_ConceptosFacturacion item, decimal idItemPresentacion, decimal cantidad, DapperContext context)
		{
			Merlin_Conceptos_Presentaciones presentacion = new()
			{
				NumIdConcepto = item.NumIdConcepto,
				NumIdConceptoPresentacion = idItemPresentacion,
				IntOperacion = (short)1,
				BitCantidadVariable = false,
				StrUsuarioCrea = context.UserName,
				NumCantidadPresentacion = cantidad,
				DatFechaCrea = DateTime.Now,
			};

			ValidarPresentacion(presentacion, context);
			// The duplicate check runs after the field checks, so one presentation can collect
			// both kinds of error.
			presentacion.EstadoValidar.HandleError(await InfoPresentacionItemExists(presentacion, context), Errors.ITEMS_PresentacionYaExiste);

			return presentacion;
		}

		/// <summary>
		/// Each of the four rules is checked on its own, so several errors can pile up; a quantity
		/// of 0 or −2, for example, raises ITEMS_PresentacionCantidadNoEsValida.
		/// </summary>
		public static void ValidarPresentacion(Merlin_Conceptos_Presentaciones presentacion, DapperContext context)
		{
			presentacion.EstadoValidar.HandleError(presentacion.NumIdConcepto == Decimal.Zero, Errors.ITEMS_PresentacionSinItemPadre);
			presentacion.EstadoValidar.HandleError(presentacion.NumIdConceptoPresentacion == Decimal.Zero, Errors.ITEMS_PresentacionSinItemChild);
			presentacion.EstadoValidar.HandleError(presentacion.NumCantidadPresentacion <= Decimal.Zero, Errors.ITEMS_PresentacionCantidadNoEsValida);
			presentacion.EstadoValidar.HandleError(presentacion.IntOperacion <= 0, Errors.ITEMS_PresentacionLaOperacionNoEsValida);
		}

		/// <summary>
		/// The delete runs in its own transaction on a cloned context; a failure is recorded on the
		/// presentation and rolled back rather than rethrown.
		/// </summary>
		public static async Task EliminarPresentacion(Merlin_Conceptos_Presentaciones presentacion, DapperContext context)
		{
			using var dpCx = Cx.Clone(context);
			using var transaction = dpCx.BeginTransaction();
			try
			{
				await dpCx.DeleteAsync(presentacion);
				transaction.Commit();
			}
			catch (Exception ex)
			{
				presentacion.EstadoValidar.AddInconsistencia("", "", ex);
				transaction.Rollback();
			}
		}

		public static async Task<List<Merlin_Conceptos_Presentaciones>> GetPresentacionesItem(Merlin_ConceptosFacturacion item, DapperContext context)
		{
			using var dpCx = Cx.Clone(context);

			// The item join uses NumIdConceptoPresentacion, so each row brings the child item and
			// its unit, while the WHERE filters on the parent's NumIdConcepto.
			string cmd = "SELECT\t   Merlin_Conceptos_Presentaciones.*,    Merlin_ConceptosFacturacion.NumIdConcepto as _SplitPoint_,    Merlin_ConceptosFacturacion.*,    Merlin_UnidadesDeMedida.IntIdUM as _SplitPoint_,    Merlin_UnidadesDeMedida.* FROM Merlin_Conceptos_Presentaciones    INNER JOIN Merlin_ConceptosFacturacion        ON Merlin_Conceptos_Presentaciones.NumIdConceptoPresentacion = Merlin_ConceptosFacturacion.NumIdConcepto    INNER JOIN Merlin_UnidadesDeMedida ON Merlin_ConceptosFacturacion.IntIdUM = Merlin_UnidadesDeMedida.IntIdUM WHERE(Merlin_Conceptos_Presentaciones.NumIdConcepto = @NumIdConcepto) ";

			return await dpCx.QueryAsync<Merlin_Conceptos_Presentaciones>(cmd,
				new[] { typeof(Merlin_Conceptos_Presentaciones), typeof(Merlin_ConceptosFacturacion), typeof(Merlin_UnidadesDeMedida) },
				objects =>
				{
					// The objects array follows the order of the types array: presentation, child
					// item, unit.
					Merlin_Conceptos_Presentaciones entity = (Merlin_Conceptos_Presentaciones)objects[0];
					entity.Merlin_ConceptosFacturacion1 = (Merlin_ConceptosFacturacion)objects[1];
					entity.Merlin_ConceptosFacturacion1.Merlin_UnidadesDeMedida = (Merlin_UnidadesDeMedida)objects[2];
					return entity;
				},
			new { NumIdConcepto = item.NumIdConcepto });
		}

		/// <summary>
		/// Each unit is loaded only while its navigation property is still null, so units already
		/// attached are kept. A missing id can leave the property null after the query.
		/// </summary>
		public static async Task ValidarUnidadDeMedida(Merlin_ConceptosFacturacion item, DapperContext context)
		{
			using var dpCx = Cx.Clone(context);
			if (item.Merlin_UnidadesDeMedida is null)
				item.Merlin_UnidadesDeMedida = await dpCx.Select<Merlin_UnidadesDeMedida>().Where(item.IntIdUM, nameof(item.IntIdUM)).FirstOrDefaultAsync();
			
			if (item.Merlin_UnidadesDeMedidaConsumo is null)
				item.Merlin_UnidadesDeMedidaConsumo = await dpCx.Select<Merlin_UnidadesDeMedida>().Where(item.IntIdUM_Consumo, nameof(item.IntIdUM_Consumo)).FirstOrDefaultAsync();


			// The required-unit checks test the ids, not the loaded objects, so an id that points
			// to no row still passes.
			item.EstadoValidar.HandleError(item.IntIdUM.IsZeroOrNull(), Errors.ITEMS_UnidadDeMedidaRequerida);
			item.EstadoValidar.HandleError(item.IntIdUM_Consumo.IsZeroOrNull(), Errors.ITEMS_UnidadDeMedidaConsumoRequerida);
		}
	}
}
