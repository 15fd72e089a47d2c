/*
 * Reads billing-document budget data with Dapper and rebuilds a per-document control table of
 * budgeted, programmed and executed quantities per concept. Header totals come from movement lines
 * joined to document headers and taxes. Line detail comes from movement lines joined to billing
 * concepts, then gets programmed and executed quantities from the control table. That table is
 * filled by the consolidation routine, which recounts appointments per concept and rewrites the
 * document's rows, so detail reads reflect the last consolidation. Each operation has an overload
 * taking an open connection or context so callers can share one; the other overload creates and
 * disposes its own.
 */
using Dapper;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.PPS;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using static EvvaRex.Modelos.Transaccional.Credentials;

namespace EvvaRex.Modelos.DataRepository
{
    public static class PPSRepository
    {
        public static async Task<List<PPSEncabezado>> GetPPSByTerceroAsync(decimal idTercero, Modules module)
        {
            // The connection is disposed when this method returns, after the awaited query has
            // finished.
            using var context = DapperConnectionFactory();
            return await GetPPSByTerceroAsync(idTercero, module , context);
        }
        public static async Task<List<PPSEncabezado>> GetPPSByTerceroAsync(decimal idTercero, Modules module, IDbConnection context)
        {
            // Only the clinical and health management modules are looked up; any other module gets
            // an empty list without touching the database.
            if (new Modules[] {Modules.GestionClinica, Modules.GestionSalud }.Contains(module))
            {
                // Groups movement lines per document, so NumValor and NumValorImpuesto are
                // per-document totals; COALESCE makes lines with no tax row add zero. Rows come
                // oldest document first.
                var command = "  SELECT E.IntIdModulo , E.NumIdContrato, E.StrIdDocumento, E.DatFechaDocumento, " +
                                        $"  SUM(M.NumValor) AS NumValor, SUM(COALESCE (I.NumValorImpuesto, 0)) AS NumValorImpuesto " +
                                        "  FROM Merlin_Movimientos AS M INNER JOIN " +
                                        "       Merlin_MovimientoDocumentosFacturacion_Enc AS E ON M.StrIdDocumento = E.StrIdDocumento LEFT OUTER JOIN " +
                                        "       Merlin_Movimientos_Impuestos AS I ON M.NumIdTransaccion = I.NumIdTransaccion " +
                                        "  WHERE E.NumIdContrato = @idTercero and E.IntIdModulo = @module " +
                                        "  GROUP BY E.IntIdModulo , E.StrIdDocumento, E.DatFechaDocumento, E.NumIdContrato " +
                                        "  ORDER BY E.DatFechaDocumento ";

                // The enum is sent as its integer value because IntIdModulo is compared as a
                // number.
                return (await context.QueryAsync<PPSEncabezado>(command, new { idTercero, module = (int)module })).ToList();
            }

            return new List<PPSEncabezado>();
        }
        public static async Task<List<PPSDetalle>> GetPPSDetalleByDocAsync(string idDoc)
        {
            using var context = DapperConnectionFactory();
            return await GetPPSDetalleByDocAsync( idDoc , context );
        }
        public static async Task<List<PPSDetalle>> GetPPSDetalleByDocAsync(string idDoc , IDbConnection context)
        {
            var command = "  SELECT M.StrIdDocumento, M.NumIdConcepto, I.StrDescripcionConcepto, M.NumCantidad , I.IntDuracionEstimada " +
                                $"       FROM Merlin_Movimientos AS M INNER JOIN Merlin_ConceptosFacturacion AS I ON M.NumIdConcepto = I.NumIdConcepto " +
                                "       WHERE(M.StrIdDocumento = @idDoc) ";

            // One entry per movement line, so the same concept can appear on several lines of the
            // document.
            var merlinMovimientosList = (await context.QueryAsync<PPSDetalle>(command, new { idDoc })).ToList();

            command = "  SELECT *       FROM EvvaRex_PresupuestosControlEjecucion      WHERE StrIdDocumento = @idDoc";
            // These rows are the ones written by ConsolidarPresupuestoAsync; if it has not run for
            // this document, the list is empty and no line is annotated.
            var ejecutado = (await context.QueryAsync<EvvaRex_PresupuestosControlEjecucion>(command, new { idDoc })).ToList();

            var programadoPorAsignar = 0M;
            var ejecutadoPorAsignar = 0M;

            foreach (var item in ejecutado)
            {
                                programadoPorAsignar = item.NumCantidadProgramada;
                ejecutadoPorAsignar = item.NumCantidadEjecutada;

                merlinMovimientosList.Where(x => x.NumIdConcepto == item.NumIdConcepto).ToList().ForEach(detalle =>
                {
                    // Once the remaining amount reaches zero, later lines keep whatever quantity
                    // they already held.
                    if (programadoPorAsignar > 0)
                    {
                        detalle.NumCantidadProgramada = detalle.NumCantidad <= programadoPorAsignar ? detalle.NumCantidad : programadoPorAsignar;
                        programadoPorAsignar -= detalle.NumCantidadProgramada;
                    }

                    if (ejecutadoPorAsignar > 0)
                    {
                        detalle.CantidadTotalEjecutada = detalle.NumCantidad <= ejecutadoPorAsignar ? detalle.NumCantidad : ejecutadoPorAsignar;
                        ejecutadoPorAsignar -= detalle.CantidadTotalEjecutada;
                    }

                    // Set for every line whose concept has a control row; with the example above
                    // and nothing executed, the lines get 0 and 1. Lines without a control row are
                    // left untouched.
                    detalle.CantidadPorProgramar = detalle.NumCantidad - detalle.NumCantidadProgramada - detalle.CantidadTotalEjecutada;

                });
            }

            return merlinMovimientosList;
        }
        public static async Task ConsolidarPresupuestoAsync (string idDoc)
        {
            // The returned context is disposed when this method ends.
            using var context = Cx.CloneOrDefault(null);

            await ConsolidarPresupuestoAsync(idDoc, context);
        }
        public static async Task ConsolidarPresupuestoAsync(string idDoc,DapperContext context)
        {
            // A null document does nothing at all, including no delete of existing control rows.
            if (idDoc != null)
            {
                // One batch with three statements: budgeted quantity per concept from the
                // document's movement lines, appointment counts per concept and state restricted
                // to states flagged as programmed or executed, and removal of the document's
                // current control rows so the inserts below replace them.
                var command = "  select NumIdConcepto , sum(NumCantidad) as NumCantidad " +
               $"        from Merlin_Movimientos" +
               "       where StrIdDocumento = @idDoc" +
               $"    group by StrIdDocumento , NumIdConcepto " +

               " SELECT E.StrIdDocumento_PresupuestoRelacionado, D.NumIdConcepto, D.NumEstado, " +
               "       COUNT(*) AS NumCantidad, S.PresupuestoProgramado, S.PresupuestoEjecutado " +
               " FROM Merlin_Citas_Encabezado AS E INNER JOIN " +
               "      Merlin_Citas_Detalle AS D ON E.NumIdCita = D.NumIdEncCita INNER JOIN " +
               "      Merlin_Citas_Estados AS S ON D.NumEstado = S.NumIdEstado " +
               $" GROUP BY E.StrIdDocumento_PresupuestoRelacionado, D.NumIdConcepto, D.NumEstado, S.PresupuestoProgramado, S.PresupuestoEjecutado " +
               " HAVING(E.StrIdDocumento_PresupuestoRelacionado = @idDoc) " +
               "       AND (D.NumEstado IN " +
               "              (SELECT  NumIdEstado " +
               "                 FROM Merlin_Citas_Estados AS Merlin_Citas_Estados_1 " +
               "                 WHERE(PresupuestoProgramado = 1) OR (PresupuestoEjecutado = 1)))" +

               " delete from EvvaRex_PresupuestosControlEjecucion" +
               "       where StrIdDocumento = @idDoc ";




                var results = await context.QueryMultipleAsync(command, new { idDoc });

                var presupuesto = new List<EvvaRex_PresupuestosControlEjecucion>();

                // Grids must be read in the order the statements appear in the batch.
                var presupuestado = (await results.ReadAsync<Presupuestado>()).ToList();
                var programadoEjecutado = (await results.ReadAsync<ProgramadoEjecutado>()).ToList();

                foreach (var item in presupuestado)
                {
                    // Example: concept budgeted 10, with 3 appointments in a programmed-flagged
                    // state and 2 in an executed-flagged state, gives 10, 3 and 2. A state flagged
                    // both ways counts in both sums, and a concept with no appointments gets
                    // zeros.
                    var itemPpto = new EvvaRex_PresupuestosControlEjecucion
                    {
                        StrIdDocumento = idDoc,
                        NumIdConcepto = item.NumIdConcepto,
                        NumCantidadPresupuestada = item.NumCantidad,
                        NumCantidadProgramada = programadoEjecutado.Where(x => x.PresupuestoProgramado && x.NumIdConcepto == item.NumIdConcepto).Sum(s => s.NumCantidad),
                        NumCantidadEjecutada = programadoEjecutado.Where(x => x.PresupuestoEjecutado && x.NumIdConcepto == item.NumIdConcepto).Sum(s => s.NumCantidad)
                    };

                    presupuesto.Add(itemPpto);

                    // Appointment concepts absent from the movement lines get no row, since rows
                    // are built only from the budgeted list.
                    context.Insert(itemPpto);
                }
            }
        }
    }

    /// <summary>
    /// Maps the first result set by column name: one budgeted total per concept.
    /// </summary>
    public class Presupuestado
    {
        public decimal NumIdConcepto { get; set; }
        public decimal NumCantidad { get; set; }
    }
    /// <summary>
    /// Maps the second result set; columns without a matching property, such as the document and
    /// state, are not kept.
    /// </summary>
    public class ProgramadoEjecutado
    {
        public decimal NumIdConcepto { get; set; }
        public decimal NumCantidad { get; set; }
        public bool PresupuestoProgramado { get; set; }
        public bool PresupuestoEjecutado { get; set; }
    }
}
