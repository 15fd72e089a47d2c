/*
 * Counts the days not worked in a 30-day payroll cycle with the private GetDiasNoLaboradosAsync.
 * The inputs are the cycle's Sundays, its holidays and the employee's access records. The cycle
 * length comes from a company parameter cached under the test's own customer id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Nomina;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Xunit;

namespace EvvaRex.Tests.Nomina
{
    public class DiasNoLaboradosTests
    {
        [Fact]
        public async Task Days_worked_on_sundays_do_not_cover_a_missed_ordinary_day_and_holidays_count_once()
        {
            var context = new DapperContext { Credentials = new UserCredentials { CustomerId = nameof(DiasNoLaboradosTests) } };
            // Caches a numeric company parameter of 30 for this context's customer, so the method
            // can read it without a database.
            Cache.AddToCache(new CacheHolder { Tipo = typeof(Merlin_parametrosEmpresa_Flex), Key = new CacheHelperParms("NumDiasCicloNomina").GetKey(), Object = new Merlin_parametrosEmpresa_Flex { StrTipo = "N", NumValue = 30 } }, context);
            var marzo = new DateTime(2024, 3, 1);
            // The cycle's first day is a Friday, so offsets 2, 9, 16 and 23 are its Sundays.
            // Offset 16 is also a holiday.
            var domingos = new List<DateTime> { marzo.AddDays(2), marzo.AddDays(9), marzo.AddDays(16), marzo.AddDays(23) };
            // a Monday holiday, one on a Sunday and one just after the cycle, as GetFestivosAsync loads them
            var festivos = new List<DateTime> { marzo.AddDays(24), marzo.AddDays(16), marzo.AddDays(30) };
            // every day of the 30-day cycle, Sundays included, but the Monday holiday and the 12th
            var registros = Enumerable.Range(0, 30).Select(d => marzo.AddDays(d).AddHours(8))
                .Where(d => d.Date != festivos[0] && d.Day != 12)
                .Select(d => new Merlin_Nm_TurnosTrabajados { DatFechaIngreso_Ajustada = d }).ToList();
            var contar = typeof(NominaFuncs).GetMethod("GetDiasNoLaboradosAsync", BindingFlags.NonPublic | BindingFlags.Static);

            // Invoke returns the method's task as an object, so it is cast to Task<int> before
            // being awaited.
            var dias = await (Task<int>)contar.Invoke(null, new object[]
            {
                new NominaDocument { Ciclo = new Merlin_nm_CiclosDeNomina { DatFechaIni = marzo, DatFechaFin = marzo.AddDays(29) }, Festivos = festivos, Dominicales = domingos },
                new NominaIndividual { RegistrosControlDeAcceso = registros },
                context
            });

            // The records miss only the Monday holiday and the 12th. The holiday is not a missed
            // day, and the Sundays worked do not make up for the 12th, which leaves 1.
            Assert.Equal(1, dias);
        }
    }
}
