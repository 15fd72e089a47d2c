/*
 * Builds and stores the receivables and payables ledger (Merlin_MovimientosCxC) and reads balances
 * from it. The balance readers pick, per call, between the EvvaRex_Cartera_Saldos table and the
 * Merlin extract views or movements, depending on the ModoCompatibilidadCarteraMerlin parameter.
 * Applying a document, transaction or contract follows one path. First, DetalleCartera rows are
 * loaded. Next, ProcesarRegistrosAsync turns each row into zero or more ledger entries by a fixed
 * rule set. Finally, GuardarAsiento reconciles those entries with the stored ones inside one
 * transaction. For documents, ProporcionarRetencionesYDescuentos must first spread withholdings
 * and deductions over the lines, because the later queries read those per-line values. TestMode,
 * TestResult and ModulosCxCDirecta are static, so every caller in the process shares them.
 */
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Cartera;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using DynamicParameters = Dapper.DynamicParameters;
#pragma warning disable IDE1006 // Naming Styles
namespace EvvaRex.BussinessObjects.Cartera
{ 
	/// <summary>
	/// Stateless apart from its three static properties, which all threads and callers share.
	/// </summary>
	public static class CarteraFuncs
	{	
		/// <summary>
		/// Chooses the balance source from the "ModoCompatibilidadCarteraMerlin" parameter, read on
		/// every call. When it is on, the balance is rebuilt from the Merlin extract view instead
		/// of being read from EvvaRex_Cartera_Saldos.
		/// </summary>
		public static async Task<EvvaRex_Cartera_Saldos> GetSaldoCxPItemDocumento(string idDocumento, decimal idItem, DapperContext context)
		{
			if( await CacheInfo.Cache.GetParmAsync<bool>("ModoCompatibilidadCarteraMerlin", context) )
				return await GetSaldoCxPItemDocumentoMerlin(idDocumento, idItem, context);
			else
				return await GetSaldoCxPItemDocumentoEvvaRex(idDocumento, idItem, context);
		}
		/// <summary>
		/// Returns the stored balance row for one document and concept, or null when no row
		/// matches.
		/// </summary>
		public static async Task<EvvaRex_Cartera_Saldos> GetSaldoCxPItemDocumentoEvvaRex(string idDocumento, decimal idItem, DapperContext context)
		{
			using (var dpCx = context.CloneOrDefault())
			{
				string cmd = @"select *    
                              from EvvaRex_Cartera_Saldos    
                              Where StrIdDocumento = @StrIdDocumento        
                                  and NumIdConcepto = @NumIdConcepto ";
				// FirstOrDefault yields null on no match, so callers of the dispatcher above must
				// handle a null balance.
				EvvaRex_Cartera_Saldos saldo = (await dpCx.QueryAsync<EvvaRex_Cartera_Saldos>(cmd, new { StrIdDocumento = idDocumento, NumIdConcepto = idItem })).FirstOrDefault();

				return saldo;
			}
		}
		/// <summary>
		/// Payable balances are credits minus debits. For example, 'C' rows totalling 1000 and 'D'
		/// rows totalling 400 give SaldoActual 600. Every component column is returned as 0 and
		/// NumIdTerceroVendedor as null, so only SaldoActual carries information.
		/// </summary>
		public static async Task<EvvaRex_Cartera_Saldos> GetSaldoCxPItemDocumentoMerlin(string idDocumento, decimal idItem, DapperContext context)
		{
			using (var dpCx = context.CloneOrDefault())
			{
				// Only rows of the requested document and concept pass the filter.
				string cmd = @"select	StrIdDocumentoCruce , 
									NumIdConcepto, 
									NumIdContrato as NumIdTercero, 
									null as NumIdTerceroVendedor , 
									0 as ValorItems , 
									0 as ValorImpuestos,
									0 as ValorDescuentoComercial,
									0 as ValorRetencion,
									0 as ValorDeducciones,
									0 as ValorNotasCr , 
									0 as ValorNotasDb , 
									0 as ValorAbonos , 
									sum(Creditos - Debitos) as SaldoActual 
								from 
                                    (select NumIdContrato, NumIdConcepto, StrIdDocumentoCruce 
										, sum(case StrIdCr_Db when 'D' then NumValorDoc else 0 end ) as Debitos 
										, sum(case StrIdCr_Db when 'C' then NumValorDoc else 0 end ) as Creditos 
										from Merlin_vw_IOKernel_CxP_Extracto_det 
										where (StrIdDocumentoCruce = @StrIdDocumento and NumIdConcepto = @NumIdConcepto ) 
										group by NumIdContrato , StrIdDocumentoCruce, NumIdConcepto 
									) as P1 
								group by StrIdDocumentoCruce , NumIdContrato , NumIdConcepto ";

				// The inner query groups by contract as well, so a document crossed under several
				// contracts yields several rows; only the first one returned by the server is
				// kept.
				EvvaRex_Cartera_Saldos saldo =
                    (await dpCx.QueryAsync<EvvaRex_Cartera_Saldos>(cmd,
                    new { StrIdDocumento = idDocumento, NumIdConcepto = idItem }))
                    .FirstOrDefault();
				return saldo;
			}
		}


		/// <summary>
		/// Returns one balance row per concept of the document, from whichever source the
		/// compatibility parameter selects.
		/// </summary>
		public static async Task<List<EvvaRex_Cartera_Saldos>> GetSaldoCxCDocumento(string idDocumento, DapperContext context)
		{
			if( await CacheInfo.Cache.GetParmAsync<bool>("ModoCompatibilidadCarteraMerlin", context) )
				return await GetSaldoCxCDocumentoMerlin(idDocumento, context);
			else
				return await GetSaldoCxCDocumentoEvvaRex(idDocumento, context);
		}
		/// <summary>
		/// Returns every stored balance row of the document, or an empty list when there are none.
		/// </summary>
		public static async Task<List<EvvaRex_Cartera_Saldos>> GetSaldoCxCDocumentoEvvaRex(string idDocumento, DapperContext context)
		{
			using (var dpCx = context.CloneOrDefault())
			{
				string cmd = @"select *    
								from EvvaRex_Cartera_Saldos    
								Where StrIdDocumento = @StrIdDocumento ";

				List<EvvaRex_Cartera_Saldos> saldos = (await dpCx.QueryAsync<EvvaRex_Cartera_Saldos>(cmd, new { StrIdDocumento = idDocumento })).ToList();

				return saldos;
			}
		}

		/// <summary>
		/// Receivable balances use the opposite sign to payables: debits minus credits. For
		/// example, 'D' rows of 1000 and 'C' rows of 250 give SaldoActual 750. There is no concept
		/// filter, so one row comes back per contract and concept.
		/// </summary>
		public static async Task<List<EvvaRex_Cartera_Saldos>> GetSaldoCxCDocumentoMerlin(string idDocumento, DapperContext context)
		{
			using (var dpCx = context.CloneOrDefault())
			{
				string cmd = @"select	StrIdDocumentoCruce , 
									NumIdConcepto, 
									NumIdContrato as NumIdTercero, 
									null as NumIdTerceroVendedor , 
									0 as ValorItems , 
									0 as ValorImpuestos,
									0 as ValorDescuentoComercial,
									0 as ValorRetencion,
									0 as ValorDeducciones,
									0 as ValorNotasCr , 
									0 as ValorNotasDb , 
									0 as ValorAbonos , 
									sum(Debitos - Creditos) as SaldoActual 
								from 
                                    (select NumIdContrato, NumIdConcepto, StrIdDocumentoCruce 
										, sum(case StrIdCr_Db when 'D' then NumValorDoc else 0 end ) as Debitos 
										, sum(case StrIdCr_Db when 'C' then NumValorDoc else 0 end ) as Creditos 
										from Merlin_vw_IOKernel_CxC_Extracto_det 
										where StrIdDocumentoCruce = @StrIdDocumento 
										group by NumIdContrato , StrIdDocumentoCruce, NumIdConcepto 
									) as P1 
								group by StrIdDocumentoCruce , NumIdContrato , NumIdConcepto ";

				List<EvvaRex_Cartera_Saldos> saldos = (await dpCx.QueryAsync<EvvaRex_Cartera_Saldos>(cmd, new { StrIdDocumento = idDocumento })).ToList();
				return saldos;
			}
		}
		/// <summary>
		/// Single-concept variant of GetSaldoCxCDocumento, routed by the same parameter.
		/// </summary>
		public static async Task<EvvaRex_Cartera_Saldos> GetSaldoCxCItemDocumento(string idDocumento, decimal idItem, DapperContext context)
		{
			if( await CacheInfo.Cache.GetParmAsync<bool>("ModoCompatibilidadCarteraMerlin", context) )
				return await GetSaldoCxCItemDocumentoMerlin(idDocumento, idItem, context);
			else
				return await GetSaldoCxCItemDocumentoEvvaRex(idDocumento, idItem, context);
		}
		/// <summary>
		/// Same lookup as the payable EvvaRex variant; CxC and CxP balances share the
		/// EvvaRex_Cartera_Saldos table.
		/// </summary>
		public static async Task<EvvaRex_Cartera_Saldos> GetSaldoCxCItemDocumentoEvvaRex(string idDocumento, decimal idItem, DapperContext context)
		{
			using (var dpCx = context.CloneOrDefault())
			{
				string cmd = @"select *    
								from EvvaRex_Cartera_Saldos    
								Where StrIdDocumento = @StrIdDocumento        
									and NumIdConcepto = @NumIdConcepto ";

				EvvaRex_Cartera_Saldos saldo = (await dpCx.QueryAsync<EvvaRex_Cartera_Saldos>(cmd, new { StrIdDocumento = idDocumento, NumIdConcepto = idItem })).FirstOrDefault();
				return saldo;
			}
		}
        /// <summary>
        /// Unlike the other Merlin readers, this one reads Merlin_MovimientosCxC directly and
        /// includes taxes. Debit groups are positive and every other side is negated. For example,
        /// 'D' lines of 100 with 19 tax plus 'C' lines of 50 give 119 - 50 = 69.
        /// </summary>
        public static async Task<EvvaRex_Cartera_Saldos> GetSaldoCxCItemDocumentoMerlin(string idDocumento, decimal idItem, DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                string cmd =
                    @"
select @StrIdDocumento as StrIdDocumentoCruce, SUM(NumValor) as SaldoActual 
    from 
        ( 
            select StrIdCr_Db , 
                case StrIdCr_Db 
                    when 'D' then sum(NumValor + coalesce(NumValorImpuestos, 0))      
                            else sum(NumValor + coalesce(NumValorImpuestos, 0)) * -1 
                    end as NumValor 
                from Merlin_MovimientosCxC 
                where StrIdDocumentoCruce = @StrIdDocumento 
                    and NumIdConcepto = @NumIdConcepto 
                group by StrIdCr_Db
        ) as t1 
";

                // The outer SUM has no GROUP BY, so SQL returns one row even when no movement
                // matches, with a null sum.
                EvvaRex_Cartera_Saldos saldo = (await dpCx.QueryAsync<EvvaRex_Cartera_Saldos>(cmd, new { StrIdDocumento = idDocumento, NumIdConcepto = idItem })).FirstOrDefault();
                return saldo;
            }
        }

		/// <summary>
		/// Builds the credit summary shown for a contract. The due-date detail is loaded,
		/// optionally without the document in idDocExcluir. Both totals are then recomputed from
		/// that detail, which replaces the SaldoTotal read by GetSaldoCxCTerceroAsync. The
		/// available credit is the assigned limit minus that total.
		/// </summary>
		public static async Task<SaldoCarteraResumido> GetResumenCarteraCxCByTercAsync(decimal idTercero,string idDocExcluir  , DapperContext context)
		{
			using (var dpCx = context.Clone())
			{
				var saldo = await GetSaldoCxCTerceroAsync(idTercero, dpCx);
				// A null, empty or blank idDocExcluir keeps every document in the detail.
				if(!idDocExcluir.IsNullOrEmptyOrWhiteSpace())
				{
					var tmpDetalle = (await GetSaldoCarteraPorVencimientoAsync(idTercero,dpCx)).Where(x=>x.StrIdDocumentoCruce != idDocExcluir); //excluyendo el documento actual ya que no se ha guardado. 
					saldo.SaldoDetalladoVencimiento = new ObservableCollection<SaldoCarteraVencimiento>(tmpDetalle);
				}
				else
				{
					saldo.SaldoDetalladoVencimiento = new ObservableCollection<SaldoCarteraVencimiento>(await GetSaldoCarteraPorVencimientoAsync(idTercero,dpCx));
				}
				// Only rows with positive Dias count as overdue. Example: a row with Dias 10
				// (debit 500, credit 100) and one with Dias -5 (debit 300, credit 0) give
				// SaldoVencido 400 and SaldoTotal 700.
				saldo.SaldoVencido = saldo.SaldoDetalladoVencimiento.Where(x => x.Dias>0).Sum(s => s.TotalDebito - s.TotalCredito);
				saldo.SaldoTotal = saldo.SaldoDetalladoVencimiento.Sum(s => s.TotalDebito - s.TotalCredito);

				Merlin_Contratos tmpTercero = new Merlin_Contratos();
				
				try
				{
					var tmpSaldo = saldo;
					// The assigned limit is read from NumCupoCredito of the contract. If this read
					// throws, the exception is recorded on EstadoValidar and the summary is
					// returned without CupoAsignado or CupoDisponible being set.
					tmpSaldo.CupoAsignado = await dpCx.Select<Merlin_Contratos>(s => s.NumCupoCredito)
						.Where<Merlin_Contratos>(g => g.NumIdContrato == idTercero)
						.WithLock()
						.FirstOrDefaultAsync<decimal>();

					// Can be negative when the balance exceeds the assigned limit, e.g. limit 1000
					// and total 1200 give -200.
					saldo.CupoDisponible = saldo.CupoAsignado - saldo.SaldoTotal;
					return saldo;
				}
				catch (Exception ex)
				{
					saldo.EstadoValidar.AddInconsistencia(ex);
				}
				return saldo;
			}
		}

		/// <summary>
		/// Returns one row per receivable document of the contract and day count. Dias is the
		/// number of days from the date returned by Merlin_Fn_FechaVencimiento to today, so
		/// positive values are past due. Debits and credits include taxes, and only
		/// StrTipoCobrarPagar values starting with 'C' are read.
		/// </summary>
		public static async Task<List<SaldoCarteraVencimiento>> GetSaldoCarteraPorVencimientoAsync(decimal idTercero,DapperContext context)
		{
			using (var dpCx = context.CloneOrDefault())
			{
				string cmd = @"select StrTipoCobrarPagar, StrIdDocumentoCruce,Dias,sum(Debito) as TotalDebito, sum(Credito) as TotalCredito
from 
   ( 
   select StrTipoCobrarPagar, 
	   StrIdDocumentoCruce, 
	   datediff(dd,dbo.Merlin_Fn_FechaVencimiento(StrIdDocumentoCruce),Getdate()) as Dias, 
      case when StrIdCr_Db = 'D' then sum(NumValor) + sum(Coalesce(NumValorImpuestos, 0)) else 0 end as Debito , 
	   case when StrIdCr_Db = 'C' then sum(NumValor) + sum(Coalesce(NumValorImpuestos, 0)) else 0 end as Credito 
       from Merlin_MovimientosCxC 
       where StrIdDocumentoCruce in ( 
          SELECT DC.StrIdDocumento 
           FROM   Merlin_MovimientoDocumentosFacturacion_Enc_Docs_x_Recaudar AS DC with(nolock) INNER JOIN 
            Merlin_MovimientoDocumentosFacturacion_Enc AS D with(nolock) ON DC.StrIdDocumento = D.StrIdDocumento 
            WHERE(DC.NumIdContrato = @NumIdContrato)) 
               and StrTipoCobrarPagar like 'C%' 
		GROUP BY StrIdDocumentoCruce, StrIdCr_Db, StrTipoCobrarPagar,NumIdConcepto 
	) as t1 
   GROUP BY StrTipoCobrarPagar,StrIdDocumentoCruce,Dias ";

				// The contract is matched through the documents-to-collect table joined to the
				// document headers, not through the movement rows themselves.
				List<SaldoCarteraVencimiento> vencimientos = (await dpCx.QueryAsync<SaldoCarteraVencimiento>(cmd, new { NumIdContrato = idTercero})).ToList();

				vencimientos.ForEach(s =>
				{
					// Saldo is debit minus credit for types starting with 'C' and credit minus
					// debit otherwise. Example: debit 800 and credit 300 give 500.
					s.Saldo = s.StrTipoCobrarPagar.StartsWith("C")? s.TotalDebito - s.TotalCredito: s.TotalCredito - s.TotalDebito;
				});

				return vencimientos;
			}
		}

		/// <summary>
		/// Returns one row whose SaldoFacturas comes from the extract (debits minus credits) and
		/// whose SaldoRemisiones is the value plus tax of deliveries not yet invoiced. For example,
		/// 1200 and 300 give SaldoTotal 1500. The two inner rows are combined by UNION and then
		/// summed.
		/// </summary>
		public static async Task<SaldoCarteraResumido> GetSaldoCxCTerceroAsync(decimal idTercero, DapperContext context)
		{
			string cmd = @"select Sum(NumSaldoFacturas) as SaldoFacturas , sum(NumSaldoRemisiones) as SaldoRemisiones , sum(NumSaldoRemisiones + NumSaldoFacturas) as SaldoTotal 
from 
( 
	select sum(Debitos-Creditos) as NumSaldoFacturas  , 0 as NumSaldoRemisiones 
	from 
	( 	
		select P1.* 
			from 
			(select sum(case StrIdCr_Db when 'D' then NumValorDoc else 0 end ) as Debitos 
				,   sum(case StrIdCr_Db when 'C' then NumValorDoc else 0 end ) as Creditos  
				from Merlin_vw_IOKernel_CxC_Extracto 
				where NumIdContrato = @NumIdContrato 
				group by NumIdContrato , StrIdDocumentoCruce, StrIdDocumento, StrObservacionDocumento, 
						DatFechaDocumento , StrNombreDocumento , NumContratoNumero 
			) as P1 
	) as t2 
	union 
	select 0 as NumSaldoFacturas , COALESCE(sum(NumValor + coalesce(NumValorImpuesto,0)),0) as NumSaldoRemisiones 
		from Merlin_vw_IOKernel_CxC_RemisionesSinFacturar 
		where NumIdContrato = @NumIdContrato 
) as t3 ";

			using (var dpCx = context.CloneOrDefault())
			{
				SaldoCarteraResumido saldo = (await dpCx.QueryAsync<SaldoCarteraResumido>(cmd, new { NumIdContrato = idTercero})).FirstOrDefault();
				return saldo;
			}
		}

		public static Task RevisarFechaRecaudo(string idDoc, DapperContext context)
		{
			return Task.CompletedTask;
		}

		/// <summary>
		/// Recupera una lista de documentos para garantizar que TODOS esten en cartera
		/// </summary>
		public static async Task<List<AgentDocumentosSinCartera>> GetDocumentosSinCarterasAsync(DateTime desde, DapperContext context)
		{
			// Lists documents that should be in the ledger but have no Merlin_MovimientosCxC row
			// crossed against them, oldest first.
			using(var dpCx = context.Clone())
			{
				// A document qualifies only if every one of these holds: its module applies
				// documents to the ledger and affects receivables, its concept is a credit
				// transaction, and it is not annulled. It must also not be a non-caused other
				// income/expense, must fall in the listed modules, be dated strictly after @Desde,
				// and not be flagged by IdDocEsDummie.
				string cmd = @"select enc.StrIdDocumento, enc.StrIdDocumentoFinal, enc.DatFechaDocumento , ter.StrNitUsuario, ter.StrNombreUsuario 
    	from Merlin_MovimientoDocumentosFacturacion_Enc as enc 
    		left outer join Merlin_Modulos as modu on modu.IntIdModulo = enc.IntIdModulo 
    		left outer join Merlin_ConceptosTransaccionales as conc on conc.IntIdConceptoTransaccional = enc.IntIdConceptoTransaccional 
    		left outer join Merlin_Contratos as ter on enc.NumIdContrato = ter.NumIdContrato 
    	where modu.ModoAplicarDocACartera = 1 
    		and StrIdDocumento not in (select distinct StrIdDocumentoCruce from Merlin_MovimientosCxC ) 
    		and conc.BitTransaccionCredito = 1 
    		and enc.BitOtrosIngresosEgresosNoCausados = 0 
    		and enc.IntIdModulo in(1,27) 
    		and modu.BitAfectaCuentasxCobrar = 1 
    		and enc.BitEstadoAnulado = 0 
    		and enc.DatFechaDocumento > @Desde 
    		and dbo.IdDocEsDummie(enc.StrIdDocumentoFinal) = 0 
    	order by enc.DatFechaDocumento 
";
				return (await dpCx.QueryAsync<AgentDocumentosSinCartera>(cmd,new{Desde  = desde })).ToList();
			}
		}

		
		/// <summary>
		/// When true, the pipeline computes entries but GuardarAsiento and
		/// ProporcionarRetencionesYDescuentos write nothing. ProcesarRegistrosAsync sets it back to
		/// false when it finishes, so each run that reaches that method sees test mode only once.
		/// </summary>
		public static bool TestMode { get; set; }
		/// <summary>
		/// Holds the last computed list. It holds Merlin_Movimientos lines after
		/// ProporcionarRetencionesYDescuentos and Merlin_MovimientosCxC entries after
		/// ProcesarRegistrosAsync, which runs later and overwrites it.
		/// </summary>
		static object TestResult { get; set; }
		/// <summary>
		/// Module ids flagged BitCxCDirecta. The list is loaded on the first ProcesarRegistrosAsync
		/// call and then reused for the life of the process, so later module changes are not seen.
		/// </summary>
		static List<int> ModulosCxCDirecta { get; set; }
		/// <summary>
		/// Returns and clears the stored result. It returns null when nothing is stored, and the
		/// cast throws when T does not match the stored element type.
		/// </summary>
		public static List<T> GetTestResult<T>()
		{
			var result = (List<T>)TestResult;
			TestResult = null;
			return result;
		}
		/// <summary>
		/// The overloads of this name all end in the four-argument overload below. A document
		/// supplies its id, module and context, and a missing notification is passed on as null.
		/// </summary>
		public static async Task AplicarDocumentoEnCarteraAsync(EngineDocument doc)
		{
			await AplicarDocumentoEnCarteraAsync(doc, (NotificationInfo)null);
		}
		public static async Task AplicarDocumentoEnCarteraAsync(EngineDocument doc, NotificationInfo notification)
		{
			await AplicarDocumentoEnCarteraAsync(doc.Header.StrIdDocumento, (Modules)doc.Header.IntIdModulo, notification, doc.Context);
		}
		public static async Task AplicarDocumentoEnCarteraAsync(string idDoc, Modules module, DapperContext context)
		{
			await AplicarDocumentoEnCarteraAsync(idDoc, module, null,context);
		}



		/// <summary>
		/// Applies one document to the ledger. Documents flagged as dummies are skipped outright.
		/// In compatibility mode the Merlin stored procedure does all the work. Otherwise only
		/// modules that affect receivables or payables are processed, in this order: proportion,
		/// load lines, compute entries, reconcile with stored entries, re-proportion crossed
		/// documents.
		/// </summary>
		public static async Task AplicarDocumentoEnCarteraAsync(string idDoc, Modules module,NotificationInfo notification, DapperContext context)
		{
			if (await EngineFuncs.DocEsDummieByIdAsync(idDoc,context))
				return;
            using (var dpCx = context.Clone())
            {
                var modoCompatibilidad  = await CacheInfo.Cache.GetParmAsync<bool>("ModoCompatibilidadCarteraMerlin", dpCx);
                if (modoCompatibilidad)
				{
					string cmd = @"exec dbo.Merlin_Sp_IOKernel_ProporcionarRetenciones @idDoc";
                    await dpCx.ExecuteAsync(cmd, new { idDoc });
				}
				else
				{
					var mod = await CacheInfo.Cache.GetAsync<Merlin_Modulos>((int)module, dpCx);
                    if (mod.BitAfectaCuentasPorPagar || mod.BitAfectaCuentasxCobrar)
                    {
                        // Must run before EvvaRex_SP_CarteraInfoDocumento, because that procedure
                        // reads the proportional withholding and deduction values this step writes
                        // to the lines.
                        await ProporcionarRetencionesYDescuentos(idDoc, dpCx);

						// The procedure returns the DetalleCartera rows for this document and
						// module; they feed both the entry rules and the crossed-document list
						// used at the end.
						string cmdRegistros = "exec EvvaRex_SP_CarteraInfoDocumento @StrIdDocumento, @IntIdModulo ";
                        IEnumerable<DetalleCartera> registrosNoFull = await dpCx.QueryAsync<DetalleCartera>(cmdRegistros, new { StrIdDocumento = idDoc, IntIdModulo = mod.IntIdModulo });
                        var registros = registrosNoFull.ToList();
						// The flag is captured here because ProcesarRegistrosAsync resets
						// TestMode. Without the copy, a test run would go on to write to the
						// ledger.
						var modoPrueba = TestMode;
						var calculado = await ProcesarRegistrosAsync(registros, notification, dpCx);
						if (modoPrueba)
							return;
						
                        var parametros = new DynamicParameters();
                        // Built after the entries are computed, because the query gains one branch
                        // for each type-2 entry.
                        string query = await GetConsultaActualizacion(parametros);
						var actuales = (await dpCx.QueryAsync<Merlin_MovimientosCxC>(query, parametros)).ToList();
						// The loaded entries scope the reconciliation. Stored entries that this
						// query does not return are never updated or deleted by this call.
						await GuardarAsiento(calculado, actuales, notification,dpCx);
 
						// Runs after the save, because it re-proportions crossed documents whose
						// ledger rows this document has just changed.
						await AplicarCruceDeImpuestosSiExisten();

						// Loads the stored entries that this document's entries can match. The
						// base query takes entries crossed against the document with positive
						// value plus tax; for direct modules it also takes the document's own
						// entries. Each calculated type-2 entry then adds a UNION ALL branch with
						// indexed parameters. For example, two such entries add StrIdDocumento0,
						// NumIdContrato0, NumIdConcepto0 and the same three names ending in 1.
						async Task<string> GetConsultaActualizacion(DynamicParameters parametrosConsulta)
						{
							var moduleInfo = await CacheInfo.Cache.GetAsync<Merlin_Modulos>((int)module, dpCx);
							parametrosConsulta.Add("IdDoc", idDoc);
							string tmpQuery = @"select * 
  from Merlin_MovimientosCxC 
  where StrIdDocumentoCruce = @IdDoc 
      and (NumValor + coalesce(NumValorImpuestos,0))> 0";
							if (moduleInfo.BitCxCDirecta || moduleInfo.BitCxPDirecta)
							{
								tmpQuery = @"select * 
  from Merlin_MovimientosCxC 
  where (StrIdDocumentoCruce = @IdDoc or StrIdDocumento = @IdDoc)
      and (NumValor + coalesce(NumValorImpuestos,0))> 0";
							}
							// The index keeps parameter names unique, because DynamicParameters
							// keeps one value per name.
							int indice = 0;
							foreach (var item in calculado.Where(x => x.IntTipoRegistro == 2))
							{
								tmpQuery += "\nunion all\nselect * \n  from Merlin_MovimientosCxC \n"
									+ $"  where (StrIdDocumento = @StrIdDocumento{indice} and StrIdDocumentoCruce = dbo.Merlin_fn_IdDocCruceOriginal(@NumIdContrato{indice},@IdDoc,@NumIdConcepto{indice}))";
								parametrosConsulta.Add($"StrIdDocumento{indice}", item.StrIdDocumento);
								parametrosConsulta.Add($"NumIdContrato{indice}", item.NumIdContrato);
								parametrosConsulta.Add($"NumIdConcepto{indice}", item.NumIdConcepto);
								indice++;
							}
							return tmpQuery;
						}

						// Only for direct receivable or payable modules. It re-proportions each
						// distinct crossed document named in the loaded lines, plus the base
						// document of the note from the header when that one is not already
						// listed.
						async Task AplicarCruceDeImpuestosSiExisten()
						{
							var infModulo = await CacheInfo.Cache.GetAsync<Merlin_Modulos>((int)module, dpCx);
							if (infModulo.BitCxCDirecta || infModulo.BitCxPDirecta)
							{
								var docInfo = await EngineFuncs.GetDocHeaderByIdAsync(idDoc, dpCx);
								var docsCruce = registros.Select(s => s.StrIdDocumentoCruce).Distinct().ToList();
								if (!docsCruce.Contains(docInfo.StrIdDocumentoBaseNota))
									docsCruce.Add(docInfo.StrIdDocumentoBaseNota);
								foreach (var idDocCruce in docsCruce)
									await ProporcionarRetencionesYDescuentos(idDocCruce, dpCx);
							}
						}
                    }
                }
			}
		}

		/// <summary>
		/// Applies a single transaction. Lines come from the base movement query filtered by
		/// transaction id. No proportioning step runs here, so the stored NumValReteProporcional
		/// and deduction values are used as they are. Stored entries are scoped by the same
		/// transaction id.
		/// </summary>
		public static async Task AplicarTransaccionEnCarteraAsync(decimal idTransaccion, NotificationInfo notification, DapperContext context)
		{
			using (var dpCx = context.Clone())
			{
                string cmd = GetConsultaTransaccion();

                IEnumerable<DetalleCartera> registrosNoFull = await dpCx.QueryAsync<DetalleCartera>(cmd, new { NumIdTransaccion = idTransaccion });
				var registros = registrosNoFull.ToList();
				var calculado = await ProcesarRegistrosAsync(registros, notification, dpCx);
                var actuales = (await dpCx.QueryAsync<Merlin_MovimientosCxC>("select * from Merlin_MovimientosCxC where NumIdtransaccion = @NumIdtransaccion ", new { NumIdtransaccion = idTransaccion })).ToList();
				await GuardarAsiento(calculado, actuales, notification, context);
			}
        }
		/// <summary>
		/// Overload chain for a contract; every form ends in the decimal-id overload with a
		/// notification.
		/// </summary>
		public static async Task AplicarTerceroEnCarteraAsync(Merlin_Contratos tercero, DapperContext context)
		{
			await AplicarTerceroEnCarteraAsync(tercero, (NotificationInfo)null, context);
		}
		public static async Task AplicarTerceroEnCarteraAsync(Merlin_Contratos tercero, NotificationInfo notification, DapperContext context)
		{
			await AplicarTerceroEnCarteraAsync(tercero.NumIdContrato, notification, context);
		}
		public static async Task AplicarTerceroEnCarteraAsync(decimal idTercero, DapperContext context)
		{
            await AplicarTerceroEnCarteraAsync(idTercero, (NotificationInfo)null, context);
		}
		/// <summary>
		/// Recomputes every ledger entry of a contract. Because the stored set is every entry of
		/// the contract, any stored entry that the procedure's lines no longer produce is deleted
		/// by GuardarAsiento.
		/// </summary>
		public static async Task AplicarTerceroEnCarteraAsync(decimal idTercero, NotificationInfo notification, DapperContext context)
		{
			using (var dpCx = context.Clone())
			{
                IEnumerable<DetalleCartera> registrosNoFull = await dpCx.QueryAsync<DetalleCartera>("exec EvvaRex_SP_CarteraInfoTercero @NumIdTercero ", new { NumIdTercero = idTercero });
				var registros = registrosNoFull.ToList();
				var calculado = await ProcesarRegistrosAsync(registros, notification,dpCx);
                var actuales = (await dpCx.QueryAsync<Merlin_MovimientosCxC>("select * from Merlin_MovimientosCxC where NumIdContrato = @NumIdContrato ", new { NumIdContrato = idTercero })).ToList();
				await GuardarAsiento(calculado, actuales, notification, dpCx);
            }
		}
		/// <summary>
		/// Proporciona las retenciones y los descuentos del documento para que puedan ser puestos 
		/// en las cuentas x cobrar o cuentas x pagar. 
		/// </summary>
		static async Task ProporcionarRetencionesYDescuentos(string idDocumento, DapperContext context)
		{
			// The document is loaded in CarteraSinImpuestos mode, the same mode the calculation
			// below switches to.
			using (var dpCx = context.Clone())
			{
				var doc = await EngineFuncs.LoadDocument(idDocumento, ModoProcesamiento.CarteraSinImpuestos, context);
				await ProporcionarRetencionesYDescuentos(doc);
			}
		}
		/// <summary>
		/// Spreads the document's total withholdings and deductions over its eligible lines, in
		/// proportion to each line's NumValor, rounded to the currency's decimals. The rounding
		/// remainder goes to the last eligible line. Example: 100 of withholding over three lines
		/// of 100 with a total of 300 and 2 decimals gives 33.33 each. That sums to 99.99, so 0.01
		/// is added to the last line, which gets 33.34.
		/// </summary>
		static async Task ProporcionarRetencionesYDescuentos(EngineDocument doc)
		{
			// Documents with functional errors are left untouched, including their previous
			// proportional values.
			if (doc.TieneErroresFuncionales())
				return;
			var monedaDoc = await CacheInfo.Cache.GetAsync<Merlin_Monedas>(doc.Header.IntIdmoneda, doc.Context);
			var decimalesMoneda = monedaDoc.IntPlazasDecimales;
			var afectaCxC = doc.Header.Merlin_Modulos.BitAfectaCuentasxCobrar;
			// The processing mode is switched for the calculation and put back at the end.
			var modoAnterior = doc.Config.ModoProcesamiento;
			doc.Config.ModoProcesamiento = ModoProcesamiento.CarteraSinImpuestos;

			decimal vlrRte = await CalcularTotalRetencionesDoc();
			decimal vlrDed = await CalcularTotalDeducciones();


			// Totals are computed only when absent; existing totals are trusted as the
			// proportioning base.
			if (doc.Totals == null)
				await doc.TotalizarDocumentoInteractivo();
			decimal vlrTot = doc.Totals.ValorItems;

			// Both fields are zeroed first, so lines that are no longer eligible, or documents
			// whose totals are now zero, keep no stale values.
			foreach (Merlin_Movimientos d in doc.Detail)
			{
				d.NumValReteProporcional = 0;
				d.NumValorDescuentosDeducciones = 0;
			}
			// Starts as the last line of the document and then follows the last eligible line;
			// that is where the rounding remainder is placed.
			var ultimonozero = (Merlin_Movimientos)doc.Detail.LastOrDefault();
			if (vlrRte != 0)
			{
				foreach (Merlin_Movimientos d in doc.Detail)
				{
					// Eligible lines are those that are not discount items, not retention concepts
					// and not type-2 records. Here a null BitEsretencion makes the comparison
					// false, so such lines get no withholding share.
					if (d.Merlin_ConceptosFacturacion.IntTipoEspecialItem != (int)TipoEspecialItem.DESCUENTOS
						&& d.Merlin_ConceptosFacturacion.BitEsretencion == false
						&& d.IntTipoRegistro != 2)
					{
						// With a zero items total each share is 0, and the whole amount then
						// reaches ultimonozero through the difference step.
						d.NumValReteProporcional = vlrTot == 0 ? 0 : Math.Round(d.NumValor * vlrRte / vlrTot, decimalesMoneda);
						ultimonozero = d;
					}
				}
				var actual = doc.Detail.Sum(s => ((Merlin_Movimientos)s).NumValReteProporcional);
				var dif = vlrRte - actual;
				if (dif != 0)
					ultimonozero.NumValReteProporcional += dif;
			}
			if (vlrDed != 0)
			{
				foreach (Merlin_Movimientos d in doc.Detail)
				{
					// Same eligibility as for withholdings, except that a null BitEsretencion is
					// treated as false here, so those lines do receive a deduction share.
					if (d.Merlin_ConceptosFacturacion.IntTipoEspecialItem != (int)TipoEspecialItem.DESCUENTOS
						&& !d.Merlin_ConceptosFacturacion.BitEsretencion.GetValueOrDefault()
						&& d.IntTipoRegistro != 2)
					{
						d.NumValorDescuentosDeducciones = vlrTot == 0 ? 0 : Math.Round(d.NumValor * vlrDed / vlrTot, decimalesMoneda);
						ultimonozero = d;
					}
				}
				decimal actual = doc.Detail.Sum(s => ((Merlin_Movimientos)s).NumValorDescuentosDeducciones);
				decimal dif = vlrDed - actual;
				if (dif != 0)
					ultimonozero.NumValorDescuentosDeducciones += dif;
			}

			// In test mode the proportioned lines are kept in TestResult instead of being written.
			if (TestMode)
			{
				TestResult = doc.Detail.Cast<Merlin_Movimientos>().ToList();
			}
			else
			{
                // The lines are written in one transaction. On failure every write is rolled back
                // and the exception is recorded on the header's EstadoValidar.
                using (var dpCx = doc.Context.Clone())
				{
					dpCx.BeginTransaction();
					try
					{
						foreach (MovimientoBase item in doc.Detail)
						{
							if (item is Merlin_Movimientos m)
							{
								// Only the two proportional fields are passed as the members to
								// update; the rest of the line is not part of the update.
								await dpCx.UpdateAsync(m, m.GetMemberNames(g => new { m.NumValorDescuentosDeducciones, m.NumValReteProporcional }));
							}
						}
						dpCx.Commit();
					}
					catch (Exception ex)
					{
						dpCx.Rollback();
                        doc.Header.EstadoValidar.AddInconsistencia(ex);
					}
				}
			}

			doc.Config.ModoProcesamiento = modoAnterior;

            // Sums the withholding movements crossed against this document, with a sign set by
            // their side and by whether the module affects receivables. For a receivable document,
            // 'C' 50 and 'D' 20 give 50 - 20 = 30. For a payable document the same rows give -50 +
            // 20 = -30.
            async Task<decimal> CalcularTotalRetencionesDoc()
			{
				using (var dpCx = doc.Context.Clone())
				{
                    decimal tmpVlrRete = default;
					string cmdRetenciones = GetConsultaRetenciones();
					IEnumerable<DetalleDeduccionesRetenciones> retes = await dpCx.QueryAsync<DetalleDeduccionesRetenciones>(cmdRetenciones, new { StrIdDocumento = doc.Header.StrIdDocumento });
					foreach (var item in retes)
						tmpVlrRete += item.StrIdCr_Db == "C" ? item.NumValor * IdCrDebCuentasxCobrar() : item.NumValor * IdCrDebCuentasxPagar();
                    return tmpVlrRete;
				}
			}
			// Sign applied to non-'C' rows: -1 for receivable modules, +1 otherwise.
			decimal IdCrDebCuentasxPagar() => afectaCxC ? -1 : 1;
			// Sign applied to 'C' rows: +1 for receivable modules, -1 otherwise.
			decimal IdCrDebCuentasxCobrar() => afectaCxC ? 1 : -1;

			// Sums the deduction movements crossed against the document with the same sign rules.
			// For receivable modules it stops there. For payable modules it also adds the advance
			// deductions and subtracts the advance-cross deductions, each read by its own query.
			async Task<decimal> CalcularTotalDeducciones()
			{
				using (var dpCx = doc.Context.Clone())
				{
					decimal tmpDeducc = default;
					string cmdDeducciones = GetConsultaDeducciones();
					IEnumerable<DetalleDeduccionesRetenciones> deduccionones = await dpCx.QueryAsync<DetalleDeduccionesRetenciones>(cmdDeducciones, new { StrIdDocumento = doc.Header.StrIdDocumento });
					deduccionones.ToList().ForEach(deduccion =>
					{
						tmpDeducc += deduccion.StrIdCr_Db == "C" ? deduccion.NumValor * IdCrDebCuentasxCobrar() : deduccion.NumValor * IdCrDebCuentasxPagar();
					});
					// The advance queries below run only for documents whose module does not
					// affect receivables.
					if (afectaCxC) return tmpDeducc;

					string cmdDeducAnticipo = GetConsultaDeduccionesAnticipo();
					string cmdDeducAntCruce = GetConsultaDeduccionesAnticipoCruce();
					IEnumerable<DetalleDeduccionesRetenciones> deducAnticipo = await dpCx.QueryAsync<DetalleDeduccionesRetenciones>(cmdDeducAnticipo, new { StrIdDocumento = doc.Header.StrIdDocumento });
					IEnumerable<DetalleDeduccionesRetenciones> deducAntCruce = await dpCx.QueryAsync<DetalleDeduccionesRetenciones>(cmdDeducAntCruce, new { StrIdDocumento = doc.Header.StrIdDocumento });
					// On this path afectaCxC is false, so the multiplier is +1 and every advance
					// deduction raises the total whatever its side.
					deducAnticipo.ToList().ForEach(deduccion =>
					{
						// Each advance deduction is added to the running total.
						tmpDeducc += deduccion.NumValor * IdCrDebCuentasxPagar();
					});

					// Cross deductions are always subtracted, whatever their side. Example:
					// advances 30 and crosses 10 change the total by +20.
					deducAntCruce.ToList().ForEach(deduccion =>
					{
						tmpDeducc += deduccion.NumValor * -1;
					});

					return tmpDeducc;
				}
			}
		}

		#region Generales

		/// <summary>
		/// Base query for ledger lines built from stored movements. It joins each movement to its
		/// document, crossed document, original crossed document, concept, tax view, both modules
		/// and transactional concept. All joins are left outer joins, but the filters added later
		/// test columns of the document and module, so movements without them drop out.
		/// </summary>
		static string GetConsultaBase()
		{
			// NumValor and NumVlrNetoCartera are both net of the proportional withholding and
			// deductions. For example, 1000 - 40 - 10 = 950, and Asiento takes its value from
			// NumVlrNetoCartera.
			string fullQuery = @"select 
    mov.NumIdTransaccion, 
    mov.IntIdEmpresa, 
    enc.NumIdContrato, 
    itm.StrCuentaDestino, 
    enc.IntIdDocumento, 
    enc.NumDocumentonumero, 
    enc.StrIdDocumento, 
    enc.DatFechaGenera, 
    mov.StrObservacionConcepto as StrDetalleTransaccion, 
    mov.NumIdConcepto, 
    CAST(COALESCE (imp.NumValorImpuesto, 0) AS numeric(18 , 3)) as NumValorImpuestos, 
    mov.IntTipoRegistro, 
    mov.NumValor - mov.NumValReteProporcional - mov.NumValorDescuentosDeducciones as NumValor, 
    mov.NumValor - mov.NumValReteProporcional - mov.NumValorDescuentosDeducciones as NumVlrNetoCartera, 
    dbo.Merlin_fn_Contrapartida(mov.StrIdCr_Db) as StrIdCr_Db, 
    cru.IntIdDocumento as IntIdDocumentoCruce, 
    cru.NumDocumentonumero as NumDocumentoNumeroCruce, 
    mov.StrIdDocumentoCruce , 
    org.IntIdDocumento as IntIdDocumentoCruceOriginal, 
    org.NumDocumentonumero as NumDocumentoNumeroCruceOriginal, 
    mov.StrIdDocumentoCruceOriginal , 
    enc.StrDocReferenciaCompras , 
    mdu.IntIdModulo, 
    mdu.BitCxPDirecta, 
    mdu.BitCxCDirecta, 
    mdu.BitAfectaCuentasxCobrar, 
    mdu.BitAfectaCuentasPorPagar, 
    itm.BitEsretencion, 
    itm.NumIdTercero, 
    mov.IntIdConceptoTransaccional , 
    itm.BitOtrosItms_DeEgreso, 
    itm.BitOtrosItms_AfectaCartera, 
    itm.BitOtrosItms_Anticipos, 
    mov.NumValReteProporcional, 
    mov.NumValorDescuentosDeducciones, 
    itm.IntTipoEspecialItem, 
    itm.StrTipoCartera, 
    itm.BitOtrosItms_DeIngreso, 
    mdu.BitOtrosItemsIngresoEgresoAfectanCartera, 
    ctr.BitTransaccionCredito, 
    enc.BitAnticipos, 
    enc.BitLegalizarAnticipos, 
    enc.BitOtrosIngresosEgresosNoCausados, 
    enc.BitAutomatico, 
    mdc.DocMgr_TipoConceptoTransaccional , 
    enc.IntIdModulo , 
    mdc.BitAfectaCuentasxCobrar as DocCruceBitAfectaCuentasxCobrar, 
    mdc.BitAfectaCuentasxCobrar as DocCruceBitAfectaCuentasxPagar 
    from Merlin_Movimientos as mov 
        left outer join Merlin_MovimientoDocumentosFacturacion_Enc as enc with (nolock) on mov.StrIdDocumento = enc.StrIdDocumento 
        left outer join Merlin_MovimientoDocumentosFacturacion_Enc as cru with (nolock) on mov.StrIdDocumentoCruce = cru.StrIdDocumento 
        left outer join Merlin_MovimientoDocumentosFacturacion_Enc as org with (nolock) on mov.StrIdDocumentoCruceOriginal = org.StrIdDocumento 
        left outer join Merlin_ConceptosFacturacion as itm with (nolock) on mov.NumIdConcepto = itm.NumIdConcepto 
        left outer join merlin_vw_movimientos_Impuestos_Trans as imp on mov.NumIdTransaccion = imp.NumIdTransaccion 
        left outer join Merlin_Modulos as mdu with (nolock) on enc.IntIdModulo = mdu.IntIdModulo 
        left outer join Merlin_Modulos as mdc with (nolock) on cru.IntIdModulo = mdc.IntIdModulo 
        left outer join Merlin_ConceptosTransaccionales as ctr with (nolock) on mov.IntIdConceptoTransaccional = ctr.IntIdConceptoTransaccional 
";
			return fullQuery;
		}

		/// <summary>
		/// Every line starts with "and", so this text must be appended after an existing WHERE
		/// condition.
		/// </summary>
		static string GetFiltroBase()
		{
			return @"       and BitTransaccionCredito = 1 
       and (mdu.BitAfectaCuentasxCobrar = 1 or mdu.BitAfectaCuentasPorPagar = 1) 
       and BitAprovechamientoCartera = 0 
       and enc.BitOtrosIngresosEgresosNoCausados = 0 
";
		}

		/// <summary>
		/// Narrows the base query to one transaction and then applies the common filters.
		/// </summary>
		static string GetConsultaTransaccion()
		{
			var query = GetConsultaBase();
			query += @"    where mov.NumIdTransaccion = @NumIdTransaccion 
" + GetFiltroBase();
			return query;
		}

		internal static string GetConsultaRetenciones()
		{
			string query = @"SELECT SUM(dbo.Merlin_Movimientos.NumValor) AS NumValor, dbo.Merlin_Movimientos.StrIdCr_Db, dbo.Merlin_Movimientos.StrIdDocumentoCruce 
    FROM dbo.Merlin_ConceptosFacturacion INNER JOIN 
        dbo.Merlin_Movimientos ON dbo.Merlin_ConceptosFacturacion.NumIdConcepto = dbo.Merlin_Movimientos.NumIdConcepto 
    WHERE (dbo.Merlin_ConceptosFacturacion.BitEsretencion = 1 and StrIdDocumentoCruce = @StrIdDocumento ) 
    GROUP BY dbo.Merlin_Movimientos.StrIdCr_Db, dbo.Merlin_Movimientos.StrIdDocumentoCruce 
";
			return query;
		}

		/// <summary>
		/// The special-item filter sits in HAVING, which works because IntTipoEspecialItem is part
		/// of the GROUP BY.
		/// </summary>
		internal static string GetConsultaDeducciones()
		{
			string query = @"SELECT SUM(dbo.Merlin_Movimientos.NumValor) AS NumValor, dbo.Merlin_Movimientos.StrIdCr_Db, dbo.Merlin_Movimientos.StrIdDocumentoCruce 
    FROM dbo.Merlin_ConceptosFacturacion INNER JOIN 
        dbo.Merlin_Movimientos ON dbo.Merlin_ConceptosFacturacion.NumIdConcepto = dbo.Merlin_Movimientos.NumIdConcepto 
    WHERE StrIdDocumentoCruce = @StrIdDocumento 
    GROUP BY dbo.Merlin_Movimientos.StrIdCr_Db, dbo.Merlin_Movimientos.StrIdDocumentoCruce, dbo.Merlin_ConceptosFacturacion.IntTipoEspecialItem 
    HAVING (dbo.Merlin_ConceptosFacturacion.IntTipoEspecialItem = 3 ) 
";
			return query;
		}

		/// <summary>
		/// Same shape as the deduction query, limited to income advance concepts and to the module
		/// id tested in HAVING.
		/// </summary>
		internal static string GetConsultaDeduccionesAnticipo()
		{
			string query = @"SELECT SUM(dbo.Merlin_Movimientos.NumValor) AS NumValor, dbo.Merlin_Movimientos.StrIdCr_Db, dbo.Merlin_Movimientos.StrIdDocumentoCruce, dbo.Merlin_Movimientos.IntIdModulo 
    FROM dbo.Merlin_ConceptosFacturacion INNER JOIN 
        dbo.Merlin_Movimientos ON dbo.Merlin_ConceptosFacturacion.NumIdConcepto = dbo.Merlin_Movimientos.NumIdConcepto 
    WHERE (StrIdDocumentoCruce = @StrIdDocumento) AND (dbo.Merlin_ConceptosFacturacion.BitOtrosItms_DeIngreso = 1) AND (dbo.Merlin_ConceptosFacturacion.BitOtrosItms_Anticipos = 1) 
    GROUP BY dbo.Merlin_Movimientos.StrIdCr_Db, dbo.Merlin_Movimientos.StrIdDocumentoCruce, dbo.Merlin_ConceptosFacturacion.IntTipoEspecialItem, 
        dbo.Merlin_Movimientos.IntIdModulo 
    HAVING (dbo.Merlin_ConceptosFacturacion.IntTipoEspecialItem = 3) AND (dbo.Merlin_Movimientos.IntIdModulo = 997) 
";
			return query;
		}

		/// <summary>
		/// Identical to the advance query except for the module id in HAVING; the two results are
		/// applied with opposite signs.
		/// </summary>
		internal static string GetConsultaDeduccionesAnticipoCruce()
		{
			string query = @"SELECT SUM(dbo.Merlin_Movimientos.NumValor) AS NumValor, dbo.Merlin_Movimientos.StrIdCr_Db, dbo.Merlin_Movimientos.StrIdDocumentoCruce, dbo.Merlin_Movimientos.IntIdModulo 
    FROM dbo.Merlin_ConceptosFacturacion INNER JOIN 
        dbo.Merlin_Movimientos ON dbo.Merlin_ConceptosFacturacion.NumIdConcepto = dbo.Merlin_Movimientos.NumIdConcepto 
    WHERE (StrIdDocumentoCruce = @StrIdDocumento) AND (dbo.Merlin_ConceptosFacturacion.BitOtrosItms_DeIngreso = 1) AND (dbo.Merlin_ConceptosFacturacion.BitOtrosItms_Anticipos = 1) 
    GROUP BY dbo.Merlin_Movimientos.StrIdCr_Db, dbo.Merlin_Movimientos.StrIdDocumentoCruce, dbo.Merlin_ConceptosFacturacion.IntTipoEspecialItem, 
        dbo.Merlin_Movimientos.IntIdModulo 
    HAVING (dbo.Merlin_ConceptosFacturacion.IntTipoEspecialItem = 3) AND (dbo.Merlin_Movimientos.IntIdModulo = 1998) 
";
			return query;
		}

		/// <summary>
		/// Swaps the side: "C" becomes "D", and any other value, including "D" or null, becomes
		/// "C".
		/// </summary>
		internal static string IdCrDebCuentasxCobrar(string idCrDb)
		{
			return idCrDb == "C" ? "D" : "C";
		}

		/// <summary>
		/// Gives the letter that starts StrTipoCobrarPagar. For a cross of accounts it follows the
		/// crossed document's module. Otherwise payables win when both flags are set, and the
		/// result is empty when neither flag is set. Asiento appends StrTipoCartera, so a
		/// receivable line of cartera type "F" gives "CF".
		/// </summary>
		internal static string IdCrTipoRegimen(DetalleCartera detalle)
		{
			if (detalle.EsCruceDeCuentas())
				return detalle.DocCruceBitAfectaCuentasxCobrar ? "C" : "P";
			return detalle.BitAfectaCuentasPorPagar ? "P" : detalle.BitAfectaCuentasxCobrar ? "C" : string.Empty;
		}

		/// <summary>
		/// True only when the module affects receivables and not payables; a module with both flags
		/// is neither CxC nor CxP, so none of the rules that test these helpers fire for it.
		/// </summary>
		static bool EsCxC(this DetalleCartera detalle)
		{
			return detalle.BitAfectaCuentasxCobrar && !detalle.BitAfectaCuentasPorPagar;
		}
		static bool EsCxP(this DetalleCartera detalle)
		{
			return !detalle.BitAfectaCuentasxCobrar && detalle.BitAfectaCuentasPorPagar;
		}
		/// <summary>
		/// A discount line is one whose special item type is DESCUENTOS.
		/// </summary>
		static bool EsDecuento(this DetalleCartera detalle)
		{
			return detalle.IntTipoEspecialItem == (int)TipoEspecialItem.DESCUENTOS;
		}
		/// <summary>
		/// Module CruceDeCuentas marks a cross of accounts.
		/// </summary>
		static bool EsCruceDeCuentas(this DetalleCartera detalle)
		{
			return detalle.IntIdModulo == (int)Modules.CruceDeCuentas;
		}

		#endregion

		/// <summary>
		/// Turns ledger lines into Merlin_MovimientosCxC entries. Each line is tested against every
		/// rule below, and the rules are not exclusive, so one line can yield several entries. For
		/// example, a receivable line that is neither other-income nor advance, and whose concept
		/// type is "AntiP", yields both a normal entry and a "PA" entry. The optional notification
		/// is updated as records are processed. In test mode the result is also stored in
		/// TestResult.
		/// </summary>
		static async Task<List<Merlin_MovimientosCxC>> ProcesarRegistrosAsync(List<DetalleCartera> registros, NotificationInfo notification, DapperContext context)
		{
			using (var dpCx = context.Clone())
			{
				// The direct-receivable module list is filled only once; see ModulosCxCDirecta.
				if (ModulosCxCDirecta == null)
					ModulosCxCDirecta = await dpCx.Select<Merlin_Modulos>(s => s.IntIdModulo)
														.WithNoLock()
														.Where<Merlin_Modulos>(x => x.BitCxCDirecta == true)
														.ToListAsync<int>();

			}

			// Measures the run so the final notification can report the elapsed seconds.
			TimeCounter timer = new TimeCounter();
            int counter = 1;


			List<Merlin_MovimientosCxC> resultado = new List<Merlin_MovimientosCxC>();

            if (notification != null)
				await notification.ChangeToStarted().ChangeDescriptionTo("Total Aplicado").SaveChangesAsync();

			foreach (DetalleCartera registro in registros)
			{
				// Builds an entry from a line: the value is the net ledger value, DatFechaCrea is
				// the current time, the creating user comes from the context, and the reference
				// field is left null. Rules then override the side, type, record type or crossed
				// document where they need to.
				Merlin_MovimientosCxC Asiento(DetalleCartera detalle) => new Merlin_MovimientosCxC
				{
					NumIdtransaccion = detalle.NumIdTransaccion,
					IntIdempresa = detalle.IntIdEmpresa,
					NumIdContrato = detalle.NumIdContrato,
					IntIdDocumento = detalle.IntIdDocumento,
					NumDocumentonumero = detalle.NumDocumentonumero,
					StrIdDocumento = detalle.StrIdDocumento,
					DatFechaGenera = detalle.DatFechaGenera,
					StrDetalleTransaccion = detalle.StrDetalleTransaccion,
					NumIdConcepto = detalle.NumIdConcepto,
					NumValorImpuestos = detalle.NumValorImpuestos,
					IntTipoRegistro = detalle.IntTipoRegistro,
					StrCuentaDestino = detalle.StrCuentaDestino,
					NumValor = detalle.NumVlrNetoCartera,
					StrIdCr_Db = detalle.StrIdCr_Db,
					IntIdDocumentoCruce = detalle.IntIdDocumentoCruce,
					NumDocumentoNumeroCruce = detalle.NumDocumentoNumeroCruce,
					StrIdDocumentoCruce = detalle.StrIdDocumentoCruce,
					IntIdModulo = detalle.IntIdModulo,
					DatFechaCrea = DateTime.Now,
					StrUsuarioCrea = context.UserName,
					StrDocReferenciaCompras = null,
					StrTipoCobrarPagar = IdCrTipoRegimen(detalle) + detalle.StrTipoCartera,
					IntIdConceptoTransaccional = detalle.IntIdConceptoTransaccional,
					NumValorRetenciones = detalle.NumValReteProporcional,
					NumValorDescuentosDeducciones = detalle.NumValorDescuentosDeducciones,
				};

				// In a cross of accounts, only lines that are neither retentions nor discounts
				// produce an entry, and that entry's side is swapped.
				if (registro.EsCruceDeCuentas())
				{
					if (!registro.BitEsretencion && registro.IntTipoEspecialItem != (int)TipoEspecialItem.DESCUENTOS)
					{
						var asiento = Asiento(registro);
						asiento.StrIdCr_Db = IdCrDebCuentasxCobrar(asiento.StrIdCr_Db);
						resultado.Add(asiento);
					}
				}
				else
				{
					// Plain receivable line of a non-direct module, excluding retentions,
					// discounts, other-income items and advances.
					if (registro.EsCxC()
						&& !registro.BitCxCDirecta
						&& !registro.BitEsretencion
						&& !registro.EsDecuento()
						&& !registro.BitOtrosItms_DeIngreso
						&& !registro.BitOtrosItms_Anticipos)
						resultado.Add(Asiento(registro));

					// Payable counterpart of the rule above, excluding other-expense items and
					// advances instead.
					if (registro.EsCxP()
						&& !registro.BitCxPDirecta
						&& !registro.BitEsretencion
						&& !registro.EsDecuento()
						&& !registro.BitOtrosItms_DeEgreso
						&& !registro.BitOtrosItms_Anticipos)
						resultado.Add(Asiento(registro));

					// An advance-type concept on a receivable document is also entered as a
					// payable advance, type "PA".
					if (registro.EsCxC()
						&& !registro.BitCxCDirecta
						&& !registro.BitEsretencion
						&& !registro.EsDecuento()
						&& !registro.BitOtrosItms_DeIngreso
						&& registro.DocMgr_TipoConceptoTransaccional == "AntiP")
					{
						var asiento = Asiento(registro);
						asiento.StrTipoCobrarPagar = "PA";
						resultado.Add(asiento);
					}

					// An advance-type concept on a payable document is also entered as a
					// receivable advance, type "CA".
					if (registro.EsCxP()
						&& !registro.BitCxPDirecta
						&& !registro.BitEsretencion
						&& !registro.EsDecuento()
						&& !registro.BitOtrosItms_DeEgreso
						&& registro.DocMgr_TipoConceptoTransaccional == "AntiC")
					{
						var asiento = Asiento(registro);
						asiento.StrTipoCobrarPagar = "CA";
						resultado.Add(asiento);
					}

					// Income advance items on a non-direct receivable module get an entry of their
					// own.
					if (registro.EsCxC()
						&& !registro.BitCxCDirecta
						&& !registro.BitEsretencion
						&& !registro.EsDecuento()
						&& registro.BitOtrosItms_DeIngreso
						&& registro.BitOtrosItms_Anticipos)
					{
						var asiento = Asiento(registro);
						resultado.Add(asiento);
					}

					// Expense items of a payable document marked as an advance document get an
					// entry.
					if (registro.EsCxP()
						&& !registro.BitCxPDirecta
						&& !registro.BitEsretencion
						&& !registro.EsDecuento()
						&& registro.BitOtrosItms_DeEgreso
						&& registro.BitAnticipos)
					{
						var asiento = Asiento(registro);
						resultado.Add(asiento);
					}

					// Direct receivable modules enter the line with the side swapped.
					if (registro.EsCxC()
						&& registro.BitCxCDirecta
						&& !registro.BitEsretencion
						&& !registro.EsDecuento())
					{
						var asiento = Asiento(registro);
						asiento.StrIdCr_Db = IdCrDebCuentasxCobrar(registro.StrIdCr_Db);
						resultado.Add(asiento);
					}

					// Direct payable modules enter the line with the side swapped.
					if (registro.EsCxP()
						&& registro.BitCxPDirecta
						&& !registro.BitEsretencion
						&& !registro.EsDecuento())
					{
						var asiento = Asiento(registro);
						asiento.StrIdCr_Db = IdCrDebCuentasxCobrar(registro.StrIdCr_Db);
						resultado.Add(asiento);
					}

					// Non-advance other-income items are entered only when the transactional
					// concept is a credit transaction.
					if (registro.EsCxC()
						&& !registro.BitCxCDirecta
						&& !registro.BitEsretencion
						&& !registro.EsDecuento()
						&& registro.BitOtrosItms_DeIngreso
						&& registro.BitTransaccionCredito
						&& !registro.BitOtrosItms_Anticipos)
					{
						var asiento = Asiento(registro);
						resultado.Add(asiento);
					}

					// Payable counterpart of the rule above, for other-expense items.
					if (registro.EsCxP()
						&& !registro.BitCxPDirecta
						&& !registro.BitEsretencion
						&& !registro.EsDecuento()
						&& registro.BitOtrosItms_DeEgreso
						&& registro.BitTransaccionCredito
						&& !registro.BitOtrosItms_Anticipos)
					{
						var asiento = Asiento(registro);
						resultado.Add(asiento);
					}

					// A type-1 line can also produce a type-2 entry against the original crossed
					// document. For module ReciboDeCaja it keeps the side. For direct-receivable modules the
					// side is swapped.
					if (!registro.EsCxP())
					{
						if (registro.IntTipoRegistro == 1
							&& !registro.BitAprovechamientoCartera
							&& registro.IntIdModulo == (int)Modules.ReciboDeCaja)
						{
							var tmpAsiento = Asiento(registro);
							tmpAsiento.IntTipoRegistro = 2;
							tmpAsiento.StrIdDocumentoCruce = registro.StrIdDocumentoCruceOriginal;
							tmpAsiento.NumDocumentoNumeroCruce = registro.NumDocumentoNumeroCruceOriginal;
							tmpAsiento.IntIdDocumentoCruce = registro.IntIdDocumentoCruceOriginal;
							resultado.Add(tmpAsiento);
						}

						// This rule tests membership in ModulosCxCDirecta, not the line's own
						// flag. A ReciboDeCaja module that is also in that list therefore gives
						// two type-2 entries, one per side.
						if (registro.IntTipoRegistro == 1
							&& !registro.BitAprovechamientoCartera
							&& ModulosCxCDirecta.Contains(registro.IntIdModulo))
						{
							var tmpAsiento = Asiento(registro);
							tmpAsiento.IntTipoRegistro = 2;
							tmpAsiento.StrIdCr_Db = IdCrDebCuentasxCobrar(tmpAsiento.StrIdCr_Db);
							tmpAsiento.StrIdDocumentoCruce = registro.StrIdDocumentoCruceOriginal;
							tmpAsiento.NumDocumentoNumeroCruce = registro.NumDocumentoNumeroCruceOriginal;
							tmpAsiento.IntIdDocumentoCruce = registro.IntIdDocumentoCruceOriginal;
							resultado.Add(tmpAsiento);
						}
					}

					// Discount advance lines of a direct payable module become swapped-side "CA"
					// entries.
					if (registro.EsCxP()
						&& registro.BitCxPDirecta
						&& !registro.BitEsretencion
						&& registro.EsDecuento()
						&& registro.BitOtrosItms_Anticipos)
					{
						var asiento = Asiento(registro);
						asiento.StrIdCr_Db = IdCrDebCuentasxCobrar(registro.StrIdCr_Db);
						asiento.StrTipoCobrarPagar = "CA";
						resultado.Add(asiento);
					}

					// Discount lines on a non-direct receivable module whose document is an
					// advance and whose concept is an expense item.
					if (registro.EsCxC()
						&& !registro.BitCxCDirecta
						&& !registro.BitEsretencion
						&& registro.EsDecuento()
						&& registro.BitOtrosItms_DeEgreso
						&& registro.BitAnticipos)
					{
						var asiento = Asiento(registro);
						resultado.Add(asiento);
					}

					// Overlaps the rule before the previous one when the item is not
					// other-expense, adding a second "CA" entry whose side is always "C".
					if (registro.EsCxP()
						&& registro.BitCxPDirecta
						&& !registro.BitEsretencion
						&& registro.EsDecuento()
						&& !registro.BitOtrosItms_DeEgreso
						&& registro.BitOtrosItms_Anticipos)
					{
						var asiento = Asiento(registro);
						asiento.StrIdCr_Db = "C";
						asiento.StrTipoCobrarPagar = "CA";
						resultado.Add(asiento);
					}
				}

				// The counter starts at 1 and is incremented before the test. The first progress
				// save therefore happens after the fourth record and reports 5; after that it
				// saves every fifth record.
				counter++;
                if (notification != null)
					if ((counter) % 5 == 0) 
						await notification.ChangeDescriptionTo($"{"Procesados"} {counter} de {registros.Count} {"Registros"}").SaveChangesAsync();
			}

            // The final message reports the number of entries produced, which can differ from the
            // number of lines read.
            if (notification != null)
				await notification.ChangeToEndedAndMarkToDelete($"{"finalizado"}: {resultado.Count} en {timer.ElapsedTimeSeconds()} {"segundos."}", 30).SaveChangesAsync();

			// Clearing the flag here means test mode covers exactly one computation.
			if (TestMode)
			{
				TestResult = resultado;
				TestMode = false;
			}

			return resultado;
		}
		/// <summary>
		/// Reconciles the calculated entries with the stored ones. The match key is transaction,
		/// document and crossed document. Matches are updated and new entries inserted. Stored
		/// entries with no calculated match are deleted.
		/// </summary>
		static async Task GuardarAsiento(List<Merlin_MovimientosCxC> calculado, List<Merlin_MovimientosCxC> actuales, NotificationInfo notification, DapperContext context)
		{
			// In test mode nothing is written; the computed entries stay in TestResult.
			if (TestMode)
				return;

            // An entry matches a stored one when transaction id, document and crossed document are
            // all equal. The concept is not part of the key, so several calculated entries can
            // match the same stored row.
            bool ExisteAsieto(Merlin_MovimientosCxC toCheck) => actuales.Where(x => 
					x.NumIdtransaccion == toCheck.NumIdtransaccion 
					&& x.StrIdDocumento == toCheck.StrIdDocumento 
					&& x.StrIdDocumentoCruce == toCheck.StrIdDocumentoCruce
					).FirstOrDefault() != null;

			using (var dpCx = context.Clone())
			{
				// All updates, inserts and deletes share one transaction. Any exception rolls back
				// the whole batch and is not rethrown or recorded, so callers return normally
				// either way.
				dpCx.BeginTransaction();
				try
				{
					foreach (var registro in calculado)
					{
						if (ExisteAsieto(registro))
							await dpCx.UpdateAsync<Merlin_MovimientosCxC>(registro);
						else
							await dpCx.InsertAsync<Merlin_MovimientosCxC>(registro);
					}
					// Stored entries with no calculated match are deleted.
					if(actuales.Count > 0)
					{
						// Each stored entry is looked up in the calculated list with the same
						// three-field key; an entry not found there is deleted.
						foreach (Merlin_MovimientosCxC actual in actuales)
						{
							var toSearch = actual;
							var existe = calculado.Where(x => x.NumIdtransaccion == toSearch.NumIdtransaccion 
								&& x.StrIdDocumento == toSearch.StrIdDocumento 
								&& x.StrIdDocumentoCruce == toSearch.StrIdDocumentoCruce
								).FirstOrDefault() != null;
							if (!existe)
								await dpCx.DeleteAsync(actual);
						}
					}
					dpCx.Commit();
				}
				catch (Exception)
				{
					dpCx.Rollback();
				}
			}
		}

		/// <summary>
		/// Sends a delete of every row of Merlin_MovimientosCxC through a transaction on a cloned
		/// context. Errors are recorded on the validable under the label passed below.
		/// </summary>
		public static async Task ReprocesarConsolidadoAsync(IValidable validable, ProgresoTarea progreso, DapperContext context)
		{
            using (var dpCx = context.Clone())
            {
                dpCx.BeginTransaction();

                try
                {
                    string cmd = "delete from Merlin_MovimientosCxC";

                    await dpCx.ExecuteAsync(cmd);
                }
                catch (Exception ex)
                {
                    validable.EstadoValidar.AddInconsistencia(
                        "", "CarteraFuncs.EliminaTodosLosRegistrosDeCarteraAsync()", ex);
                }
            }
        }
		
        /// <summary>
        /// Looks up the contract number for the id. A zero number, which is also what a missing
        /// contract yields, records CARTERA_FuncionReprocesarCarteraEvvaRexoImplmentada and skips
        /// the rest. Otherwise the company id parameter is read and Merlin_sp_Mantenimiento runs
        /// for that contract with RecalcularFechaRecaudo set to true.
        /// </summary>
        public static async Task ReprocesarTerceroAsync(this IValidable validable, decimal idTercero, DapperContext context)
		{
			using (var dpCx = context.Clone())
			{
                var numeroContrato = await dpCx.Select<Merlin_Contratos>(s => s.NumContratoNumero)
                    .Where<Merlin_Contratos>(x => x.NumIdContrato == idTercero)
                    .FirstOrDefaultAsync<decimal>();
				validable.EstadoValidar.HandleError(numeroContrato == 0, Errors.CARTERA_FuncionReprocesarCarteraEvvaRexoImplmentada);

                if (numeroContrato != 0)
                {
					// The company id comes from the cached IntIdEmpresa parameter, not from the
					// contract row.
					int idEmpresa = await CacheInfo.Cache.GetParmAsync<int>("IntIdEmpresa", dpCx);

                    await dpCx.ExecuteAsync(
						"exec Merlin_sp_Mantenimiento @Opcion, @Empresa, @NumTercero, @RecalcularFechaRecaudo ",
						new { Opcion = 1, Empresa = idEmpresa, NumTercero = numeroContrato, RecalcularFechaRecaudo = true });
                }
			}
		}

        public static async Task ReprocesarDocumentoAsync(Merlin_MovimientoDocumentosFacturacion_Enc documento, DapperContext context)
		{
			using (var dpCx = context.Clone())
			{
			}
			await Task.CompletedTask;
		}

    }
}
