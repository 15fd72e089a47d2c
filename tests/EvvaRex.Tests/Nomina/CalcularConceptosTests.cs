/*
 * Runs payroll concept calculation for one contract over a 15-day cycle and checks that worked
 * time outside the cycle is not paid. The call is expected to fail on the unopened SqlConnection.
 * The assertions then read what was written to the detail before that failure.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Nomina;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using Microsoft.Data.SqlClient;
using Xunit;

namespace EvvaRex.Tests.Nomina
{
    public class CalcularConceptosTests
    {
        [Fact]
        public async Task Only_the_minutes_inside_the_cycle_are_paid()
        {
            var marzo = new DateTime(2024, 3, 1);
            // Contract type 1 is linked to concept 10 and has 240 base hours a month.
            var document = new NominaDocument
            {
                Ciclo = new Merlin_nm_CiclosDeNomina { NumClaveCiclo = 1, DatFechaIni = marzo, DatFechaFin = marzo.AddDays(14) },
                ConceptosPorTipoDeContrato = new List<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato> { new() { IdTipoContrato = 1, IdConcepto = 10 } },
                ConceptosDeNomina = new List<EvvaRex_NM_ConceptosDeNomina> { new() { Id = 10 } },
                TiposDeContrato = new List<EvvaRex_NM_TiposDeContrato> { new() { Id = 1, HorasBaseMes = 240 } },
            };
            // A salary of 1,200,000 over 240 hours is 5,000 an hour.
            var nomina = new NominaIndividual
            {
                Contrato = new EvvaRex_NM_Contratos { IdTipoContrato = 1, ValorSalario = 1200000m },
                Detallado = new ObservableCollection<EvvaRex_NM_Nomina>(),
                FechaIngreso = marzo.AddHours(7),
                FechaSalida = marzo.AddHours(15),
            };
            // one normal shift inside the cycle and one five days after it
            var matriz = new List<TiempoTrabajado>
            {
                new() { HoraInicial = marzo.AddDays(4).AddHours(7), Minutos = 480, Tipo = TipoHorario.Normal },
                new() { HoraInicial = marzo.AddDays(19).AddHours(7), Minutos = 480, Tipo = TipoHorario.Normal },
            };

            // the time is valued first; the novelties of the cycle then need the database
            await Assert.ThrowsAnyAsync<InvalidOperationException>(() => NominaFuncs.CalcularConceptosAsync(document, nomina, matriz, new SqlConnection()));

            // Only the shift at day 4 falls inside the cycle, which runs from day 0 to day 14. The
            // shift at day 19 yields no line.
            var linea = Assert.Single(nomina.Detallado);
            Assert.Equal(480m, linea.MinutosCalculados);
            // 480 minutes is 8 hours, and 8 × 5,000 gives 40,000.
            Assert.Equal(40000m, linea.Valor);
        }
    }
}
