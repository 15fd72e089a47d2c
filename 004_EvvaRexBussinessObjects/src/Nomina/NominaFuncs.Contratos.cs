/*
 * Loads payroll contracts and payroll detail rows with hand-written SQL run through a
 * DapperContext. Each method clones the caller's context and disposes the clone when it finishes.
 * Contract queries read each contract together with its joined Merlin_Contratos, position and
 * contract-type rows in one pass, and a callback attaches those rows to the contract. Each
 * contract returned then gets its optional concepts from TerceroFuncs, read through the same
 * clone. Detail queries attach to each EvvaRex_NM_Nomina row its concept definition, filtered by
 * cycle, reporting period, contract or a mix of these.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.Tools.Dapper;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    {
        /// <summary>
        /// Finds the Merlin_Contratos row linked to a contract, matching the contract's IdTercero
        /// to NumIdContrato. The filter on c.Id keeps only Merlin rows that have a matching
        /// contract, so an unknown contract id gives null.
        /// </summary>
        public static async Task<Merlin_Contratos> GetTerceroContrato(decimal idContrato, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {

                string cmd = @"select t.* 
   from Merlin_Contratos as t 
       left outer join EvvaRex_NM_Contratos as c on t.NumIdContrato = c.IdTercero 
   where c.Id = @IdContrato ";

                Merlin_Contratos tercero = (await dpCx.QueryAsync<Merlin_Contratos>(cmd, new { IdContrato = idContrato })).FirstOrDefault();

                return tercero;
            }

        }

        public static async Task<EvvaRex_NM_Contratos> GetContratoActivoAsync(decimal idTercer,DapperContext context) {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Each 'split' as _SplitPoint_ column marks where the next entity's columns begin.
                // The splitOn argument cuts the row at every column of that name, giving four
                // objects in the order the tables are selected.
                string cmd = @"select c.*,'split' as _SplitPoint_, 
    t.* , 'split' as _SplitPoint_, 
    g.* , 'split' as _SplitPoint_, 
    tc.* 
from EvvaRex_NM_Contratos as c 
    left outer join Merlin_Contratos as t on c.IdTercero = t.NumIdContrato 
    left outer join EvvaRex_NM_Cargos as g on c.IdCargo = g.Id 
    left outer join EvvaRex_NM_TiposDeContrato as tc on c.IdTipoContrato = tc.Id 
where ContratoActivo = 1 and IdTercero = @IdTercero 
";
                // The callback gets the objects in the order of the type array, so obs[0] to
                // obs[3] must stay aligned with both that array and the SELECT order. Only the
                // first row is kept, so if a party has several active contracts the one returned
                // depends on row order, which the SQL does not fix.
                EvvaRex_NM_Contratos contrato = (await dpCx.QueryAsync<EvvaRex_NM_Contratos>(cmd, new[] { typeof(EvvaRex_NM_Contratos), typeof(Merlin_Contratos), typeof(EvvaRex_NM_Cargos), typeof(EvvaRex_NM_TiposDeContrato) }, obs => {
                    EvvaRex_NM_Contratos c = (EvvaRex_NM_Contratos)obs[0];
                    c.Merlin_Contratos = (Merlin_Contratos)obs[1];
                    c.EvvaRex_NM_Cargos = (EvvaRex_NM_Cargos)obs[2];
                    c.EvvaRex_NM_TiposDeContrato = (EvvaRex_NM_TiposDeContrato)obs[3];
                    return c;
                }, new { IdTercero = idTercer }, splitOn: "_SplitPoint_")).FirstOrDefault();

                // With no active contract for the party, null is returned before any concepts are
                // loaded.
                if (contrato == null) return null;

                // Optional concepts come from a second query on the cloned context and are wrapped
                // in an ObservableCollection on the contract.
                if (contrato != null)
                    contrato.EvvaRex_NM_Contratos_Conceptos = new ObservableCollection<EvvaRex_NM_Contratos_Conceptos>(await Tercero.TerceroFuncs.GetConceptosOpcionalesContratoAsync(contrato.Id, dpCx));

                return contrato;
            }
        }

        /// <summary>
        /// Same shape as GetContratoActivoAsync, but keyed on the contract id and with no
        /// ContratoActivo filter, so inactive contracts are found too.
        /// </summary>
        public static async Task<EvvaRex_NM_Contratos> GetContratoByIdAsync(decimal idContrato, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                string cmd = @"select c.*,'split' as _SplitPoint_, 
    t.* , 'split' as _SplitPoint_, 
    g.* , 'split' as _SplitPoint_, 
    tc.* 
from EvvaRex_NM_Contratos as c 
    left outer join Merlin_Contratos as t on c.IdTercero = t.NumIdContrato 
    left outer join EvvaRex_NM_Cargos as g on c.IdCargo = g.Id 
    left outer join EvvaRex_NM_TiposDeContrato as tc on c.IdTipoContrato = tc.Id 
where c.Id = @Id 
";

                // The mapping callback must keep the same type order as the SELECT, as in the
                // active-contract lookup.
                EvvaRex_NM_Contratos contrato = (await dpCx.QueryAsync<EvvaRex_NM_Contratos>(cmd, new[] { typeof(EvvaRex_NM_Contratos), typeof(Merlin_Contratos), typeof(EvvaRex_NM_Cargos), typeof(EvvaRex_NM_TiposDeContrato) }, obs => {
                    EvvaRex_NM_Contratos c = (EvvaRex_NM_Contratos)obs[0];
                    c.Merlin_Contratos = (Merlin_Contratos)obs[1];
                    c.EvvaRex_NM_Cargos = (EvvaRex_NM_Cargos)obs[2];
                    c.EvvaRex_NM_TiposDeContrato = (EvvaRex_NM_TiposDeContrato)obs[3];
                    return c;
                }, new { Id = idContrato }, splitOn: "_SplitPoint_")).FirstOrDefault();

                if (contrato == null) return null;

                if (contrato != null)
                    contrato.EvvaRex_NM_Contratos_Conceptos = new ObservableCollection<EvvaRex_NM_Contratos_Conceptos>(await Tercero.TerceroFuncs.GetConceptosOpcionalesContratoAsync(contrato.Id, dpCx));

                return contrato;
            }
        }

        public static async Task<List<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato>> GetConceptosOpcionalesDeUnTipoDeContratoAsync(decimal idTipoContrato, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // The type id is matched against the IdTipoContrato column, and only rows flagged
                // Opcional = 1 are returned. An unknown id gives an empty list.
                string cmd = @"select *    from EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato    where IdTipoContrato = @IdTipoContrato and Opcional = 1 ";

                // ToList always yields a list, so callers receive an empty list rather than null
                // when nothing matches.
                List<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato> conceptos = (await dpCx.QueryAsync<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato>(cmd, new { IdTipoContrato = idTipoContrato })).ToList();

                return conceptos;
            }
        }

        /// <summary>
        /// Returns every payroll row of one cycle, each with its EvvaRex_NM_ConceptosDeNomina row
        /// attached. An unknown cycle gives an empty list.
        /// </summary>
        public static async Task<List<EvvaRex_NM_Nomina>> GetDetalleNominaCicloAsync(decimal numClaveCiclo, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                string cmd = @"select n.* , 'split' as _SplitPoint_, 
    c.* 
from EvvaRex_NM_Nomina as n 
    left outer join EvvaRex_NM_ConceptosDeNomina as c on n.IdConcepto = c.Id 
where IdCiclo = @IdCiclo 
";
                // Two types split at _SplitPoint_: obs[0] is the payroll row and obs[1] is its
                // concept.
                List<EvvaRex_NM_Nomina> detalle = (await dpCx.QueryAsync<EvvaRex_NM_Nomina>(cmd, new[] { typeof(EvvaRex_NM_Nomina), typeof(EvvaRex_NM_ConceptosDeNomina) }, obs => {
                    EvvaRex_NM_Nomina n = (EvvaRex_NM_Nomina)obs[0];
                    n.EvvaRex_NM_ConceptosDeNomina = (EvvaRex_NM_ConceptosDeNomina)obs[1];
                    return n;
                }, new { IdCiclo = numClaveCiclo }, splitOn: "_SplitPoint_")).ToList();

                return detalle;
            }
        }

        /// <summary>
        /// Lists the payroll cycles whose PeriodoReporteNominaElectronica equals the given period
        /// string.
        /// </summary>
        public static async Task<List<Merlin_nm_CiclosDeNomina>> GetCiclosPeriodoReporte(string idPeriodoReporte,DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // A null period returns an empty list without querying. An empty string is not
                // caught here and still runs the query.
                if (idPeriodoReporte == null)
                    return new List<Merlin_nm_CiclosDeNomina>();

                // The filter is written as a lambda on the context's query builder rather than as
                // SQL text.
                return await dpCx.Select<Merlin_nm_CiclosDeNomina>().Where(x=>x.PeriodoReporteNominaElectronica == idPeriodoReporte).ToListAsync();
            }
        }

        /// <summary>
        /// Collects payroll rows from every cycle tied to the reporting period, so a period with
        /// two cycles returns the rows of both.
        /// </summary>
        public static async Task<List<EvvaRex_NM_Nomina>> GetDetalleNominaPeriodoReporteAsync(string peridodReporte, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Here the split column holds '.' instead of 'split'. Only the column name
                // _SplitPoint_ is used to split, so the literal value does not matter. The
                // subquery turns the period into the set of NumClaveCiclo keys used for IdCiclo.
                string cmd = @"select 
    n.* , '.' as _SplitPoint_, 
    c.* 
    from EvvaRex_NM_Nomina as n 
        left outer join EvvaRex_NM_ConceptosDeNomina as c on n.IdConcepto = c.Id 
    where IdCiclo in (select NumClaveCiclo from Merlin_nm_CiclosDeNomina where PeriodoReporteNominaElectronica = @PeridoReporte) 
";
                // The anonymous object's PeridoReporte property binds to @PeridoReporte, so the
                // two spellings must stay the same.
                List<EvvaRex_NM_Nomina> detalle = (await dpCx.QueryAsync<EvvaRex_NM_Nomina>(cmd, new[] { typeof(EvvaRex_NM_Nomina), typeof(EvvaRex_NM_ConceptosDeNomina) }, obs => {
                    EvvaRex_NM_Nomina n = (EvvaRex_NM_Nomina)obs[0];
                    n.EvvaRex_NM_ConceptosDeNomina = (EvvaRex_NM_ConceptosDeNomina)obs[1];
                    return n;
                }, new { PeridoReporte=peridodReporte}, splitOn: "_SplitPoint_")).ToList();

                return detalle;
            }
        }

        /// <summary>
        /// Same as the period query, narrowed to one contract through the extra IdContrato
        /// condition.
        /// </summary>
        public static async Task<List<EvvaRex_NM_Nomina>> GetDetalleNominaPeriodoReporteContratoAsync(decimal idContrato, string peridodReporte, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                string cmd = @"select 
    n.* , '.' as _SplitPoint_, 
    c.* 
    from EvvaRex_NM_Nomina as n 
        left outer join EvvaRex_NM_ConceptosDeNomina as c on n.IdConcepto = c.Id 
    where IdCiclo in (select NumClaveCiclo from Merlin_nm_CiclosDeNomina where PeriodoReporteNominaElectronica = @PeridoReporte) 
       and IdContrato = @IdContrato 
";
                List<EvvaRex_NM_Nomina> detalle = (await dpCx.QueryAsync<EvvaRex_NM_Nomina>(cmd, new[] { typeof(EvvaRex_NM_Nomina), typeof(EvvaRex_NM_ConceptosDeNomina) }, obs => {
                    EvvaRex_NM_Nomina n = (EvvaRex_NM_Nomina)obs[0];
                    n.EvvaRex_NM_ConceptosDeNomina = (EvvaRex_NM_ConceptosDeNomina)obs[1];
                    return n;
                }, new { PeridoReporte = peridodReporte,IdContrato= idContrato }, splitOn: "_SplitPoint_")).ToList();

                return detalle;
            }
        }

        /// <summary>
        /// Narrows one cycle's payroll rows to a single contract, qualifying IdContrato with n.
        /// </summary>
        public static async Task<List<EvvaRex_NM_Nomina>> GetDetalleNominaBytContratoCicloAsync(decimal numClaveCiclo, decimal idContrato, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                string cmd = @"select n.* , 'split' as _SplitPoint_, 
    c.* 
from EvvaRex_NM_Nomina as n 
    left outer join EvvaRex_NM_ConceptosDeNomina as c on n.IdConcepto = c.Id 
where IdCiclo = @IdCiclo and n.IdContrato = @IdContrato 
";
                List<EvvaRex_NM_Nomina> detalle = (await dpCx.QueryAsync<EvvaRex_NM_Nomina>(cmd, new[] { typeof(EvvaRex_NM_Nomina), typeof(EvvaRex_NM_ConceptosDeNomina) }, obs => {
                    EvvaRex_NM_Nomina n = (EvvaRex_NM_Nomina)obs[0];
                    n.EvvaRex_NM_ConceptosDeNomina = (EvvaRex_NM_ConceptosDeNomina)obs[1];
                    return n;
                }, new { IdCiclo = numClaveCiclo,IdContrato = idContrato }, splitOn: "_SplitPoint_")).ToList();

                return detalle;
            }
        }

        /// <summary>
        /// Loads every contract flagged ContratoActivo = 1. The query takes no parameters, so null
        /// is passed.
        /// </summary>
        public static async Task<List<EvvaRex_NM_Contratos>> GetContratosActivosAsync(DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                string cmd = @"select c.*,'split' as _SplitPoint_, 
    t.* , 'split' as _SplitPoint_, 
    g.* , 'split' as _SplitPoint_, 
    tc.* 
from EvvaRex_NM_Contratos as c 
        left outer join Merlin_Contratos as t on c.IdTercero = t.NumIdContrato 
        left outer join EvvaRex_NM_Cargos as g on c.IdCargo = g.Id 
        left outer join EvvaRex_NM_TiposDeContrato as tc on c.IdTipoContrato = tc.Id 
where ContratoActivo = 1 
";
                List<EvvaRex_NM_Contratos> contratos = (await dpCx.QueryAsync<EvvaRex_NM_Contratos>(cmd, new[] { typeof(EvvaRex_NM_Contratos), typeof(Merlin_Contratos), typeof(EvvaRex_NM_Cargos), typeof(EvvaRex_NM_TiposDeContrato) }, obs => {
                    EvvaRex_NM_Contratos c = (EvvaRex_NM_Contratos)obs[0];
                    c.Merlin_Contratos = (Merlin_Contratos)obs[1];
                    c.EvvaRex_NM_Cargos = (EvvaRex_NM_Cargos)obs[2];
                    c.EvvaRex_NM_TiposDeContrato = (EvvaRex_NM_TiposDeContrato)obs[3];
                    return c;
                }, null, splitOn: "_SplitPoint_")).ToList();

                // One concepts query runs per contract, awaited one after another. For 50 active
                // contracts this means 1 + 50 queries on the clone.
                foreach (var contrato in contratos)
                {
                    contrato.EvvaRex_NM_Contratos_Conceptos = new ObservableCollection<EvvaRex_NM_Contratos_Conceptos>(await Tercero.TerceroFuncs.GetConceptosOpcionalesContratoAsync(contrato.Id, dpCx));
                }

                return contratos;
            }
        }

        /// <summary>
        /// Returns the contracts whose dates overlap a payroll cycle, regardless of the
        /// ContratoActivo flag.
        /// </summary>
        public static async Task<List<EvvaRex_NM_Contratos>> GetContratosActivosCicloAsync(decimal numClaveCiclo, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // The cycle is read through the caller's original context, not the clone. Its
                // DatFechaIni and DatFechaFin bound the query below.
                var ciclo = await GetCicloNomimaPorClaveAsync(numClaveCiclo, context);
                // An unknown cycle returns null, not an empty list, so callers must check for
                // null.
                if(ciclo == null) return null;

                // A contract counts for the cycle when it started on or before the cycle end
                // and is not retired before the cycle start. Example: cycle 1 to 15, contract
                // retired on day 10 is included; one retired before day 1 is excluded; one that
                // started on day 15 itself is included.
                string cmd = @"select c.*,'split' as _SplitPoint_, 
    t.* , 'split' as _SplitPoint_, 
    g.* , 'split' as _SplitPoint_, 
    tc.* 
from EvvaRex_NM_Contratos as c 
    left outer join Merlin_Contratos as t on c.IdTercero = t.NumIdContrato 
    left outer join EvvaRex_NM_Cargos as g on c.IdCargo = g.Id 
    left outer join EvvaRex_NM_TiposDeContrato as tc on c.IdTipoContrato = tc.Id 
where c.FechaIngreso <= @FechaFinCiclo
    and (
           c.FechaRetiro is null 
           or (c.FechaRetiro between @FechaInicioCiclo and @FechaFinCiclo) 
           or (c.FechaRetiro > @FechaFinCiclo)
        )
";
                // The cycle dates bind to @FechaInicioCiclo and @FechaFinCiclo. The four-type
                // mapping matches the SELECT order, as in the other contract queries.
                List<EvvaRex_NM_Contratos> contratos = (await dpCx.QueryAsync<EvvaRex_NM_Contratos>(cmd, new[] { typeof(EvvaRex_NM_Contratos), typeof(Merlin_Contratos), typeof(EvvaRex_NM_Cargos), typeof(EvvaRex_NM_TiposDeContrato) }, obs => {
                    EvvaRex_NM_Contratos c = (EvvaRex_NM_Contratos)obs[0];
                    c.Merlin_Contratos = (Merlin_Contratos)obs[1];
                    c.EvvaRex_NM_Cargos = (EvvaRex_NM_Cargos)obs[2];
                    c.EvvaRex_NM_TiposDeContrato = (EvvaRex_NM_TiposDeContrato)obs[3];
                    return c;
                }, new { FechaInicioCiclo = ciclo.DatFechaIni, FechaFinCiclo=ciclo.DatFechaFin }, splitOn: "_SplitPoint_")).ToList();

                // Optional concepts are filled per contract, one awaited query each, as in
                // GetContratosActivosAsync.
                foreach (var contrato in contratos)
                {
                    contrato.EvvaRex_NM_Contratos_Conceptos = new ObservableCollection<EvvaRex_NM_Contratos_Conceptos>(await Tercero.TerceroFuncs.GetConceptosOpcionalesContratoAsync(contrato.Id, dpCx));
                }

                return contratos;
            }
        }
    }
}
