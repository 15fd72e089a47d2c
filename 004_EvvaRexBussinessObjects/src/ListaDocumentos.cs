/*
 * Reads billing document headers through LINQ to Entities and defines FiltrosDocumento, the filter
 * object the acopio queries consume. Date bounds are widened to whole days, either inside the
 * method or by the FiltrosDocumento property setters, so inclusive comparisons cover the full
 * first and last day. CausacionesAcopio takes its document type from company parameters,
 * optionally narrows to one contract, and returns the newest CantidadRegistros rows.
 * PlanillasAcopio first calls CheckFilters, which throws when a required filter is invalid, and
 * then appends the results of one or two queries into a single list.
 */
using EvvaRex.Helpers;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace EvvaRex.BussinessObjects
{
    public static class ListaDocumentos
    {

        /// <summary>
        /// Obtiene una lista de documentos basada en los datos recibidos como parametro
        ///     1. Fecha inicial
        ///     2. Fecha final
        ///     3. Id de tipo de documento
        /// </summary>
        /// <param name="FechaInicial"></param>
        /// <param name="FechaFinal"></param>
        /// <param name="IntIdDocumento"></param>
        /// <param name="db"></param>
        /// <returns></returns>
        public static List<Merlin_MovimientoDocumentosFacturacion_Enc> DocumentosPorFechaTipo(DateTime FechaInicial, DateTime FechaFinal, int IntIdDocumento, EvvaRexEntities db)
        {
            // Start is moved to the beginning of its day and end to FechasHelper's end of day, so
            // documents timed anywhere on the last day still match.
            DateTime fechaInicial = FechasHelper.IncioDelDia(FechaInicial);
            DateTime fechaFinal = FechasHelper.FinDelDia(FechaFinal, 999);

            return db.Merlin_MovimientoDocumentosFacturacion_Enc.Where(d => d.DatFechaDocumento >= fechaInicial &&
                                                                            d.DatFechaDocumento <= fechaFinal &&
                                                                            d.IntIdDocumento == IntIdDocumento).ToList();
        }

        /// <summary>
        /// Obtiene una lista de documentos de tipo causacion acopio, basada en los filtros recibidos como parametro
        /// </summary>
        /// <param name="filtros"></param>
        /// <param name="db"></param>
        /// <returns></returns>
        public static List<Merlin_MovimientoDocumentosFacturacion_Enc> CausacionesAcopio(FiltrosDocumento filtros, EvvaRexEntities db)
        {
            // The document type id comes from the company parameter "TipoDocCausacionAcopio", not
            // from the filters.
            int IdDocumento = (int)ParametrosEmpresa.ParametroEmpresaToInt("TipoDocCausacionAcopio");
            // A null Tercero means no contract restriction; otherwise only that contract's
            // documents are returned.
            if (filtros.Tercero == null)
            {
                // The dates are already day-normalized by the FiltrosDocumento setters, and
                // annulled documents are excluded. CantidadRegistros defaults to 0 when the two-
                // or three-argument constructor is used, and Take(0) then yields no rows.
                var q = db.Merlin_MovimientoDocumentosFacturacion_Enc.Where(d => d.IntIdDocumento == IdDocumento &&
                                                                                    d.DatFechaDocumento >= filtros.FechaInicial && d.DatFechaDocumento <= filtros.FechaFinal && d.BitEstadoAnulado == false).OrderByDescending(x => x.DatFechaDocumento).Take(filtros.CantidadRegistros);

                // Count() runs its own query before ToList; both branches return a list and never
                // null.
                if (q.Count() > 0)
                    return q.ToList();
                else
                    return new List<Merlin_MovimientoDocumentosFacturacion_Enc>();

            }
            else
            {
                // Same query as the branch above, plus a match on the NumIdContrato of the given
                // Tercero.
                var q = db.Merlin_MovimientoDocumentosFacturacion_Enc.Where(d => d.IntIdDocumento == IdDocumento &&
                                                                                    d.DatFechaDocumento >= filtros.FechaInicial && d.DatFechaDocumento <= filtros.FechaFinal
                                                                                    && d.NumIdContrato == filtros.Tercero.NumIdContrato
                                                                                    && d.BitEstadoAnulado == false).OrderByDescending(x => x.DatFechaDocumento).Take(filtros.CantidadRegistros);

                if (q.Count() > 0)
                    return q.ToList();
                else
                    return new List<Merlin_MovimientoDocumentosFacturacion_Enc>();
            }

        }

        /// <summary>
        /// Works like DocumentosPorFechaTipo but filters by module id, and the query runs against
        /// Credentials.Db.
        /// </summary>
        public static List<Merlin_MovimientoDocumentosFacturacion_Enc> DocumentosPorFechaModulo(DateTime FechaInicial, DateTime FechaFinal, int IntIdModulo, EvvaRexEntities db)
        {
            DateTime fechaInicial = FechasHelper.IncioDelDia(FechaInicial);
            DateTime fechaFinal = FechasHelper.FinDelDia(FechaFinal, 999);

            return Credentials.Db.Merlin_MovimientoDocumentosFacturacion_Enc.Where(d => d.DatFechaDocumento >= fechaInicial &&
                                                                            d.DatFechaDocumento <= fechaFinal &&
                                                                            d.IntIdModulo == IntIdModulo).ToList();
        }

       

        /// <summary>
        /// Obtiene una lista de documentos de tipo planilla de acopio, basada en los filtros recibidos como parametro
        /// </summary>
        /// <param name="filtros"></param>
        /// <param name="db"></param>
        /// <returns></returns>
        public static List<Merlin_MovimientoDocumentosFacturacion_Enc> PlanillasAcopio(FiltrosDocumento filtros, EvvaRexEntities db)
        {
            // Accumulates the results of every query that runs; it is returned empty when nothing
            // matches.
            List<Merlin_MovimientoDocumentosFacturacion_Enc> planillas = new List<Merlin_MovimientoDocumentosFacturacion_Enc>();
            try
            {
                // Throws EvvaRexException if dates are inverted, no warehouses are selected or the
                // module is 0. EstadoPlanilla has no case in CheckFilters, so it contributes only
                // a line break.
                filtros.CheckFilters(new FiltrosDocumentoRequeridos[] { FiltrosDocumentoRequeridos.EstadoPlanilla, FiltrosDocumentoRequeridos.ListaBodegasAcopio, FiltrosDocumentoRequeridos.Modulo, FiltrosDocumentoRequeridos.RangoFechas });
                // With TodasLasPlanillas, the liquidated and confirmed flags are ignored, and
                // every document of the module within the range at the selected warehouses is
                // returned.
                if (filtros.TodasLasPlanillas)
                {
                    var screpc = db.Merlin_MovimientoDocumentosFacturacion_Enc.Where(d =>
                                                        d.IntIdModulo == filtros.IntIdmodulo &&
                                                        d.DatFechaDocumento >= filtros.FechaInicial && d.DatFechaDocumento <= filtros.FechaFinal && filtros.ArrayBodegasAcopioSeleccionadas.Contains((int)d.IntIdbodegaAcopio));

                    if (screpc.Count() > 0)
                        planillas.AddRange(screpc.ToList());
                }
                else
                {
                    // Both flags must equal the filter values exactly, and the contribution must
                    // not be liquidated; IntIdbodegaAcopio is cast to int to test it against the
                    // selected ids.
                    var q = db.Merlin_MovimientoDocumentosFacturacion_Enc.Where(d =>
                                                        d.IntIdModulo == filtros.IntIdmodulo &&
                                                        d.DatFechaDocumento >= filtros.FechaInicial && d.DatFechaDocumento <= filtros.FechaFinal
                                                        && d.PlanillaAcopioLiquidada == filtros.PlanillaAcopioLiquidada
                                                        && d.PlanillaAcopioConfirmada == filtros.PlanillaAcopioConfirmada
                                                        && d.PlanillaAcopioAporteLiquidado == false && filtros.ArrayBodegasAcopioSeleccionadas.Contains((int)d.IntIdbodegaAcopio)); // Siempre será falso

                    if (q.Count() > 0)
                        planillas.AddRange(q.ToList());


                    // Appends liquidated documents whose contribution is unliquidated, regardless
                    // of their confirmation flag, after the rows already added by the previous
                    // query.
                    if (filtros.IncluirPlanillasLiquidadasSinAporte)
                    {
                        var p = db.Merlin_MovimientoDocumentosFacturacion_Enc.Where(d =>
                                                            d.IntIdModulo == filtros.IntIdmodulo &&
                                                            d.DatFechaDocumento >= filtros.FechaInicial && d.DatFechaDocumento <= filtros.FechaFinal
                                                            && d.PlanillaAcopioLiquidada == true
                                                            && d.PlanillaAcopioAporteLiquidado == false && filtros.ArrayBodegasAcopioSeleccionadas.Contains((int)d.IntIdbodegaAcopio)); // Siempre será falso

                        if (p.Count() > 0)
                            planillas.AddRange(p.ToList());
                    }

                }


                return planillas;
            }
            catch (Exception)
            {

                // throw; rethrows with the original stack, so CheckFilters failures reach the
                // caller unchanged.
                throw;
            }

        }

    }

    /// <summary>
    /// Filter values for the ListaDocumentos queries; the date and warehouse setters transform what
    /// they store.
    /// </summary>
    public class FiltrosDocumento
    {
        public FiltrosDocumento()
        {

        }
        public FiltrosDocumento(DateTime Desde, DateTime Hasta)
        {
            FechaFinal = Hasta;
            FechaInicial = Desde;
        }
        public FiltrosDocumento(DateTime Desde, DateTime Hasta, Merlin_Contratos tercero)
        {
            FechaFinal = Hasta;
            FechaInicial = Desde;
            Tercero = tercero;
        }
        public FiltrosDocumento(DateTime Desde, DateTime Hasta, Merlin_Contratos tercero, int cantidadRegistros)
        {
            FechaFinal = Hasta;
            FechaInicial = Desde;
            Tercero = tercero;
            CantidadRegistros = cantidadRegistros;
        }

        /// <summary>
        /// Stays 0 unless set, which limits CausacionesAcopio to no rows.
        /// </summary>
        int _CantidadRegistros = 0;
        public int CantidadRegistros { get { return _CantidadRegistros; } set { _CantidadRegistros = value; } }
        private Merlin_Contratos _Tercero;
        public Merlin_Contratos Tercero { get { return _Tercero; } set { _Tercero = value; } }
        private DateTime _FechaInicial;
        /// <summary>
        /// Every stored start date is moved to the beginning of its day, so later reads never
        /// return a time within the day.
        /// </summary>
        public DateTime FechaInicial { get { return _FechaInicial; } set { _FechaInicial = FechasHelper.IncioDelDia(value); } }
        private DateTime _FechaFinal;
        /// <summary>
        /// Every stored end date becomes FechasHelper's end of day, called with 999, making
        /// inclusive comparisons cover the whole final day.
        /// </summary>
        public DateTime FechaFinal { get { return _FechaFinal; } set { _FechaFinal = FechasHelper.FinDelDia(value, 999); } }
        /// <summary>
        /// Nullable, but CheckFilters treats only 0 as missing.
        /// </summary>
        public int? IntIdmodulo { get; set; }
        public bool PlanillaAcopioLiquidada { get; set; }
        public bool PlanillaAcopioConfirmada { get; set; }
        public bool IncluirPlanillasLiquidadasSinAporte { get; set; }
        public bool TodasLasPlanillas { get; set; }


        private List<Merlin_INV_Bodegas> _ListaBodegasAcopio;
        /// <summary>
        /// The queries read the int list derived here from each IntIdBodega; assigning an empty
        /// list leaves the previous ids, or null if none were ever derived.
        /// </summary>
        public List<Merlin_INV_Bodegas> ListaBodegasAcopio { get { return _ListaBodegasAcopio; } set { _ListaBodegasAcopio = value; if (_ListaBodegasAcopio.Count > 0) ArrayBodegasAcopioSeleccionadas = _ListaBodegasAcopio.Select(b => b.IntIdBodega).ToList(); } }
        /// <summary>
        /// Setting this directly bypasses ListaBodegasAcopio, which CheckFilters still checks for
        /// being empty.
        /// </summary>
        public List<int> ArrayBodegasAcopioSeleccionadas { get; set; }



        /// <summary>
        /// Runs each requested check in order, concatenates the messages of the failed ones and
        /// throws if any fail, so it never returns false.
        /// </summary>
        public bool CheckFilters(FiltrosDocumentoRequeridos[] filtros)
        {
            bool esValido = true;
            string msg = "";
            foreach (FiltrosDocumentoRequeridos f in filtros)
            {
                switch (f)
                {
                    case FiltrosDocumentoRequeridos.RangoFechas:
                        // Uses the normalized values; equal days pass because the end lies at the
                        // close of the start's day.
                        if (FechaFinal < FechaInicial)
                        {
                            esValido = false;
                            msg += Recursos.Lenguaje.Errores.FILTRODOCUMENTOS_Fechas;
                        }
                        break;
                    case FiltrosDocumentoRequeridos.ListaBodegasAcopio:
                        // Checks the entity list, not ArrayBodegasAcopioSeleccionadas.
                        if (ListaBodegasAcopio == null || ListaBodegasAcopio.Count == 0)
                        {
                            esValido = false;
                            msg += Recursos.Lenguaje.Errores.FILTRODOCUMENTOS_ListaBodegas;
                        }
                        break;
                    case FiltrosDocumentoRequeridos.Modulo:
                        if (IntIdmodulo == 0)
                        {
                            esValido = false;
                            msg += Recursos.Lenguaje.Errores.FILTRODOCUMENTOS_Modulo;
                        }
                        break;
                }
                // One line break is added per requested filter, even when it passes. With
                // PlanillasAcopio's order (estado, bodegas, modulo, fechas), if only Modulo fails
                // the message is two empty lines, the module error, and two more line breaks.
                msg += "\n";
            }
            if (!esValido)
                throw new Modelos.Shared.EvvaRexException(msg);

            return esValido;
        }
    }
}
