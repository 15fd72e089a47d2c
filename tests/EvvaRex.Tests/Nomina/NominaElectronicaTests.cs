/*
 * Tests the electronic payroll helpers in FaceFuncs and the generated payroll XML types. It covers
 * rounding to cents, the XML shape and element order of an individual payroll document, the CUNE
 * hash, the set of employees reported for a period, the value of an overtime line and the time
 * worked in a period. Fixtures come from FaceTestDoc and plain object initialisers, and no
 * database is used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.Serialization;
using EvvaRex.FacturaElectronica;
using EvvaRex.FacturaElectronica.Nomina.Types;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Tests.FacturaElectronica;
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
            // Rounding is half away from zero: 2.345 gives 2.35 and -2.345 gives -2.35, where
            // banker's rounding would give 2.34. A value below the half, such as 10.004, drops to
            // 10.00.
            Assert.Equal(expected, FaceFuncs.Round2(value));
        }

        [Fact]
        public void Payroll_document_serializes_in_dian_namespace_with_sections_in_schema_order()
        {
            // Only a few sections are filled; unset ones, such as FechaRetiro, must be left out of
            // the XML.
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
            // A plain XmlSerializer is used, so the namespace, element order and attribute formats
            // all come from the attributes on the generated types.
            new XmlSerializer(typeof(NominaIndividualType)).Serialize(writer, nomina);
            var root = XElement.Parse(writer.ToString());
            XNamespace ns = "dian:gov:co:facturaelectronica:NominaIndividual";

            Assert.Equal(ns + "NominaIndividual", root.Name);
            // The root's children must follow this exact order, whatever order the initialiser
            // sets them in.
            Assert.Equal(new[] { "Periodo", "InformacionGeneral", "FechasPagos", "Devengados", "Deducciones", "DevengadosTotal", "DeduccionesTotal", "ComprobanteTotal" },
                root.Elements().Select(e => e.Name.LocalName));
            var periodo = root.Element(ns + "Periodo");
            // Dates are written as date-only yyyy-MM-dd text, with no time part.
            Assert.Equal("2021-03-01", (string)periodo.Attribute("FechaLiquidacionInicio"));
            Assert.Null(periodo.Attribute("FechaRetiro"));
            Assert.Equal("2021-03-30", root.Element(ns + "FechasPagos").Element(ns + "FechaPago").Value);
            Assert.Equal("30", (string)root.Element(ns + "Devengados").Element(ns + "Basico").Attribute("DiasTrabajados"));
        }

        [Fact]
        public async Task Payroll_cune_is_the_sha384_of_dians_fields_in_order_with_the_trimmed_employee_id()
        {
            // The NIT is given with dots; the expected hash input carries it without them, as
            // 700085371.
            var doc = FaceTestDoc.Invoice("700.085.371", "0", 0m, 0m);
            doc.TipoDocumento = FACE_TipoDocumento.NominaIndividual;
            doc.Ambiente = Ambiente.Pruebas;
            doc.IdDocumentoFACE = "NE0001";
            doc.FechaDocumentoUtf = new DateTime(2021, 3, 31, 10, 53, 10);
            // The PIN's trailing space, like the spaces around the employee id below, must be
            // trimmed before hashing.
            doc.DocInfo.Empresa.FACE_SoftwarePin = "12345 ";
            // Earnings add their ValorTotal: 1000000.004 + 117172 = 1117172.004, written as
            // 1117172.00. The deduction counts its Valor, 80000.00. The net total is 1117172.00 -
            // 80000.00 = 1037172.00.
            doc.NominaInfo = new FACENominaInfo
            {
                Tercero = new NominaEmpleadoInfo { NumeroDocumentoIdentidad = " 1020304 " },
                Detalle = new List<NominaDetalle>
                {
                    new NominaDetalle { EsDevengado = true, ValorTotal = 1000000.004m },
                    new NominaDetalle { EsDevengado = true, ValorTotal = 117172m },
                    new NominaDetalle { EsDevengado = false, Valor = 80000m },
                },
            };

            // GetCune returns the hash and also stores it in doc.UUID, as the last assertion
            // checks.
            var cune = await FaceFuncs.GetCune(doc);

            // NumNE FecNE HorNE ValDev ValDed ValTolNE NitNE DocEmp TipoXML SoftwarePin TipAmb
            var campos = "NE0001" + "2021-03-31" + "10:53:10-05:00" + "1117172.00" + "80000.00" + "1037172.00" + "700085371" + "1020304" + "102" + "12345" + "2";
            // The CUNE is the lowercase hexadecimal SHA-384 of the UTF-8 concatenation, with no
            // separators between fields.
            var esperado = string.Concat(SHA384.Create().ComputeHash(Encoding.UTF8.GetBytes(campos)).Select(b => b.ToString("x2")));
            Assert.Equal(esperado, cune);
            Assert.Equal(cune, doc.UUID);
        }

        [Fact]
        public void Employees_of_a_period_come_from_the_contracts_of_their_movements_once_each_without_unreported_concepts()
        {
            // Contract 1's NIT has surrounding spaces, and the result must carry it trimmed as
            // "900".
            var contratos = new List<EvvaRex.Modelos.Shared.Transaccional.EvvaRex_NM_Contratos>
            {
                new() { Id = 1, Merlin_Contratos = new EvvaRex.Modelos.Shared.Transaccional.Merlin_Contratos { StrNitUsuario = " 900 " } },
                new() { Id = 2, Merlin_Contratos = new EvvaRex.Modelos.Shared.Transaccional.Merlin_Contratos { StrNitUsuario = "100" } },
                new() { Id = 3, Merlin_Contratos = new EvvaRex.Modelos.Shared.Transaccional.Merlin_Contratos { StrNitUsuario = "500" } },
            };
            EvvaRex.Modelos.Shared.Transaccional.EvvaRex_NM_Nomina Mov(decimal contrato, int idNominaElectronica) => new()
            {
                IdContrato = contrato,
                EvvaRex_NM_ConceptosDeNomina = new EvvaRex.Modelos.Shared.Transaccional.EvvaRex_NM_ConceptosDeNomina { IdNominaElectronica = idNominaElectronica },
            };

            // Contract 1 appears in two movements and must be listed once. Contract 3's only
            // movement has IdNominaElectronica 0 and must be left out.
            var terceros = FaceFuncs.ObtenerTercerosElectronicos(new List<EvvaRex.Modelos.Shared.Transaccional.EvvaRex_NM_Nomina> { Mov(1, 7), Mov(2, 7), Mov(1, 8), Mov(3, 0) }, contratos);

            // "100" comes before "900" although contract 1's movements come first, so the result
            // does not follow movement order.
            Assert.Equal(new[] { "100", "900" }, terceros);
        }

        [Fact]
        public void An_overtime_line_totals_its_surcharged_value()
        {
            var empleado = new NominaEmpleadoInfo { NumeroDocumentoIdentidad = "1", ValorHora = 10000m };
            // With ValorHora 10000, two HED hours are expected to give 25000, that is 2 × 10000 ×
            // 1.25. Valor and ValorTotal must match.
            var horas = FaceFuncs.GetDetalleNominaTercerosNomina_x_NominaCalculada(empleado, new List<NominaExcelTemplate> { new NominaExcelTemplate { NumeroIdentificacion = "1", HED = 2 } })
                .Single(x => x.Horas == 2);

            Assert.Equal(25000m, horas.Valor);
            Assert.Equal(horas.Valor, horas.ValorTotal);
        }

        [Fact]
        public void Time_worked_runs_from_the_hire_date_to_the_end_of_the_settled_month()
        {
            var doc = FaceTestDoc.Invoice("700085371", "0", 0m, 0m);
            doc.DocInfo.EncabezadoDoc.DatFechaDocumento = new DateTime(2021, 3, 31);
            // Worked example: 2021-03-31 minus 2021-01-01 is 89 days (31 + 28 + 30), expected as
            // text with two decimals.
            doc.NominaInfo = new FACENominaInfo { Mes = 3, Anio = 2021, Tercero = new NominaEmpleadoInfo { FechaIngreso = new DateTime(2021, 1, 1) } };

            var periodo = FaceFuncs.GetPeriodo(doc);

            Assert.Equal("89.00", periodo.TiempoLaborado);
        }
    }
}
