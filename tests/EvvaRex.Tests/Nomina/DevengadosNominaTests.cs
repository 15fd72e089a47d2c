/*
 * Calls the private ObtenerIncapacidades of FaceFuncs by reflection. It checks that a disability
 * detail with two date ranges yields one item per range, each with its own days and its own share
 * of the payment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EvvaRex.FacturaElectronica;
using EvvaRex.FacturaElectronica.Nomina.Types;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Nomina;
using Xunit;

namespace EvvaRex.Tests.Nomina
{
    public class DevengadosNominaTests
    {
        [Fact]
        public void A_disability_with_two_log_entries_reports_its_days_and_payment_once()
        {
            var detalle = new NominaDetalle
            {
                InfoConcepto = new TagInfo { TagId = (int)Tags.NominaDevengados.Incapacidad },
                Dias = 10,
                Valor = 1000m,
                Incapacidades = new List<DetalleIncapacidades>
                {
                    new DetalleIncapacidades { TipoIncapacidad = 1, FechaInicial = new DateTime(2024, 3, 1), FechaFinal = new DateTime(2024, 3, 4) },
                    new DetalleIncapacidades { TipoIncapacidad = 1, FechaInicial = new DateTime(2024, 3, 5), FechaFinal = new DateTime(2024, 3, 10) },
                }
            };
            var obtener = typeof(FaceFuncs).GetMethod("ObtenerIncapacidades", BindingFlags.NonPublic | BindingFlags.Static);

            // The result is an array of electronic-payroll disability items, one for each range.
            var items = (NominaIndividualTypeDevengadosIncapacidad[])obtener.Invoke(null, new object[] { new List<NominaDetalle> { detalle } });

            // The ranges cover 4 and 6 of the 10 days. The 1,000 is split in the same ratio, 400
            // and 600, and no item repeats the totals.
            Assert.Equal(new[] { "4", "6" }, items.Select(i => i.Cantidad));
            Assert.Equal(new[] { 400m, 600m }, items.Select(i => i.Pago));
        }
    }
}
