/*
 * Supports treasury and portfolio ("cartera") handling in the document engine. It holds a SQL text
 * that reads a consolidated temp table against orders, billing headers, concepts and contracts. It
 * also maps module flags to credit/debit codes, builds the ordered validation set for treasury
 * deductions and computes row balances by nature. Further helpers pick a treasury transaction's
 * nature and document type from its mode or net applied value, stamp StrIdCr_Db on detail lines
 * and gather line taxes. A nested entry point edits one line of a cached document for API callers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Tesoreria;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.AppDocument;
using System.Collections;
using EvvaRex.BussinessObjects.DocEngine.Validations;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
		/// <summary>
		/// The query needs #Consolidado and #DocumentosSeleccionados to exist on the same session,
		/// because it reads the first and drops both at the end. Running it twice on one session
		/// fails on the drops. The left joins keep every consolidated row, leaving joined columns
		/// null when no order, header, concept or contract matches.
		/// </summary>
		internal static string GetConsultaDetalleConsolidado()
		{
			return "select \n    enc.StrIdDocumento , \n    enc.StrIdDocumentoFinal , \n    ped.DatFechaEntrega , \n    ped.DatFehaRecogida , \n    itmAlq.NumIdConcepto , \n    itmAlq.StrDescripcionConcepto , \n    itmAlq.NumIdConceptoActivo , \n    itmAct.StrDescripcionConcepto as StrDescripcionConceptoActivo , \n    ter.NumIdContrato , \n    ter.StrNitUsuario , \n    ter.StrNombreUsuario , \n    ter.StrTelefono , \n    ter.StrDireccion , \n    dat.NumCantidad , \n    ter.StrTeleFonoMoviltercero , \n    enc.StrObservacionDocumento \nfrom #Consolidado as dat \n    left outer join Merlin_MovimientoDocumentos_Pedidos_Enc as ped on dat.StrIdDocumento = ped.StrIdDocumento \n    left outer join Merlin_MovimientoDocumentosFacturacion_Enc as enc on dat.StrIdDocumento = enc.StrIdDocumento \n    left outer join Merlin_ConceptosFacturacion as itmAlq on itmAlq.NumIdConcepto = dat.NumIdConcepto \n    left outer join Merlin_ConceptosFacturacion as itmAct on itmAct.NumIdConcepto = itmAlq.NumIdConceptoActivo \n    left outer join Merlin_Contratos as ter on enc.NumIdContrato = ter.NumIdContrato \ndrop table #DocumentosSeleccionados \ndrop table #Consolidado \n";
		}
		/// <summary>
		/// Returns "C", "D" or null from the module flags. The compatibility parameter swaps the
		/// letters: a purchases module gives "D" with the parameter on and "C" with it off, and
		/// sales gives the opposite. Purchases is tested first, so a module with both flags gets
		/// the purchases letter. A module with neither gets null.
		/// </summary>
		private static string GetCrDbCartera(Merlin_Modulos mod, DapperContext context)
		{
			bool flag = Cache.GetParm<bool>("ModoCompatibilidadCarteraMerlin", context, false);
			string crDb;
			if (flag)
			{
				if (mod.BitAplicaCompras)
				{
					crDb = "D";
				}
				else
				{
					if (mod.BitAplicaVentas)
					{
						crDb = "C";
					}
					else
					{
						crDb = null;
					}
				}
			}
			else
			{
				if (mod.BitAplicaCompras)
				{
					crDb = "C";
				}
				else
				{
					if (mod.BitAplicaVentas)
					{
						crDb = "D";
					}
					else
					{
						crDb = null;
					}
				}
			}
			return crDb;
		}
		internal static List<ValidateSetElementDet> GetValidacionesDeduccionesTesoreria()
		{
			// This instance only serves as the receiver for GetMemberNames, which turns each
			// lambda's anonymous type into a list of property names.
			IDetalleMovimiento movimiento = new MovimientoBase();
			List<ValidateSetElementDet> list = new List<ValidateSetElementDet>();
			// Each entry pairs an integer, a handler (async Func or sync Action) and the detail
			// properties named in its projection. This first one lists only NumIdConcepto.
			list.Add(new ValidateSetElementDet(1, new Func<EngineDocument, IDetalleMovimiento, System.Threading.Tasks.Task>(ValidarItem), movimiento.GetMemberNames<IDetalleMovimiento>(new Expression<Func<IDetalleMovimiento, object>>[]
			{
				(IDetalleMovimiento g) => new
				{
					NumIdConcepto = g.NumIdConcepto
				}
			})));
			list.Add(new ValidateSetElementDet(3, new Action<EngineDocument, IDetalleMovimiento>(DeduccionesTesoreriaValidarTasa), movimiento.GetMemberNames<IDetalleMovimiento>(new Expression<Func<IDetalleMovimiento, object>>[]
			{
				(IDetalleMovimiento g) => new
				{
					NumValorFacturacionDigitado = g.NumValorFacturacionDigitado,
					NumIdConcepto = g.NumIdConcepto
				}
			})));
			list.Add(new ValidateSetElementDet(4, new Action<EngineDocument, IDetalleMovimiento>(DeduccionesTesoreriaValidarBase), movimiento.GetMemberNames<IDetalleMovimiento>(new Expression<Func<IDetalleMovimiento, object>>[]
			{
				(IDetalleMovimiento g) => new
				{
					NumCantidadDigitada = g.NumCantidadDigitada,
					NumIdConcepto = g.NumIdConcepto
				}
			})));
			// The value calculation names quantity, typed value and concept, so it is tied to
			// every field the rate and base entries above use.
			list.Add(new ValidateSetElementDet(5, new Func<EngineDocument, IDetalleMovimiento, System.Threading.Tasks.Task>(DeduccionesTesoreriaCalcularValor), movimiento.GetMemberNames<IDetalleMovimiento>(new Expression<Func<IDetalleMovimiento, object>>[]
			{
				(IDetalleMovimiento g) => new
				{
					NumCantidadDigitada = g.NumCantidadDigitada,
					NumValorFacturacionDigitado = g.NumValorFacturacionDigitado,
					NumIdConcepto = g.NumIdConcepto
				}
			})));
			list.Add(new ValidateSetElementDet(6, new Action<EngineDocument, IDetalleMovimiento>(DeduccionesTesoreriaCalcularTasa), movimiento.GetMemberNames<IDetalleMovimiento>(new Expression<Func<IDetalleMovimiento, object>>[]
			{
				(IDetalleMovimiento g) => new
				{
					NumValor = g.NumValor
				}
			})));
			return list;
		}
		/// <summary>
		/// Mutates each row in place: Tipo comes from StrTipoCobrarPagar, then the balance is
		/// signed by that type's nature. Example: debit 100 and credit 30 give 70 for a
		/// debit-natured type and -70 for any other.
		/// </summary>
		private static void CalcularBalanceCartera(IEnumerable<DetalleCarteraBase> cartera)
		{
			foreach (DetalleCarteraBase current in cartera)
			{
				current.Tipo = Constantes.StrTipoCarteraToEnum(current.StrTipoCobrarPagar);
				current.TotalBalance = ((Constantes.NaturalezaTipoCartera(current.Tipo) == Constantes.NaturalezaDbCr.Debito) ? (current.TotalDebito - current.TotalCredito) : (current.TotalCredito - current.TotalDebito));
			}
		}
		/// <summary>
		/// Applies the whole TotalBalance, so the row must already have gone through
		/// CalcularBalanceCartera, or the stored total is used as is.
		/// </summary>
		internal static async System.Threading.Tasks.Task AplicarBalanceCartera(TesoreriaObject obTes, DetalleCarteraBase docTes, GrupoSaldos grupo)
		{
			await EngineFuncs.AplicarValorTesoreriaProgramatico(obTes, grupo, docTes, docTes.TotalBalance);
		}
		/// <summary>
		/// Collection modes map to Debito and payment modes to Credito. Any other mode leaves the
		/// caller's ref value untouched.
		/// </summary>
		private static void AsignarNaturalezaPorModo(TesoreriaObject tesoreria, ref Constantes.NaturalezaDbCr naturaleza)
		{
			switch (tesoreria.ModoTransaccion)
			{
			case ModosTesoreriaEnum.RecaudoAplicar:
				naturaleza = Constantes.NaturalezaDbCr.Debito;
				break;
			case ModosTesoreriaEnum.PagoAplicar:
				naturaleza = Constantes.NaturalezaDbCr.Credito;
				break;
			case ModosTesoreriaEnum.RecaudoSaldar:
				naturaleza = Constantes.NaturalezaDbCr.Debito;
				break;
			case ModosTesoreriaEnum.PagoSaldar:
				naturaleza = Constantes.NaturalezaDbCr.Credito;
				break;
			}
		}
		/// <summary>
		/// Chosen by the sign of ValorNetoAplicado: 0 gives Cero, 250 gives Debito, -250 gives
		/// Credito.
		/// </summary>
		private static void AsignarNaturalezaPorValor(TesoreriaObject tesoreria, ref Constantes.NaturalezaDbCr naturaleza)
		{
			if (tesoreria.ValorNetoAplicado == decimal.Zero)
			{
				naturaleza = Constantes.NaturalezaDbCr.Cero;
				return;
			}
			if (tesoreria.ValorNetoAplicado > decimal.Zero)
			{
				naturaleza = Constantes.NaturalezaDbCr.Debito;
				return;
			}
			if (tesoreria.ValorNetoAplicado < decimal.Zero)
			{
				naturaleza = Constantes.NaturalezaDbCr.Credito;
			}
		}
		/// <summary>
		/// First throws InvalidOperationException when no candidate has the module for the mode.
		/// Unlisted modes leave TipoDocumento as it was.
		/// </summary>
		private static void AsignarTipoDocumentoPorModo(TesoreriaObject tesoreria)
		{
			switch (tesoreria.ModoTransaccion)
			{
			case ModosTesoreriaEnum.RecaudoAplicar:
				tesoreria.TipoDocumento = tesoreria.DocumentosCandidatos.Where((DocumentoCandidatoCruce x) => x.Modulo == Modules.Cartera).First<DocumentoCandidatoCruce>().TipoDocumento;
				return;
			case ModosTesoreriaEnum.PagoAplicar:
				tesoreria.TipoDocumento = tesoreria.DocumentosCandidatos.Where((DocumentoCandidatoCruce x) => x.Modulo == Modules.Cartera_Compras).First<DocumentoCandidatoCruce>().TipoDocumento;
				return;
			case ModosTesoreriaEnum.RecaudoSaldar:
				tesoreria.TipoDocumento = tesoreria.DocumentosCandidatos.Where((DocumentoCandidatoCruce x) => x.Modulo == Modules.AnticiposVentas).First<DocumentoCandidatoCruce>().TipoDocumento;
				return;
			case ModosTesoreriaEnum.PagoSaldar:
				tesoreria.TipoDocumento = tesoreria.DocumentosCandidatos.Where((DocumentoCandidatoCruce x) => x.Modulo == Modules.AnticiposCompras).First<DocumentoCandidatoCruce>().TipoDocumento;
				return;
			default:
				return;
			}
		}
		/// <summary>
		/// By sign: zero picks the account-crossing candidate, positive the sales portfolio and
		/// negative the purchases portfolio. A missing candidate makes First throw.
		/// </summary>
		private static void AsignarTipoDocumentoPorValor(TesoreriaObject tesoreria)
		{
			if (tesoreria.ValorNetoAplicado == decimal.Zero)
			{
				tesoreria.TipoDocumento = tesoreria.DocumentosCandidatos.Where((DocumentoCandidatoCruce x) => x.Modulo == Modules.CruceDeCuentas).First<DocumentoCandidatoCruce>().TipoDocumento;
			}
			else
			{
				if (tesoreria.ValorNetoAplicado > decimal.Zero)
				{
					tesoreria.TipoDocumento = tesoreria.DocumentosCandidatos.Where((DocumentoCandidatoCruce x) => x.Modulo == Modules.Cartera).First<DocumentoCandidatoCruce>().TipoDocumento;
				}
				else
				{
					if (tesoreria.ValorNetoAplicado < decimal.Zero)
					{
						tesoreria.TipoDocumento = tesoreria.DocumentosCandidatos.Where((DocumentoCandidatoCruce x) => x.Modulo == Modules.Cartera_Compras).First<DocumentoCandidatoCruce>().TipoDocumento;
					}
				}
			}
			// The chosen type is copied into the document's config and header so both agree with
			// TipoDocumento. This is skipped only when Documento is null.
			EngineDocument engineDocument = (EngineDocument)(object)tesoreria.Documento;
			if (engineDocument != null)
			{
				engineDocument.Config.IdTipoDocumento = tesoreria.TipoDocumento;
				engineDocument.Header.IntIdDocumento = tesoreria.TipoDocumento;
			}
		}
		/// <summary>
		/// Overwrites any existing code. Registering the field name is what puts StrIdCr_Db in the
		/// set of detail fields to update.
		/// </summary>
		private static void AsignarCredito(EngineDocument doc, IDetalleMovimiento det)
		{
			det.StrIdCr_Db = "C";
			doc.AddToUpdateDetailList("StrIdCr_Db");
		}
		private static void AsignarDebito(EngineDocument doc, IDetalleMovimiento det)
		{
			det.StrIdCr_Db = "D";
			doc.AddToUpdateDetailList("StrIdCr_Db");
		}
		/// <summary>
		/// Keeps a non-blank existing code and fills "C" only into null, empty or whitespace. The
		/// field is registered for update in both cases.
		/// </summary>
		private static void AsignarCreditoSiVacio(EngineDocument doc, IDetalleMovimiento det)
		{
			det.StrIdCr_Db = (StringExtension.IsNullOrEmptyOrWhiteSpace(det.StrIdCr_Db) ? "C" : det.StrIdCr_Db);
			doc.AddToUpdateDetailList("StrIdCr_Db");
		}
		private static void AsignarDebitoSiVacio(EngineDocument doc, IDetalleMovimiento det)
		{
			det.StrIdCr_Db = (StringExtension.IsNullOrEmptyOrWhiteSpace(det.StrIdCr_Db) ? "D" : det.StrIdCr_Db);
			doc.AddToUpdateDetailList("StrIdCr_Db");
		}
		/// <summary>
		/// Flattens the Impuestos of every detail line into one list. Each line is cast to
		/// Merlin_Movimientos and each tax to T, so a mismatched element throws
		/// InvalidCastException.
		/// </summary>
		internal static List<T> GetImpuestosDetalle<T>(EngineDocument doc)
		{
			List<T> list = new List<T>();
			foreach (Merlin_Movimientos current in doc.Detail)
			{
				list.AddRange(Enumerable.ToList<T>(Enumerable.Cast<T>(current.Impuestos)));
			}
			return list;
		}
		private class TasasIncluidasEnDocumento
		{
			public decimal IdItemImpuesto
			{
				get;
				set;
			}
			public List<decimal> TransaccionesAsociadas
			{
				get;
				set;
			}
			public decimal Base
			{
				get;
				set;
			}
			public decimal Tasa
			{
				get;
				set;
			}
		}
		public static class Apps
		{
			/// <summary>
			/// Finds the line by NumIdTransaccion in the cached document. If it is absent, the
			/// error is recorded on a fresh DocumentoDetalleBase and that object is returned.
			/// Otherwise the changed fields are set first, related order lines are revalidated
			/// after, and the result is built last from the line and the document totals so it
			/// reflects both steps.
			/// </summary>
			public static async System.Threading.Tasks.Task<DocumentoDetalleBase> EditarItemAsync(ItemModel detalle, DapperContext context)
			{
				DocumentoDetalleBase detBase = new DocumentoDetalleBase();
				// The cloned context is disposed when the block ends, after the result has been
				// built with it.
				using (DapperContext dpCx = Cx.Clone(context))
				{
					EngineDocument doc = await Cache.GetDocFromCache(detalle.DetalleBase.StrIdDocumento, dpCx);
					// Marks the cached document as driven by the API for the calls that follow.
					doc.RequestSource = RequestSource.Api;
					MovimientoBase movimiento = doc.Detail.FirstOrDefault((MovimientoBase x) => ((Merlin_Movimientos)x).NumIdTransaccion == detalle.DetalleBase.NumIdTransaccion);
					detBase.HandleError(movimiento == null, Errors.DOCUMENTO_TransaccionNoExiste, null, TipoInconsistencia.Error, null, false, "", null);
					if (movimiento != null)
					{
						await EngineFuncs.SetDetailValues(doc, movimiento, CamposModificados());
						await EngineFuncs.RevalidarDetallePedidoRelacionadosAsync(doc, movimiento);
						detBase = await EngineFuncs.GetDocumentoDetalleBaseFromMovimientoBase(movimiento, doc.Totals, dpCx, null, null);
					}
				}
				return detBase;

				// Lazy iterator: each name in FieldsToUpdate yields its current value read by
				// property name from DetalleBase, and a null list yields nothing. Values are read
				// only when SetDetailValues enumerates the sequence.
				IEnumerable<KeyValuePair<string, object>> CamposModificados()
				{
					foreach (string campo in detalle.DetalleBase.FieldsToUpdate ?? Enumerable.Empty<string>())
					{
						yield return new KeyValuePair<string, object>(campo, Funcs.GetValueByPropertyName<DocumentoDetalleBase>(detalle.DetalleBase, campo));
					}
				}
			}
		}
	}
}
