/*
 * Reads and maintains receivable and payable balances (cartera) through DapperContext: balances
 * per document, per tercero and rubro, aging reports split into ranges, chains of related
 * documents, quota lists, and document header and detail lookups. Most methods pass the caller's
 * context to Cx.Clone inside a using block, then run either the fluent Select/Where/ToListAsync
 * builder or raw SQL through QueryAsync and ExecuteAsync with anonymous parameter objects. The two
 * report entry points build a SQL filter from the query mode and hand the rows to BuildReport or
 * BuildReportQuotas, which group them and sum SaldoActual per aging range.
 * DocumentosRelacionadosByIdDocAsync seeds a one-item list that PopulateRelatedDocs grows in
 * place, using Procesado flags and an ID check so each document is expanded once. The class holds
 * no static state, so its methods can be called in any order.
 */
using AutoMapper;
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Cartera;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DataRepository
{
    /// <summary>
    /// Holds only static methods and one private row type, with no fields, so every result depends
    /// only on the arguments and the database.
    /// </summary>
    public static class CarteraRepository
    {

        /// <summary>
        /// Convenience overload that passes Cx.Default() as the context, so callers without a
        /// context get the same query as the two-argument version.
        /// </summary>
        public static async Task<List<EvvaRex_Cartera_Saldos>> EstadoCarteraByDocAsync(string IdDocumento)
        {
            return await EstadoCarteraByDocAsync(IdDocumento, Cx.Default());
        }

        /// <summary>
        /// Estado de saldos por documento.
        /// </summary>
        /// <param name="IdDocumento"></param>
        /// <returns></returns>
        /// <remarks>2020-01-15 Optimización a usar un Select.</remarks>
        public static async Task<List<EvvaRex_Cartera_Saldos>> EstadoCarteraByDocAsync(string IdDocumento, DapperContext context)
        {
            // The using block disposes whatever Cx.Clone returns once the query completes; the
            // context received as an argument is only handed to Cx.Clone and is not disposed by
            // this method.
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Returns every saldo row whose StrIdDocumento matches, so one document can yield
                // several rows.
                return await dpCx.Select<EvvaRex_Cartera_Saldos>()
                                 .Where<EvvaRex_Cartera_Saldos>(x => x.StrIdDocumento == IdDocumento)
                                 .ToListAsync<EvvaRex_Cartera_Saldos>();
            }
        }

        /// <summary>
        /// Saldo por documento.
        /// </summary>
        /// <param name="IdDocumento"></param>
        /// <returns></returns>
        public static async Task<decimal> SaldoDocumentoAsync(string IdDocumento)
        {
            // Takes no context argument and opens Cx.Default() itself, so this query cannot share
            // a context supplied by a caller.
            using (DapperContext cx = Cx.Default())
            {
                // The projection keeps only SaldoActual, which lets each row map straight to a
                // decimal and be summed in memory.
                List<decimal> Datos = await cx.Select<EvvaRex_Cartera_Saldos>(new System.Linq.Expressions.Expression<Func<EvvaRex_Cartera_Saldos, dynamic>>[]
                {
                    (z) => new
                    {
                        SaldoActual = z.SaldoActual
                    }
                }).Where<EvvaRex_Cartera_Saldos>(x => x.StrIdDocumento == IdDocumento)
                .ToListAsync<decimal>();


                // Enumerable.Sum over an empty list returns 0, so a document with no saldo rows
                // reports a zero balance; for rows 100 and -40 the result is 60.
                return Datos.Sum(s => s);
            }
        }

        /// <summary>
        /// Calcula el saldo agregado por tercero y por rubro.
        /// </summary>
        /// <param name="Idtercero"></param>
        /// <param name="rubro"></param>
        /// <returns></returns>
        public static async Task<decimal> SaldoTerceroByIdAsync(decimal Idtercero, RubroCartera rubro)
        {
            using (var cx = Cx.Default())
            {
                // The total is computed in SQL over rows that match both tercero and rubro; the
                // RubroCartera enum is sent as a parameter and compared by its underlying numeric
                // value.
                var cmd = @"select sum(SaldoActual) as SaldoActual 
    from EvvaRex_vw_Cartera_Saldos 
    where NumIdTercero = @IdTercero and RubroCartera = @Rubro 
";
                // SQL SUM over no rows yields NULL, which is read as 0 for a tercero and rubro
                // with no balance.
                return (await cx.QueryAsync<decimal?>(cmd, new
                {
                    IdTercero = Idtercero,
                    Rubro = rubro
                })).FirstOrDefault() ?? 0;
            }
        }

        /// <summary>
        /// Convenience overload that supplies Cx.Default() as the context for the two-argument
        /// version.
        /// </summary>
        public static async Task<decimal> GetEstadoCarteraMerlinByTerceroAsync(decimal idTercero)
        {
            return await GetEstadoCarteraMerlinByTerceroAsync(idTercero, Cx.Default());
        }

        /// <summary>
        /// Devuelve el saldo de cartera del tercero Merlin.
        /// </summary>
        /// <param name="idTercero"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        /// <remarks>2020-07-03 Creación</remarks>
        public static async Task<decimal> GetEstadoCarteraMerlinByTerceroAsync(decimal idTercero, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Grouping by StrIdCr_Db returns at most one row per nature code, each with the
                // summed NumValorDoc, for the contract whose NumIdContrato equals the tercero id.
                var cmd = @"select StrIdCr_Db as Naturaleza, SUM(NumValorDoc) as Valor 
    from Merlin_vw_IOKernel_CxC_Extracto 
    where NumIdContrato = @IdTercero 
    group by StrIdCr_Db 
";
                // The column aliases Naturaleza and Valor match the properties of the private
                // Consolidado class, which is how the grouped rows are mapped.
                var consolidado = (await dpCx.QueryAsync<Consolidado>(cmd, new { IdTercero = idTercero })).ToList();
                // Both totals start at zero so that a side with no rows in the result counts as 0
                // in the final subtraction.
                var valorDb = 0.0m;
                var valorCr = 0.0m;

                // Only rows with code "D" feed valorDb and rows with code "C" feed valorCr; any
                // other code returned by the view is ignored.
                var db = consolidado.Where(x => x.Naturaleza == "D").FirstOrDefault();
                var cr = consolidado.Where(x => x.Naturaleza == "C").FirstOrDefault();
                if (db != null) valorDb = db.Valor;
                if (cr != null) valorCr = cr.Valor;

                // Balance is debits minus credits: with D = 1500 and C = 400 the result is 1100;
                // with only C = 400 it is -400; with no rows it is 0.
                return valorDb - valorCr;
            }
        }

        /// <summary>
        /// Genera lista de documentos relacionados del principal.
        /// </summary>
        /// <param name="IdDocumento"></param>
        /// <param name="ModoAplicar"></param>
        /// <param name="FechaDoc"></param>
        /// <returns></returns>
        public static async Task<List<DocumentoRelacionado>> DocumentosRelacionadosByIdDocAsync(string IdDocumento, ModoAplicarDocACartera ModoAplicar, DateTime FechaDoc, DapperContext context)
        {
            // The principal document is seeded as unprocessed so that PopulateRelatedDocs expands
            // it first; its mode decides which relation view is queried for it.
            List<DocumentoRelacionado> Documentos = new List<DocumentoRelacionado>
            {
                new DocumentoRelacionado
                {
                    IdDocumento = IdDocumento,
                    ModoCartera = ModoAplicar,
                    Procesado = false,
                    FechaDocumento = FechaDoc
                }
            };

            // PopulateRelatedDocs returns nothing and appends the discovered documents directly to
            // this list.
            await PopulateRelatedDocs(Documentos, context);
            // Sorting happens only after the whole chain is collected; OrderBy is stable, so
            // documents sharing a date keep discovery order and the principal stays ahead of any
            // same-date relatives.
            return Documentos.OrderBy(o => o.FechaDocumento).ToList();
        }

        /// <summary>
        /// Consulta y genera recursivamente los documentos relacionados, agregándolos a la lista recibida.
        /// </summary>
        /// <param name="DocumentosDirectos"></param>
        /// <remarks>2022-11-15 Remueve documentos y se pasa la lista ya hecha y solo cuando el documento es tipo 1 (ModoAplicar en true)</remarks>
        private static async Task PopulateRelatedDocs(List<DocumentoRelacionado> DocumentosDirectos, DapperContext context)
        {
            // Iterates over a ToList snapshot because the body appends to DocumentosDirectos;
            // enumerating the live list while adding to it would throw InvalidOperationException.
            foreach (DocumentoRelacionado doc in DocumentosDirectos.ToList())
            {
                // Entries already expanded, whether by this call or by a deeper recursive call,
                // are skipped, which is what ends the recursion.
                if (!doc.Procesado)
                {
                    // The flag is set before querying and recursing, so the recursive call, which
                    // sees the same object, does not expand this document a second time.
                    doc.Procesado = true;

                    using (DapperContext dpCx = Cx.Clone(context))
                    {
                        //Se busca recursivamente los documentos relacionados
                        List<DocumentoRelacionado> Related = new List<DocumentoRelacionado>();

                        // Causation-source documents query two views, ordinary related documents
                        // and anticipos; every other mode uses the abono and modifica-causación
                        // view.
                        if (doc.ModoCartera == ModoAplicarDocACartera.DocumentoFuenteCausacion)
                        {
                            // Ordinary related documents found for a causation source are tagged
                            // Orden 0.
                            Related = await dpCx.Select<EvvaRex_vw_CarteraDocumentosRelacionados_ModoCausacion>(s => new
                            {
                                IdDocumento = s.StrIdDocumentoRelacionado,
                                ModoCartera = (ModoAplicarDocACartera)s.ModoAplicarDocACartera,
                                FechaDocumento = (DateTime)s.DatFechaDocumento,
                                LegalizarAnticipo = s.BitLegalizarAnticipos,
                                CompatibilidadCarteraDocRel = (CompatibilidadCartera)s.CompatibilidadCarteraDocRel,
                                Orden = 0
                            }).Where<EvvaRex_vw_CarteraDocumentosRelacionados_ModoCausacion>(x => x.StrIdDocumentoPrincipal == doc.IdDocumento)
                            .ToListAsync<DocumentoRelacionado>();


                            // Anticipo documents are tagged Orden -1, which separates them from
                            // the Orden 0 rows when both are merged into Related.
                            List<DocumentoRelacionado> Anticipos = await dpCx.Select<EvvaRex_vw_CarteraDocumentosRelacionados_ModoCausacion_Anticipos>(s => new
                            {
                                IdDocumento = s.StrIdDocumentoRelacionado,
                                ModoCartera = (ModoAplicarDocACartera)s.ModoAplicarDocACartera,
                                FechaDocumento = (DateTime)s.DatFechaDocumento,
                                LegalizarAnticipo = s.BitLegalizarAnticipos,
                                CompatibilidadCarteraDocRel = (CompatibilidadCartera)s.CompatibilidadCarteraDocRel,
                                Orden = -1
                            }).Where<EvvaRex_vw_CarteraDocumentosRelacionados_ModoCausacion_Anticipos>(x => x.StrIdDocumentoPrincipal == doc.IdDocumento)
                            .ToListAsync<DocumentoRelacionado>();
                            // Anticipos are appended after the ordinary relations, so Related
                            // holds the Orden 0 rows first and the Orden -1 rows after them.
                            Related.AddRange(Anticipos);
                        }
                        else
                        {
                            // This projection does not set Orden, so these entries keep the
                            // property's default value.
                            Related = await dpCx.Select<EvvaRex_vw_CarteraDocumentosRelacionados_ModoAbonoYModificaCausacion>(s => new
                            {
                                IdDocumento = s.StrIdDocumentoRelacionado,
                                ModoCartera = (ModoAplicarDocACartera)s.ModoAplicarDocACartera,
                                FechaDocumento = (DateTime)s.DatFechaDocumento,
                                LegalizarAnticipo = s.BitLegalizarAnticipos,
                                CompatibilidadCarteraDocRel = (CompatibilidadCartera)s.CompatibilidadCarteraDocRel
                            }).Where<EvvaRex_vw_CarteraDocumentosRelacionados_ModoAbonoYModificaCausacion>(x => x.StrIdDocumentoPrincipal == doc.IdDocumento)
                            .ToListAsync<DocumentoRelacionado>();
                        }

                        //Solo se agregan a la lista principal los docs relacionados que no existan en ella. (Hubo problemas que ciertos documentos tenían cruces cíclicos que generaba respuesta de no fin)
                        List<string> Ids = DocumentosDirectos.Select(s => s.IdDocumento).ToList();
                        // Ids is taken before AddRange, so the filter checks new entries against
                        // the list as it stood, not against other entries of the same Related
                        // batch.
                        DocumentosDirectos.AddRange(Related.Where(x => !Ids.Contains(x.IdDocumento)));

                        // Recursion re-walks the whole list but expands only unprocessed entries.
                        // For A related to B and B related to A: A is expanded and B added; the
                        // recursive call expands B, finds A already in Ids and adds nothing; the
                        // next call finds everything processed and returns.
                        await PopulateRelatedDocs(DocumentosDirectos, dpCx);                        
                    }
                }
            }
        }


        /// <summary>
        /// Ajusta el estado procesado del documento en la tabla del kardex.
        /// </summary>
        /// <param name="IdDocumento"></param>
        /// <param name="estadoProcesado"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<bool> CambiarEstadoCarteraProcesadaAsync(string IdDocumento, bool estadoProcesado, DapperContext context)
        {
            // The SQL comes from Scripts.DOCUMENTO_CambiarEstadoProcesadoEnCartera, formatted with
            // the flag as 1 or 0 in position {0} and the document id, with quotes doubled by
            // SqlLiteral, in position {1}.
            using (DapperContext dpCx = Cx.Clone(context))
            {
                //Cambio el documento a procesado
                await dpCx.ExecuteAsync(
                    string.Format(Scripts.DOCUMENTO_CambiarEstadoProcesadoEnCartera,
                                   estadoProcesado ? 1 : 0,
                                   SqlLiteral(IdDocumento)
                                 ));                
                // The method has no try/catch, so a failure in ExecuteAsync propagates to the
                // caller and true is returned only after the update has run.
                return true;
            }
        }

        /// <summary>
        /// Método para ajusta el modo de aplicar un documento a cartera (abono o de causación) en función si viene con el legalizar de anticipos o no.
        /// </summary>
        /// <param name="modoSugerido"></param>
        /// <param name="LegalizarAnticipos"></param>
        /// <returns></returns>
        public static ModoAplicarDocACartera SetModoAplicarDocACartera(ModoAplicarDocACartera modoSugerido, bool LegalizarAnticipos)
        {
            // Legalizing anticipos turns only a causation-source suggestion into Abono:
            // (DocumentoFuenteCausacion, true) gives Abono, (DocumentoFuenteCausacion, false)
            // keeps causation, and any other suggested mode is returned unchanged.
            if (LegalizarAnticipos == true && modoSugerido == ModoAplicarDocACartera.DocumentoFuenteCausacion)
                return ModoAplicarDocACartera.Abono;
            else
                return modoSugerido;
        }

        /// <summary>
        /// Actualiza la fecha de recaudo en un documento
        /// </summary>
        /// <param name="idDocumento"></param>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public static async Task ActualizarFechaRecaudoAsync(string idDocumento, DateTime? fecha)
        {
            // Opens its own Cx.Default() context, since this method takes no context argument.
            using (DapperContext Context = Cx.Default())
            {
                string query = string.Empty;
                // A date is written through ToANSI into {0}, with the id in {1}; a null date
                // selects the Null script, which receives only the id in {0}.
                if (fecha.HasValue)
                    query = string.Format(Scripts.DOCUMENTO_ActualizarFechaRecaudoFecha, fecha.ToANSI(), SqlLiteral(idDocumento));
                else
                    query = string.Format(Scripts.DOCUMENTO_ActualizarFechaRecaudoNull, SqlLiteral(idDocumento));

                await Context.ExecuteAsync(query);
            }
        }

        /// <summary>
        /// Devuelve listado de monedas con dinero en cartera para el cliente.
        /// </summary>
        /// <param name="idTercero"></param>
        /// <returns></returns>
        /// <remarks>2020-10-24 Creación</remarks>
        public static async Task<List<Merlin_Monedas>> GetMonedasEnCarteraByTercAsync(decimal idTercero, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // The left joins keep receivable rows whose header or currency is not found, and
                // those rows yield null currency columns; distinct collapses documents that share
                // a currency into one currency row.
                var cmd = @"select distinct m.* 
    from Merlin_MovimientoDocumentosFacturacion_Enc_Docs_x_Recaudar as d 
        left outer join Merlin_MovimientoDocumentosFacturacion_Enc as e on d.StrIdDocumento = e.StrIdDocumento 
        left outer join Merlin_Monedas as m on e.IntIdmoneda = m.IntIdMoneda 
    where d.NumIdContrato = @NumIdContrato 
";
                // The tercero id is bound to the NumIdContrato parameter used in the WHERE clause.
                return (await dpCx.QueryAsync<Merlin_Monedas>(cmd, new { NumIdContrato = idTercero })).ToList();
            }
        }


        public static async Task<decimal> TotalDeControlPorRubroAsync(RubroCartera[] rubros, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Cast<int> turns each RubroCartera value into its underlying integer, which is
                // how the rubros are written into the IN list.
                var Rubros = rubros.Cast<int>().ToArray();

                //verificamos si hay movimientos en cartera
                var cmd = "select count(*) as Contador from EvvaRex_vw_Cartera_Saldos where RubroCartera in (" + ListExtensions.NumberListToString(Rubros.ToList(), ",") + ")";
                // Counting first tells whether any saldo rows exist for these rubros before the
                // sum is requested.
                int contador = (await dpCx.QueryAsync<int>(cmd)).First();

                decimal Total = 0;

                // With no matching rows the sum query is skipped and Total stays 0; SUM over no
                // rows returns NULL, which a non-nullable decimal cannot hold.
                if (contador != 0)
                {
                    //sumatoria total
                    cmd = $@"select SUM(SaldoActual) as Total from EvvaRex_vw_Cartera_Saldos where RubroCartera in ({ListExtensions.NumberListToString(Rubros.ToList(), ",")})";
                    var totalResult = await dpCx.QueryAsync<decimal>(cmd);

                    // Only reached when rows exist, so the SUM query returns a value here.
                    Total = totalResult.First();
                }

                return Total;
            }
        }
        
        /// <summary>
        /// Retorna un informe de estado de cartera con vista resumen
        /// </summary>
        /// <param name="idTercero"></param>
        /// <param name="identification"></param>
        /// <param name="rubros"></param>
        /// <param name="modo"></param>
        /// <returns></returns>
        public static async Task<ObservableCollection<AccountReportByPerson>> GetAccountReportByPersonAsync(decimal idTercero, string identification, RubroCartera[] rubros, ModoConsultaSaldosTesoreria modo, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                var cmd = "";
                // Rubros are converted to integers so they can be written into the IN clause as
                // text, not bound as a parameter.
                List<int> listaRubros = rubros.Cast<int>().ToList();

                string rubrosString = ListHelper.NumberListToString(listaRubros, false, ",");

                List<SaldoCartera> saldos = new List<SaldoCartera>();

                //Armamos el comando para la consulta
                switch (modo)
                {
                    // Per tercero, identification takes priority over idTercero: with
                    // identification "900" the NIT filter is used whatever the id is; with an
                    // empty identification and idTercero 15 the tercero filter is used; with
                    // neither, only the rubro filter applies.
                    case ModoConsultaSaldosTesoreria.PorTercero:
                        cmd = $"select * from EvvaRex_vw_SaldosCarteraVencimiento_ResumenXTercero where RubroCartera in ({rubrosString}) ";
                        cmd = cmd + (!string.IsNullOrEmpty(identification) ? " and StrNitUsuario = @StrNitUsuario " : (idTercero > 0) ? " and NumIdTercero = @NumIdTercero " : "");
                        break;

                    // Per NIT, only identification can narrow the result; idTercero is not used in
                    // this mode.
                    case ModoConsultaSaldosTesoreria.PorNit:
                        cmd = $"select * from EvvaRex_vw_SaldosCarteraVencimiento_ResumenXNit where RubroCartera in ({rubrosString}) ";
                        cmd = cmd + (!string.IsNullOrEmpty(identification) ? " and StrNitUsuario = @StrNitUsuario " : "");
                        break;

                    // The general summary is filtered by rubro only.
                    case ModoConsultaSaldosTesoreria.General:
                        cmd = $"select * from EvvaRex_vw_SaldosCarteraVencimiento_ResumenGeneral where RubroCartera in ({rubrosString}) ";
                        break;
                }

                // Ordering by tercero and then rubro puts each person's rows together before they
                // are grouped in BuildReport.
                cmd = cmd + " order by NumIdTercero , RubroCartera ";

                // The parameter object always carries every value; the SQL text refers only to the
                // placeholders that the chosen mode appended.
                List<SaldoCartera> informe = (await dpCx.QueryAsync<SaldoCartera>(cmd, new { NumIdTercero = idTercero, StrNitUsuario = identification, Rubros = rubrosString })).ToList();

                // The query returns raw rows per range; grouping and per-range totals are done in
                // memory by BuildReport.
                ObservableCollection<AccountReportByPerson> Report = await BuildReport(informe, modo);

                return Report;
            }
        }

        /// <summary>
        /// Constructor de la agrupación del estado de cartera por persona.
        /// </summary>
        /// <param name="informe"></param>
        /// <param name="modo"></param>
        /// <returns></returns>
        /// <remarks>
        /// 2022-07-28 Optimización para no consultar uno a uno los tipos de documentos.
        /// </remarks>
        private static async Task<ObservableCollection<AccountReportByPerson>> BuildReport(List<SaldoCartera> informe, ModoConsultaSaldosTesoreria modo)
        {
            // The rubro descriptions are loaded from resources once per call and then looked up
            // for each group, not read again for every row.
            List<EnumDetail<RubroCartera>> EnumRubros = EvvaRex.Modelos.Shared.Base.EnumHelper.GetEnumDescriptionsFromResx<RubroCartera>();
            List<AccountReportByPerson> Result = new List<AccountReportByPerson>();

            // The grouping runs in a task started with Task.Factory.StartNew; Result is assigned
            // inside the lambda and read only after the await, so the list is complete before it
            // is wrapped.
            await Task.Factory.StartNew(() =>
            {
                // One line per tercero, NIT, name and rubro. Rango0 sums rows with a null range
                // and Rango1 to Rango5 sum ranges 1 to 5, while Total sums all rows. Rows
                // (null,100), (1,50), (3,20), (7,5) give Rango0 100, Rango1 50, Rango3 20 and
                // Total 175, so range 7 appears only in Total. First throws
                // InvalidOperationException if a rubro has no description.
                Result = informe.GroupBy(g => new { g.NumIdTercero, g.StrNitUsuario, g.StrNombreUsuario, g.RubroCartera })
                                .Select(s => new AccountReportByPerson
                                {
                                    IdTercero = s.Key.NumIdTercero,
                                    StrNitUsuario = s.Key.StrNitUsuario,
                                    StrNombreUsuario = s.Key.StrNombreUsuario,
                                    Rubro = EnumRubros.Where(r => (int)r.IdEnum == s.Key.RubroCartera).First(),
                                    Rango0 = s.Where(g => g.RangoCartera == null).Sum(r0 => r0.SaldoActual),
                                    Rango1 = s.Where(g => g.RangoCartera == 1).Sum(r1 => r1.SaldoActual),
                                    Rango2 = s.Where(g => g.RangoCartera == 2).Sum(r2 => r2.SaldoActual),
                                    Rango3 = s.Where(g => g.RangoCartera == 3).Sum(r3 => r3.SaldoActual),
                                    Rango4 = s.Where(g => g.RangoCartera == 4).Sum(r4 => r4.SaldoActual),
                                    Rango5 = s.Where(g => g.RangoCartera == 5).Sum(r5 => r5.SaldoActual),
                                    Total = s.Sum(t => t.SaldoActual)
                                })
                                .ToList();
            });

            // The grouped list is wrapped in an ObservableCollection, the type the caller
            // receives.
            ObservableCollection<AccountReportByPerson> Detalle = new ObservableCollection<AccountReportByPerson>(Result);
            return Detalle;
        }

        /// <summary>
        /// Retorna un informe de estado de cartera detallado por cuotas
        /// </summary>
        /// <param name="idTercero"></param>
        /// <param name="identification"></param>
        /// <param name="rubros"></param>
        /// <param name="modo"></param>
        /// <returns></returns>
        public static async Task<ObservableCollection<AccountReportByPerson>> GetAccountReportByPersonQuotasAsync(decimal idTercero, string identification, RubroCartera[] rubros, ModoConsultaSaldosTesoreria modo, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {

                // Rubros are converted to integers for the IN list, as in the summary report.
                List<int> listaRubros = rubros.Cast<int>().ToList();

                //Armamos el comando para la consulta
                string cmd = "select * from EvvaRex_vw_SaldosCarteraVencimiento_Cuotas ";

                // Filter priority matches the summary report: per tercero, identification wins
                // over a positive idTercero, and with neither only the rubro filter is added.
                switch (modo)
                {
                    case ModoConsultaSaldosTesoreria.PorTercero:
                        if (!string.IsNullOrEmpty(identification))
                            cmd += $" where RubroCartera in ({ListExtensions.NumberListToString(listaRubros, ",")}) and StrNitUsuario = @StrNitUsuario ";
                        else
                        if (idTercero > 0)
                            cmd += $" where RubroCartera in ({ListExtensions.NumberListToString(listaRubros, ",")}) and NumIdTercero = @NumIdTercero ";
                        else
                            cmd += $" where RubroCartera in ({ListExtensions.NumberListToString(listaRubros, ",")}) ";
                        break;
                    case ModoConsultaSaldosTesoreria.PorNit:
                        
                        // Per NIT, only identification narrows the rows; idTercero plays no part
                        // in this mode.
                        if(!string.IsNullOrEmpty(identification))
                            cmd += $" where RubroCartera in ({ListExtensions.NumberListToString(listaRubros, ",")}) and StrNitUsuario = @StrNitUsuario ";
                        else
                            cmd += $"where RubroCartera in ({ListExtensions.NumberListToString(listaRubros, ",")}) ";
                        
                        break;
                    // The general mode filters by rubro only.
                    case ModoConsultaSaldosTesoreria.General:                        
                            cmd += $" where RubroCartera in ({ListExtensions.NumberListToString(listaRubros, ",")}) ";                        
                    break;
                }

                // Rows are ordered by tercero and rubro here; BuildReportQuotas sorts its result
                // again by NIT.
                cmd += " order by NumIdTercero,RubroCartera ";

                // The quota view returns rows per document and range, and BuildReportQuotas groups
                // them by document.
                List<EvvaRex_vw_SaldosCarteraVencimiento_Cuotas> informe = (await dpCx.QueryAsync<EvvaRex_vw_SaldosCarteraVencimiento_Cuotas>(cmd, new { NumIdTercero = idTercero, StrNitUsuario = identification })).ToList();

                ObservableCollection<AccountReportByPerson> Report = await BuildReportQuotas(informe, modo);

                return Report;
            }
        }

        /// <summary>
        /// Constructor de cartera detallada
        /// </summary>
        /// <param name="informe"></param>
        /// <param name="modo"></param>
        /// <returns></returns>
        private static async Task<ObservableCollection<AccountReportByPerson>> BuildReportQuotas(List<EvvaRex_vw_SaldosCarteraVencimiento_Cuotas> informe, ModoConsultaSaldosTesoreria modo)
        {            
            List<EnumDetail<RubroCartera>> EnumRubros = EvvaRex.Modelos.Shared.Base.EnumHelper.GetEnumDescriptionsFromResx<RubroCartera>();
            List<AccountReportByPerson> Result = new List<AccountReportByPerson>();

            // As in BuildReport, the grouping runs in a started task and Result is read only after
            // the await completes.
            await Task.Factory.StartNew(() =>
            {
                // The key includes the document and its quota count, so the output has one line
                // per document and rubro. A blank or whitespace StrDocReferenciaCompras falls back
                // to IdDocumentoReducido. OverdueFees counts rows above range 1 with a positive
                // balance: ranges 1 (30), 2 (20), 3 (0), 4 (10) give 2. A null range never
                // compares greater than 1, and the lines are then sorted by NIT.
                Result = informe.GroupBy(g => new
                                {
                                    g.NumIdTercero,
                                    g.StrNitUsuario,
                                    g.IdDocumentoReducido,
                                    g.StrIdDocumento,
                                    g.DatFechaDocumento,
                                    g.StrDocReferenciaCompras,
                                    g.StrNombreUsuario,
                                    g.RubroCartera,
                                    g.NumCuotasCuentaCorriente
                                })
                                .Select(s => new AccountReportByPerson
                                {
                                    IdTercero = s.Key.NumIdTercero,
                                    StrNitUsuario = s.Key.StrNitUsuario,
                                    StrNombreUsuario = s.Key.StrNombreUsuario,
                                    StrIdDocumento = s.Key.StrIdDocumento,
                                    IdDocumentoReducido = s.Key.IdDocumentoReducido,
                                    StrDocReferenciaCompras = (string.IsNullOrWhiteSpace(s.Key.StrDocReferenciaCompras) || string.IsNullOrEmpty(s.Key.StrDocReferenciaCompras)) ? s.Key.IdDocumentoReducido : s.Key.StrDocReferenciaCompras,
                                    FechaDocumento = s.Key.DatFechaDocumento,
                                    NumCuotasCuentaCorriente = s.Key.NumCuotasCuentaCorriente,
                                    Rubro = EnumRubros.Where(r => (int)r.IdEnum == s.Key.RubroCartera).First(),
                                    Rango0 = s.Where(g => g.RangoCartera == null).Sum(r0 => r0.SaldoActual),
                                    Rango1 = s.Where(g => g.RangoCartera == 1).Sum(r1 => r1.SaldoActual),
                                    Rango2 = s.Where(g => g.RangoCartera == 2).Sum(r2 => r2.SaldoActual),
                                    Rango3 = s.Where(g => g.RangoCartera == 3).Sum(r3 => r3.SaldoActual),
                                    Rango4 = s.Where(g => g.RangoCartera == 4).Sum(r4 => r4.SaldoActual),
                                    Rango5 = s.Where(g => g.RangoCartera == 5).Sum(r5 => r5.SaldoActual),
                                    Total = s.Sum(t => t.SaldoActual),
                                    OverdueFees = s.Where(g => g.RangoCartera > 1 && g.SaldoActual > 0).Count()
                                }).OrderBy(o=>o.StrNitUsuario)
                                .ToList();
            });

            // The sorted list is wrapped in an ObservableCollection, the type the caller receives.
            ObservableCollection<AccountReportByPerson> Detalle = new ObservableCollection<AccountReportByPerson>(Result);
            return Detalle;
        }


        /// <summary>
        /// Retorna la lista de los rangos de cartera con el total de días de vencimiento que tiene asociada cada una.
        /// </summary>
        /// <returns></returns>
        public static async Task<List<Merlin_CxC_Rangos_Edades>> GetEdadesAsync(DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                try
                {
                    // Reads every row of the age-range table without a filter, one row per aging
                    // range.
                    var data = await context
                                   .Select<Merlin_CxC_Rangos_Edades>()
                                   .WithNoLock()
                                   .ToListAsync<Merlin_CxC_Rangos_Edades>();

                    return data;
                }
                catch (Exception ex)
                {
                    string x = ex.Message;
                }

                return null;
            }
        }

        /// <summary>
        /// Retorna la lista con la configuración de las edades.
        /// </summary>
        /// <returns></returns>
        public static async Task<List<Merlin_CxC_Rangos_Edades_Tipos>> GetTiposEdadesAsync(DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Reads every age-range type row without a filter.
                List<Merlin_CxC_Rangos_Edades_Tipos> data = await context
                                    .Select<Merlin_CxC_Rangos_Edades_Tipos>()
                                    .ToListAsync<Merlin_CxC_Rangos_Edades_Tipos>();

                return data;
            }
        }



        /// <summary>
        /// Devuelve información del encabezado del documento con la base para su anulación.
        /// </summary>
        /// <param name="idDoc"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<EvvaRex_vw_Cartera_DocEncabezado> GetDocEncabezadoAsync(string idDoc, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                string command = "select * from EvvaRex_vw_Cartera_DocEncabezado where StrIdDocumento = @StrIdDocumento";
                // FirstOrDefault returns null when the document has no header row, so callers must
                // handle a null header.
                EvvaRex_vw_Cartera_DocEncabezado enc = (await dpCx.QueryAsync<EvvaRex_vw_Cartera_DocEncabezado>(command, new { StrIdDocumento = idDoc })).FirstOrDefault();
                return enc;
            }
        }

        /// <summary>
        /// Devuelve información del detalle del documento con la base para su anulación.
        /// </summary>
        /// <param name="idDoc"></param>
        /// <param name="context"></param>
        /// <param name="idItem"></param>
        /// <returns></returns>
        public static async Task<List<EvvaRex_vw_Cartera_DocDetalle>> GetDocDetalleAsync(string idDoc, DapperContext context, decimal idItem = 0)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                string command = "select * from EvvaRex_vw_Cartera_DocDetalle where StrIdDocumento = @StrIdDocumento";

                // An idItem of 0 returns every detail line; any other value restricts the lines to
                // that NumIdConcepto, while both parameters are always sent.
                if (idItem != 0)
                    command += " and NumIdConcepto = @NumIdConcepto";

                List<EvvaRex_vw_Cartera_DocDetalle> lst = (await dpCx.QueryAsync<EvvaRex_vw_Cartera_DocDetalle>(command, new { StrIdDocumento = idDoc, NumIdConcepto = idItem })).ToList();
                return lst;
            }
        }

        /// <summary>
        /// Devuelve información del encabezado y detalle del doc.
        /// </summary>
        /// <param name="idDoc"></param>
        /// <param name="context"></param>
        /// <param name="idItem"></param>
        /// <returns></returns>
        public static async Task<InfoDocCartera> GetInfoDocCartera(string idDoc, DapperContext context, decimal idItem = 0)
        {
            // Header and detail are fetched one after the other with the same context; idItem
            // affects only the detail list.
            InfoDocCartera info = new InfoDocCartera
            {
                Encabezado = await GetDocEncabezadoAsync(idDoc, context),
                Detalle = await GetDocDetalleAsync(idDoc, context, idItem)
            };

            return info;
        }


        public static async Task<EstadoProceso> EliminarSaldosCarteraAsync(decimal idTercero, string idDocumento, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                EstadoProceso ok = new EstadoProceso();

                try
                {
                    // A non-null idDocumento takes priority and deletes that document's rows;
                    // otherwise a positive idTercero deletes that contract's rows; with a null
                    // document and an idTercero of 0 or less no WHERE is added and every row of
                    // the table is deleted.
                    string cmd = " delete  from EvvaRex_Cartera_Saldos ";

                    if (idDocumento != null)
                        cmd += " where StrIdDocumento = @StrIdDocumento ";
                    else
                    {
                        if (idTercero > 0)
                            cmd += " where NumIdTercero = @NumIdContrato ";
                    }

                    await dpCx.ExecuteAsync(cmd, new { StrIdDocumento = idDocumento, NumIdContrato = idTercero });
                }
                catch (Exception ex)
                {
                    // Exceptions are not rethrown; they are recorded as a critical inconsistency
                    // in the returned EstadoProceso, which callers must inspect to detect failure.
                    ok.AddInconsistencia("", "CarteraRepository.EliminarSaldosCarteraAsync()", ex, TipoInconsistencia.ErrorCritico, GrupoInconsistencias.ErroresGenerales);
                }

                // An EstadoProceso with no inconsistencies added means the delete ran without an
                // exception.
                return ok;
            }
        }



        /// <summary>
        /// Devuelve el listado de movimientos y el encabezado de documentos con sus settings asociados a una cartera por tercero ó por documento
        /// </summary>
        /// <param name="idTercero"></param>
        /// <param name="idDocumento"></param>
        /// <returns></returns>
        public static async Task<InfoCartera> GetInfoCarteraAsync(decimal idTercero, string idDocumento, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // The same filter text is inserted into both queries below; a document id takes
                // priority over a positive tercero, and with neither the queries are not narrowed.
                var filtro = string.Empty;

                if (idDocumento != null)
                    filtro = " and StrIdDocumentoCruce = @StrIdDocumento ";
                else
                    if (idTercero > 0)
                    filtro += " and M.NumIdContrato = @NumIdContrato ";

                //Encabezado
                string cmd = "SELECT E.StrIdDocumento, E.NumIdContrato, E.IntIdModulo, M.RubroCartera, M.ModoAplicarDocACartera, \n" +
                             "   M.BitAfectaCuentasxCobrar, M.BitAfectaCuentasPorPagar, T.BitTransaccionCredito, E.BitLegalizarAnticipos, \n" +
                             "   E.CompatibilidadCartera, E.DatFechaDocumento, E.NumCuotasCuentaCorriente, E.ProcesadoEnCartera , \n" +
                             "   CASE BitAnticipos WHEN 1 THEN - 1 ELSE 0 END Orden \n" +
                             "FROM Merlin_MovimientoDocumentosFacturacion_Enc AS E with (nolock) INNER JOIN \n" +
                             "   Merlin_Modulos AS M with (nolock) ON E.IntIdModulo = M.IntIdModulo INNER JOIN  \n" +
                             "   Merlin_ConceptosTransaccionales AS T with (nolock) ON E.IntIdConceptoTransaccional = T.IntIdConceptoTransaccional \n" +
                             "WHERE E.StrIdDocumento in(select distinct StrIdDocumentoCruce \n" +
                             "                               from Merlin_Movimientos as M with (nolock) \n" +
                             "                               where M.IntIdModulo in ( \n" +
                             "                                   select IntIdModulo from Merlin_Modulos with (nolock) where ModoAplicarDocACartera <> 0 ) \n" +
                             "                                  " + filtro + " )\n" +
                             "  and(E.BitOtrosIngresosEgresosNoCausados = 0)\n" +
                             "   ORDER BY M.ModoAplicarDocACartera , Orden \n";

                // Headers come only from modules whose ModoAplicarDocACartera is not 0 and exclude
                // BitOtrosIngresosEgresosNoCausados documents. Anticipo documents get Orden -1 and
                // the rest 0, so within each mode anticipos sort first. The filter refers to alias
                // M of the movements subquery, which is why the same text works in both queries.
                List<DocCarteraSettingsBase> docs = (await dpCx.QueryAsync<DocCarteraSettingsBase>(cmd, new { NumIdContrato = idTercero, StrIdDocumento = idDocumento })).ToList();

                //Movimientos
                cmd = "SELECT M.StrIdDocumento, M.StrIdDocumentoCruce, M.NumIdContrato, M.NumIdConcepto, M.NumIdTerceroVendedor, I.BitEsretencion, \n" +
                      "   I.IntTipoEspecialItem, I.BitOtrosItms_Anticipos, I.BitOtrosItms_DeIngreso, M.IntIdModulo, \n" +
                      "   M.NumValor, MI.NumValorImpuesto, M.StrIdCr_Db, Md.ModoAplicarDocACartera, E.CompatibilidadCartera, Md.BitAfectaCuentasxCobrar, \n" +
                      "   E.BitLegalizarAnticipos , CASE M.StrIdDocumento WHEN M.StrIdDocumentoCruce THEN 0 ELSE 1 END Orden \n" +
                      "   FROM Merlin_Movimientos AS M with (nolock) INNER JOIN \n" +
                      "       Merlin_ConceptosFacturacion AS I with (nolock) ON M.NumIdConcepto = I.NumIdConcepto INNER JOIN \n" +
                      "       Merlin_Modulos AS Md with (nolock) ON M.IntIdModulo = Md.IntIdModulo INNER JOIN \n" +
                      "       Merlin_MovimientoDocumentosFacturacion_Enc AS E with (nolock) ON M.StrIdDocumento = E.StrIdDocumento LEFT OUTER JOIN \n" +
                      "       merlin_vw_movimientos_Impuestos_Trans AS MI with (nolock) ON M.NumIdTransaccion = MI.NumIdTransaccion \n" +
                      "   WHERE Md.ModoAplicarDocACartera > 0 " + filtro + " \n" +
                      "   ORDER BY E.NumIdContrato , Md.ModoAplicarDocACartera , I.IntTipoEspecialItem , I.BitEsRetencion \n";

                // Movements whose document is its own cruce get Orden 0 and the others get 1; the
                // left join keeps movements with no tax row, leaving NumValorImpuesto null for
                // them.
                List<DetalleMovCarteraBase> mov = (await dpCx.QueryAsync<DetalleMovCarteraBase>(cmd, new { NumIdContrato = idTercero, StrIdDocumento = idDocumento })).ToList().AsEnumerable().ToList();

                // Both lists are exposed through their interface types, IDocCarteraSettings and
                // IDetalleMovCartera, instead of the concrete row classes.
                InfoCartera info = new InfoCartera
                {
                    Encabezados = docs.Cast<IDocCarteraSettings>().ToList<IDocCarteraSettings>().AsReadOnly().ToList(),
                    Detalle = mov.Cast<IDetalleMovCartera>().ToList<IDetalleMovCartera>().AsReadOnly().ToList()
                };

                return info;
            }
        }

        /// <summary>
        /// Devuelve la lista con las cuotas de un documento de causación
        /// </summary>
        /// <param name="idDoc"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<List<Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente>> GetMovCuotasByIdDocIdCuotaAsync(string idDoc, DapperContext context, int cuota = -1)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                List<Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente> cuotas = new List<Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente>();

                // A cuota of -1 returns every quota row for the affected document; any other value
                // also filters by NumeroCuota.
                if (cuota == -1)
                {
                    cuotas = await dpCx
                                    .Select<Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente>()
                                    .Where<Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente>(x => x.StrIdDocumentoAfectado == idDoc)
                                    .ToListAsync<Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente>();
                }
                else
                {
                    cuotas = await dpCx
                                    .Select<Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente>()
                                    .Where<Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente>(x => x.StrIdDocumentoAfectado == idDoc && x.NumeroCuota == cuota)
                                    .ToListAsync<Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente>();
                }


                return cuotas;
            }
        }



        /// <summary>
        /// Retorna la lista de las cuotas contables del documento.
        /// </summary>
        /// <param name="idDoc"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<List<Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente>> GetCtaCorrienteMovCuotasByIdDocAsync(string idDoc, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Filters on StrIdDocumento, the affecting document, unlike
                // GetMovCuotasByIdDocIdCuotaAsync, which filters on StrIdDocumentoAfectado.
                return await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente>()
                      .Where<Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente>(x => x.StrIdDocumento == idDoc)
                      .ToListAsync<Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente>();
            }
        }

       

        /// <summary>
        /// Elimina las cuotas de cartera afectadas por el documento.
        /// </summary>
        /// <param name="idDoc"></param>
        /// <returns></returns>
        public static async Task RemoveMovimientoCuotasByIdDocAsync(string idDoc, string idDocAfectado)
        {
            using (DapperContext context = Cx.Default())
            {
                // Loads the rows written by idDoc; only those whose StrIdDocumentoAfectado equals
                // idDocAfectado are deleted below, one DeleteAsync call per row.
                var movs = await GetCtaCorrienteMovCuotasByIdDocAsync(idDoc, context);

                foreach (Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente mov in movs)
                {
                    if (mov.StrIdDocumentoAfectado == idDocAfectado)
                    {
                        await context.DeleteAsync<Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente>(mov);
                    }
                }
            }
        }

        /// <summary>
        /// Elimina los detalles de cartera asociados a un documento.
        /// </summary>
        /// <param name="idDoc"></param>
        /// <returns></returns>
        public static async Task RemoveCuentaCorrienteCuotasByIdDocAsync(string idDoc)
        {
            using (DapperContext context = Cx.Default())
            {
                // Rows are read and then deleted one by one on the same context; with no quota
                // rows for the document nothing is deleted.
                List<EvvaRex_CuentaCorriente_Cuotas> Cuotas = await GetCtaCorrienteCuotasByIdDocAsync(idDoc, context);

                foreach (EvvaRex_CuentaCorriente_Cuotas cuota in Cuotas)
                {
                    await context.DeleteAsync<EvvaRex_CuentaCorriente_Cuotas>(cuota);
                }
            }
        }

        /// <summary>
        /// Retorna la lista de las cuotas contables del documento.
        /// </summary>
        /// <param name="idDoc"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<List<EvvaRex_CuentaCorriente_Cuotas>> GetCtaCorrienteCuotasByIdDocAsync(string idDoc, DapperContext context, int cuota = -1)
        {
            // Uses the caller's context directly instead of going through Cx.Clone, unlike most
            // methods of this class.
            List<EvvaRex_CuentaCorriente_Cuotas> cuotas = new List<EvvaRex_CuentaCorriente_Cuotas>();

            // A cuota of -1 returns all quotas of the document; any other value also filters by
            // NumeroCuota.
            if (cuota == -1)
            {
                cuotas = await context.Select<EvvaRex_CuentaCorriente_Cuotas>()
                        .Where<EvvaRex_CuentaCorriente_Cuotas>(x => x.StrIdDocumento == idDoc)
                        .ToListAsync<EvvaRex_CuentaCorriente_Cuotas>();
            }
            else
            {
                cuotas = await context.Select<EvvaRex_CuentaCorriente_Cuotas>()
                      .Where<EvvaRex_CuentaCorriente_Cuotas>(x => x.StrIdDocumento == idDoc && x.NumeroCuota == cuota)
                      .ToListAsync<EvvaRex_CuentaCorriente_Cuotas>();
            }
            return cuotas;
        }

        /// <summary>
        /// Genera la proyección de cartera a partir del movimiento el encabezado del documento origen y de las cuotas existentes.
        /// </summary>
        /// <param name="idDoc"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        /// <remarks>
        /// 2022-02-20 se quita información para no consulta.
        /// </remarks>
        private static async Task<ResultadoProyeccion> GetResultadoProyeccion(string idDoc, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Loads the document header and then its quotas, and builds the same result as the
                // public overload from them.
                Merlin_MovimientoDocumentosFacturacion_Enc doc = await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>()
                                                                          .Where<Merlin_MovimientoDocumentosFacturacion_Enc>(x => x.StrIdDocumento == idDoc)
                                                                          .FirstOrDefaultAsync<Merlin_MovimientoDocumentosFacturacion_Enc>();

                
                //Cuotas
                List<EvvaRex_CuentaCorriente_Cuotas> cuotas = await dpCx.Select<EvvaRex_CuentaCorriente_Cuotas>()
                                                                           .Where<EvvaRex_CuentaCorriente_Cuotas>(x => x.StrIdDocumento == idDoc)
                                                                           .ToListAsync<EvvaRex_CuentaCorriente_Cuotas>();

                // A null ValorInicial becomes 0, and ValorCuotasAdicionalesCuentaCorriente is
                // copied unchanged.
                ResultadoProyeccion result = new ResultadoProyeccion
                {
                    Cuotas = cuotas,
                    CuotaInicial = doc.ValorInicial ?? 0,
                    ValorCuotasAdicionales = doc.ValorCuotasAdicionalesCuentaCorriente
                };

                return result;
            }
        }

        /// <summary>
        /// Genera la proyección de cartera a partir del movimiento el encabezado del documento origen y de las cuotas existentes.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="cuotas"></param>
        /// <returns></returns>
        /// <remarks>2021-01-25 se creó un sobrecargado para cuando ya existen las cuotas.</remarks>
        public static ResultadoProyeccion GetResultadoProyeccion(Merlin_MovimientoDocumentosFacturacion_Enc doc, List<EvvaRex_CuentaCorriente_Cuotas> cuotas)
        {            
            // Does no database access and stores the given cuotas list reference as is; a null
            // ValorInicial becomes 0.
            ResultadoProyeccion result = new ResultadoProyeccion
            {
                Cuotas = cuotas,
                CuotaInicial = doc.ValorInicial ?? 0,
                ValorCuotasAdicionales = doc.ValorCuotasAdicionalesCuentaCorriente
            };

            return result;
        }

        /// <summary>
        /// Devuelve la cantidad de documentos en cartera en la base de datos.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<decimal> CantidadDocumentosEnCarteraAsync(DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Counts non-annulled documents whose module affects either accounts receivable or
                // accounts payable.
                var cmd = @"select count(*) as Documentos
    from Merlin_MovimientoDocumentosFacturacion_Enc
    where IntIdModulo in (select IntIdModulo
                           from Merlin_Modulos 
                           where BitAfectaCuentasxCobrar = 1 or BitAfectaCuentasPorPagar = 1 )
   and BitEstadoAnulado = 0 ";

                var docs = (await dpCx.QueryAsync<decimal>(cmd)).First();

                return docs;
            }
        }

        /// <summary>
        /// Duplica las comillas simples para incluir el valor dentro de un literal de texto SQL.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL string: AB'12 becomes
            // AB''12, and null stays null.
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Row shape for the grouped query in GetEstadoCarteraMerlinByTerceroAsync, holding a
        /// nature code and its summed value.
        /// </summary>
        private class Consolidado
        {
            public string Naturaleza { get; set; }
            public decimal Valor { get; set; }
        }
    }
}
