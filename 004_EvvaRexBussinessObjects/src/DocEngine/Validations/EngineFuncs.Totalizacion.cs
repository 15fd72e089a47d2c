/*
 * Computes the totals of accounting documents in two ways: in bulk for a list of summarised
 * documents, and interactively for one document being edited. The bulk path runs five queries one
 * after another on one cloned context and keeps the rows in local lists. It then totalizes the
 * documents in parallel, and each document picks its own rows out of those lists by document id.
 * The interactive path builds the same kind of input from the lines the document holds in memory,
 * then runs the optional validations set in its configuration. Both paths end in
 * TotalizarDocumento, which computes the totals.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Totaliza documentos según su tipo de movimiento aplicando filtros y manejo de stock
        /// </summary>
        /// <param name="parms">Parámetros del control documental, con la lista de documentos a totalizar</param>
        public static async Task TotalizarDocumentos(ControlDocumentalParms parms)
        {
            // These five lists are filled by the query lambdas below and only read by the parallel
            // pass. All writes finish before Parallel.ForEach starts, so the worker threads never
            // see a list that is still changing.
            var detalle = new List<Modelos.Shared.Items.InfoTotalizarDetallado>();
            var baseImpuestos = new List<Modelos.Shared.Items.InfoTotalizarBaseImpuesto>();
            var otrosMovs = new List<Modelos.Shared.Items.InfoTotalizarOtrosMovimientos>();
            var detalleCaja = new List<Modelos.Shared.Items.InfoTotalizarCaja>();
            var naturalezaCaja = new List<Modelos.Shared.Items.InfoTotalizarNaturalezaCaja>();
            var docs = parms.Documentos;
            var origenes = parms.Origenes;
            var whereClause = parms.WhereClause;
            //QUERYS PARA DETALLES DNC, PMT, PSD
            Action<ResumenDocumento, System.Threading.Tasks.ParallelLoopState> totalizarDoc =
                (doc, state) =>
                {
                    // Break keeps iterations after this one from starting, but the rest of this
                    // lambda still runs for the current document.
                    if (parms.CancelToken.IsCancellationRequested)
                        state.Break();
                    var info = LlenarInfoTotalizar(doc);
                    // Passes null as the third argument and stores the returned totals on the
                    // summary. The interactive path passes its existing totals object instead.
                    doc.Totales = TotalizarDocumento(info, parms.TotalizarFletes, null);
                    doc.StrObservacionDocumento = doc.StrObservacionDocumento?.RemoveReturn() ?? string.Empty;
                    // Only documents without document control take a cash box name. It comes from
                    // the first cash row found for the document, or is empty when there is none.
                    if (info.ModoControlDocumental == ModoControlDocumental.SinControlDocumental)
                        doc.NombreCaja = info.DetalleCaja.FirstOrDefault()?.StrNombreCaja ?? string.Empty;
                    // ActualizarProgreso is called from several worker threads at once, once per
                    // document.
                    parms.ActualizarProgreso($"{Labels.GENERAL_Totalizando}: {doc.IdDoc}");
                }; 

            // Llena la información para totalizar el documento con los datos previamente consultados
            Modelos.Shared.Items.InfoTotalizar LlenarInfoTotalizar(ResumenDocumento documento)
            {
                // If the text does not parse, mod keeps the default value of the enum and no error
                // is raised.
                Enum.TryParse(documento.StrModoControlDocumental, out ModoControlDocumental mod);
                // Every list is filtered by this id. A document with no rows gets an empty detail
                // list and zero sums. With no nature row it gets the default NaturalezaCaja. For
                // example, base rows of 40 and 60 for one id give BaseImpuestos = 100.
                var idDcto = documento.StrIdDocumento;
                return new Modelos.Shared.Items.InfoTotalizar
                {
                    Id = idDcto,
                    Documento = documento.StrIdDocumentoFinal,
                    Detalle = detalle.Where(x => x.StrIdDocumento == idDcto).ToList(),
                    BaseImpuestos = baseImpuestos.Where(x => x.StrIdDocumento == idDcto).Sum(s => s.NumValor),
                    OtrosMovimientos = otrosMovs.Where(x => x.StrIdDocumento == idDcto).Sum(s => s.NumValor),
                    DetalleCaja = detalleCaja.Where(x => x.StrIdDocumento == idDcto).ToList(),
                    NaturalezaCaja = naturalezaCaja.Where(x => x.StrIdDocumento == idDcto).Select(s => s.NaturalezaCaja).FirstOrDefault(),
                    Modulo = documento.IntIdModulo,
                    PorcentajeDescuentoPiePagina = documento.PorcentajeDescuentoPiePagina,
                    ModoControlDocumental = mod,
                };
            }
            
            // One cloned context serves all five queries and is disposed when the method returns.
            // The queries are awaited one at a time, so they never overlap on it.
            using var dpCx = parms.Context.Clone();
            Func<Task> fDetalle = async () =>
            {
                foreach (var origen in origenes)
                {
                    // This text is only used in the error message of this origin.
                    var str = GetOrigenMovByTablaTypeAsync(origen).OrigenMovToString();
                    var strTablaImp = origen.GetNombreTablaImpuestos();
                    var strTablaMov = origen.GetNombreTablaMovimientos();
                    var strQuery = QueryDetalle(origen, strTablaMov, strTablaImp, false, whereClause);
                    try
                    {
                        // Rows from each origin are appended. If one origin's query throws, rows
                        // already loaded from earlier origins are kept and the loop goes on with
                        // the next origin.
                        detalle.AddRange((await dpCx.QueryAsync<Modelos.Shared.Items.InfoTotalizarDetallado>(strQuery, new
                        {
                            idTercero = parms.IdTercero,
                            fechaInicial = parms.StartDate,
                            fechaFinal = parms.EndDate,
                            idModulo = parms.IdTipoDocumento
                        })).ToList());
                    }
                    catch (Exception e)
                    {
                        // Errors are recorded as inconsistencies instead of being thrown, so
                        // totalization still runs. The documents of the failed origin then get no
                        // detail rows.
                        parms.EstadoValidar.AddInconsistencia(string.Empty, $"Error al totalizar el detalle para documentos del tipo {str}.", e);
                    }
                }
            };

            Func<Task> fBaseMov = async () =>
            {
                foreach (var origen in origenes)
                {
                    var strTablaImp = origen.GetNombreTablaImpuestos();
                    var strTablaMov = origen.GetNombreTablaMovimientos();
                    // The base-tax query takes the movement and tax tables of each origin. Its
                    // rows are appended just like the detail rows.
                    var strQuery = QueryBaseImpuesto(strTablaMov, strTablaImp, false, whereClause);
                    try
                    {
                        baseImpuestos.AddRange((await dpCx.QueryAsync<Modelos.Shared.Items.InfoTotalizarBaseImpuesto>(strQuery, new
                        {
                            idTercero = parms.IdTercero,
                            fechaInicial = parms.StartDate,
                            fechaFinal = parms.EndDate,
                            idModulo = parms.IdTipoDocumento
                        })).ToList());
                    }
                    catch (Exception e)
                    {
                        parms.EstadoValidar.AddInconsistencia(string.Empty, $"Error al totalizar la base de impuestos para documentos del tipo {origen}.", e);
                    }
                }
            };

            Func<Task> fOtrosMov = async () =>
            {
                // Other movements, cash detail and cash nature are each read with one query for
                // all origins.
                var strQuery = QueryOtrosMovimientos(false, whereClause);
                try
                {
                    var queryOtrosMov = await dpCx.QueryAsync<Modelos.Shared.Items.InfoTotalizarOtrosMovimientos>(strQuery, new
                    {
                        idTercero = parms.IdTercero,
                        fechaInicial = parms.StartDate,
                        fechaFinal = parms.EndDate,
                        idModulo = parms.IdTipoDocumento
                    });
                    // Replaces the list instead of appending to it. On failure the list stays
                    // empty, so every document gets OtrosMovimientos = 0.
                    otrosMovs = queryOtrosMov.ToList();
                }
                catch (Exception e)
                {
                    parms.EstadoValidar.AddInconsistencia(string.Empty, "Error al totalizar otros movimientos.", e);
                }
            };

            Func<Task> fDetalleCaja = async () =>
            {
                var strQuery = QueryDetalleCaja(false, whereClause);
                try
                {
                    var queryDetalleCaja = await dpCx.QueryAsync<Modelos.Shared.Items.InfoTotalizarCaja>(strQuery, new
                    {
                        idTercero = parms.IdTercero,
                        fechaInicial = parms.StartDate,
                        fechaFinal = parms.EndDate,
                        idModulo = parms.IdTipoDocumento
                    });
                    // On failure the list stays empty, so no document gets cash rows or a cash box
                    // name.
                    detalleCaja = queryDetalleCaja.ToList();
                }
                catch (Exception e)
                {
                    parms.EstadoValidar.AddInconsistencia(string.Empty, "Error al totalizar el detalle de caja.", e);
                }
            };

            Func<Task> fNaturalezaCaja = async () =>
            {
                var strQuery = QueryNaturalezaCaja(false, whereClause);
                try
                {
                    var queryNaturalezaCaja = await dpCx.QueryAsync<Modelos.Shared.Items.InfoTotalizarNaturalezaCaja>(strQuery, new
                    {
                        idTercero = parms.IdTercero,
                        fechaInicial = parms.StartDate,
                        fechaFinal = parms.EndDate,
                        idModulo = parms.IdTipoDocumento
                    });
                    // On failure each document's NaturalezaCaja is the default value.
                    naturalezaCaja = queryNaturalezaCaja.ToList();
                }
                catch (Exception e)
                {
                    parms.EstadoValidar.AddInconsistencia(string.Empty, "Error al totalizar la naturaleza de caja.", e);
                }
            };

            //Ejecuta de forma asíncrona los Querys
            parms.ActualizarProgreso($"{Labels.GENERAL_Consultando}: {string.Join(", ", parms.Origenes)}");
            // The queries must all finish before the parallel pass, because LlenarInfoTotalizar
            // reads the lists they fill. The awaits run them in sequence, not at the same time.
            await fDetalle();
            await fBaseMov();
            await fOtrosMov();
            await fDetalleCaja();
            await fNaturalezaCaja();
            parms.ActualizarProgreso($"{Labels.PANTALLA_PROCESO_DE_CONTADO_SIN_DESPACHO_Totalizar}: {string.Join(", ", parms.Origenes)}");
            //Totaliza en paralelo los resúmenes de documentos obtenidos
            System.Threading.Tasks.Parallel.ForEach(docs, totalizarDoc);
        }

        /// <summary>
        /// Totals are computed again from the lines held in memory.
        /// </summary>
        public static async Task TotalizarDocumentoInteractivo(this EngineDocument doc)
        {
            // Every item in Detail is cast to Merlin_Movimientos, so any other type there would
            // throw InvalidCastException.
            var list = doc.Detail.ToList();
            // Lines are split by their debit or credit flag. A line whose flag is neither "D" nor
            // "C" is counted in neither total.
            doc.Totals.TotalDebito = list.Where(x => ((Merlin_Movimientos)x).StrIdCr_Db == "D").Sum(s => ((Merlin_Movimientos)s).NumValor);
            doc.Totals.TotalCredito = list.Where(x => ((Merlin_Movimientos)x).StrIdCr_Db == "C").Sum(s => ((Merlin_Movimientos)s).NumValor);
            // Tax values go on the same side as the line that carries them.
            doc.Totals.TotalDebito += list.Where(x => ((Merlin_Movimientos)x).StrIdCr_Db == "D").Sum(s => ((Merlin_Movimientos)s).Impuestos.Sum(i => i.NumValorImpuesto));
            doc.Totals.TotalCredito += list.Where(x => ((Merlin_Movimientos)x).StrIdCr_Db == "C").Sum(s => ((Merlin_Movimientos)s).Impuestos.Sum(i => i.NumValorImpuesto));
            // Example: one "D" line of 100 with 19 of tax and one "C" line of 50 give debit 119,
            // credit 50 and ValorTotal 69. The absolute value makes the result the same whichever
            // side is larger.
            doc.Totals.ValorTotal = Math.Abs(doc.Totals.TotalDebito - doc.Totals.TotalCredito);
            var resultConceptos = await Cache.Get<Modelos.Shared.Items.InfoTotalizarItem>(list.Where(s => ((Merlin_Movimientos)s).NumIdConcepto != 0).Select(s => ((Merlin_Movimientos)s).NumIdConcepto).ToList(), doc.Context, false);
            // Freight is hidden when the flags object is null.
            var mostrarFletes = doc.TotalFlags != null && doc.TotalFlags.MostrarFletes;
            // The detail holds only lines whose billing concept is loaded. A null retention flag
            // counts as not a retention.
            var info = new Modelos.Shared.Items.InfoTotalizar
            {
                Detalle = doc.Detail.Where(x => ((Merlin_Movimientos)x).Merlin_ConceptosFacturacion != null)
                    .Select(s => new Modelos.Shared.Items.InfoTotalizarDetallado
                    {
                        NumValor = ((Merlin_Movimientos)s).NumValor,
                        NumCantidad = ((Merlin_Movimientos)s).NumCantidad,
                        NumValorImpuesto = ((Merlin_Movimientos)s).ValorTotalImpuestos,
                        NumValorDescuentoComercial = ((Merlin_Movimientos)s).NumValorDescuentoComercial,
                        BitEsFlete = ((Merlin_Movimientos)s).Merlin_ConceptosFacturacion.BitEsFlete,
                        BitEsretencion = ((Merlin_Movimientos)s).Merlin_ConceptosFacturacion.BitEsretencion ?? false,
                        NumCostoTotal = ((Merlin_Movimientos)s).NumCostoTotal,
                    }).ToList(),
                DetalleCaja = (doc.MovimientoCaja ?? new AsyncObservableCollection<Merlin_Movimientos_Caja>()).Select(s => new Modelos.Shared.Items.InfoTotalizarCaja
                {
                    StrIdCr_Db = s.StrIdCr_Db,
                    NumValor = s.NumValor,
                }).ToList(),
                NaturalezaCaja = doc.Header.Merlin_Modulos.NaturalezaCaja,
                BaseImpuestos = await TotalizarBaseImpuesto(doc),
                OtrosMovimientos = doc.OtrosMov == null ? 0 : doc.OtrosMov.Sum(s => s.NumValor),
                PorcentajeDescuentoPiePagina = doc.Header.PorcentajeDescuentoPiePagina,
            };
            // Passes doc.Totals as the third argument and ignores the return value. The
            // validations below run after this call, so they see the totals computed here.
            TotalizarDocumento(info, mostrarFletes, doc.Totals);
            //INSERTAR EN ESTA FUNCION VALIDACIONES ESPECIALES QUE TIENE QUE IR EN ABH
            if (doc.Config.Behavior.EncBehavior.ContainsValidation("RevisarCondicionesCarteraCxC"))
                await RevisarCondicionesCarteraCxC(doc);

            // This runs only when the header behavior lists this validation by name, and always
            // after the portfolio check above.
            if (doc.Config.Behavior.EncBehavior.ContainsValidation("PasarDocDeContadoACredito"))
                await PasarDocDeContadoACredito(doc);
        }

        /// <summary>
        /// A tax with a fixed value adds nothing to the base. IVA on construction works (AIU) uses the Aiu_U portion, and
        /// every other tax uses the line's value. A line is added once for each tax it carries, so
        /// a 100 line with two percentage taxes adds 200.
        /// </summary>
        static async Task<decimal> TotalizarBaseImpuesto(EngineDocument doc)
        {
            // A document with no lines, or with lines that carry no taxes, returns 0.
            var baseImp = 0M;
            // The foreach casts each detail item to Merlin_Movimientos.
            foreach (Merlin_Movimientos m in doc.Detail)
            {
                foreach (var i in m.Impuestos)
                {
                    // The tax type is read from the cache once for each tax on each line, awaited
                    // one after another.
                    var tipoImpuesto = await Cache.GetAsync<Merlin_ConceptosFacturacionTipoImpuesto>((int)i.TipoImpuesto, doc.Context, false);
                    // Example: a line with NumValor 100 and Aiu_U 10 that carries construction IVA
                    // plus a fixed-value tax adds 10 + 0 = 10.
                    baseImp += tipoImpuesto.BitTieneValorFijo ? 0 : i.TipoImpuesto == TiposDeImpuestos.IvaObrasdeConstruccion ? m.Aiu_U : m.NumValor;
                }
            }
            return baseImp;
        }

		/// <summary>
		/// Consulta las comandas asociadas al documento
		/// </summary>
		public static async Task<List<EvvaRex_ABH_Comanda>> ConsultarComandas(IDapperContext dpCx, string idDocumento)
		{
			// The document id is passed as a query parameter, not written into the SQL text. Every
			// column of the matching rows is read.
			var qry = $@"SELECT * FROM [dbo].[EvvaRex_ABH_Comandas] WHERE IdDocumentoERP = @idDocumento";
			// Returns an empty list when no row matches.
			return (await dpCx.QueryAsync<EvvaRex_ABH_Comanda>(qry, new { idDocumento })).ToList();
		}
	}
}
