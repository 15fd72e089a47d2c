/*
 * Checks the deductions that GetDetalleNominaTercerosNomina_x_NominaCalculada builds from one
 * spreadsheet row of a computed payroll. EPS of 40,000 and pension of 40,000 must give two
 * deductions totalling 80,000, so the pension is not counted twice.
 */
using System.Collections.Generic;
using System.Linq;
using EvvaRex.FacturaElectronica;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Nomina;
using Xunit;

namespace EvvaRex.Tests.Nomina
{
    public class NominaCalculadaTests
    {
        [Fact]
        public void A_sheet_row_deducts_the_employee_pension_once()
        {
            var empleado = new NominaEmpleadoInfo { NumeroDocumentoIdentidad = "1", ValorHora = 10000m };
            var fila = new NominaExcelTemplate { NumeroIdentificacion = "1", EPS = 40000m, Pension = 40000m };

            // The employee and the row are matched by the same identity number, 1, and only
            // deductions are kept.
            var deducciones = FaceFuncs.GetDetalleNominaTercerosNomina_x_NominaCalculada(empleado, new List<NominaExcelTemplate> { fila })
                .Where(x => !x.EsDevengado).ToList();

            Assert.Equal(80000m, deducciones.Sum(x => x.Valor));
            Assert.Equal(2, deducciones.Count);
        }
    }
}
