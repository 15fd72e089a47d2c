using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using EvvaRex.FacturaElectronica;
using EvvaRex.FacturaElectronica.Nomina.Types;
using Xunit;

namespace EvvaRex.Tests.Nomina
{
    public class NominaElectronicaTests
    {
        [Theory]
        [InlineData(2.345, 2.35)]
        [InlineData(-2.345, -2.35)]
        [InlineData(1380000.005, 1380000.01)]
        [InlineData(10.004, 10.00)]
        public void Payroll_amounts_round_half_away_from_zero_to_cents(decimal value, decimal expected)
        {
            Assert.Equal(expected, FaceFuncs.Round2(value));
        }

        [Fact]
        public void Payroll_document_serializes_in_dian_namespace_with_sections_in_schema_order()
        {
            var nomina = new NominaIndividualType
            {
                Periodo = new NominaIndividualTypePeriodo { FechaIngreso = new DateTime(2020, 2, 1), FechaLiquidacionInicio = new DateTime(2021, 3, 1), FechaGen = new DateTime(2021, 3, 31) },
                InformacionGeneral = new NominaIndividualTypeInformacionGeneral { CUNE = "abc", EncripCUNE = "CUNE-SHA384" },
                FechasPagos = new[] { new DateTime(2021, 3, 30) },
                Devengados = new NominaIndividualTypeDevengados { Basico = new NominaIndividualTypeDevengadosBasico { DiasTrabajados = "30", SueldoTrabajado = 1000000m } },
                Deducciones = new NominaIndividualTypeDeducciones { Salud = new NominaIndividualTypeDeduccionesSalud { Porcentaje = 4m, Deduccion = 40000m } },
                DevengadosTotal = 1000000m,
                DeduccionesTotal = 40000m,
                ComprobanteTotal = 960000m,
            };

            var writer = new StringWriter();
            new XmlSerializer(typeof(NominaIndividualType)).Serialize(writer, nomina);
            var root = XElement.Parse(writer.ToString());
            XNamespace ns = "dian:gov:co:facturaelectronica:NominaIndividual";

            Assert.Equal(ns + "NominaIndividual", root.Name);
            Assert.Equal(new[] { "Periodo", "InformacionGeneral", "FechasPagos", "Devengados", "Deducciones", "DevengadosTotal", "DeduccionesTotal", "ComprobanteTotal" },
                root.Elements().Select(e => e.Name.LocalName));
            var periodo = root.Element(ns + "Periodo");
            Assert.Equal("2021-03-01", (string)periodo.Attribute("FechaLiquidacionInicio"));
            Assert.Null(periodo.Attribute("FechaRetiro"));
            Assert.Equal("2021-03-30", root.Element(ns + "FechasPagos").Element(ns + "FechaPago").Value);
            Assert.Equal("30", (string)root.Element(ns + "Devengados").Element(ns + "Basico").Attribute("DiasTrabajados"));
        }
    }
}
