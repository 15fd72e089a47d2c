/*
 * Treasury support for the document engine: portfolio rows are grouped per cross document into
 * balance groups, a paid amount is spread over their items, and the matching debit or credit lines
 * are posted into the document. Each application deletes the earlier lines for that cross document
 * from the database, from the TesoreriaObject's TmpMov list and from the document's Detail before
 * adding new ones, so re-applying replaces rather than stacks. Totals then roll up from items to
 * group to transaction. The net value picks the caption, the document type and the cash-line
 * nature. Further helpers set movement nature, unit value and consumption-tax corrections for
 * treasury documents.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Tesoreria;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using NaturalezaDbCr = EvvaRex.Modelos.Shared.Enums.Constantes.NaturalezaDbCr;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
	public static partial class EngineFuncs
	{
		/// <summary>
		/// Builds one balance group for a portfolio type; the callbacks it stores
		/// (AplicarValorTesoreriaInteractivo, Totalizar) let the screen re-apply and re-total that
		/// group later.
		/// </summary>
		private static GrupoSaldos ObtenerSaldoTesoreriaPorTipo(TesoreriaObject tesObj, List<DetalleCarteraBase> carteraTotal, TipoCartera tipoCartera)
		{
			List<DetalleCarteraBase> detalleXDoc;

			// Rows are keyed by cross document plus receivable/payable kind. Two instalments of
			// one invoice become a single row whose DetalleItems holds both, the row itself
			// included.
			detalleXDoc = carteraTotal.Where(x => x.Tipo == tipoCartera).GroupBy(g => new { g.StrIdDocumentoCruce, g.StrTipoCobrarPagar }).Select(g =>
			{
				// A GroupBy group is never empty, so the first element is never null here; it
				// stands in for the whole group.
				var primerItem = g.FirstOrDefault();
				primerItem.DetalleItems = g.ToList();
				return primerItem;
			}).ToList();

			#region Función Nativa
			// BalanceTotal sums only the representative rows, one per cross document, not every
			// instalment.
			GrupoSaldos resp = new GrupoSaldos()
			{
				Detalle = new ObservableCollection<DetalleCarteraBase>(detalleXDoc),
				BalanceTotal = detalleXDoc.Sum(s => s.TotalBalance),
				TipoDeCartera = tipoCartera,
				Descripcion = ObtenerDescripcionTipoCartera(tipoCartera),
				AplicarValor = AplicarValorTesoreriaInteractivo,
				Totalizar = Totalizar,
				ObjetoTesoreria = tesObj,
				MostrarFechaVencimiento = mostrarFechaVencimiento(tipoCartera),
				MostrarDeduccionesDescuentos = mostrarDeduccionesDescuentos(tipoCartera)
			};
			return resp;
			#endregion
		}

		/// <summary>
		/// Caption of a portfolio group in treasury.
		/// </summary>
		private static string ObtenerDescripcionTipoCartera(TipoCartera tipoCartera)
		{
			// Any other portfolio type gets an empty caption.
			return tipoCartera switch
			{
				TipoCartera.AnticiposVentas => "Anticipos Ventas",
				TipoCartera.AnticiposCompras => "Anticipos Compras",
				TipoCartera.Cobrar => "Cuentas por cobrar",
				TipoCartera.Pagar => "Cuentas por pagar",
				_ => string.Empty
			};
		}

		/// <summary>
		/// Only receivables and payables have due dates, and only they take deductions and
		/// discounts when paid; advances show neither.
		/// </summary>
		private static bool mostrarFechaVencimiento(TipoCartera tipoCartera) => tipoCartera == TipoCartera.Cobrar || tipoCartera == TipoCartera.Pagar;

		private static bool mostrarDeduccionesDescuentos(TipoCartera tipoCartera) => tipoCartera == TipoCartera.Cobrar || tipoCartera == TipoCartera.Pagar;

		/// <summary>
		/// Aplica un valor a los documentos de tesoreria (Otros Ingresos, Egresos, Pago Ventas, Pago Compras)
		/// </summary>
		/// <param name="tesoreriaObj">Variable de control de Tesoreria</param>
		/// <param name="detalle">información basica del documento a procesar</param>
		/// <param name="valorAplicar">Valor</param>
		/// <returns></returns>
		public static async Task AplicarValorTesoreriaProgramatico(TesoreriaObject tesoreriaObj, GrupoSaldos grupo, DetalleCarteraBase detalle, decimal valorAplicar)
		{
			// Change notification is held on the row and its items while several of their values
			// change, and released at the end; Ocupado marks the row as busy for the same span.
			LockInpc(detalle);
			detalle.Ocupado = true;
			// The requested value may not exceed the row's balance: with balance 100, applying 120
			// flags the error and nothing below runs, so the row keeps its previous applied value
			// and lines.
			detalle.EstadoValidar.HandleError(detalle.TotalBalance < valorAplicar, Errors.TESORERIA_NoSePuedeAplicarValor_MayorQueDisponible, null);

			if (!detalle.EstadoValidar.TieneInconsistencias)
			{
				detalle.ValorAplicado = valorAplicar;
				// Sets the row's own ValorAplicado first, then spreads the same amount over its
				// instalments.
				AplicarValorItems(detalle, valorAplicar);
				// The group is re-totalled before the transaction, because TotalizarTransaccion
				// adds up the BalanceTotal and ValorTotalAplicado of the four groups and so reads
				// this group's fresh figures when it is one of them.
				TotalizarGrupo(grupo);
				TotalizarTransaccion(tesoreriaObj);

				// Applying zero clears the row's validation state, so an emptied row shows no
				// leftover error.
				if (detalle.ValorAplicado == 0) detalle.EstadoValidar.Clean();
				EngineDocument doc = (EngineDocument)tesoreriaObj.Documento;

				await GenerarAsiento(detalle, doc, tesoreriaObj, grupo);
			}

			detalle.Ocupado = false;
			UnLockInpc(detalle);
		}

		/// <summary>
		/// Función para el Bloqueo de INPC
		/// </summary>
		/// <param name="detalle"></param>
		public static void LockInpc(DetalleCarteraBase detalle)
		{
			detalle.LockINPC_Propagation();

			if (detalle.DetalleItems != null)
			{
				foreach (var detalleItem in detalle.DetalleItems)
				{
					detalleItem.LockINPC_Propagation();
				}
			}
		}

		/// <summary>
		/// Función para el Desbloqueo de INPC
		/// </summary>
		/// <param name="detalle"></param>
		public static void UnLockInpc(DetalleCarteraBase detalle)
		{
			detalle.UnLockINPC_Propagation();

			if (detalle.DetalleItems != null)
			{
				foreach (var detalleItem in detalle.DetalleItems)
				{
					detalleItem.UnLockINPC_Propagation();
				}
			}
		}

		/// <summary>
		/// Aplica el valor de pago a cada detalle de tesorería
		/// </summary>
		/// <param name="tesoreriaObject">Variable de control de Tesoreria</param>
		/// <param name="valorAplicar">Valor</param>
		/// <param name="grupo">Grupo</param>
		/// <param name="detalle">información basica del documento a procesar</param>
		private static async Task AplicarValorTesoreriaInteractivo(TesoreriaObject tesoreriaObj, GrupoSaldos grupo, DetalleCarteraBase detalle)
		{

			// Deductions and retentions already applied count against the balance together with
			// the paid value.
			decimal totalAplicado = detalle.ValorAplicado + detalle.TotalDeduccionesRetencionesAplicadas;
			detalle.EstadoValidar.HandleError(detalle.TotalBalance < totalAplicado, Errors.TESORERIA_NoSePuedeAplicarValor_MayorQueDisponible, null);
			// Over-application applies nothing instead of capping: balance 100, value 80 and
			// deductions 30 give 110, so the error is flagged and every item gets 0.
			decimal valorAplicar = detalle.TotalBalance < totalAplicado ? 0 : totalAplicado;
			AplicarValorItems(detalle, valorAplicar);

			// Only a fully zero total clears the validation; the over-balance error from above
			// stays otherwise.
			if (totalAplicado == 0)
				detalle.EstadoValidar.Clean();

			EngineDocument doc = (EngineDocument)tesoreriaObj.Documento;
			// Lines are regenerated even after an over-balance error; the outer GenerarAsiento
			// stops on inconsistencies, so that error leaves no posting.
			await GenerarAsiento(detalle, doc, tesoreriaObj, grupo);
		}

		/// <summary>
		/// Actualiza y totaliza el documento desde tesorería
		/// </summary>
		/// <param name="tesoreriaObject">Variable de control de Tesoreria</param>
		/// <param name="doc">Documento a actualizar</param>
		private static async Task ActualizarDocumento(TesoreriaObject tesoreriaObject, EngineDocument doc)
		{
			// Detail is locked because TmpMov lines are also added and removed elsewhere under the
			// same lock.
			lock (doc.Detail)
			{
				doc.Detail.AddRange((List<MovimientoBase>)tesoreriaObject.TmpMov);
			}

			await TotalizarDocumentoInteractivo(doc);
		}

		private static async Task GenerarAsiento(DetalleCarteraBase detalle, EngineDocument documento, TesoreriaObject tesoreriaObject, GrupoSaldos grupo)
		{
			// Either a missing document or functional errors in its header block posting; both
			// checks run before the inconsistency test below.
			detalle.EstadoValidar.HandleError(documento == null, Errors.TESORERIA_DocumentoNoGenerado, null);
			detalle.EstadoValidar.HandleError(documento != null && documento.TieneErroresFuncionales(), Errors.DOCUMENTO_NoSePuedeGuardarDetalleInconsistenciasEnc, null);
			if (!detalle.EstadoValidar.TieneInconsistencias)
			{
				// Previous lines for this cross document are removed first, so a changed value
				// replaces the earlier posting instead of adding to it.
				await EliminarAsientoPrevio(tesoreriaObject, detalle, documento);

				// Collecting receivables and sales advances posts debits, paying payables and
				// purchase advances posts credits. A type not listed here posts nothing, yet the
				// document is still totalled and its cash value checked.
				switch (detalle.Tipo)
				{
					case TipoCartera.CuentasXCobrar:
						await GenerarAsiento(detalle, documento, TipoCreditoDebito.Debito, tesoreriaObject);
						break;
					case TipoCartera.CuentasXPagar:
						await GenerarAsiento(detalle, documento, TipoCreditoDebito.Credito, tesoreriaObject);
						break;
					case TipoCartera.AnticiposCompras:
						await GenerarAsiento(detalle, documento, TipoCreditoDebito.Credito, tesoreriaObject);
						break;
					case TipoCartera.AnticiposVentas:
						await GenerarAsiento(detalle, documento, TipoCreditoDebito.Debito, tesoreriaObject);
						break;
				}

				await TotalizarDocumentoInteractivo(documento);
				await ValidarValorGeneralCaja(documento, false);
			}
		}

		/// <summary>
		/// Elimina el asiento generado aplicado a la cartera seleccionada
		/// </summary>
		/// <param name="tesoreriaObject">Variable de control de Tesoreria</param>
		/// <param name="detalle">información basica del documento a procesar</param>
		private static async Task EliminarAsientoPrevio(TesoreriaObject tesoreriaObject, DetalleCarteraBase detalle, EngineDocument document)
		{
			// Stored lines are deleted from the database first, then the in-memory copies in
			// TmpMov and in the document's Detail.
			await EliminarDetalleTesoreriaFromDoc(document, detalle.StrIdDocumentoCruce);

			List<MovimientoBase> lista = (List<MovimientoBase>)tesoreriaObject.TmpMov;

			// Retention lines and discount concepts are kept, matching the database filter. Every
			// entry must be a Merlin_Movimientos, or the cast throws. The ToList snapshot lets the
			// loop remove from the list it filtered.
			foreach (var item in lista.Where(x => ((Merlin_Movimientos)x).StrIdDocumentoCruce == detalle.StrIdDocumentoCruce && !((Merlin_Movimientos)x).Merlin_ConceptosFacturacion.BitEsretencion.GetValueOrDefault() && ((Merlin_Movimientos)x).Merlin_ConceptosFacturacion.IntTipoEspecialItem != (int)TipoEspecialItem.DESCUENTOS).ToList())
			{
				lock (lista)
				{
					lista.Remove(item);
				}
			}

			// The snapshot is taken before any removal, so removing from Detail inside the loop
			// does not disturb the enumeration.
			List<MovimientoBase> detalleBorrar = ((EngineDocument)tesoreriaObject.Documento).Detail.Where(x => ((Merlin_Movimientos)x).StrIdDocumentoCruce == detalle.StrIdDocumentoCruce && !((Merlin_Movimientos)x).Merlin_ConceptosFacturacion.BitEsretencion.GetValueOrDefault() && ((Merlin_Movimientos)x).Merlin_ConceptosFacturacion.IntTipoEspecialItem != (int)TipoEspecialItem.DESCUENTOS).ToList();

			foreach (var det in detalleBorrar.ToList())
			{
				lock (((EngineDocument)tesoreriaObject.Documento).Detail)
				{
					((EngineDocument)tesoreriaObject.Documento).Detail.Remove(det);
				}
			}
		}

		/// <summary>
		/// Deletes from the database the stored lines of the document that settle this cross
		/// document, with their taxes; retention lines and concepts with IntTipoEspecialItem 3 stay,
		/// as EliminarAsientoPrevio keeps them in memory.
		/// </summary>
		private static async Task EliminarDetalleTesoreriaFromDoc(EngineDocument document, string idDocumentoCruce)
		{
			string tabla = GetNombreTablaMovimientos(document);
			// The table name is put into the SQL text while both ids go as parameters. The
			// transaction ids are captured into a temp table first, so the tax rows and then their
			// line rows are deleted for the same set.
			string cmd = @"
select m.NumIdTransaccion into #tmpTesoreria
    from " + tabla + @" as m
        inner join Merlin_ConceptosFacturacion as i on m.NumIdConcepto = i.NumIdConcepto
    where m.StrIdDocumento = @StrIdDocumento and m.StrIdDocumentoCruce = @StrIdDocumentoCruce
        and coalesce(i.BitEsretencion, 0) = 0 and coalesce(i.IntTipoEspecialItem, 0) <> 3

delete from " + tabla + @"_Impuestos where NumIdTransaccion in (select NumIdTransaccion from #tmpTesoreria)
delete from " + tabla + @" where NumIdTransaccion in (select NumIdTransaccion from #tmpTesoreria)

drop table #tmpTesoreria
";
			// The command runs on a clone of the document's connection context, or a default one.
			using (var dpCx = Tools.Dapper.Cx.CloneOrDefault(document.Context))
				await dpCx.ExecuteAsync(cmd, new { StrIdDocumento = document.Header.StrIdDocumento, StrIdDocumentoCruce = idDocumentoCruce });
		}

		/// <summary>
		/// Generador del asiento cada vez que seleccionen un documento del grupo Cartera para cobrarlo o pagarlo
		/// </summary>
		/// <param name="detalle">información basica del documento a procesar</param>
		/// <param name="documento">información del documento a procesar</param>
		/// <param name="naturaleza">naturaleza del movimiento credito o debito</param>
		/// <param name="tesoreriaObject">Variable de control de Tesoreria</param>
		private static async Task GenerarAsiento(DetalleCarteraBase detalle, EngineDocument document, TipoCreditoDebito naturaleza, TesoreriaObject tesoreriaObject)
		{
			// Every line of this posting takes the same nature; the caller picks it from the
			// portfolio type.
			string idDbCr = naturaleza == TipoCreditoDebito.Debito ? "D": "C";

			// Only instalments that received a value get a line: items applied 60, 20 and 0 give
			// two lines.
			foreach (var det in detalle.DetalleItems.Where(x => x.ValorAplicado > 0).ToList())
			{
				// Each line uses the instalment's own concept and keeps its cross document id,
				// which is what EliminarAsientoPrevio matches on later.
				MovimientoBase mov = await AddItemTesoreria(document, det.NumIdConcepto, idDbCr, det.ValorAplicado, det.StrIdDocumentoCruce, esAjusteAlPeso: false);

				List<MovimientoBase> lista = (List<MovimientoBase>)tesoreriaObject.TmpMov;
				lock (lista)
				{
					lista.Add(mov);
				}

				// Errors raised while building a line are merged into the row's state, so the
				// caller sees them on the portfolio row.
				detalle.EstadoValidar.JoinSimple(mov.EstadoValidar);
			}
		}

		/// <summary>
		/// Totaliza los saldos y el valor pagado (Tesoreria)
		/// </summary>
		/// <param name="tesoreriaObj">Variable de control de Tesoreria</param>
		private static void TotalizarTransaccion(TesoreriaObject tesoreriaObj)
		{
			// Payables and sales advances subtract, receivables and purchase advances add. With
			// receivables 500, payables 300, purchase advances 0 and sales advances 100 the result
			// is 100, a value to collect.
			tesoreriaObj.BalanceTotal = -tesoreriaObj.CuentasXPagar.BalanceTotal + tesoreriaObj.AnticiposActualesCompras.BalanceTotal +
			 tesoreriaObj.CuentasXCobrar.BalanceTotal - tesoreriaObj.AnticiposActualesVentas.BalanceTotal;

			tesoreriaObj.ValorNetoAplicado = -tesoreriaObj.CuentasXPagar.ValorTotalAplicado + tesoreriaObj.AnticiposActualesCompras.ValorTotalAplicado +
				tesoreriaObj.CuentasXCobrar.ValorTotalAplicado - tesoreriaObj.AnticiposActualesVentas.ValorTotalAplicado;

			AsignarEtiquetaTipoOperacion(tesoreriaObj);
		}

		/// <summary>
		/// Totaliza los saldos y el valor pagado
		/// </summary>
		/// <param name="grupo">valor de cada tipo de documento(Tesoreria)</param>
		private static void TotalizarGrupo(GrupoSaldos grupo)
		{
			// A call without a group only re-totals the transaction.
			if (grupo is null) return;

			grupo.BalanceTotal = grupo.Detalle.Sum(s => s.TotalBalance);
			grupo.ValorTotalAplicado = grupo.Detalle.Sum(s => s.ValorAplicado);
		}

		public static void Totalizar(TesoreriaObject tesoreriaObj, GrupoSaldos grupo = null)
		{
			// Outside the portfolio-crossing mode no groups apply; both balance and net value take
			// the document's total.
			if (tesoreriaObj.ModoTransaccion == ModosTesoreriaEnum.TransaccionesDeTesoreria)
			{
				TotalizarGrupo(grupo);
				TotalizarTransaccion(tesoreriaObj);
			}
			else
			{
				EngineDocument doc = (EngineDocument)tesoreriaObj.Documento;
				tesoreriaObj.BalanceTotal = doc.Totals.ValorTotal;
				tesoreriaObj.ValorNetoAplicado = doc.Totals.ValorTotal;
				AsignarEtiquetaTipoOperacion(tesoreriaObj);
			}
		}

		/// <summary>
		/// Aplica un valor a cada detalle del grupo de tesorería
		/// </summary>
		/// <param name="detalle">información basica del documento a procesar</param>
		/// <param name="valorAplicarTotal">Valor a aplicar</param>
		private static void AplicarValorItems(DetalleCarteraBase detalle, decimal valorAplicarTotal)
		{
			// Instalments are filled in DetalleItems order, each up to its balance. For items with
			// balances 60 and 50, applying 80 gives 60 and 20. Any amount above the items' total
			// balance is left unassigned, and DetalleItems must not be null.
			decimal totalAplicar = valorAplicarTotal;

			foreach (DetalleCarteraBase item in detalle.DetalleItems)
			{
				decimal valorItemAplicado = item.TotalBalance < totalAplicar ? item.TotalBalance : totalAplicar;
				totalAplicar -= valorItemAplicado;
				item.ValorAplicado = valorItemAplicado;
			}
		}

		/// <summary>
		/// Manejar el estado en pantalla de la etiqueta del grupo de la naturaleza del Documento de tesorería
		/// </summary>
		/// <param name="tesoreria">Variable de manejo de tesorería</param>
		private static void AsignarEtiquetaTipoOperacion(TesoreriaObject tesoreria)
		{
			// Placeholder kept when the mode matches none of the cases below.
			tesoreria.EtiquetaValor = "...";

			if (tesoreria.ModoTransaccion == ModosTesoreriaEnum.TransaccionesDeTesoreria)
			{
				// A positive net means money comes in, a negative net means money goes out, and
				// zero means the groups offset each other.
				tesoreria.EtiquetaValor = tesoreria.ValorNetoAplicado > 0 ? "Valor a recaudar" : tesoreria.ValorNetoAplicado < 0 ? "Valor a pagar" : "Cruce de Cuentas";
			}
			else
			{
				if (tesoreria.ModoTransaccion == ModosTesoreriaEnum.PagosPuntoPago || tesoreria.ModoTransaccion == ModosTesoreriaEnum.EgresosPuntoPago)
				{
					tesoreria.EtiquetaValor = "Valor a pagar";
				}
				else if (tesoreria.ModoTransaccion == ModosTesoreriaEnum.IngresosPuntoPago || tesoreria.ModoTransaccion == ModosTesoreriaEnum.CobrosPuntoPago)
				{
					tesoreria.EtiquetaValor = "Valor a recaudar";
				}
			}

			// Both steps read ValorNetoAplicado and the mode, so they must run after the totals
			// above are set.
			AsignarTipoDocumentoOperacion(tesoreria);
			AjustarNaturalezaCaja(tesoreria);
		}

		private static void AjustarNaturalezaCaja(TesoreriaObject tesoreria)
		{
			NaturalezaDbCr naturaleza = NaturalezaDbCr.Ninguna;
			EngineDocument engDoc = (EngineDocument)tesoreria.Documento;
			// Documents without cash movements are left untouched.
			if (engDoc is null || engDoc.MovimientoCaja is null) return;

			if (tesoreria.ModoTransaccion == ModosTesoreriaEnum.TransaccionesDeTesoreria)
			{
				// Zero net leaves the nature at Ninguna, so the header movement type stays
				// unchanged while each cash line still gets the string for Ninguna.
				if (tesoreria.ValorNetoAplicado > 0) naturaleza = NaturalezaDbCr.Debito;
				else if (tesoreria.ValorNetoAplicado < 0) naturaleza = NaturalezaDbCr.Credito;
			}
			else
			{
				if (tesoreria.EsDocIngreso)
					naturaleza = NaturalezaDbCr.Debito;
				else if (tesoreria.EsDocEgreso)
					naturaleza = NaturalezaDbCr.Credito;
			}

			string dbCr = EvvaRex.Modelos.Shared.Enums.Constantes.NaturalezaDbCrToString(naturaleza);
			if (engDoc.Header?.Merlin_Modulos != null)
			{
				// Debit nature marks the cash movement as incoming ("I") and credit as outgoing
				// ("O").
				if (naturaleza == NaturalezaDbCr.Debito)
					engDoc.Header.Merlin_Modulos.MovCaja_StrTipoMovimiento = "I";
				else if (naturaleza == NaturalezaDbCr.Credito)
					engDoc.Header.Merlin_Modulos.MovCaja_StrTipoMovimiento = "O";
			}

			foreach (var item in ((EngineDocument)tesoreria.Documento).MovimientoCaja)
			{
				item.StrIdCr_Db = dbCr;
			}
		}

		/// <summary>
		/// The document type of the candidate of that cartera module (Cartera for a receipt,
		/// Cartera_Compras for a payment), as AsignarTipoDocumentoPorValor takes it; the document
		/// keeps its type when no candidate has the module.
		/// </summary>
		private static int TipoDocumentoCartera(TesoreriaObject tesoreria, Modules modulo)
			=> tesoreria.DocumentosCandidatos?.FirstOrDefault(x => x.Modulo == modulo)?.TipoDocumento
			   ?? ((EngineDocument)tesoreria.Documento).Header.IntIdDocumento;

		private static void AsignarTipoDocumentoOperacion(TesoreriaObject tesoreria)
		{
			// A type the user picked by hand is never overwritten by the totals.
			if (tesoreria.TipoDocumentoSeleccionadoManualmente) return;

			if (tesoreria.ModoTransaccion == ModosTesoreriaEnum.TransaccionesDeTesoreria)
			{
				// Zero net keeps the current document type.
				if (tesoreria.ValorNetoAplicado > 0) ((EngineDocument)tesoreria.Documento).Header.IntIdDocumento = TipoDocumentoCartera(tesoreria, Modules.Cartera);
				else if (tesoreria.ValorNetoAplicado < 0) ((EngineDocument)tesoreria.Documento).Header.IntIdDocumento = TipoDocumentoCartera(tesoreria, Modules.Cartera_Compras);
			}
			else
			{
				if (tesoreria.EsDocIngreso)
					((EngineDocument)tesoreria.Documento).Header.IntIdDocumento = TipoDocumentoCartera(tesoreria, Modules.Cartera);
				else if (tesoreria.EsDocEgreso)
					((EngineDocument)tesoreria.Documento).Header.IntIdDocumento = TipoDocumentoCartera(tesoreria, Modules.Cartera_Compras);
			}
		}

		/// <summary>
		/// Validación del Item de documento con otros Egresos
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="detalle"></param>
		/// <returns></returns>
		public static async Task ValidarItemOtrosEgresos(EngineDocument doc, IDetalleMovimiento detalle)
		{
			await ValidarItem(doc, detalle);
		}

		public static void NaturalezaDelMovimientoAnticipos(EngineDocument doc, IDetalleMovimiento det)
		{
			// Sales advances are checked first, so a document allowed both advance modules takes
			// the sales default.
			if (doc.Config.DocsOtrosModulosQuePuedeProcesar.Contains(Modules.AnticiposVentas))
				det.StrIdCr_Db = det.AnticiposDefaultNatCr == Modelos.Shared.Enums.TipoCreditoDebito.Credito ? Constantes.Credito : Constantes.Debito;
			else if (doc.Config.DocsOtrosModulosQuePuedeProcesar.Contains(Modules.AnticiposCompras))
				det.StrIdCr_Db = det.AnticiposDefaultNatDb == Modelos.Shared.Enums.TipoCreditoDebito.Debito ? Constantes.Debito : Constantes.Credito;

			// The field is queued for update even when neither module matched and the nature was
			// left as it was.
			doc.AddToUpdateDetailList("StrIdCr_Db");
		}

		public static void NaturalezaDelMovimientoTesoreria(EngineDocument doc, IDetalleMovimiento det)
		{
			// Other modules leave the nature as it is, though the field is still queued for
			// update.
			if (doc.Config.Module == Modules.IngresosPosposteo)
				det.StrIdCr_Db = det.IngresosDefaultNatCr == Modelos.Shared.Enums.TipoCreditoDebito.Credito ? Constantes.Credito : Constantes.Debito;
			else if (doc.Config.Module == Modules.EgresosPosposteo)
				det.StrIdCr_Db = det.EgresosDefaultNatDb == Modelos.Shared.Enums.TipoCreditoDebito.Debito ? Constantes.Debito : Constantes.Credito;

			doc.AddToUpdateDetailList("StrIdCr_Db");
		}

		public static async Task ValorUnitarioTesoreria(EngineDocument doc, IDetalleMovimiento detalle)
		{
			// Treasury lines always carry quantity 1, so the billing value equals the unit value.
			int factor = 1;
			bool sugerir = await Cache.GetParmAsync<bool>("BitSugerirUltimoCostoCompras", doc.Context);

			// The last purchase cost is suggested only for a line with a concept, when the
			// parameter is on and no value was typed; a typed value is kept.
			if (detalle.Merlin_ConceptosFacturacion != null && sugerir && detalle.NumValor == 0)
			{
				detalle.NumValor = detalle.NumValor == 0 ? await doc.GetUltimoCostoCompraVenta(TipoHistoricoProducto.Compras) : detalle.NumValor;
			}

			detalle.NumCantidadDigitada = factor;
			detalle.NumCantidad = 1 * factor;
			detalle.NumValorFacturacionDigitado = detalle.NumValor;
			detalle.NumValorFacturacion = detalle.NumValor;

			// Every field set above is queued for refresh and update.
			doc.AddToRefreshAndUpdateDetailList("NumValor");
			doc.AddToRefreshAndUpdateDetailList("NumCantidadDigitada");
			doc.AddToRefreshAndUpdateDetailList("NumCantidad");
			doc.AddToRefreshAndUpdateDetailList("NumValorFacturacionDigitado");
			doc.AddToRefreshAndUpdateDetailList("NumValorFacturacion");
		}

		public static async Task CorregirImpoconsumoComercializadorByDocAsync(string idDoc, EvvaRex.Tools.Dapper.DapperContext context)
		{
			// The work runs on a cloned context, which the using block releases.
			using (var dpCx = EvvaRex.Tools.Dapper.Cx.Clone(context))
			{
				// When the parameter is off, nothing is loaded or changed.
				if (await Cache.GetParmAsync<bool>("CalculoImpoconsumoComprasComoComercializador", dpCx))
				{
					EngineDocument doc = await LoadDocument(idDoc, default(ModoProcesamiento), dpCx);
					List<decimal> itemsImpoConsumo = await Merlin_ConceptosRetencion.GetConceptosImpoconsumoComercializador(dpCx);
					// Taxes of every line are scanned; only those whose tax concept is in the
					// consumption-tax list are recomputed from the postings.
					List<IImpuestos> imps = doc.Detail.SelectMany(x => x.Impuestos).ToList();
					foreach (var imp in imps)
					{
						if (itemsImpoConsumo.Contains(imp.NumIdConcepto_Impuesto))
						{
							await PortafolioDocuments.PortafolioFuncs.ActualizarImpoComDesdeAsientos(doc, imp);
						}
					}
					// The corrected document is re-applied to the portfolio once, after all taxes
					// are updated.
					await Cartera.CarteraFuncs.AplicarDocumentoEnCarteraAsync(doc);
				}
			}
		}
	}
}
