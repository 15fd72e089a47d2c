/*
 * Checks three parts of the accounting driver export on in-memory data: splitting exported rows
 * into parts of bounded size, building the SQL select for one origin of a driver, and formatting
 * single values for a CSV file. Each test calls a static entry point directly and compares its
 * output with the exact text it expects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.Modelos.Shared.Transaccional;
using Xunit;

namespace EvvaRex.Tests.BOFiles
{
    public class DriverExportTests
    {
        [Fact]
        public void Split_KeepsDocumentsWhole_AndHardSplitsOnlyOversizedOnes()
        {
            // Rows are their own document ids. A appears twice and is not adjacent, B once, and C
            // five times, more than the part size of 3.
            var rows = new[] { "A", "B", "A", "C", "C", "C", "C", "C" };

            // With a limit of 3 rows per part, the expected result traces as follows. The two A
            // rows and the B row fill the first part together, because no document is cut. C's
            // five rows cannot fit in any part, so they are cut into 3 and 2.
            var result = DriverExportSplitter.Split(rows.ToList(), 3, r => r);

            Assert.Equal(new[] { "A,A,B", "C,C,C", "C,C" }, result.Parts.Select(p => string.Join(",", p)));
            // Only the document that had to be cut across parts is reported; A and B stay whole,
            // so they are not listed.
            Assert.Equal(new[] { "C" }, result.HardSplitDocumentIds);
        }

        [Fact]
        public void Query_SelectsTheOriginFieldsInOrder_FiltersByKeyAndSortsByAlias()
        {
            // QueryKey names both the filter column and the SQL parameter, as the expected "where
            // IdLote = @IdLote" shows.
            var origin = new EvvaRex_ContabilidadDrivers_Origenes { IdDriver = 4, Vista = "vw_Terceros", QueryKey = "IdLote" };
            // Only fields whose IdOrigen matches the 1 passed to Build take part, so the IdOrigen
            // 9 field must not appear. The list is deliberately out of Orden order.
            var fields = new List<EvvaRex_ContabilidadDrivers_Fields>
            {
                new() { IdOrigen = 1, Orden = 2, FieldSourceType = 208, FieldType = "string", FieldSource = "CO", FieldHeader = "País" },
                new() { IdOrigen = 1, Orden = 1, FieldSourceType = 206, FieldSource = "StrNit", FieldHeader = "Nit", OrderBy = 1 },
                new() { IdOrigen = 9, Orden = 0, FieldSourceType = 206, FieldSource = "Otro", FieldHeader = "Otro" }
            };

            var sql = DriverExportQueryBuilder.Build(fields, origin, 1);

            // Fields come out sorted by Orden. StrNit comes first, and the literal CO is quoted
            // because its FieldType is string. The header País loses its accent in the alias.
            // OrderBy on the Nit field yields "order by Nit", using the alias rather than the
            // column.
            Assert.Matches(@"^select StrNit as Nit \s*, 'CO' as Pais\s+from vw_Terceros\s+where IdLote = @IdLote\s+order by Nit$", sql.Trim());
            // Blanks only the StrNit field's source, using a single space, so a whitespace-only
            // source must count as empty.
            fields.ForEach(f => f.FieldSource = f.IdOrigen == 1 && f.Orden == 1 ? " " : f.FieldSource);
            Assert.Contains("FieldSource is empty", Assert.Throws<InvalidOperationException>(() => DriverExportQueryBuilder.Build(fields, origin, 1)).Message);
        }

        [Fact]
        public void CsvData_FormatsDecimalsWithTheFileSeparator_AndQuotesValuesHoldingTheFieldSeparator()
        {
            // Decimal and field separators are both set so that each assertion can tell them
            // apart. Isheader is false.
            var conf = new FieldsToExportConfiguration { Isheader = false, DecimalSeparator = ",", FieldsSeparator = ";" };

            // 3.456 rounded to 2 places gives 3.46, written with the configured comma, so the
            // result is 3,46.
            Assert.Equal("3,46", 3.456m.FormatCsvData(new Field("Valor", "Valor") { DecimalPlaces = 2 }, conf));
            // The value holds the field separator ";", so it is wrapped in quotes.
            Assert.Equal("\"Cra 7; 12\"", "Cra 7; 12".FormatCsvData(new Field("Dir", "Direccion"), conf));
            Assert.Equal("Bogota", "Bogota".FormatCsvData(new Field("Ciudad", "Ciudad"), conf));
            var fecha = new DateTime(2024, 3, 5);
            // Dates are not reformatted; they keep the default ToString text of the running
            // culture.
            Assert.Equal(fecha.ToString(), fecha.FormatCsvData(new Field("Fecha", "Fecha"), conf));
            // Inner quotes are doubled and the whole value is quoted: "A"; B becomes """A""; B".
            Assert.Equal("\"\"\"A\"\"; B\"", "\"A\"; B".FormatCsvData(new Field("Dir", "Direccion"), conf));
            conf.FieldsForcedToQuote.Add("Ciudad");
            // Listing the field in FieldsForcedToQuote quotes a value even when it holds no
            // separator.
            Assert.Equal("\"Bogota\"", "Bogota".FormatCsvData(new Field("Ciudad", "Ciudad"), conf));
        }
    }
}
