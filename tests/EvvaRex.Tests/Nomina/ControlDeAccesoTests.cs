/*
 * Tests how the access-control rules adjust a day's clock-in records for payroll. Two records
 * separated by a short break are merged, and the time past the daily maximum is marked as extra.
 */
using System;
using EvvaRex.BussinessObjects.Nomina;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using Xunit;

namespace EvvaRex.Tests.Nomina
{
    public class ControlDeAccesoTests
    {
        /// <summary>
        /// Builds a record whose adjusted times start equal to the raw ones, so the rules act on a
        /// known baseline.
        /// </summary>
        static Merlin_Nm_TurnosTrabajados Registro(DateTime entrada, DateTime salida) =>
            new Merlin_Nm_TurnosTrabajados { DatFechaIngreso = entrada, DatFechaIngreso_Ajustada = entrada, DatFechaSalida = salida, DatFechaSalida_Ajustada = salida };

        [Fact]
        public void A_short_break_joins_two_records_and_the_time_over_the_daily_maximum_becomes_extra()
        {
            var dia = new DateTime(2024, 3, 5);
            var manana = Registro(dia.AddHours(8), dia.AddHours(12));
            var tarde = Registro(dia.AddHours(12).AddMinutes(10), dia.AddHours(18));
            // The afternoon record is listed first, so the expected result checks that merging
            // follows the times rather than the list order.
            var grupo = new GrupoDeRegistros
            {
                RegistrosControlDeAccceso = new AsyncObservableCollection<Merlin_Nm_TurnosTrabajados>(new[] { tarde, manana }),
                MinutosMaximosDia = 480,
            };

            // the rules in the order the access-control adjustment runs them
            grupo.AplicarReglaAgrupacion(new EvvaRex_NM_ReglasControlDeAcceso { MinutosTolerancia = 15, IdMetododEjecutar = (int)EJECUTARREGLACONTROLACCESO.Agrupar });
            // Worked example: the 10-minute gap from 12:00 to 12:10 is within the 15-minute
            // tolerance, so the morning record absorbs the afternoon one and ends at 18:00. From
            // 08:00 to 18:00 is 600 minutes, which is 120 over the 480-minute maximum.
            grupo.AplicarReglaMaxHorasSemanalesOHorasDiarias(new EvvaRex_NM_ReglasControlDeAcceso { IdMetododEjecutar = (int)EJECUTARREGLACONTROLACCESO.MaxHorasDiario }).Wait();

            Assert.True(tarde.IgnorarRegistro);
            Assert.Equal(dia.AddHours(18), manana.DatFechaSalida_Ajustada);
            Assert.Equal(600, manana.NumMinutosTrabajados);
            Assert.Equal(120, manana.MinutosExtra);
            Assert.True(manana.Recupera);
        }
    }
}
