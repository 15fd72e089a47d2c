/*
 * Helpers that the document engine calls while validating and completing a document. They compare
 * cash payments with the document total and may add a change movement, group portfolio lines into
 * titled sections, and pick up values and cost centers from earlier movements. They also move a
 * retention tax into a line's cost, attach order conditions and register a transport guide for
 * orders. Most of them read and change the shared EngineDocument: its header, detail lines, totals
 * and context. Several write through its Dapper context only in certain processing modes.
 */
using System;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Demanda;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Shared.Pos;
using EvvaRex.Modelos.Shared.Tesoreria;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using Dapper;
using System.Threading.Tasks;
namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
	public static partial class EngineFuncs
	{
		#region EngineFuncs.Validation
		/// <summary>
		/// Only runs when modoAnticipo is false. For example, cash movements of 120 against a total
		/// of 100 give a difference of 20. A POS module then gets a credit change movement of 20,
		/// while any other module gets a validation error. A difference of zero or less does
		/// nothing.
		/// </summary>
		public static async Task AddCambioToDocumentAsync(EngineDocument doc, List<Merlin_Movimientos_Caja> movCajaFinal, bool modoAnticipo = false, bool forceSave = false)
		{
			if(!modoAnticipo)
			{
				// A missing header or module id counts as not POS.
				bool esPos = doc?.Header?.IntIdModulo is not null && PosModules.Contains((Modules)doc.Header.IntIdModulo);
				decimal totalCaja = movCajaFinal.Sum((Merlin_Movimientos_Caja s) => s.NumValor);
				decimal diferencia = totalCaja - doc.Totals.ValorTotal;

				if(diferencia > 0)
				{
					if(!esPos)
					{
						doc.Header.EstadoValidar.HandleError(true, Errors.TESORERIA_ValorDocumentoDifiereCaja, null);
						return;
					}

					// A positive difference means the cash sum is above zero, so the list has at
					// least one movement here; the change uses that movement's payment method and
					// cash box.
					Merlin_Movimientos_Caja medioPago = movCajaFinal.First();
					Merlin_Movimientos_Caja movCambio = new Merlin_Movimientos_Caja
					{
						StrIdDocumento = doc.Header.StrIdDocumento,
						IntIdmedioPago = medioPago.IntIdmedioPago,
						StrUsuaRiocrea = doc.Context.UserName,
						DatFechaCrea = doc.Header.DatFechaGenera,
						IntIdCaja = medioPago.IntIdCaja,
						IntIdConceptoTransaccional = doc.Header.IntIdConceptoTransaccional.Value,
						BitDestino = true,
						StrIdCr_Db = "C",
						NumValor = diferencia,
						StrDetalle = $"Cambio de {totalCaja}"
					};
					// The movement is always added to the caller's list, but it is inserted into
					// the database only in APP mode or when forceSave is set.
					movCajaFinal.Add(movCambio);

					if(doc.Config.ModoProcesamiento == ModoProcesamiento.APP || forceSave)
					{
						_ = await doc.Context.InsertAsync(movCambio);
					}
				}
			}
		}

		/// <summary>
		/// Filters lines by portfolio type and groups them by crossing document and cobrar/pagar
		/// type. Each group adds up debit, credit and balance and takes its other fields from its
		/// first line. For example, balances of 50 and 30 for the same crossing document become one
		/// group with 80.
		/// </summary>
		public static DetalleCarteraBase CreateGroupFromItems(TipoCartera tipoCartera, List<DetalleCarteraBase> detalleXDoc, List<DetalleCarteraBase> carteraTotal)
		{
			detalleXDoc = detalleXDoc.Where(x => x.Tipo == tipoCartera).GroupBy(s => (s.StrIdDocumentoCruce, s.StrTipoCobrarPagar)).Select(s => new DetalleCarteraBase
			{
				StrDocreferenciaCompras = s.First().StrDocreferenciaCompras?.Trim(),
				IdDocumento = s.First().IdDocumento,
				StrIdDocumentoFinal = s.First().StrIdDocumentoFinal,
				StrIdDocumentoCruce = s.Key.StrIdDocumentoCruce,
				StrTipoCobrarPagar = s.Key.StrTipoCobrarPagar,
				TotalDebito = s.Sum(d => d.TotalDebito),
				TotalCredito = s.Sum(c => c.TotalCredito),
				TotalBalance = s.Sum(b => b.TotalBalance),
				FechaDocumento = s.First().FechaDocumento,
				FechaVencimiento = s.First().FechaVencimiento,
				Tipo = tipoCartera
			}).ToList();

			foreach(DetalleCarteraBase detalle in detalleXDoc)
			{
				// Children come from carteraTotal matched only on the crossing document, so the
				// type and cobrar/pagar key are not checked here.
				detalle.DetalleItems = carteraTotal.Where(x => x.StrIdDocumentoCruce == detalle.StrIdDocumentoCruce).ToList();
			}

			// Any type not listed gets an empty title; the document reference and treasury columns
			// are shown only for Cobrar and Pagar.
			return new DetalleCarteraBase
			{
				Titulo = tipoCartera switch
				{
					TipoCartera.AnticiposVentas => "Anticipos Ventas",
					TipoCartera.AnticiposCompras => "Anticipos Compras",
					TipoCartera.Cobrar => "Cuentas por cobrar",
					TipoCartera.Pagar => "Cuentas por pagar",
					_ => string.Empty
				},
				TotalBalance = detalleXDoc.Sum(d => d.TotalBalance),
				DetalleItems = detalleXDoc,
				Tipo = tipoCartera,
				ShowDocReference = tipoCartera == TipoCartera.Cobrar || tipoCartera == TipoCartera.Pagar,
				ShowTipoUsarTesoreria = tipoCartera == TipoCartera.Cobrar || tipoCartera == TipoCartera.Pagar
			};
		}


		/// <summary>
		/// The flow id must be resolved first, because the initial state is looked up per flow.
		/// </summary>
		public static async Task<int> GetIdEstadoInicialAsync(EngineDocument doc)
		{
			int idFlujo = await DemandaFuncs.GetIdFlujoAsync(doc);
			int idEstado = await DemandaFuncs.GetIdEstadoInicialPorFlujoAsync(idFlujo, doc.Context);

			return idEstado;
		}

		/// <summary>
		/// Takes the newest movement by generation date with the same contract and concept from a
		/// different document. It returns that movement's value only if the value is positive,
		/// otherwise 0.
		/// </summary>
		public static async Task<decimal> GetRelationalMovementByConceptValue(EngineDocument doc, IDetalleMovimiento detalle)
		{
			string cmd = "select top 1 * \n" +
						"    from Merlin_Movimientos WITH (NOLOCK) \n" +
						"    where NumIdContrato = @NumIdContrato \n" +
						"        and NumIdConcepto = @NumIdConcepto \n" +
						"        and StrIdDocumento != @StrIdDocumento \n" +
						"    order by DatFechaGenera desc -- or use IdMovimiento desc if available \n";

			var existe = (await doc.Context.QueryAsync<Merlin_Movimientos>(cmd, new { doc.Header.NumIdContrato, detalle.NumIdConcepto, detalle.StrIdDocumento })).FirstOrDefault();
			if(existe is not null && existe.NumValor > 0)
			{
				// The cost center is copied only when the line has none, and both fields are
				// flagged so the engine refreshes them on the detail.
				if(detalle.IntIdCentroDeCostos is null && existe.IntIdCentroDeCostos is not null)
				{
					detalle.IntIdCentroDeCostos = existe.IntIdCentroDeCostos;
					detalle.Merlin_ParametrosEmpresa_CentrosDeCosto = await CacheInfo.Cache.GetAsync<Merlin_ParametrosEmpresa_CentrosDeCosto>(existe.IntIdCentroDeCostos.Value, doc.Context);

					doc.AddToRefreshAndUpdateDetailList(nameof(Merlin_Movimientos.IntIdCentroDeCostos));
					doc.AddToRefreshAndUpdateDetailList(nameof(Merlin_Movimientos.Merlin_ParametrosEmpresa_CentrosDeCosto));
				}

				return existe.NumValor;
			}

			return default;
		}

		/// <summary>
		/// Folds a tax into the matching detail line: a tax of 10 on quantity 3 adds 10 to the
		/// billing value and unit cost and 30 to the line value. It then deletes the tax row.
		/// </summary>
		public static async Task UpdateRetentionValueWithControlledCostBase(DapperContext context, EngineDocument doc, Merlin_Movimientos_Impuestos imp)
		{
			Merlin_Movimientos detail = (Merlin_Movimientos)doc.Detail.FirstOrDefault(x => ((Merlin_Movimientos)x).NumIdTransaccion == imp.NumIdTransaccion);
			using DapperContext dpCx2 = Cx.Clone(context);
			try
			{
				dpCx2.BeginTransaction();
				detail.NumValorFacturacion += imp.NumValorImpuesto;
				detail.NumCostoUnitaro += imp.NumValorImpuesto;
				detail.NumValor += imp.NumValorImpuesto * detail.NumCantidad;
				await dpCx2.UpdateAsync(detail, detail.GetMemberNames(g => new
				{
					g.NumValorFacturacion,
					g.NumCostoUnitaro,
					g.NumCostoTotal,
					g.NumValor
				}));
				await dpCx2.DeleteAsync(imp);
				await UpdateCacheAsync();
				dpCx2.Commit();
			}
			catch(Exception)
			{
				// The exception is swallowed, and the in-memory detail keeps the added amounts
				// even after the rollback.
				dpCx2.Rollback();
			}

			// The cached copy of the document no longer matches its line values and taxes.
			Task UpdateCacheAsync()
			{
				CacheInfo.Cache.RemoveDocFromCache(doc.Header.StrIdDocumento, context);
				return Task.CompletedTask;
			}
		}


		public static async Task<List<decimal>> GetConceptsFinanciarImpuestoAsync(DapperContext dpCx)
		{
			// Returns only the concept ids whose tax type id is 2.
			var conceptos = await dpCx.Select<Merlin_ConceptosFacturacion>(new Expression<Func<Merlin_ConceptosFacturacion, object>>[]
			{
				s => s.NumIdConcepto
			}).Where(x => x.IntIdTipoImpuesto == 2)
			.ToListAsync<decimal>();

			return conceptos;

		}


		public static async Task SetCondicionesPedidoAsync(MovimientoBase movimientoBase, DocumentoDetalleBase detalle, List<Merlin_BR_Condiciones_x_Pedido>? condiciones, DapperContext context)
		{
			// The product group is read through the concept's group id, so the movement must have
			// a loaded concept with a group.
			Merlin_ConceptosFacturacion_Grupos grupo = await CacheInfo.Cache.GetAsync<Merlin_ConceptosFacturacion_Grupos>(((Merlin_Movimientos)movimientoBase).Merlin_ConceptosFacturacion!.NumIdgrupoProducto!.Value!, context);

			if(!detalle.IntIdGrupoCondiciones.IsZeroOrNull() || !grupo.IntIdGrupoCondiciones.IsZeroOrNull())
			{
				// The group's value is used only when the detail's own value is null; a detail
				// value of zero is kept.
				detalle.IntIdGrupoCondiciones = detalle.IntIdGrupoCondiciones ?? grupo?.IntIdGrupoCondiciones;
				// Passed conditions take priority; otherwise they are loaded by the movement's
				// transaction id.
				detalle.Condiciones = condiciones ?? await GetCondicionesPedidoByIdTransaccionAsync(((Merlin_Movimientos)movimientoBase).NumIdTransaccion, context);
			}
		}

		public static async Task AddEncPedidosToDetAsync(EngineDocument doc, string pedido, ModoProcesamiento modo)
		{
			if(string.IsNullOrWhiteSpace(pedido)) return;
			// The order text is split on single spaces, so "P1 P2" is looked up as two order
			// codes.
			List<string> lstPedidos = pedido.Split(' ').ToList();
			Merlin_MovimientoDocumentos_Pedidos_Enc? docPedido = await GetDocsPedidosEncByCodigosPedidosSAsync(doc, lstPedidos);
			if(docPedido is null) return;
			Merlin_Movimientos_GuiaTpte? infoTransp = await GetMonitoreoEnviosDespachoAsync(doc, lstPedidos);
			// An existing transport guide for these orders stops the method, so it does not add a
			// second one.
			if(infoTransp is not null) return;
			if(modo == ModoProcesamiento.Standard)
			{
				// Inserts only in Standard mode and ties the guide to the first detail line, so
				// the document needs at least one line.
				await doc.Context.InsertAsync(new Merlin_Movimientos_GuiaTpte
				{
					StrActivo = "S",
					NumIdTecnologiaTransp = docPedido.IntIdTecnologiaEntregaDomicilio,
					NumIdTransaccion = doc.Detail[0].NumIdTransaccion,
					NumIdTecnologiaEntregaDomicilio = docPedido.IntIdTecnologiaEntregaDomicilio,
					DatFechaGenera = doc.Header.DatFechaGenera,
					NumHoraGenerada = doc.Header.NumHoraGenerada,
					NumIdEstadoActual = await CacheInfo.Localization.GetEstadoIdAndTransaccionAsync(EstadoTransacciones.GuiaRemitida, doc.Context)
				});
			}
		}


		#endregion

	}

}
