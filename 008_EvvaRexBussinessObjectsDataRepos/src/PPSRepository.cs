/*
 * Builds and reconciles service-plan budgets (PPS) per contract document. GetPPSByTerceroAsync
 * lists document headers with summed values and taxes. ConsolidarPresupuestoAsync rebuilds the
 * EvvaRex_PresupuestosControlEjecucion rows of one document from its billed movements and its
 * appointments. GetPPSDetalleByDocAsync reads those control rows back and spreads the programmed
 * and executed quantities over the document's detail lines, so consolidation must run first for
 * the detail to reflect current appointments. Overloads without a context open their own and
 * dispose it after the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.PPS;
using EvvaRex.Modelos.Shared.Transaccional;
using static Dapper.SqlMapper;

namespace EvvaRex.BussinessObjects.DataRepository
{
    public static class PPSRepository
    {

        public static async Task<List<PPSEncabezado>> GetPPSByTerceroAsync(decimal idTercero , Modules module, Tools.Dapper.DapperContext context)
        {
            // Any other module returns an empty list without querying.
            var modulesAuthorized = new Modules[] { Modules.ServiciosDeMascotas, Modules.VeterinariaServicios };

            if (modulesAuthorized.Contains(module))
            {
                // Movements are grouped per document, so each header carries the total of its
                // movement values and of their taxes; COALESCE turns a movement with no tax row
                // into a tax of 0.
                var command = "  SELECT E.IntIdModulo , E.NumIdContrato, E.StrIdDocumento, E.DatFechaDocumento,       SUM(M.NumValor) AS NumValor, SUM(COALESCE (I.NumValorImpuesto, 0)) AS NumValorImpuesto " +
                    "  FROM Merlin_Movimientos AS M INNER JOIN       Merlin_MovimientoDocumentosFacturacion_Enc AS E ON M.StrIdDocumento = E.StrIdDocumento LEFT OUTER JOIN       Merlin_Movimientos_Impuestos AS I ON M.NumIdTransaccion = I.NumIdTransaccion " +
                    "  WHERE E.NumIdContrato = @NumIdContrato and E.IntIdModulo = @IntIdModulo " + 
                    "  GROUP BY E.IntIdModulo , E.StrIdDocumento, E.DatFechaDocumento, E.NumIdContrato   ORDER BY E.DatFechaDocumento ";
                // idTercero is matched against NumIdContrato, and the module enum is sent as its
                // integer value.
                var ret = (await context.QueryAsync<PPSEncabezado>(command, new { NumIdContrato = idTercero, IntIdModulo = (int)module })).ToList();
                return ret;
            }

            return new List<PPSEncabezado>();

        }

        public static async Task<List<PPSDetalle>> GetPPSDetalleByDocAsync(string idDoc, Tools.Dapper.DapperContext context)
        {
            // Running remainders for one concept, reset for each control row and drawn down across
            // that concept's detail lines.
            decimal programadoPorAsignar;
            decimal ejecutadoPorAsignar;
            var command = "  SELECT M.StrIdDocumento, M.NumIdConcepto, I.StrDescripcionConcepto, M.NumCantidad , I.IntDuracionEstimada " +
                "  FROM Merlin_Movimientos AS M INNER JOIN Merlin_ConceptosFacturacion AS I ON M.NumIdConcepto = I.NumIdConcepto " +
                "  WHERE(M.StrIdDocumento = @StrIdDocumento) ";
            var detalle = (await context.QueryAsync<PPSDetalle>(command, new { StrIdDocumento = idDoc })).ToList();

            command = "  SELECT *       FROM EvvaRex_PresupuestosControlEjecucion      WHERE StrIdDocumento = @StrIdDocumento";
            var ejecutado = (await context.QueryAsync<EvvaRex_PresupuestosControlEjecucion>(command, new { StrIdDocumento = idDoc })).ToList();
            
            // Each detail line of the concept takes as much of the remainder as its own quantity
            // allows, in query order; for example, with lines of 3 and 5 units and 4 programmed,
            // the first line gets 3 and the second the remaining 1.
            foreach (var item in ejecutado)
            {
                 programadoPorAsignar = item.NumCantidadProgramada;
                 ejecutadoPorAsignar = item.NumCantidadEjecutada;
                
                 // Lines whose concept has no control row are left as read, so their
                 // CantidadPorProgramar is not computed here.
                 detalle.Where(x => x.NumIdConcepto == item.NumIdConcepto).ToList().ForEach(detalle =>
                {
                    if (programadoPorAsignar > 0)
                    {
                        detalle.NumCantidadProgramada = (detalle.NumCantidad <= programadoPorAsignar) ? detalle.NumCantidad : programadoPorAsignar;
                        programadoPorAsignar -= detalle.NumCantidadProgramada;
                    }
                    if (ejecutadoPorAsignar > 0)
                    {
                        detalle.CantidadTotalEjecutada = (detalle.NumCantidad <= ejecutadoPorAsignar) ? detalle.NumCantidad : ejecutadoPorAsignar;
                        ejecutadoPorAsignar -= detalle.CantidadTotalEjecutada;
                    }
                    // What is still to schedule is the line quantity minus what was assigned to it
                    // as programmed and as executed.
                    detalle.CantidadPorProgramar = detalle.NumCantidad - detalle.NumCantidadProgramada - detalle.CantidadTotalEjecutada;
                });
            }

            return detalle;
        }

        /// <summary>
        /// Actualizar información de programado - ejecutado y liberado  por documento
        /// </summary>
        /// <param name="idDoc"></param>
        /// <returns></returns>
        public static async Task ConsolidarPresupuestoAsync(string idDoc)
        {
            // The context is disposed once consolidation finishes.
            using (var context = Tools.Dapper.Cx.CloneOrDefault(null))
            { 
               await ConsolidarPresupuestoAsync(idDoc,context); 
            }
        }

        public static async Task ConsolidarPresupuestoAsync(string idDoc, Tools.Dapper.DapperContext context)
        {
            // A null document makes the call a no-op.
            if (idDoc != null)
            {
                // One batch returns two result sets and then deletes the document's existing
                // control rows, so the inserts below rebuild them from scratch rather than adding
                // to old ones.
                var command = "  select NumIdConcepto , sum(NumCantidad) as NumCantidad " +
                    "  from Merlin_Movimientos " +
                    " where StrIdDocumento = @StrIdDocumento" +
                    "  group by StrIdDocumento , NumIdConcepto " +
                    "  SELECT E.StrIdDocumento_PresupuestoRelacionado, D.NumIdConcepto, D.NumEstado, " +
                    "  COUNT(*) AS NumCantidad, S.PresupuestoProgramado, S.PresupuestoEjecutado  " +
                    "FROM Merlin_Citas_Encabezado AS E INNER JOIN " +
                    "     Merlin_Citas_Detalle AS D ON E.NumIdCita = D.NumIdEncCita INNER JOIN " +
                    "     Merlin_Citas_Estados AS S ON D.NumEstado = S.NumIdEstado " +
                    "GROUP BY E.StrIdDocumento_PresupuestoRelacionado, D.NumIdConcepto, D.NumEstado, S.PresupuestoProgramado, S.PresupuestoEjecutado " +
                    " HAVING(E.StrIdDocumento_PresupuestoRelacionado = @StrIdDocumento) " +
                    "  AND (D.NumEstado IN " +
                    "             (SELECT  NumIdEstado " +
                    "                 FROM Merlin_Citas_Estados AS Merlin_Citas_Estados_1 " +
                    "                 WHERE(PresupuestoProgramado = 1) OR (PresupuestoEjecutado = 1))) " +
                    " delete from EvvaRex_PresupuestosControlEjecucion " +
                    "  where StrIdDocumento = @StrIdDocumento";

                var results = (await context.QueryMultipleAsync(command, new { StrIdDocumento = idDoc }));
         
                var presupuesto = new List<EvvaRex_PresupuestosControlEjecucion>();
                // Results must be read in the batch's order: budgeted quantities per concept
                // first, then the appointment counts.
                var presupuestado = (await results.ReadAsync<Presupuestado>(true)).ToList();
                var programadoEjecutado = (await results.ReadAsync<ProgramadoEjecutado>(true)).ToList();

                // One control row is inserted per budgeted concept; concepts that appear only in
                // appointments get none. For example, concept 10 with 5 budgeted, 2 appointments
                // in a programmed state and 1 in an executed state yields 5, 2 and 1; a state
                // flagged both ways counts toward both sums.
                foreach (var item in presupuestado)
                {
                    var itemPpto = new EvvaRex_PresupuestosControlEjecucion()
                    {
                        StrIdDocumento = idDoc,
                        NumIdConcepto = item.NumIdConcepto,
                        NumCantidadPresupuestada = item.NumCantidad,
                        NumCantidadProgramada = programadoEjecutado.Where(x => x.PresupuestoProgramado == true && x.NumIdConcepto == item.NumIdConcepto).Sum(s => s.NumCantidad),
                        NumCantidadEjecutada = programadoEjecutado.Where(x => x.PresupuestoEjecutado == true && x.NumIdConcepto == item.NumIdConcepto).Sum(s => s.NumCantidad)
                    };

                    presupuesto.Add(itemPpto);
                    context.Insert(itemPpto);
                }
            }

       }

        // The forms without a context (025's budget screens call them) open and close their own.
        public static async Task<List<PPSEncabezado>> GetPPSByTerceroAsync(decimal idTercero, Modules module)
        {
            using (var context = Tools.Dapper.Cx.CloneOrDefault(null))
                return await GetPPSByTerceroAsync(idTercero, module, context);
        }

        public static async Task<List<PPSDetalle>> GetPPSDetalleByDocAsync(string idDoc)
        {
            using (var context = Tools.Dapper.Cx.CloneOrDefault(null))
                return await GetPPSDetalleByDocAsync(idDoc, context);
        }

    }

    /// <summary>
    /// Row of the first result set, mapped by column name: total billed quantity of one concept.
    /// </summary>
    public class Presupuestado
    {
        public decimal NumIdConcepto { get; set; }
        public decimal NumCantidad { get; set; }
    }

    /// <summary>
    /// Row of the second result set: appointment count for one concept and state, with that state's
    /// budget flags.
    /// </summary>
    public class ProgramadoEjecutado
    {
        public decimal NumIdConcepto { get; set; }
        public decimal NumCantidad { get; set; }
        public bool PresupuestoProgramado { get; set; }
        public bool PresupuestoEjecutado { get; set; }
    }
  
}
