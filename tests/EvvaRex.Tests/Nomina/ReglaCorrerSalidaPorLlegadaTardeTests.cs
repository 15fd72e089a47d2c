/*
 * Builds the late-arrival rule with the private factory ReglaCorrerSalidaPorLlegadaTarde. It
 * applies the rule to a day with a morning and an afternoon access record.
 */
using System;
using System.Reflection;
using EvvaRex.BussinessObjects.Nomina;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using Xunit;

namespace EvvaRex.Tests.Nomina
{
    public class ReglaCorrerSalidaPorLlegadaTardeTests
    {
        [Fact]
        public void A_late_arrival_within_tolerance_shifts_the_first_records_own_exit()
        {
            var dia = new DateTime(2024, 3, 5);
            // The morning record arrives 5 minutes after its 8:00 shift start, inside the
            // 10-minute tolerance.
            var manana = new Merlin_Nm_TurnosTrabajados { IntIdTurnoAsignado = 1, DatHoraInicialTurno = dia.AddHours(8), DatFechaIngreso = dia.AddHours(8).AddMinutes(5), DatFechaSalida = dia.AddHours(12) };
            var tarde = new Merlin_Nm_TurnosTrabajados { DatFechaIngreso = dia.AddHours(13), DatFechaSalida = dia.AddHours(17) };
            var grupo = new GrupoDeRegistros { RegistrosControlDeAccceso = new AsyncObservableCollection<Merlin_Nm_TurnosTrabajados>(new[] { manana, tarde }) };
            var crear = typeof(NominaFuncs).GetMethod("ReglaCorrerSalidaPorLlegadaTarde", BindingFlags.NonPublic | BindingFlags.Static);

            // The factory takes the rule settings and returns a rule, which is then applied to the
            // whole group.
            var regla = (ReglaControlDeAcceso)crear.Invoke(null, new object[] { new EvvaRex_NM_ReglasControlDeAcceso { MinutosTolerancia = 10 } });
            regla.AplicarRegla(grupo);

            Assert.Equal(dia.AddHours(8), manana.DatFechaIngreso_Ajustada);
            // The entry is adjusted back to 8:00, and the same record's exit moves back by those 5
            // minutes to 11:55. The afternoon record is not checked.
            Assert.Equal(dia.AddHours(12).AddMinutes(-5), manana.DatFechaSalida_Ajustada);
        }
    }
}
