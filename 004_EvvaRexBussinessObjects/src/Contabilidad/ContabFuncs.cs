/*
 * Turns a billing document into accounting ledger rows, previews postings through a separate
 * planner, builds the yearly exogenous (DIAN) workbooks, and diagnoses accounting inconsistencies
 * by producing SQL correction scripts. In the posting path, ContabilizarDocAsync loads the header,
 * then SetDetalleContabilizarAsync loads the lines, taxes, third parties, cash and production
 * rows. GetContabilizable picks a strategy from the document's module, Clasificar routes each line
 * to it, and GenerarRegistroContable appends each resulting row and accumulates totals on the
 * shared ContabilizarDocInfo. The diagnostic rules run in the order held in Reglas and write
 * Diagnostico and ScriptCorregir onto the inconsistency they receive. Reglas,
 * ModulosDocumentoHuerfano and ModulosNoContabilizan are static and must be assigned before those
 * rules run.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.ContabilidadBO;
using EvvaRex.ContabilidadBO.AnalisisInconsistencias;
using EvvaRex.ContabilidadBO.MediosMagneticos;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Contabilidad;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Contabilidad
{
	 public static class ContabFuncs
	 {
		  private static List<string> RemovableParts;

		  /// <summary>
		  /// Returns the ContabilizarDocInfo with DetalleContabilizado filled and TotalValorDebito
		  /// and TotalValorCredito accumulated. An id with no header row leaves Documento null, and
		  /// the first member access on it inside GetContabilizarDocInfo throws.
		  /// </summary>
		  public static async Task<ContabilizarDocInfo> ContabilizarDocAsync(string idDoc, DapperContext context)
		  {
				ContabilizarDocInfo info = await GetContabilizarDocInfo(idDoc, context);
				// The local function captures info, so it can only run after the header and any
				// existing posted rows have been loaded.
				await ApliarLogicaContabUniversal();
				return info;

				// Lines must be loaded before the strategy is chosen, because the strategy only
				// receives info and reads what SetDetalleContabilizarAsync put there. An annulled
				// document gets one zero-valued row instead of item and cash rows.
				async Task ApliarLogicaContabUniversal()
				{
					 await info.SetDetalleContabilizarAsync(context);

					 // GetContabilizable returns null unless the module's DocMgr_ModuloContable
					 // parses to ContabilizarRecaudos, and the Info assignment below then throws
					 // NullReferenceException.
					 var contabilizable = await GetContabilizable(info.Documento.IntIdModulo, context);
					 contabilizable.Info = info;

					 // Annulled documents skip the item and cash posting entirely, so none of
					 // their real amounts reach DetalleContabilizado.
					 if (info.Documento.BitEstadoAnulado)
						  contabilizarDocumentoAnulado();
					 else
					 {
						  // Item rows are generated before cash rows, so in DetalleContabilizado
						  // every item row comes before every cash row.
						  contabilizarCuentasContables();
						  contabilizarCajaBanco();
					 }

					 void contabilizarCuentasContables()
					 {
						  // GenerarRegistroContable searches this same list and adds amounts to
						  // the matching entries, so entries later in the loop can already carry
						  // amounts added by earlier ones.
						  foreach (IMovimientoContable item in info.DetalleContabilizar)
						  {
								// The mode chosen here drives both the strategy call and the
								// currency-conversion branch inside GenerarRegistroContable.
								var PreProcesoClasificar = Clasificar(item);
								switch (PreProcesoClasificar)
								{
									 // A line classed as None gets no strategy call, but it still
									 // goes through cartera and still produces a ledger row below.
									 case ModoContabilizarRegistro.None:
										  break;
									 case ModoContabilizarRegistro.DeduccionComoAnticipo:
										  contabilizable.ContabilizarDeduccionComoAnticipo(item);
										  break;
									 case ModoContabilizarRegistro.Anticipo:
										  contabilizable.ContabilizarAnticipo(item);
										  break;
									 case ModoContabilizarRegistro.ProductoServicio:
										  contabilizable.ContabilizarProductoServicio(item);
										  break;
									 case ModoContabilizarRegistro.Deduccion:
										  contabilizable.ContabilizarDeduccion(item);
										  break;
									 case ModoContabilizarRegistro.Retencion:
										  contabilizable.ContabilizarRetencion(item);
										  break;
									 case ModoContabilizarRegistro.Impuesto:
										  contabilizable.ContabilizarImpuesto(item);
										  break;
									 case ModoContabilizarRegistro.Diferido:
										  contabilizable.ContabilizarDiferido(item);
										  break;
									 default:
										  break;
								}

								// Cartera is applied to every line whatever its mode, after the
								// mode-specific call has run.
								contabilizable.ContabilizarCartera(item);
								// The line's own NumValor is passed as valorCartera. A null
								// NumValor on a ProductoServicio line is what triggers the
								// subtotal error check.
								GenerarRegistroContable(info, item, item.NumValor, PreProcesoClasificar, context);
						  }
					 }

					 void contabilizarCajaBanco()
					 {
						  // The null-conditional makes Count > 0 false when the collection is
						  // null, so a header without cash rows is skipped. GetCaja always assigns
						  // a collection, possibly empty.
						  if (info.Documento.Merlin_Movimientos_Caja?.Count > 0)
						  {
								// The cash rows are copied into a new list, so the loop does not
								// iterate Documento's collection directly.
								foreach (IMovimientoContable item in info.Documento.Merlin_Movimientos_Caja.Cast<IMovimientoContable>().ToList())
								{
									 contabilizable.ContabilizarCajaBanco(item);
									 // CajaBanco mode makes the currency conversion compare the
									 // cash box's own currency with the administrative parameter,
									 // instead of converting unconditionally.
									 GenerarRegistroContable(info, item, item.NumValor, ModoContabilizarRegistro.CajaBanco, context);
								}
						  }
					 }

					 // Builds a single total row with zero amounts, so an annulled document still
					 // leaves one ledger entry that names who annulled it and when.
					 void contabilizarDocumentoAnulado()
					 {
						  var Detalle = new Merlin_Movimientos();

						  // The account comes from the transactional concept joined into the
						  // header query. If that is null, the first concept with any account is
						  // used.
						  if (info.Documento.StrCuentaContable != null)
								Detalle.StrCuenta = info.Documento.StrCuentaContable;
						  else
						  {
								// The catch covers both a failed query and FirstOrDefault
								// returning null, where reading StrCuentaContable would throw
								// NullReferenceException.
								try
								{
									 Detalle.StrCuenta = context.Select<Merlin_ConceptosTransaccionales>()
									 .Where<Merlin_ConceptosTransaccionales>(x => !string.IsNullOrEmpty(x.StrCuentaContable))
									 .FirstOrDefault<Merlin_ConceptosTransaccionales>()
									 .StrCuentaContable;
								}
								catch (Exception)
								{
									 Detalle.StrCuenta = string.Empty;
								}
						  }

						  Detalle.StrIdDocumento = info.Documento.StrIdDocumento;
						  // The row crosses itself, so its cross-document id equals its own
						  // document id.
						  Detalle.StrIdDocumentoCruce = info.Documento.StrIdDocumento;

						  Detalle.StrTipoDetalleTotal = "T";
						  Detalle.IntIdEmpresa = info.Documento.IntIdEmpresa;
						  Detalle.NumIdContrato = info.Documento.NumIdContrato;
						  Detalle.StrNit = info.Documento.StrNitUsuario;
						  Detalle.StrIdCrDb = "D"; //Para que no de el error

						  // With both amounts zero and StrIdCrDb "D", this row adds 0 to
						  // TotalValorDebito and cannot unbalance the totals.
						  Detalle.NumValorContable = 0;
						  Detalle.NumValorBase = 0;

						  Detalle.IntPlazo = 0;
						  Detalle.StrIdDocContableCruce = IdDocCruceContable(info.Documento);

						  // Prefers the last modifier and falls back to the creator. If both are
						  // null, Trim throws and the exception escapes ContabilizarDocAsync.
						  var usuario = info.Documento.StrUsuarioModifica ?? info.Documento.StrUsuarioGenera;
						  // The date is a nullable DateTime formatted with the current culture.
						  // The modification date is used when present, otherwise the document
						  // date.
						  Detalle.StrDetalle = String.Format("Doc Anulado Por:{0},  Fecha: {1}",
														 usuario.Trim(),
														 info.Documento.DatFechaModifica.HasValue ?
														 info.Documento.DatFechaModifica : info.Documento.DatFechaDocumento);
						  Detalle.IntIdModulo = info.Documento.IntIdModulo;
						  Detalle.IntIdCentroDeCostos = null;
						  Detalle.NumPorcentajeImpuesto = 0;

						  // Mode None with value 0 takes the default conversion branch when
						  // currencies differ. Multiplying zero by NumValorTrm still gives 0, so
						  // the row stays zero.
						  GenerarRegistroContable(info, Detalle, 0, ModoContabilizarRegistro.None, context);

					 }
				}

		  }



		  #region Metodos locales



		  /// <summary>
		  /// Loads the header and, when the document is already marked Contabilizado, its existing
		  /// batch-detail rows. New rows are then appended after them. A document not yet posted
		  /// starts with an empty collection.
		  /// </summary>
		  private static async Task<ContabilizarDocInfo> GetContabilizarDocInfo(string idDoc, DapperContext context)
		  {
				// The clone is disposed when this method returns. GetCabecera is awaited before
				// that, so it still uses an open clone.
				using var dpCx = Cx.Clone(context);
				ContabilizarDocInfo info = new ContabilizarDocInfo
				{
					 Documento = await GetCabecera()
				};


				// Documento.Contabilizado is read immediately, so a missing header fails here with
				// NullReferenceException.
				info.DetalleContabilizado = info.Documento.Contabilizado ?
					 new System.Collections.ObjectModel.ObservableCollection<Merlin_LotesContabilizados_Detalle>
					 (
						  await dpCx.Select<Merlin_LotesContabilizados_Detalle>().Where<Merlin_LotesContabilizados_Detalle>(x => x.StrIdDocumento == idDoc).ToListAsync<Merlin_LotesContabilizados_Detalle>()
					 )
					 : new System.Collections.ObjectModel.ObservableCollection<Merlin_LotesContabilizados_Detalle>
						  (new List<Merlin_LotesContabilizados_Detalle>());

				return info;

				async Task<Documento> GetCabecera()
				{
					 // All joins are left outer joins, so a header whose module, currency,
					 // contract, concept or document type row is missing still loads, with those
					 // columns null. IntIdmoneda is aliased so it maps onto IntIdMoneda.
					 string cmd = @"select 
    doc.IntIdModulo, 
    doc.BitEstadoAnulado, 
    doc.BitAnticipos, 
    doc.BitOtrosIngresosEgresosNoCausados, 
    doc.StrIdDocumento, 
    doc.StrIdDocumentoFinal, 
    doc.NumDocumentonumero, 
    doc.IntIdEmpresa, 
    doc.NumIdContrato, 
    ter.StrNitUsuario, 
    doc.StrUsuarioGenera, 
    doc.DatFechaModifica, 
    doc.DatFechaDocumento, 
    doc.DatFechaVencimiento, 
    doc.IntIdmoneda as IntIdMoneda, 
    doc.IntIdMonedaLocal, 
    tdoc.IntIdComprobante, 
    tdoc.StrPrefijoDocumento, 
    doc.NumValorTrm, 
    conc.StrCuentaContable, 
    doc.Contabilizado, 
    doc.IntIdDocumento, 
    doc.StrUsuarioModifica, 
    doc.BitLegalizarAnticipos, 
    mdl.StrDescripcion, 
    doc.StrDocReferenciaCompras 
from Merlin_MovimientoDocumentosFacturacion_Enc as doc 
    left outer join Merlin_Modulos as mdl on mdl.IntIdModulo = doc.IntIdModulo 
    left outer join Merlin_Monedas as mon on mon.IntIdMoneda = doc.IntIdmoneda 
    left outer join Merlin_Contratos as ter on ter.NumIdContrato = doc.NumIdContrato 
    left outer join Merlin_ConceptosTransaccionales as conc on conc.IntIdConceptoTransaccional = doc.IntIdConceptoTransaccional 
    left outer join Merlin_TiposDocumentos as tdoc on tdoc.IntIdDocumento = doc.IntIdDocumento 
where StrIdDocumento = @StrIdDocumento 
";

					 // FirstOrDefault yields null when no header matches the id.
					 return (await dpCx.QueryAsync<Documento>(cmd, new { StrIdDocumento = idDoc })).FirstOrDefault();
				}
		  }

		  /// <summary>
		  /// Builds a new list on each call, one RubroContabilizado per listed RubrosContables name
		  /// (12 entries), so callers never share or mutate a common instance.
		  /// </summary>
		  private static List<RubroContabilizado> GenericPatern()
		  {
				return new List<RubroContabilizado>
					 {
							new RubroContabilizado(RubrosContables.VALOR_CONTABILIZADO.ToString()),
							new RubroContabilizado(RubrosContables.BASE_IMPUESTO.ToString()),
							new RubroContabilizado(RubrosContables.BASE_IMPUESTO_ANTICIPO.ToString()),
							new RubroContabilizado(RubrosContables.BASE_RETEIVA.ToString()),
							new RubroContabilizado(RubrosContables.BASE_RETEIVA_ANTICIPO.ToString()),
							new RubroContabilizado(RubrosContables.BASE_RETEICA.ToString()),
							new RubroContabilizado(RubrosContables.BASE_RETEICA_ANTICIPO.ToString()),
							new RubroContabilizado(RubrosContables.BASE_RETENCION_A_LA_FUENTE.ToString()),
							new RubroContabilizado(RubrosContables.BASE_RETENCION_A_LA_FUENTE_ANTICIPO.ToString()),
							new RubroContabilizado(RubrosContables.CONTABILIZADO_IMPUESTO.ToString()),
							new RubroContabilizado(RubrosContables.BASE_CONTABILIZADO.ToString()),
							new RubroContabilizado(RubrosContables.BASE_ACUMULADA_VALORES_CUADRE.ToString()),
					 };
		  }

		  /// <summary>
		  /// The loaders run in order. GetProdServAsync must come first because GetTerceros
		  /// iterates info.DetalleContabilizar. GetCaja and GetProbucciones replace collections on
		  /// the header. PlazoCartera is computed last from the header dates.
		  /// </summary>
		  private static async Task SetDetalleContabilizarAsync(this ContabilizarDocInfo info, DapperContext context)
		  {
				await GetProdServAsync();
				await GetTerceros();
				await GetCaja();
				await GetProbucciones();

				// .Value throws InvalidOperationException when the header has no document date.
				DateTime fechaDocumento = info.Documento.DatFechaDocumento.Value;
				// A missing due date makes the term zero days.
				DateTime fechaVencimiento = info.Documento.DatFechaVencimiento == null ? fechaDocumento : info.Documento.DatFechaVencimiento.Value;

				// Days of the TimeSpan. For example, a document dated the 1st with a due date on
				// the 31st of the same month gives 30, and a due date before the document date
				// gives a negative value.
				info.PlazoCartera = (int)(fechaVencimiento.Subtract(fechaDocumento)).Days;

				async Task GetProdServAsync()
				{
					 // Selects seven row types separated by _SplitPoint_ marker columns. Dapper
					 // splits on those columns in select order: movement, billing concept, own
					 // header (d), cross header (dc), then concept, document type and module, all
					 // joined through the cross header.
					 var cmd = $@"select mv.*, '_' as _SplitPoint_, i.*, '_' as _SplitPoint_, d.*, '_' as _SplitPoint_, dc.*, '_' as _SplitPoint_, ct.*, '_' as _SplitPoint_, td.* , '_' as _SplitPoint_, tm.* 
    from Merlin_Movimientos as mv 
        left outer join Merlin_ConceptosFacturacion as i with (nolock) on mv.NumIdConcepto = i.NumIdConcepto 
        left outer join Merlin_MovimientoDocumentosFacturacion_Enc as dc with (nolock) on mv.StrIdDocumentoCruce = dc.StrIdDocumento 
        left outer join Merlin_MovimientoDocumentosFacturacion_Enc as d with (nolock) on mv.StrIdDocumento = d.StrIdDocumento 
        left outer join Merlin_ConceptosTransaccionales as ct with (nolock) on dc.IntIdConceptoTransaccional = ct.IntIdConceptoTransaccional 
        left outer join Merlin_TiposDocumentos as td with (nolock) on dc.IntIdDocumento = td.IntIdDocumento 
        left outer join Merlin_Modulos as tm with(nolock) on dc.IntIdModulo = tm.IntIdModulo 
    where mv.StrIdDocumento = @StrIdDocumento 
";
					 // Each loader opens and disposes its own clone of the caller's context.
					 using var dpCx = Cx.Clone(context);
					 info.DetalleContabilizar = (await dpCx.QueryAsync<Merlin_Movimientos>
							(cmd,
							new[] { typeof(Merlin_Movimientos), typeof(Merlin_ConceptosFacturacion), typeof(Merlin_MovimientoDocumentosFacturacion_Enc), typeof(Merlin_MovimientoDocumentosFacturacion_Enc), typeof(Merlin_ConceptosTransaccionales), typeof(Merlin_TiposDocumentos), typeof(Merlin_Modulos) },
							obs =>
							{ var mm = (Merlin_Movimientos)obs[0];
								   // The object array follows the select order, so obs[2] is the
								   // line's own header and obs[3] is the header of the document it
								   // crosses.
								   mm.Merlin_ConceptosFacturacion = (Merlin_ConceptosFacturacion)obs[1];
								   mm.Merlin_MovimientoDocumentosFacturacion_Enc = (Merlin_MovimientoDocumentosFacturacion_Enc)obs[2];
								   mm.Merlin_MovimientoDocumentosFacturacion_EncDocCruce = (Merlin_MovimientoDocumentosFacturacion_Enc)obs[3];
								   mm.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.Merlin_ConceptosTransaccionales = (Merlin_ConceptosTransaccionales)obs[4];
								   mm.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.Merlin_TiposDocumentos = (Merlin_TiposDocumentos)obs[5];
								   mm.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.Merlin_Modulos = (Merlin_Modulos)obs[6];
								   // Runs one synchronous tax query per mapped row, against the
								   // caller's context rather than dpCx. A document with 20 lines
								   // issues 20 extra queries while this result is being read.
								   mm.Merlin_Movimientos_Impuestos = new System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_Impuestos>(GetImpuestosMovimiento(mm.NumIdTransaccion, context));
								   return mm;
							}, new { StrIdDocumento = info.Documento.StrIdDocumento }, null, true, "_SplitPoint_")).Cast<IMovimientoContable>().ToList();

				}

				async Task GetTerceros()
				{
					 using var dpCx = Cx.Clone(context);
					 // Returns one row per movement of the document, with contract columns after
					 // the split. The left joins keep movements without a third party, whose
					 // contract part then maps with no data.
					 string cmd = "select mov.NumIdTransaccion , 'ter' as _SplitPoint_, ter.* \n" +
						  "    \u00A0 \u00A0 from Merlin_Movimientos as mov \n" +
						  "        \u00A0 \u00A0 \u00A0 \u00A0 left outer join Merlin_Movimientos_Tercero as det on det.NumIdTransaccion = mov.NumIdTransaccion \n" +
						  "        \u00A0 \u00A0 \u00A0 \u00A0 left outer join Merlin_Contratos as ter on ter.NumIdContrato = det.NumIdTercero \n" +
						  "    \u00A0 \u00A0 where mov.StrIdDocumento = @StrIdDocumento \n";
					 List<Merlin_Movimientos> terceros = (await dpCx.QueryAsync<Merlin_Movimientos>
							(cmd,
							new[] { typeof(Merlin_Movimientos), typeof(Merlin_Contratos) },
							obs => { var mm = (Merlin_Movimientos)obs[0]; mm.Merlin_Contratos = (Merlin_Contratos)obs[1];
								   return mm; }, new { StrIdDocumento = info.Documento.StrIdDocumento }, null, true, "_SplitPoint_")).ToList();

					 // Matches by transaction id and takes the first hit, so a movement with
					 // several third-party rows gets the first one returned, and a movement with
					 // none gets null.
					 foreach (IMovimientoContable item in info.DetalleContabilizar)
						  item.Merlin_Tercero_Detalle = terceros.Where(x => x.NumIdTransaccion == item.NumIdTransaccion).FirstOrDefault()?.Merlin_Contratos;
				}

				async Task GetCaja()
				{
					 using var dpCx = Cx.Clone(context);
					 // Loads the document's cash and bank movements together with their cash box
					 // and header. The cash box is what later supplies the currency for CajaBanco
					 // conversion.
					 string cmd = @"select mv.*, '_' as _SplitPoint_, cj.*,  '_' as _SplitPoint_,de.* 
    from Merlin_Movimientos_Caja as mv with(nolock) 
        left outer join Merlin_cajas as cj with(nolock) on mv.IntIdCaja = cj.IntIdCaja 
        left outer join Merlin_MovimientoDocumentosFacturacion_Enc as de with(nolock) on mv.StrIdDocumento = de.StrIdDocumento 
    where mv.StrIdDocumento = @StrIdDocumento 
";
					 List<Merlin_Movimientos_Caja> movCaja = (await dpCx.QueryAsync<Merlin_Movimientos_Caja>
							(cmd,
							new[] { typeof(Merlin_Movimientos_Caja), typeof(Merlin_cajas), typeof(Merlin_MovimientoDocumentosFacturacion_Enc) },
							obs => { var mm = (Merlin_Movimientos_Caja)obs[0]; mm.Merlin_cajas = (Merlin_cajas)obs[1]; mm.Merlin_MovimientoDocumentosFacturacion_Enc = (Merlin_MovimientoDocumentosFacturacion_Enc)obs[2];
								   return mm; }, new { StrIdDocumento = info.Documento.StrIdDocumento }, null, true, "_SplitPoint_")).ToList();

					 // Always assigns a collection, empty when the document has no cash rows,
					 // which is what the Count > 0 test in contabilizarCajaBanco relies on.
					 info.Documento.Merlin_Movimientos_Caja = new System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_Caja>(movCaja);
				}

				async Task GetProbucciones()
				{
					 using var dpCx = Cx.Clone(context);
					 // Production movements are attached to the header so the posting strategy,
					 // which reads info, can reach them.
					 string cmd = @"select * 
    from Merlin_Movimientos_Produccion as pr with(nolock) 
    where StrIdDocumento = @StrIdDocumento 
";
					 info.Documento.Merlin_Movimientos_Produccion = new System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_Produccion>(
							(await dpCx.QueryAsync<Merlin_Movimientos_Produccion>(cmd, new { StrIdDocumento = info.Documento.StrIdDocumento })).ToList());
				}


				
		  }

		  public static string IdDocCruceContable(Documento Doc)
		  {
				// Builds the reduced cross-reference id from the header's prefix and number,
				// passing 9 to EngineFuncs.IdDocReducido. The annulment row uses this overload.
				return EngineFuncs.IdDocReducido(Doc.StrPrefijoDocumento, Doc.NumDocumentonumero, 9);
		  }
		  public static string IdDocCruceContable(Merlin_MovimientoDocumentosFacturacion_Enc Doc)
		  {
				// Same reduction taken from a full header entity. SetIdCrDb uses it for the cross
				// header of a legalized advance.
				return EngineFuncs.IdDocReducido(Doc, 9);
		  }


		  /// <summary>
		  /// Clasificar returns one of the first eight values, and contabilizarCajaBanco passes
		  /// CajaBanco. In GenerarRegistroContable, Cartera is the value that skips currency
		  /// conversion.
		  /// </summary>
		  public enum ModoContabilizarRegistro
		  {
				None,
				DeduccionComoAnticipo,
				Anticipo,
				ProductoServicio,
				Deduccion,
				Retencion,
				Impuesto,
				Diferido,
				CajaBanco,
				Cartera
		  }

		  /// <summary>
		  /// Changes only advance concepts whose IntTipoEspecialItem is 1; every other item keeps
		  /// its StrIdCrDb. When advances are legalized, a line crossing a
		  /// Proveedores_OtrosIngresos_Egresos document becomes a credit that points at that
		  /// document's reduced id, and any other line becomes a debit. Without legalization, such
		  /// a line is always a credit.
		  /// </summary>
		  private static void SetIdCrDb(ContabilizarDocInfo info, IMovimientoContable item)
		  {
				if (item.Merlin_ConceptosFacturacion.BitOtrosItms_Anticipos && item.Merlin_ConceptosFacturacion.IntTipoEspecialItem == 1)
				{
					 if (info.Documento.BitLegalizarAnticipos)
					 {
						  if (item.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.IntIdModulo == (int)Modules.Proveedores_OtrosIngresos_Egresos)
						  {
								item.StrIdCrDb = "C";
								item.StrIdDocContableCruce = IdDocCruceContable(item.Merlin_MovimientoDocumentosFacturacion_EncDocCruce);
						  }
						  else
								item.StrIdCrDb = "D";
					 }
					 else
						  item.StrIdCrDb = "C";
				}

				
		  }

		  /// <summary>
		  /// The tests run in order and the first match wins, so a concept that fits several tests
		  /// takes the earliest. Retention is tested only after the advance and deduction tests,
		  /// and Impuesto only after retention. Diferido catches remaining lines with a nonzero
		  /// IntTipoRegistro, and anything else is None.
		  /// </summary>
		  private static ModoContabilizarRegistro Clasificar(IMovimientoContable item)
		  {
				if (item.Merlin_ConceptosFacturacion.BitOtrosItms_Anticipos && item.Merlin_ConceptosFacturacion.IntTipoEspecialItem == (int)TipoEspecialItem.DESCUENTOS)
				{
					 return ModoContabilizarRegistro.DeduccionComoAnticipo;
				}
				else if (item.Merlin_ConceptosFacturacion.BitOtrosItms_Anticipos && item.Merlin_ConceptosFacturacion.IntTipoEspecialItem == 1)
				{
					 return ModoContabilizarRegistro.Anticipo;
				}
				else if (!item.Merlin_ConceptosFacturacion.BitOtrosItms_Anticipos && item.Merlin_ConceptosFacturacion.BitEsretencion == false && item.Merlin_ConceptosFacturacion.IntTipoEspecialItem == 1
						  && item.IntTipoRegistro == 0)
				{
					 return ModoContabilizarRegistro.ProductoServicio;
				}
				else if (!item.Merlin_ConceptosFacturacion.BitOtrosItms_Anticipos && item.Merlin_ConceptosFacturacion.IntTipoEspecialItem == (int)TipoEspecialItem.DESCUENTOS)
				{
					 return ModoContabilizarRegistro.Deduccion;
				}
				else if (item.Merlin_ConceptosFacturacion.BitEsretencion == true)
				{
					 return ModoContabilizarRegistro.Retencion;
				}
				else if (item.Merlin_ConceptosFacturacion.BitEsretencion == false && item.Merlin_ConceptosFacturacion.IntTipoEspecialItem == 1)
				{
					 return ModoContabilizarRegistro.Impuesto;
				}
				else if (item.IntTipoRegistro != 0)
				{
					 return ModoContabilizarRegistro.Diferido;
				}
				else
				{
					 return ModoContabilizarRegistro.None;
				}
		  }

		  /// <summary>
		  /// Reads the module through the cache and parses its DocMgr_ModuloContable text into
		  /// ModoContabilizar. A null or unparsable value makes TryParse return false, and every
		  /// parsed value other than ContabilizarRecaudos falls through, so in both cases the
		  /// method returns null.
		  /// </summary>
		  private static async Task<IContabilizable> GetContabilizable(int modulo, DapperContext context)
		  {
				using var dpCx = Cx.Clone(context);
				var merlin_Modulo = await Cache.GetAsync<Merlin_Modulos>(modulo, dpCx);
				if (Enum.TryParse(merlin_Modulo.DocMgr_ModuloContable, out ModoContabilizar modo))
				{
					 switch (modo)
					 {
						  case ModoContabilizar.ContabilizarRecaudos:
								return new ContabilizarRecaudo();
					 }
				}



				return null;
		  }

		  /// <summary>
		  /// Turns one movement into a batch-detail row and adds it to DetalleContabilizado. It
		  /// then converts the row to local currency when needed, adds its amounts into the first
		  /// matching entry of DetalleContabilizar, and accumulates the debit or credit total. Any
		  /// exception is caught and recorded on the movement instead of propagating.
		  /// </summary>
		  internal static void GenerarRegistroContable(ContabilizarDocInfo info, IMovimientoContable registro, decimal? valorCartera, ModoContabilizarRegistro modo, DapperContext context)
		  {
				// The inconsistency holder is created on first use so that HandleError and the new
				// row below have one to refer to.
				if (registro.InconsistenciasContables is null)
					 registro.InconsistenciasContables = new EstadoProceso(registro);

				// The subtotal check only applies to ProductoServicio lines, where a null
				// valorCartera means the line value could not be computed. The message names the
				// final id with the internal id in parentheses.
				registro.HandleError(modo == ModoContabilizarRegistro.ProductoServicio && !valorCartera.HasValue, Errors.CONTABILIDAD_ErrorImposibleCalcularSubtotalNuestraCulpa, new object[] { info.Documento.StrIdDocumentoFinal+ " (" + info.Documento.StrIdDocumento + ")" });

				Merlin_LotesContabilizados_Detalle det = null;
				int? idComprobante = null;


				try
				{
					 // A missing account is recorded but does not stop the row from being built.
					 // Lines with a billing concept name the final id and concept id, while cash
					 // and annulment rows name the internal id and the module description.
					 if (registro.StrCuenta.IsNullOrEmptyOrWhiteSpace())
					 {
						  if (!(registro.Merlin_ConceptosFacturacion is null))
							  registro.EstadoValidar.AddInconsistencia($"({info.Documento.StrIdDocumentoFinal},{registro.Merlin_ConceptosFacturacion.NumIdConcepto}) {registro.StrDetalle}", Errors.CONTABILIDAD_SinCuenta.Descripcion);
						  else
							  registro.EstadoValidar.AddInconsistencia($"({info.Documento.StrIdDocumento},{info.Documento.StrDescripcion.Trim()}) {registro.StrDetalle.Trim()}", Errors.CONTABILIDAD_SinCuenta.Descripcion);

					 }

					 // If HandleError returns normally for a header without a voucher type,
					 // idComprobante.Value below throws InvalidOperationException, and the catch
					 // records it.
					 idComprobante = info.Documento.IntIdComprobante;
					 info.Documento.HandleError(!idComprobante.HasValue, Errors.CONTABILIDAD_DocumentoSinComprobanteAsociado, new object[] { info.Documento.StrPrefijoDocumento });

					 det = new Merlin_LotesContabilizados_Detalle
					 {
						  NumIdLote = 0,
						  StrCuenta = registro.StrCuenta,
						  StrIdDocumento = registro.StrIdDocumento,
						  IntIdComprobante = idComprobante.Value,
						  StrTipoDetalleTotal = registro.StrTipoDetalleTotal,
						  StrIdDocumentoCruce = registro.StrIdDocumentoCruce,
						  IntIdEmpresa = info.Documento.IntIdEmpresa,
						  NumIdContrato = registro.NumIdContrato,
						  StrNit = registro.StrNit ?? info.Documento.StrNitUsuario,
						  StrIdCrDb = registro.StrIdCrDb,
						  NumValor = registro.NumValorContable,
						  NumValorBase = registro.NumValorBase,
						  IntPlazo = registro.IntPlazo,
						  StrIdDocContable = info.IdComprobante,
						  StrIdDocContableCruce = registro.StrIdDocContableCruce,
						  StrDetalle = registro.StrDetalle.Length > 250 ? registro.StrDetalle.Substring(0, 250) : registro.StrDetalle,
						  IntIdModulo = info.Documento.IntIdModulo,
						  IntIdCentroDeCostos = registro.IntIdCentroDeCostos,
						  NumPorcentajeImpuesto = registro.NumPorcentajeImpuesto,
						  InconsistenciasContables = registro.InconsistenciasContables
					 };

					 // The row is added before conversion. Conversion mutates the same object, so
					 // the stored entry ends up holding the converted amounts.
					 info.DetalleContabilizado.Add(det);

					 #region Logica de conversion a moneda local


					 // Conversion runs only when the document currency differs from the local one.
					 // Amounts are multiplied by NumValorTrm and rounded to 3 decimals with
					 // Math.Round's default to-even rule.
					 if (info.Documento.IntIdMoneda != info.Documento.IntIdMonedaLocal)
					 {
						  switch (modo)
						  {
								case ModoContabilizarRegistro.CajaBanco:
									 {
										  var mon = registro.Merlin_cajas.IntIdMoneda; //<----- MONEDA DE LA CAJA O BANCO
										  var monOrigen = Cache.GetParm<int>("IntIdMoneda", context);  //<----- MONEDA ORIGEN (HISTORICO QUE VIENE EN PARAMETROS ADMINISTRATIVOS)

										  // A cash box already in the parameter currency, or a
										  // CruceDeCuentas document, keeps its amounts. Otherwise,
										  // 100 at a TRM of 4000 becomes 400000.000.
										  if (!(mon == monOrigen || det.IntIdModulo == (int)Modules.CruceDeCuentas)) //NO CARTERA DIFERIDA NO NECESITA CONVERTIR
										  {
												det.NumValor = (Math.Round((det.NumValor * info.Documento.NumValorTrm), 3));
												det.NumValorBase = (Math.Round((det.NumValorBase * info.Documento.NumValorTrm), 3));
										  }

										  break;
									 }
								// Cartera rows are stored without conversion.
								case ModoContabilizarRegistro.Cartera:
									 break;
								default:
									 {
										  // Every other mode converts unless the movement is a
										  // SaldoAFavor special. For example, 12.5 × 3900.1234 =
										  // 48751.5425, which rounds to even as 48751.542.
										  if (!(registro.TipoMovEspecial == MovimientosContablesEspeciales.SaldoAFavor))
										  {
												det.NumValor = (Math.Round((det.NumValor * info.Documento.NumValorTrm), 3));
												det.NumValorBase = (Math.Round((det.NumValorBase * info.Documento.NumValorTrm), 3));
												if (valorCartera.HasValue)
													 valorCartera = Math.Round(valorCartera.Value * info.Documento.NumValorTrm, 3);
										  }
										  break;
									 }
						  }
					 }

					 #endregion

					 // Buscar en la lista de movimientos si el detalle actual existe
					 IMovimientoContable lastMov = null;
					 // Matches on nine fields against the source movements, not against the posted
					 // rows. Because det copies the movement's own fields, the first match can be
					 // the movement being processed whenever its detail is 250 characters or
					 // fewer.
					 var countExisteMov = (decimal)info.DetalleContabilizar.Where(x => x.StrCuenta == det.StrCuenta &&
						  x.StrIdDocumento == det.StrIdDocumento &&
						  x.StrIdDocumentoCruce == det.StrIdDocumentoCruce &&
						  x.StrNit == det.StrNit &&
						  x.StrIdCrDb == det.StrIdCrDb &&
						  x.StrIdDocContableCruce == det.StrIdDocContableCruce &&
						  x.StrDetalle == det.StrDetalle &&
						  x.IntIdCentroDeCostos == det.IntIdCentroDeCostos &&
						  x.NumPorcentajeImpuesto == det.NumPorcentajeImpuesto).Count();
					 if (countExisteMov > 0)
					 {
						  lastMov = info.DetalleContabilizar.Where(x => x.StrCuenta == det.StrCuenta &&
						  x.StrIdDocumento == det.StrIdDocumento &&
						  x.StrIdDocumentoCruce == det.StrIdDocumentoCruce &&
						  x.StrNit == det.StrNit &&
						  x.StrIdCrDb == det.StrIdCrDb &&
						  x.StrIdDocContableCruce == det.StrIdDocContableCruce &&
						  x.StrDetalle == det.StrDetalle &&
						  x.IntIdCentroDeCostos == det.IntIdCentroDeCostos &&
						  x.NumPorcentajeImpuesto == det.NumPorcentajeImpuesto).First();
						  // Adds the possibly converted amounts of det into that first match, so
						  // later searches and callers of DetalleContabilizar see the accumulated
						  // values.
						  lastMov.NumValor += det.NumValor;
						  lastMov.NumValorBase += det.NumValorBase;
					 }

					 // Only "D" counts as a debit. Any other value, null included, adds to the
					 // credit total, using the converted NumValor.
					 if (det.StrIdCrDb == "D")
						  info.TotalValorDebito += det.NumValor;
					 else
						  info.TotalValorCredito += det.NumValor;
				}
				catch (Exception ex)
				{
					 // A failure after the row was added to DetalleContabilizado leaves that row
					 // in place, carrying whatever values it had reached.
					 registro.EstadoValidar.AddInconsistencia(ex);
				}
		  }


		  /// <summary>
		  /// Same checks and planning as AccountDocumentPreviewAsync, but it also returns the
		  /// planner's debug rows. It stops early on a missing context, a missing header or an
		  /// already posted document. A missing voucher type is only reported, and planning
		  /// continues with a null id.
		  /// </summary>
		  public static async Task<AccountingDebugResult> AccountDocumentPreviewDebugAsync(string idDoc, DapperContext context,CancellationToken ct = default)
		  {
				using var dpCx = Cx.Clone(context);
				AccountingDebugResult debug = new AccountingDebugResult();
				var result = debug.Result = new AccountingResult();
				result.HandleError(dpCx == null, Errors.CONTEXTO_NoSuministrado);
				if(dpCx == null) return debug;

				var header = await AccountingSnapshotLoader.LoadHeaderAsync(idDoc, dpCx, ct);
				result.Header = header;
				result.HandleError(header == null, Errors.DOCUMENTO_DocumentoNoExiste, new object[] { idDoc });
				if(header == null) return debug;

				result.HandleError(header.Contabilizado, Errors.CONTABILIDAD_DocumentoYaContabilizado, new object[] { header.StrIdDocumentoFinal ?? header.StrIdDocumento });
				// A document already posted returns with its header set and no postings.
				if(header.Contabilizado) return debug;

				var snapshot = await AccountingSnapshotLoader.LoadSnapshotAsync(header, dpCx, ct);
				int? comprobanteId = snapshot.DocumentType?.IntIdComprobante;
				result.HandleError(!comprobanteId.HasValue, Errors.CONTABILIDAD_DocumentoSinComprobanteAsociado, new object[] { snapshot.DocumentType?.StrPrefijoDocumento ?? header.IntIdDocumento.ToString() });

				var planned = await AccountingPlanner.PlanAsync(snapshot, comprobanteId, dpCx, ct);

				// Rows are consolidated before the balance check, so the check and the returned
				// postings both use the merged rows.
				var consolidated = AccountingConsolidation.ConsolidateLegacyEquivalent(planned.Postings);
				ValidateCuadre(result,consolidated);
				foreach(var p in consolidated)
					 result.Postings.Add(p);
				foreach(var d in planned.Debug)
					 debug.DebugRows.Add(d);
				return debug;

				
		  }

		  /// <summary>
		  /// Builds the postings a document would produce, without writing them. The header and
		  /// snapshot are loaded through AccountingSnapshotLoader, AccountingPlanner plans the
		  /// rows, they are consolidated, and the balance is checked. Each failed precondition is
		  /// recorded on the result before the method returns early.
		  /// </summary>
		  public static async Task<AccountingResult> AccountDocumentPreviewAsync(string idDoc, DapperContext context,CancellationToken ct = default)
		  {
				using var dpCx = Cx.Clone(context);
				var result = new AccountingResult();
				result.HandleError(dpCx == null, Errors.CONTEXTO_NoSuministrado);
				if(dpCx == null) return result;


				var header = await AccountingSnapshotLoader.LoadHeaderAsync(idDoc, dpCx, ct);
				result.Header = header;
				result.HandleError( header == null ,Errors.DOCUMENTO_DocumentoNoExiste , new object[] { idDoc });
				if(header == null) return result;

				result.HandleError(header.Contabilizado,Errors.CONTABILIDAD_DocumentoYaContabilizado , new object[] { header.StrIdDocumentoFinal ?? header.StrIdDocumento });
				if(header.Contabilizado) return result;

				var snapshot = await AccountingSnapshotLoader.LoadSnapshotAsync(header, dpCx, ct);
				int? comprobanteId = snapshot.DocumentType?.IntIdComprobante;

				// Unlike the earlier checks this does not return, so planning still runs with a
				// null voucher id. The message falls back to the document type id when no prefix
				// is known.
				result.HandleError(!comprobanteId.HasValue, Errors.CONTABILIDAD_DocumentoSinComprobanteAsociado, new object[] { snapshot.DocumentType?.StrPrefijoDocumento ?? header.IntIdDocumento.ToString() });




				var planned = await AccountingPlanner.PlanAsync(snapshot, comprobanteId, dpCx, ct);


				var postings = planned.Postings;
				postings = AccountingConsolidation.ConsolidateLegacyEquivalent(postings);
				ValidateCuadre(result, postings);
				foreach (EvvaRex_Contabilidad_Detalle p in postings)
					result.Postings.Add(p);
				
				return result;
		  }

		  private static void ValidateCuadre(AccountingResult result, List<EvvaRex_Contabilidad_Detalle> postings)
		  {
				// Sums each side separately. Rows whose StrIdCrDb is neither "D" nor "C" are left
				// out of both sums, and an empty list gives 0 = 0 with no warning.
				var debit = postings.Where(x => x.StrIdCrDb == "D").Sum(x => x.NumValor);
				var credit = postings.Where(x => x.StrIdCrDb == "C").Sum(x => x.NumValor);
				// An imbalance is recorded as a warning. Debits of 1000 against credits of 999.99
				// report the document id, 1000 and 999.99.
				result.HandleError(debit != credit,Errors.CONTABILIDAD_DocumentoDescuadrado,new object[] { result.Header?.StrIdDocumentoFinal ?? result.Header?.StrIdDocumento,debit,credit }, TipoInconsistencia.Advertencia);
		  }
		  #endregion

		  #region Exogena


		  public static async Task GenerarExogenaDian(int year, DapperContext context, ProgresoTarea progreso = null)
		  {
				// A progress object is created when none is given, so SendToExcel always receives
				// one.
				progreso = progreso ?? new ProgresoTarea();
				using var dpCx = Cx.CloneOrDefault(context);
				DateTime hoy = DateTime.Now;

				string rutaCarpeta = FileHelper.DocumentsFolder("Exogena", year.ToString(), dpCx.Cx.Database);
				// The timestamped name includes milliseconds. This path is only used for the
				// existence check below; the workbooks are written through the folder and name
				// given to SendToExcel.
				string path = System.IO.Path.Combine(rutaCarpeta, string.Format("Exogena({0})_{1}_{2}_{3}_{4}_{5}_{6}_{7}.xlsx", year, hoy.Year, hoy.Month, hoy.Day, hoy.Hour, hoy.Minute, hoy.Second, hoy.Millisecond));
				List<ArchivoExogena> archivos = new List<ArchivoExogena>();
				// Builds purchases, then account deposits, then gross income. Each builder runs
				// one query per third party plus the withholding queries, so runtime grows with
				// the number of contracts in the year.
				archivos.Add(await GetCompras(year, context));
				archivos.Add(await GetAbonosEnCuenta(year, context));
				archivos.Add(await GetIngresosBrutos(year, context));

				// si el archivo no esta creado
				if (path != null && !System.IO.File.Exists(path))
				{
					 var config = new FieldsToExportConfiguration() { ExcludeNotMapped = true };
					 foreach (var archivo in archivos)
					 {
						  // Writes one workbook per concept under Exogena\year\database.
						  // Properties marked as not mapped are left out of the export.
						  await Funcs.SendToExcel(archivo.Registros, $"Exogena\\{year}\\{dpCx.DatabaseName}", $"Exogena_{archivo.Concepto}({year})", archivo.Concepto, progreso, dpCx, config);
					 }

				}
		  }

		  //Ingresos brutos recibidos operaciones gravadas mas iva y todo eso
		  public static async Task<ArchivoExogena> GetIngresosBrutos(int year, DapperContext context)
		  {
				// Loads the third parties, then runs one summary query per contract and rounds the
				// results to whole units with Math.Round's to-even rule, so 1500.5 becomes 1500
				// and 1501.5 becomes 1502. GetRetenciones then fills the per-type withholding
				// fields.
				List<ExogenaDian> ingresosBrutos = await GetInfoTercerosExogena(year, ConceptosExogena.IngresosBrutos, context);
				using var dpCx = Cx.CloneOrDefault(context);
				foreach (ExogenaDian tercero in ingresosBrutos)
				{
					 // string.Format puts the same module list into both {0} slots, while contract
					 // and year stay parameters. The final SELECT has no FROM, so it always
					 // returns one row, with coalesce turning missing sums into 0.
					 string cmd = string.Format(@"declare @NumValor numeric(18,3) 
      , @NumValorImpuestos numeric(18, 3) 
SELECT @NumValor = SUM(Mov.NumValor) 
   FROM Merlin_Movimientos as Mov 
   WHERE(Mov.StrIdDocumento IN 
       (SELECT  StrIdDocumento 
           FROM Merlin_MovimientoDocumentosFacturacion_Enc 
           WHERE(NumIdContrato = @NumIdContrato and IntIdYear = @IntIdYear and IntIdModulo in ({0})))) 
SELECT @NumValorImpuestos = SUM(Mov.NumValorImpuesto) 
   FROM Merlin_Movimientos_Impuestos AS Mov 
   WHERE Mov.StrIdDocumento in  
       (SELECT StrIdDocumento 
           FROM Merlin_MovimientoDocumentosFacturacion_Enc 
           WHERE(NumIdContrato = @NumIdContrato and IntIdYear = @IntIdYear and IntIdModulo in ({0}))) 
select coalesce(@NumValor,0) as IngresosBrutos, coalesce(@NumValorImpuestos,0) as Iva ", ModulosPorConcepto(ConceptosExogena.IngresosBrutos));

					 var valores = (await dpCx.QueryAsync<ValoresExogena>(cmd, new { IntIdYear = year, NumIdContrato = tercero.Id })).FirstOrDefault();

					 tercero.IngresosBrutosRecibidos = Math.Round(valores.IngresosBrutos, 0);
					 tercero.Iva = Math.Round(valores.Iva, 0);
				}

				await GetRetenciones(ConceptosExogena.IngresosBrutos, ingresosBrutos, year, context);

				return new ArchivoExogena()
				{
					 Concepto = ConceptosExogena.IngresosBrutos.ToString(),
					 Registros = ingresosBrutos
				};


		  }

		  //Recibos de caja que generan cartera afavor sin importar si se genera documento interno
		  public static async Task<ArchivoExogena> GetAbonosEnCuenta(int year, DapperContext context)
		  {
				// Same two-sum query as gross income on a single line, restricted to the deposit
				// modules that ModulosPorConcepto returns for this concept.
				ConceptosExogena concepto = ConceptosExogena.AbonosEnCuenta;
				List<ExogenaDian> abonosEnCuenta = await GetInfoTercerosExogena(year, concepto, context);
				using var dpCx = Cx.CloneOrDefault(context);
				foreach (ExogenaDian tercero in abonosEnCuenta)
				{
					 string cmd = string.Format(@"declare @NumValor numeric(18,3)       , @NumValorImpuestos numeric(18, 3) SELECT @NumValor = SUM(Mov.NumValor)    FROM Merlin_Movimientos as Mov    WHERE(Mov.StrIdDocumento IN        (SELECT  StrIdDocumento            FROM Merlin_MovimientoDocumentosFacturacion_Enc            WHERE(NumIdContrato = @NumIdContrato and IntIdYear = @IntIdYear and IntIdModulo in ({0})))) SELECT @NumValorImpuestos = SUM(Mov.NumValorImpuesto)    FROM Merlin_Movimientos_Impuestos AS Mov    WHERE Mov.StrIdDocumento in         (SELECT StrIdDocumento            FROM Merlin_MovimientoDocumentosFacturacion_Enc            WHERE(NumIdContrato = @NumIdContrato and IntIdYear = @IntIdYear and IntIdModulo in ({0}))) select coalesce(@NumValor,0) as IngresosBrutos, coalesce(@NumValorImpuestos,0) as Iva ", ModulosPorConcepto(concepto));
					 var valores = (await dpCx.QueryAsync<ValoresExogena>(cmd, new { IntIdYear = year, NumIdContrato = tercero.Id })).FirstOrDefault();

					 tercero.IngresosBrutosRecibidos = Math.Round(valores.IngresosBrutos, 0);
					 tercero.Iva = Math.Round(valores.Iva, 0);
				}

				await GetRetenciones(concepto, abonosEnCuenta, year, context);

				return new ArchivoExogena()
				{
					 Concepto = concepto.ToString(),
					 Registros = abonosEnCuenta

				};
		  }

		  //Facturas de compra de  inventario, compra de activo fijo o lo que sea (solo compras)
		  public static async Task<ArchivoExogena> GetCompras(int year, DapperContext context)
		  {
				// Like the other builders, but the query adds a third sum over movements whose
				// concept is a retention. That total is stored in Retenciones alongside the
				// per-type fields set later by GetRetenciones.
				ConceptosExogena concepto = ConceptosExogena.Compras;
				List<ExogenaDian> abonosEnCuenta = await GetInfoTercerosExogena(year, concepto, context);
				using var dpCx = Cx.CloneOrDefault(context);
				foreach (ExogenaDian tercero in abonosEnCuenta)
				{
					 string cmd = string.Format(@"declare @NumValor numeric(18,3)       , @NumValorImpuestos numeric(18, 3)       , @NumValorRetenciones numeric(18, 3) SELECT @NumValor = SUM(Mov.NumValor)    FROM Merlin_Movimientos as Mov    WHERE(Mov.StrIdDocumento IN        (SELECT  StrIdDocumento            FROM Merlin_MovimientoDocumentosFacturacion_Enc            WHERE(NumIdContrato = @NumIdContrato and IntIdYear = @IntIdYear and IntIdModulo in ({0})))) SELECT @NumValorImpuestos = SUM(Mov.NumValorImpuesto)    FROM Merlin_Movimientos_Impuestos AS Mov    WHERE Mov.StrIdDocumento in         (SELECT StrIdDocumento            FROM Merlin_MovimientoDocumentosFacturacion_Enc            WHERE(NumIdContrato = @NumIdContrato and IntIdYear = @IntIdYear and IntIdModulo in ({0}))) SELECT @NumValorRetenciones = SUM(Mov.NumValor)    FROM Merlin_Movimientos AS Mov    WHERE Mov.StrIdDocumento in         (           SELECT StrIdDocumento                FROM Merlin_MovimientoDocumentosFacturacion_Enc                WHERE(NumIdContrato = @NumIdContrato                    and IntIdYear = @IntIdYear                    and IntIdModulo in ({0}))               and NumIdConcepto in (select NumIdConcepto from Merlin_ConceptosFacturacion where BitEsretencion = 1)       ) select coalesce(@NumValor,0) as IngresosBrutos, coalesce(@NumValorImpuestos,0) as Iva, coalesce(@NumValorRetenciones,0) as Retenciones ", ModulosPorConcepto(concepto));
					 var valores = (await dpCx.QueryAsync<ValoresExogena>(cmd, new { IntIdYear = year, NumIdContrato = tercero.Id })).FirstOrDefault();

					 tercero.IngresosBrutosRecibidos = Math.Round(valores.IngresosBrutos, 0);
					 tercero.Iva = Math.Round(valores.Iva, 0);
					 tercero.Retenciones = Math.Round(valores.Retenciones, 0);
				}

				await GetRetenciones(concepto, abonosEnCuenta, year, context);

				return new ArchivoExogena()
				{
					 Concepto = concepto.ToString(),
					 Registros = abonosEnCuenta

				};
		  }


		  #region Helpers

		  //useful for all
		  public static async Task<List<ExogenaDian>> GetInfoTercerosExogena(int year, ConceptosExogena concepto, DapperContext context)
		  {
				// Returns every contract with at least one document in the year in the concept's
				// modules, ordered by contract id. When PrimerNombre equals StrNombreUsuario the
				// name goes to RazonSocial and PrimerNombre is null, and otherwise the reverse.
				// The replace calls strip the parent code, so levels "10", "1020", "1020300" give
				// Departamento "20" and Municipio "300".
				string cmd = string.Format(@"SELECT	C.NumIdContrato as Id,
    I.StrCodigoDian AS TipoDocumento,
    C.StrNitUsuario AS NumeroIdentificacion,
    C.IntDigitoVerificacion as DigitoVerificacion,
    C.PrimerApellido AS PrimerApellido,
    C.SegundoApellido AS SegundoApellido,
    (case when PrimerNombre = StrNombreUsuario then null else C.PrimerNombre end ) AS PrimerNombre,
    C.SegundoNombre AS OtrosNombres,
    (Case when PrimerNombre = StrNombreUsuario then  C.PrimerNombre  else null end) AS RazonSocial,
    C.StrDireccion as Direccion ,
    c.StrEmail as Email,
    G.StrCodigoGeoNivel1 AS PaisResidencia,
    replace(G.StrCodigoGeoNivel2,G.StrCodigoGeoNivel1,'') AS Departamento,
    replace(G.StrCodigoGeoNivel3, G.StrCodigoGeoNivel2, '') AS Municipio,
    StrTelefono as Telefono,
    StrTeleFonoMoviltercero as TelefonoMovil FROM Merlin_Contratos AS C
    LEFT OUTER JOIN Merlin_Terceros_Tipos_De_Identificacion AS I
        ON C.IntIdTipoIdentificacion = I.IntIdTipoIdentificacion
    LEFT OUTER JOIN Merlin_vw_GeoUbicaciones_tres_Niveles AS G
        ON C.StrCodigoGeo = G.StrCodigoGeoNivel3
    WHERE C.NumIdContrato in (select distinct NumIdContrato
        from Merlin_MovimientoDocumentosFacturacion_Enc
        where IntIdYear = @IntIdYear and IntIdModulo in ({0}))
    ORDER BY C.NumIdContrato ", ModulosPorConcepto(concepto));

				// An unmapped concept makes ModulosPorConcepto return null, which string.Format
				// renders as nothing, leaving "in ()" in the SQL.
				using var dpCx = Cx.CloneOrDefault(context);
				var res = (await dpCx.QueryAsync<ExogenaDian>(cmd, new { IntIdYear = year })).ToList();

				return res;
		  }

		  //ayuda a asegurar que en ningun contrato se incluyan documentos de anulacion
		  private static string ModulosPorConcepto(ConceptosExogena concepto)
		  {
				// Each mapped concept yields its module ids formatted by
				// ListHelper.NumberListToString for use inside an SQL IN list. Any other concept
				// returns null.
				List<int> list = new List<int>();
				switch (concepto)
				{
					 case (ConceptosExogena.AbonosEnCuenta):
						  list = new List<int>
										 {
													(int)Modules.Cxc_Abonos,
													(int)Modules.SaldoAFavor,
													(int)Modules.Proveedores_OtrosIngresos_Egresos
										 }.ToList<int>();
						  break;
					 case (ConceptosExogena.Compras):
						  list = new List<int>
						  {
								(int)Modules.Compras,
						  }.ToList<int>();
						  break;
					 case (ConceptosExogena.IngresosBrutos):
						  list = new List<int>
						  {
								(int)Modules.Facturacion_Plus,
								(int)Modules.FacturacionPOS,
								27,
								6,
								32,
								31
						  }.ToList<int>();
						  break;
					 default:
						  return null;
				}



				return ListHelper.NumberListToString<int>(list.ToList<int>(), true);
		  }

		  /// <summary>
		  /// Extends the concept's module list with further modules for income and deposits. It
		  /// then runs one grouped query per third party that sums retention movements by retention
		  /// type and copies each sum into the matching field.
		  /// </summary>
		  public static async Task GetRetenciones(ConceptosExogena concepto, List<ExogenaDian> terceros, int year, DapperContext context)
		  {
				using var dpCx = Cx.CloneOrDefault(context);
				string listaModulos = ModulosPorConcepto(concepto);
				switch (concepto)
				{
					 case ConceptosExogena.IngresosBrutos:
						  listaModulos += $",4,{(int)Modules.VentasSustitutoOtrosIngresosEgresosRecaudoOC}";
						  break;
					 case ConceptosExogena.AbonosEnCuenta:
						  listaModulos += $",{(int)Modules.VentasSustitutoOtrosIngresosEgresosRecaudoOC}";
						  break;
					 case ConceptosExogena.Compras:
						  break;
					 default:
						  // Any concept outside the three handled ones gets an empty module list.
						  listaModulos = string.Empty;
						  break;
				}

				var cmd = $@"select SUM(mov.NumValor) as Valor,rte.IntIdTipoRetencion as Tipo 
    from Merlin_Movimientos as mov 
        left outer join Merlin_MovimientoDocumentosFacturacion_Enc as enc on enc.StrIdDocumento = mov.StrIdDocumento 
        left outer join Merlin_ConceptosFacturacion as itm on itm.NumIdConcepto = mov.NumIdConcepto 
        left outer join Merlin_ConceptosFacturacion_Retenciones_Tipos as rte on rte.IntIdTipoRetencion = itm.IntIdTipoRetencion 
where enc.IntIdYear = @IntIdYear 
    and enc.IntIdModulo in( {listaModulos}) 
    and itm.BitEsretencion = 1 
    and enc.NumIdContrato = @NumIdContrato 
group by rte.IntIdTipoRetencion 
";

				foreach (var tercero in terceros)
				{
					 var retenciones = (await dpCx.QueryAsync<InfoRetencion>(cmd, new { IntIdYear = year, NumIdContrato = tercero.Id })).ToList();

					 foreach (var retencion in retenciones)
					 {
						  // Types not listed in the switch are ignored. Each listed type
						  // overwrites its field with the sum for this year and concept.
						  switch (retencion.Tipo)
						  {
								case TipoRetencion.ReteIca:
									 tercero.ReteIca = retencion.Valor;
									 break;
								case TipoRetencion.Retencionenlafuente:
									 tercero.ReteFuente = retencion.Valor;
									 break;
								case TipoRetencion.ReteIva:
									 tercero.ReteIva = retencion.Valor;
									 break;
								case TipoRetencion.RetencionPorEstampillas:
									 tercero.ReteEstampillas = retencion.Valor;
									 break;
								case TipoRetencion.RetencionporTimbre:
									 tercero.ReteTimbre = retencion.Valor;
									 break;
								case TipoRetencion.ReteIvaregimenSimplificado:
									 tercero.ReteIvaRegSimplificado = retencion.Valor;
									 break;
								case TipoRetencion.RetencionFNG:
									 tercero.ReteFNG = retencion.Valor;
									 break;
						  }
					 }
				}
		  }

		  /// <summary>
		  /// Rules tried in list order by GenerarSolucionesAutomaticoAsync. It must be assigned
		  /// before that method runs, since iterating a null list throws NullReferenceException.
		  /// </summary>
		  public static List<Func<InconsistenciaContable, DapperContext, Task<bool>>> Reglas { get; set; }

		  /// <summary>
		  /// Runs the rules one at a time for each inconsistency and stops at the first one that
		  /// returns true. Rules mutate the inconsistency in place and the same list is returned. A
		  /// rule can store a diagnosis and still return false, and later rules that require
		  /// SinDiagnostico then skip that item.
		  /// </summary>
		  public static async Task<List<InconsistenciaContable>> GenerarSolucionesAutomaticoAsync(List<InconsistenciaContable> inconsistencias, DapperContext context)
		  {
				List<Task> tareas = new List<Task>();
				foreach (var item in inconsistencias)
				{
					 foreach (Func<InconsistenciaContable, DapperContext, Task<bool>> regla in Reglas)
					 {
						  var aplicoRegla = await regla(item, context);
						  if (aplicoRegla)
								break;
					 }

				}
				return inconsistencias;
		  }

		  /// <summary>
		  /// Modules whose documents qualify as orphans. It must be set before DocumentoHuerfano
		  /// runs, because Contains on a null array throws ArgumentNullException.
		  /// </summary>
		  private static Modules[] ModulosDocumentoHuerfano { get; set; }

		  /// <summary>
		  /// Diagnoses a document with no rows in movements, novelties or orders whose module is
		  /// listed as orphan-capable. It does not check for an earlier diagnosis, so a match
		  /// replaces it. The script detaches the cash rows from their NumIdCorteX and then runs
		  /// the annulment procedure.
		  /// </summary>
		  public static async Task<bool> DocumentoHuerfano(InconsistenciaContable inconsistencia, DapperContext context)
		  {
				using var dpCx = Cx.Clone(context);
				string cmd = @"select sum(CantidadRegistros) as CantidadRegistros 
from 
( 
	Select count(*) as CantidadRegistros from Merlin_Movimientos where StrIdDocumento = @StrIdDocumento 
	union all  
	Select count(*) as CantidadRegistros from Merlin_Movimientos_Novedades where StrIdDocumento = @StrIdDocumento 
	union all  
	Select count(*) as CantidadRegistros from Merlin_Movimientos_Pedidos where StrIdDocumento = @StrIdDocumento 
	) as t ";

				// A document id with no header yields default(Modules), and that value is what
				// gets tested against the orphan list.
				var mod = await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>(s => s.IntIdModulo)
				.Where<Merlin_MovimientoDocumentosFacturacion_Enc>(x => x.StrIdDocumento == inconsistencia.Documento).FirstOrDefaultAsync<Modules>();

				// The three counts are summed into one row, so a document with 2 movements and 1
				// order gives 3 and is not an orphan.
				var cantidadDocumentos = (await dpCx.QueryAsync<decimal>(cmd, new { StrIdDocumento = inconsistencia.Documento })).FirstOrDefault();
				
				if (cantidadDocumentos == 0 && ModulosDocumentoHuerfano.Contains(mod))
				{
					 // Single quotes are doubled so the id forms a valid T-SQL string literal, for
					 // example O'B becomes O''B.
					 var documento = inconsistencia.Documento?.Replace("'", "''");
					 inconsistencia.Diagnostico = Diagnostico.DocumentoHuerfano;
					 inconsistencia.ScriptCorregir = $"update Merlin_Movimientos_Caja set NumIdCorteX = null where StrIdDocumento = '{documento}'; exec Merlin_sp_IOKernel_DocumentosAnular '{documento}'";
					 return true;
				}
				else
					 return false;
		  }

		  /// <summary>
		  /// Applies only to undiagnosed provider documents that legalize advances. It compares
		  /// items plus taxes against the total of lines observed as 'Anticipos'. For example,
		  /// items plus taxes of 900, an advance of 1000 and Diferencia -100 with one advance line
		  /// give the diagnosis. The script lowers that line by 100 and recalculates retentions on
		  /// both documents.
		  /// </summary>
		  public static async Task<bool> DiagnosticoLegalizarAnticiposProveedorMayorValor(InconsistenciaContable inconsistencia, DapperContext context)
		  {
				if (inconsistencia.Diagnostico == Diagnostico.SinDiagnostico)
				{
					 using var dpCx = Cx.CloneOrDefault(context);

					 var enc = await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>().Where(inconsistencia.Documento, "StrIdDocumento").FirstOrDefaultAsync<Merlin_MovimientoDocumentosFacturacion_Enc>();
					 if(enc != null && enc.IntIdModulo == (int)Modules.Proveedores_OtrosIngresos_Egresos && enc.BitLegalizarAnticipos)
					 {
						  

						  var cmd = @"declare @TotalImpuestos numeric(18,3)
    , @TotalItems numeric(18, 3)
    , @TotalAplicadoAnticipo numeric(18,3)
    , @AnticiposAfectados numeric(18,3)

select @TotalImpuestos = sum(NumValorImpuesto)
    from Merlin_Movimientos_Impuestos
    where StrIdDocumento = @StrIdDocumento 

select @TotalItems = sum(NumValor)
    from Merlin_Movimientos
    where StrIdDocumento = @StrIdDocumento 
        and StrObservacionConcepto != 'Anticipos' 

select @TotalAplicadoAnticipo = sum(NumValor)
    from Merlin_Movimientos
    where StrIdDocumento = @StrIdDocumento 
        and StrObservacionConcepto = 'Anticipos' 

select @AnticiposAfectados= count(*)
    from Merlin_Movimientos
    where StrIdDocumento = @StrIdDocumento 
        and StrObservacionConcepto = 'Anticipos' 

select @TotalImpuestos +@TotalItems as AplicadoItems, @TotalAplicadoAnticipo as AplicadoAnticipo,@AnticiposAfectados as AnticiposAfectados 
";

						  var datosLegalizar = (await dpCx.QueryAsync<DatosLegalizarAnticipo>(cmd, new { StrIdDocumento = inconsistencia.Documento })).FirstOrDefault();


						  // All three conditions are required: the advance exceeds the items,
						  // items minus advance equals the recorded difference exactly, and only
						  // one advance line exists.
						  if (datosLegalizar.AplicadoAnticipo > datosLegalizar.AplicadoItems && datosLegalizar.AplicadoItems - datosLegalizar.AplicadoAnticipo == inconsistencia.Diferencia && datosLegalizar.AnticiposAfectados == 1)
						  {
								inconsistencia.Diagnostico = Diagnostico.LegalizarAnticipoProvMayVlrAplicadoAnticipo;

								cmd = @"select NumIdTransaccion
    from Merlin_Movimientos
    where StrIdDocumento = @StrIdDocumento
        and StrObservacionConcepto = 'Anticipos' ";
								// With a single 'Anticipos' line guaranteed above, this query and
								// the next each return that line's transaction id and cross
								// document.
								var idTrans = (await dpCx.QueryAsync<decimal>(cmd, new { StrIdDocumento = inconsistencia.Documento })).FirstOrDefault();

								cmd = @"select StrIdDocumentoCruce
    from Merlin_Movimientos
    where StrIdDocumento = @StrIdDocumento
        and StrObservacionConcepto = 'Anticipos' ";

								var docAnticipo = (await dpCx.QueryAsync<string>(cmd, new { StrIdDocumento = inconsistencia.Documento })).FirstOrDefault();

								inconsistencia.ScriptCorregir = $"update Merlin_Movimientos set NumValor = NumValor - { Math.Abs(inconsistencia.Diferencia).TransformToSqlStringNumber() } where NumIdTransaccion = {idTrans}; " +
									 $"   exec Merlin_Sp_IOKernel_ProporcionarRetenciones '{ inconsistencia.Documento?.Replace("'", "''") }';" +
									 $"    exec Merlin_Sp_IOKernel_ProporcionarRetenciones '{ docAnticipo?.Replace("'", "''") }'; ";
						  }


					 }
				}
				// Returns true whenever the stored diagnosis is this one, including when an
				// earlier call had already set it.
				return inconsistencia.Diagnostico == Diagnostico.LegalizarAnticipoProvMayVlrAplicadoAnticipo;
		  }

		  /// <summary>
		  /// Marks undiagnosed regular or POS invoices whose inconsistency has zero debit as cash
		  /// sales never collected. The script is only an SQL comment listing manual options, so
		  /// running it changes nothing.
		  /// </summary>
		  public static async Task<bool> DiagnosticoVentaContadoSinRecaudar(InconsistenciaContable inconsistencia, DapperContext context)
		  {
				if (inconsistencia.Diagnostico == Diagnostico.SinDiagnostico)
				{
					 using var dpCx = Cx.CloneOrDefault(context);
					 var enc = await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>().Where(inconsistencia.Documento, "StrIdDocumento").FirstOrDefaultAsync<Merlin_MovimientoDocumentosFacturacion_Enc>();

					 var cmd = @"select BitTransaccionCredito
    from Merlin_ConceptosTransaccionales
    where IntIdConceptoTransaccional
        in (select IntIdConceptoTransaccional
                from Merlin_MovimientoDocumentosFacturacion_Enc
                where StrIdDocumento = @StrIdDocumento )";

					 var credito = (await dpCx.QueryAsync<bool>(cmd, new { StrIdDocumento = inconsistencia.Documento })).FirstOrDefault();

					 if (enc != null && (enc.IntIdModulo == (int)Modules.Facturacion_Plus || enc.IntIdModulo == (int)Modules.FacturacionPOS) && inconsistencia.Debito == 0)
					 {
						  inconsistencia.Diagnostico = Diagnostico.VentaContadoSinRecaudo;
						  inconsistencia.ScriptCorregir = $"-- No se puede corregir automáticamente, Podrías: 1. Recaudar el documento 2. Anular el documento, 3. Trasladar a Cxc";
					 }

				}
				return inconsistencia.Diagnostico == Diagnostico.VentaContadoSinRecaudo;
		  }


		  /// <summary>
		  /// Compares the net cash movements, where debits add and credits subtract, with items
		  /// plus taxes. With items 1000, taxes 190 and a cash debit of 1250, DiferenciaCaja is 60,
		  /// and a POS document gets a script that lowers the first debit cash row by 60. At -40 it
		  /// raises that row by 40 instead. There is no check for an earlier diagnosis.
		  /// </summary>
		  private static async Task<bool> MayorValorCajaEnPos(InconsistenciaContable inconsistencia, DapperContext context)
		  {
				var cmd = @"declare 
       @NumValor numeric(18, 3) 
   ,   @NumImpuestos numeric(18,3) 
   ,   @NumValorCaja numeric(18,3) 
   ,   @IntIdModulo int
    ,   @NumIdTransaccion numeric 
select @NumValor = coalesce(sum(NumValor),0) 
   from Merlin_Movimientos 
   where StrIdDocumento = @StrIdDocumento 
select @NumImpuestos = coalesce(sum(NumValorImpuesto),0) 
   from Merlin_Movimientos_Impuestos 
   where StrIdDocumento = @StrIdDocumento 
select @NumValorCaja = coalesce(sum(DiferenciaCaja),0) from 
   ( 
       select case when StrIdCr_Db = 'D' then NumValor else NumValor * -1 end as DiferenciaCaja 
           from Merlin_Movimientos_Caja 
           where StrIdDocumento = @StrIdDocumento 
   ) as t 
select @NumIdTransaccion = min(NumIdtransaccion) 
   from Merlin_Movimientos_Caja 
   where StrIdDocumento = @StrIdDocumento 
   and StrIdCr_Db = 'D' 
select @IntIdModulo = IntIdModulo 
   from Merlin_MovimientoDocumentosFacturacion_Enc where StrIdDocumento = @StrIdDocumento 
select  
   @NumValorCaja ValorCaja,
   @NumValor ValorItems, 
   @NumImpuestos ValorImpuestos,
   coalesce(@NumValorCaja - @NumValor - @NumImpuestos, 0) as DiferenciaCaja , 
    coalesce(@NumIdTransaccion, 0) as Transaccion,
   coalesce(@IntIdModulo, 0) as Modulo 
";
				using (var dpCx = Cx.CloneOrDefault(context))
				{
					 // The final SELECT has no FROM and always returns one row. Transaccion and
					 // Modulo coalesce to 0 when there is no debit cash row or no header.
					 MayorValorCajaEnPosData data = (await dpCx.QueryAsync<MayorValorCajaEnPosData>(cmd, new { StrIdDocumento = inconsistencia.Documento })).FirstOrDefault();
					 if (data != null)
					 {
						  if (data.DiferenciaCaja > 0 && data.Modulo == (int)Modules.FacturacionPOS)
						  {
								inconsistencia.Diagnostico = Diagnostico.PosMayorValorCaja;
								inconsistencia.ScriptCorregir = $"update Merlin_Movimientos_Caja set NumValor = NumValor - " + data.DiferenciaCaja.TransformToSqlStringNumber() + $" where NumIdTransaccion = " + data.Transaccion.ToString("G0") + " ";
						  }

						  if (data.DiferenciaCaja < 0 && data.Modulo==(int)Modules.FacturacionPOS)
						  {
								inconsistencia.Diagnostico = Diagnostico.PosMenorValorCaja;
								inconsistencia.ScriptCorregir = $"update Merlin_Movimientos_Caja set NumValor = NumValor + " + Math.Abs(data.DiferenciaCaja).TransformToSqlStringNumber() + $" where NumIdTransaccion = " + data.Transaccion.ToString("G0") + " ";
						  }

						  if (data.ValorItems + data.ValorImpuestos > 0 && data.Modulo == (int)Modules.FacturacionPOS && data.ValorCaja == 0)
						  {
								inconsistencia.Diagnostico = Diagnostico.PosSinRecaudar;
								inconsistencia.ScriptCorregir = $"-- Factura POS sin recaudar";
						  }


						  // For module ReciboDeCaja the method returns here. For POS the later checks can
						  // overwrite the earlier diagnosis, so an unpaid POS invoice ends up as
						  // PosSinRecaudar.
						  if (data.DiferenciaCaja> 0 && data.Modulo == (int)Modules.ReciboDeCaja )
						  {
								inconsistencia.Diagnostico = Diagnostico.RecaudoMayorQueValorAplicado;
								inconsistencia.ScriptCorregir = $"update Merlin_Movimientos_Caja set NumValor = NumValor - " + data.DiferenciaCaja.TransformToSqlStringNumber() + $" where NumIdTransaccion = " + data.Transaccion.ToString("G0") + " ";
								return inconsistencia.Diagnostico == Diagnostico.RecaudoMayorQueValorAplicado;
						  }
					 }
				}
				// Only PosMayorValorCaja counts as handled here. Other diagnoses set in this
				// method return false, but they stay stored on the inconsistency.
				return inconsistencia.Diagnostico == Diagnostico.PosMayorValorCaja;

		  }

		  /// <summary>
		  /// Treats an absolute difference of at most 1 as a rounding mismatch, so -0.75 qualifies
		  /// and 1.2 does not. The script adds the difference to the last tax row the query
		  /// returns, or, if there is none, to the last movement. Queries here are synchronous.
		  /// </summary>
		  public static async Task<bool> DiagnosticoDescuadreCentesimas(InconsistenciaContable inconsistencia, DapperContext context)
		  {
				Merlin_Modulos m = await Cache.GetAsync<Merlin_Modulos>(1, context);

				if (inconsistencia.Diagnostico == Diagnostico.SinDiagnostico)
				{
					 inconsistencia.Diagnostico = Math.Abs(inconsistencia.Diferencia) <= 1 ? Diagnostico.DescuadreCentesimas : Diagnostico.SinDiagnostico;
					 if (inconsistencia.Diagnostico == Diagnostico.DescuadreCentesimas)
					 {
						  using var dpCx = Cx.CloneOrDefault(context);
						  var enc = dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>().Where(inconsistencia.Documento, "StrIdDocumento").Query<Merlin_MovimientoDocumentosFacturacion_Enc>().FirstOrDefault();
						  var imps = dpCx.Select<Merlin_Movimientos_Impuestos>().Where(inconsistencia.Documento, "StrIdDocumento").Query<Merlin_Movimientos_Impuestos>();


						  var diferencia = inconsistencia.Diferencia.TransformToSqlStringNumber();
						  // Provider documents that legalize advances, and receivable payments,
						  // take the opposite sign, so a difference of 0.5 is written as -0.5 in
						  // the tax script.
						  switch (enc?.IntIdModulo)
						  {
								case (int)Modules.Proveedores_OtrosIngresos_Egresos:
									 if (enc.BitLegalizarAnticipos)
										  diferencia = (inconsistencia.Diferencia * -1).TransformToSqlStringNumber();
									 break;
								case (int)Modules.Cxc_Abonos:
									 diferencia = (inconsistencia.Diferencia * -1).TransformToSqlStringNumber();
									 break;
						  }


						  Merlin_Movimientos_Impuestos imp = imps.LastOrDefault();
						  if (imp != null)
						  {
								inconsistencia.ScriptCorregir = $"update Merlin_Movimientos_Impuestos set NumValorImpuesto = NumValorImpuesto + {diferencia} where NumIdTransaccion = {imp.NumIdTransaccion} ";
						  }
						  else
						  {
								var mov = dpCx.Select<Merlin_Movimientos>().Where(inconsistencia.Documento, "StrIdDocumento").Query<Merlin_Movimientos>();
								// This fallback uses the unflipped difference formatted with three
								// significant digits and a dot separator, so -0.7549 becomes
								// -0.755. A document without movements makes LastOrDefault return
								// null and the property access throw.
								inconsistencia.ScriptCorregir = $"update Merlin_Movimientos set NumValor = NumValor + {inconsistencia.Diferencia.ToString("G3").Replace(",", ".")} where NumIdTransaccion = {mov.LastOrDefault().NumIdTransaccion} ";
						  }

					 }
				}
				return inconsistencia.Diagnostico == Diagnostico.DescuadreCentesimas;
		  }

		  /// <summary>
		  /// Modules that never post. It must be set before DiagnosticoModuloNoSeContabiliza
		  /// evaluates a module whose DocMgr_ModuloContable is not null, because Contains on a null
		  /// list throws.
		  /// </summary>
		  private static List<Modules> ModulosNoContabilizan { get; set; }

		  /// <summary>
		  /// Looks up the document's module. A module with no accounting interface, or listed in
		  /// ModulosNoContabilizan, is diagnosed as not posting. A missing document gets
		  /// DocumentoNoExiste, and the method returns false while that diagnosis stays stored.
		  /// </summary>
		  public static async Task<bool> DiagnosticoModuloNoSeContabiliza(InconsistenciaContable inconsistencia, DapperContext context)
		  {
				if (inconsistencia.Diagnostico == Diagnostico.SinDiagnostico)
				{
					 var cmd = @"select *
    from Merlin_Modulos
    where IntIdModulo in (select IntIdModulo from Merlin_MovimientoDocumentosFacturacion_Enc where StrIdDocumento = @StrIdDocumento) ";

					 using var dpcx = Cx.CloneOrDefault(context);
					 var modulo = (await dpcx.QueryAsync<Merlin_Modulos>(cmd, new { StrIdDocumento = inconsistencia.Documento })).FirstOrDefault();
					 if (modulo != null)
					 {
						  // The null test short-circuits, so the list is only consulted for
						  // modules that do name an accounting mode.
						  inconsistencia.Diagnostico = modulo.DocMgr_ModuloContable == null || ModulosNoContabilizan.Contains((Modules)modulo.IntIdModulo)  ? Diagnostico.ModuloNoSeContabiliza : Diagnostico.SinDiagnostico;
					 }
					 else
					 {
						  inconsistencia.Diagnostico = Diagnostico.DocumentoNoExiste;
						  inconsistencia.ScriptCorregir = "-- No se encontró el documento";
					 }

					 if (inconsistencia.Diagnostico == Diagnostico.ModuloNoSeContabiliza)
					 {
						  inconsistencia.ScriptCorregir = $"-- Modulo sin interfase contable.";
					 }
				}

				return inconsistencia.Diagnostico == Diagnostico.ModuloNoSeContabiliza;
		  }

		  /// <summary>
		  /// Reads up to three result sets, in order: header flags, this document's movements, and
		  /// the total legalized against each document crossed by its debit lines. It applies to
		  /// provider documents that legalize advances and have a negative difference. It does not
		  /// check for an earlier diagnosis, so a match replaces it.
		  /// </summary>
		  public static async Task<bool> DiagnosticoLegalizarAnticipoProvMayorValorAplicado(InconsistenciaContable inconsistencia, DapperContext context)
		  {
				using var dpCx = Cx.CloneOrDefault(context);
				var cmd = @"declare 
   @IntIdModulo int 
   , @BitLegalizarAnticipos bit 
   , @NumValorDb numeric 
   , @NumValorCr numeric 
select IntIdModulo, BitLegalizarAnticipos 
   from Merlin_MovimientoDocumentosFacturacion_Enc where StrIdDocumento = @StrIdDocumento 
select NumIdTransaccion, StrIdDocumento, StrIdDocumentoCruce, StrIdCr_Db, NumValor 
   from Merlin_Movimientos 
   where StrIdDocumento = @StrIdDocumento 
select StrIdDocumentoCruce,  sum(NumValor) as ValorLegalizado 
   from Merlin_Movimientos 
   where StrIdDocumentoCruce in (select distinct StrIdDocumentoCruce 
                                   from Merlin_Movimientos where StrIdDocumento = @StrIdDocumento and StrIdCr_Db = 'D') 
   and StrIdDocumento != StrIdDocumentoCruce 
   group by StrIdDocumentoCruce 
";

				var reader = await dpCx.QueryMultipleAsync(cmd, new { StrIdDocumento = inconsistencia.Documento });

				var docInfo = (await reader.ReadAsync<DocInfo>(true)).FirstOrDefault();

				if (docInfo != null && docInfo.IntIdModulo == (int)Modules.Proveedores_OtrosIngresos_Egresos && docInfo.BitLegalizarAnticipos && inconsistencia.Diferencia < 0)
				{
					 var docMov = (await reader.ReadAsync<DocMov>(true)).ToList();
					 var valors = (await reader.ReadAsync<ValorLegalizadoPorAnticipo>(true)).ToList();



					 // Only one crossed advance lets the difference be attributed. A Diferencia of
					 // -50 on a line of 1000 becomes an update to 950 for the line that crosses
					 // that advance.
					 if (valors.Count() == 1)
					 {
						  var anticipo = valors.FirstOrDefault().StrIdDocumentoCruce;
						  var registro = docMov.Where(x => x.StrIdDocumentoCruce == anticipo).FirstOrDefault();

						  inconsistencia.Diagnostico = Diagnostico.LegalizarAnticipoProvMayVlrAplicadoAnticipo;
						  inconsistencia.ScriptCorregir = $"update Merlin_Movimientos set NumValor = NumValor + {inconsistencia.Diferencia.TransformToSqlStringNumber()} where NumIdTransaccion = {registro.NumIdTransaccion.TransformToSqlStringNumber()}";
					 }
				}


				return inconsistencia.Diagnostico == Diagnostico.LegalizarAnticipoProvMayVlrAplicadoAnticipo;
		  }

		  /// <summary>
		  /// For provider documents without advance legalization and with a positive difference, it
		  /// looks for a tax row whose value equals the difference. The diagnosis is made only if
		  /// that row's transaction carries more than one tax row. There is no check for an earlier
		  /// diagnosis.
		  /// </summary>
		  public static async Task<bool> DiagnosticoDosTarifasImpuestoEgresoLibre(InconsistenciaContable inconsistencia, DapperContext context)
		  {
				using var dpCx = Cx.CloneOrDefault(context);
				var cmd = @"select IntIdModulo, BitLegalizarAnticipos  
   from Merlin_MovimientoDocumentosFacturacion_Enc where StrIdDocumento = @StrIdDocumento 
select * 
   from Merlin_Movimientos_Impuestos 
   where StrIdDocumento = @StrIdDocumento  ";

				var reader = await dpCx.QueryMultipleAsync(cmd, new { StrIdDocumento = inconsistencia.Documento });

				var docInfo = (await reader.ReadAsync<DocInfo>(true)).FirstOrDefault();

				if (docInfo != null && docInfo.IntIdModulo == (int)Modules.Proveedores_OtrosIngresos_Egresos && docInfo.BitLegalizarAnticipos == false && inconsistencia.Diferencia > 0)
				{
					 var impuestos = (await reader.ReadAsync<Merlin_Movimientos_Impuestos>(true)).ToList();

					 var impEncontrado = impuestos.Where(x => x.NumValorImpuesto == inconsistencia.Diferencia).FirstOrDefault();
					 if (impEncontrado != null)
					 {
						  var variasTarifas = impuestos.Where(x => x.NumIdTransaccion == impEncontrado.NumIdTransaccion).ToList();
						  if (variasTarifas.Count() > 1)
						  {
								inconsistencia.Diagnostico = Diagnostico.DosTarifasImpuestoEgresoLibre;
								// The delete removes every tax row of that transaction with that
								// value. With rows of 190 and 50 and a difference of 50, only the
								// 50 row goes; two rows of 50 would both go.
								inconsistencia.ScriptCorregir = $"delete from Merlin_Movimientos_Impuestos where NumIdTransaccion = {impEncontrado.NumIdTransaccion.TransformToSqlStringNumber(0)} " +
									 $"  and NumValorImpuesto = {inconsistencia.Diferencia.TransformToSqlStringNumber()} ";
						  }
					 }
				}

				return inconsistencia.Diagnostico == Diagnostico.DosTarifasImpuestoEgresoLibre;
		  }



		  /// <summary>
		  /// Searches the tax rows of crossed documents for one equal to the absolute difference.
		  /// For each such row, it checks this document's movements with the same concept that
		  /// cross that row's document. A movement with no tax row gets an insert script cloning
		  /// the tax, and one whose tax differs gets an update. The loops stop at the first
		  /// diagnosis.
		  /// </summary>
		  public static async Task<bool> DiagnosticoProblemaImpuestosPago(InconsistenciaContable inconsistencia, DapperContext context)
		  {
				if (inconsistencia.Diagnostico == Diagnostico.SinDiagnostico)
				{
					 using var dpCx = Cx.CloneOrDefault(context);
					 var impuestos = await GetImpuestosDocCrucePagorecaudo(inconsistencia, context);
					 var impuestosCoinciden = impuestos.Where(x => x.NumValorImpuesto == Math.Abs(inconsistencia.Diferencia)).ToList();
					 var movimientosCoincidenDocCruce = await GetMovimientosCruzanRecaudoPago(inconsistencia, dpCx);


					 foreach (var impuesto in impuestosCoinciden)
					 {
						  // The taxed transaction must itself appear among the movements that
						  // share a cross document with this one. Otherwise this tax row is
						  // skipped.
						  var movCruce = movimientosCoincidenDocCruce.Where(x => x.NumIdTransaccion == impuesto.NumIdTransaccion).FirstOrDefault();
						  if (movCruce == null)
								continue;
						  List<Merlin_Movimientos> movs = movimientosCoincidenDocCruce
								.Where(x => x.NumIdConcepto == movCruce.NumIdConcepto 
								&& x.StrIdDocumentoCruce == movCruce.StrIdDocumento
										&& x.StrIdDocumento == inconsistencia.Documento).ToList();
						  foreach (var mov in movs)
						  {
								var existeEnTablaImp = await GetImpuestoTransaccion(mov.NumIdTransaccion, dpCx);
								if (existeEnTablaImp == null)
								{
									 inconsistencia.Diagnostico = Diagnostico.ImpuestoNoAplicadoEnPagoRecaudo;
									 AsignarScriptClonarImpuesto(inconsistencia, impuesto, mov);
									 break;
								}
								else if (existeEnTablaImp.NumValorImpuesto != Math.Abs(inconsistencia.Diferencia))
								{
									 inconsistencia.Diagnostico = Diagnostico.ImpuestoNoAplicadoEnPagoRecaudo;
									 // Only the loaded object is changed. The script carries the
									 // new total, so an existing 100 with a difference of -19 is
									 // set to 119.
									 existeEnTablaImp.NumValorImpuesto += Math.Abs(inconsistencia.Diferencia);
									 inconsistencia.ScriptCorregir = $"update Merlin_Movimientos_Impuestos set NumValorImpuesto = { existeEnTablaImp.NumValorImpuesto.TransformToSqlStringNumber() }" +
										  $"   where NumIdTransaccion = { existeEnTablaImp.NumIdTransaccion.TransformToSqlStringNumber() }";
									 break;
								}
						  }
						  if (inconsistencia.Diagnostico != Diagnostico.SinDiagnostico)
								break;

					 }
				}

				return inconsistencia.Diagnostico == Diagnostico.ImpuestoNoAplicadoEnPagoRecaudo;
		  }

		  /// <summary>
		  /// Like DiagnosticoProblemaImpuestosPago but with a signed match, so a negative
		  /// difference matches only negative tax values. It only produces the clone script; a
		  /// movement that already has a tax row is never updated here.
		  /// </summary>
		  public static async Task<bool> DiagnosticoProblemaImpuestosRecaudoPago(InconsistenciaContable inconsistencia, DapperContext context)
		  {
				if (inconsistencia.Diagnostico == Diagnostico.SinDiagnostico)
				{
					 using var dpCx = Cx.CloneOrDefault(context);
					 var impuestos = await GetImpuestosDocCrucePagorecaudo(inconsistencia, context);
					 var impuestosCoinciden = impuestos.Where(x => x.NumValorImpuesto == inconsistencia.Diferencia).ToList();

					 foreach (var impuesto in impuestosCoinciden)
					 {
						  var movs = await GetMovimientosCruzanImpuesto(inconsistencia, impuesto, context);
						  foreach (var mov in movs)
						  {
								var existeEnTablaImp = await GetImpuestoTransaccion(mov.NumIdTransaccion, dpCx);

								if (existeEnTablaImp == null)
								{
									 inconsistencia.Diagnostico = Diagnostico.ImpuestoNoAplicadoEnPagoRecaudo;
									 AsignarScriptClonarImpuesto(inconsistencia, impuesto, mov);
									 break;
								}
						  }
						  if (inconsistencia.Diagnostico != Diagnostico.SinDiagnostico)
						  {
								break;
						  }
					 }
				}

				return inconsistencia.Diagnostico == Diagnostico.ImpuestoNoAplicadoEnPagoRecaudo;

		  }

		  #region Helpers jajaj!
		  
		  /// <summary>
		  /// Synchronous query on the caller's database, used inside the row mapper for each line.
		  /// </summary>
		  internal static List<Merlin_Movimientos_Impuestos> GetImpuestosMovimiento(decimal idTrans, DapperContext context)
		  {
				// Each call opens and disposes its own clone. The billing concept of the tax is
				// mapped onto Merlin_ConceptosFacturacion_Impuesto, and both tables are read with
				// nolock.
				using var dpCx = Cx.Clone(context);
				string cmd = $"select m.*, '_' as _SplitPoint_,i.* " +
					 "    from Merlin_Movimientos_Impuestos as m with (nolock) " +
					 "        left outer join Merlin_ConceptosFacturacion as i with (nolock) on m.NumIdConcepto_Impuesto = i.NumIdConcepto " +
					 "    where m.NumIdTransaccion = @NumIdTransaccion " +
					 "";

				return dpCx.Query<Merlin_Movimientos_Impuestos>(cmd,
					 new[] { typeof(Merlin_Movimientos_Impuestos), typeof(Merlin_ConceptosFacturacion) },
					 obs => { var impts = (Merlin_Movimientos_Impuestos)obs[0]; impts.Merlin_ConceptosFacturacion_Impuesto = (Merlin_ConceptosFacturacion)obs[1]; return impts; },
					 new { NumIdTransaccion = idTrans }, null, true, "_SplitPoint_").ToList();

		  }
		  
		  /// <summary>
		  /// Maps the aliased columns of the advance-legalization summary query. AplicadoItems is
		  /// the sum of taxes and items from that query.
		  /// </summary>
		  private class DatosLegalizarAnticipo
		  {
				public decimal AplicadoItems { get; set; }
				public decimal AplicadoAnticipo { get; set; }
				public decimal AnticiposAfectados { get; set; }
		  }
		  
		  /// <summary>
		  /// Columns of MayorValorCajaEnPos's final SELECT. DiferenciaCaja is cash minus items
		  /// minus taxes, and Transaccion is the lowest debit cash transaction id.
		  /// </summary>
		  private class MayorValorCajaEnPosData
		  {
				public decimal ValorCaja { get; set; }
				public decimal ValorItems { get; set; }
				public decimal ValorImpuestos { get; set; }
				public decimal DiferenciaCaja { get; set; }
				public decimal Transaccion { get; set; }
				public int Modulo { get; set; }
		  }
		  
		  /// <summary>
		  /// First result set of the two QueryMultiple diagnostics, used to test module and advance
		  /// legalization.
		  /// </summary>
		  private class DocInfo
		  {
				public int IntIdModulo { get; set; }
				public bool BitLegalizarAnticipos { get; set; }
		  }
		  
		  /// <summary>
		  /// One movement of the inconsistent document, read from the second result set to find the
		  /// line that crosses a given advance.
		  /// </summary>
		  private class DocMov
		  {
				public decimal NumIdTransaccion { get; set; }
				public string StrIdDocumento { get; set; }
				public string StrIdDocumentoCruce { get; set; }
				public string StrIdCr_Db { get; set; }
				public decimal NumValor { get; set; }
		  }
		  
		  /// <summary>
		  /// Third result set: for each document crossed by a debit line, the total of all
		  /// movements crossing it from other documents.
		  /// </summary>
		  private class ValorLegalizadoPorAnticipo
		  {
				public string StrIdDocumentoCruce { get; set; }
				public decimal ValorLegalizado { get; set; }
		  }

		  /// <summary>
		  /// Returns the tax rows of every document that this document's movements cross, ordered
		  /// by ascending tax value. It queries the given context directly without cloning.
		  /// </summary>
		  private static async Task<List<Merlin_Movimientos_Impuestos>> GetImpuestosDocCrucePagorecaudo(InconsistenciaContable inconsistencia, DapperContext context)
		  {
				string cmd = "SELECT *" +
					 "    FROM Merlin_Movimientos_Impuestos" +
					 "    WHERE StrIdDocumento IN" +
					 "(SELECT distinct StrIdDocumentoCruce from Merlin_Movimientos where StrIdDocumento = @StrIdDocumento )" +
					 "   order by NumValorImpuesto ";
				var impuestos = (await context.QueryAsync<Merlin_Movimientos_Impuestos>(cmd, new { StrIdDocumento = inconsistencia.Documento })).ToList();

				return impuestos;
		  }

		  /// <summary>
		  /// Returns this document's movements that cross the tax's document and whose concept
		  /// equals the concept of the movement the tax belongs to.
		  /// </summary>
		  private static async Task<List<Merlin_Movimientos>> GetMovimientosCruzanImpuesto(InconsistenciaContable inconsistencia, Merlin_Movimientos_Impuestos impuesto, DapperContext context)
		  {
				var cmd = @"select * 
   from Merlin_Movimientos 
   where StrIdDocumento = @StrIdDocumento 
       and StrIdDocumentoCruce = @StrIdDocumentoCruce 
       and NumIdConcepto in (select NumIdConcepto 
                           from Merlin_Movimientos 
                           where NumIdTransaccion in (@NumIdTransaccion) )
";

				var movs = (await context.QueryAsync<Merlin_Movimientos>(cmd, new { StrIdDocumento = inconsistencia.Documento, StrIdDocumentoCruce = impuesto.StrIdDocumento, NumIdTransaccion = impuesto.NumIdTransaccion })).ToList();

				return movs;
		  }

		  /// <summary>
		  /// Returns the first tax row for a transaction, or null when there is none. Without ORDER
		  /// BY, which row comes first among several is not fixed.
		  /// </summary>
		  private static async Task<Merlin_Movimientos_Impuestos> GetImpuestoTransaccion(decimal idTransaccion, DapperContext context)
		  {
				var cmd = $"select *" +
					 "    from Merlin_Movimientos_Impuestos" +
					 "    where NumIdTransaccion = @NumIdTransaccion ";
				var imp = (await context.QueryAsync<Merlin_Movimientos_Impuestos>(cmd, new { NumIdTransaccion = idTransaccion })).FirstOrDefault();

				return imp;
		  }

		  private static void AsignarScriptClonarImpuesto(InconsistenciaContable inconsistencia, Merlin_Movimientos_Impuestos impuesto, Merlin_Movimientos mov)
		  {
				// The inserted row copies the source tax's concept, base, rate and amounts but
				// takes the movement's transaction and document. Both documents then have their
				// retentions recalculated by the stored procedure.
				inconsistencia.ScriptCorregir = "insert into Merlin_Movimientos_Impuestos " +
					 "   (NumIdTransaccion,StrIdDocumento,NumIdConcepto,NumIdConcepto_Impuesto,NumValor,NumTasa,NumValorImpuesto,ValorImpuestoMonedaLocal,BaseImpuestoMonedaLocal,NumValorImpuestoObsequios)" +
					 " values " +
					 $"  (   {mov.NumIdTransaccion}," +
					 "      '" + mov.StrIdDocumento?.Replace("'", "''") + "'," +
					 $"      {impuesto.NumIdConcepto}," +
					 $"      {impuesto.NumIdConcepto_Impuesto}," +
					 "      " + impuesto.NumValor.TransformToSqlStringNumber() + "," +
					 "      " + impuesto.NumTasa.TransformToSqlStringNumber() + "," +
					 "      " + impuesto.NumValorImpuesto.TransformToSqlStringNumber() + "," +
					 "      " + impuesto.ValorImpuestoMonedaLocal.TransformToSqlStringNumber() + "," +
					 "      " + impuesto.BaseImpuestoMonedaLocal.TransformToSqlStringNumber() + "," +
					 "      " + impuesto.NumValorImpuestoObsequios.TransformToSqlStringNumber() + ");" +
					 $"    exec Merlin_Sp_IOKernel_ProporcionarRetenciones '{impuesto.StrIdDocumento?.Replace("'", "''")}';" +
					 $"    exec Merlin_Sp_IOKernel_ProporcionarRetenciones '{inconsistencia.Documento?.Replace("'", "''")}'; ";
		  }


		  /// <summary>
		  /// Returns every movement, from any document, whose cross document is one that this
		  /// document's movements also cross. This document's own movements are always included.
		  /// </summary>
		  private static async Task<List<Merlin_Movimientos>> GetMovimientosCruzanRecaudoPago(InconsistenciaContable inconsistencia, DapperContext context)
		  {
				string cmd = "SELECT *" +
					 "    FROM Merlin_Movimientos" +
					 "    WHERE StrIdDocumentoCruce IN" +
					 "(SELECT distinct StrIdDocumentoCruce" +
					 "                                    from Merlin_Movimientos where StrIdDocumento = @StrIdDocumento ) ";

				var movs = (await context.QueryAsync<Merlin_Movimientos>(cmd, new { StrIdDocumento = inconsistencia.Documento })).ToList();


				return movs;
		  }

		  #endregion

		  #endregion

		  #endregion
	 }



}
