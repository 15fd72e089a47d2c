/*
 * Exercises the pivot library and the project's pivot models end to end: CSV text is read into
 * cubes holding Count and Sum of Valor, laid out as tables, and checked through writers,
 * percentage and top views, file round trips, grouped loading, keyword filters and formula
 * columns. The helpers CountAndSum, Table and Lines are shared by most tests, so in those cubes
 * aggregator index 0 is the count and index 1 the sum. Several tests also pin the library's trial
 * behaviour and expect no licence to be loaded.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using EvvaRex.Modelos.Shared.Admin;
using EvvaRex.Modelos.Shared.Pivot;
using NReco.PivotData;
using NReco.PivotData.Input;
using NReco.PivotData.Output;
using Xunit;

namespace EvvaRex.Tests.Pivot
{
    public class PivotTests
    {
        /// <summary>
        /// Four sales records over two countries and two products; CO gets count 3 and sum 17.5 (A:
        /// 10+2.5, B: 5), MX count 1 and sum 4, and the grand total is 4 records summing 21.5.
        /// </summary>
        const string Ventas = "Pais,Producto,Valor\nCO,A,10\nCO,B,5\nCO,A,2.5\nMX,B,4\n";

        /// <summary>
        /// Builds a configuration over the given dimensions with Count first and Sum of the Valor
        /// field second, which is why later asserts read Aggregators[1] as the sum.
        /// </summary>
        static PivotDataConfiguration CountAndSum(params string[] dims) => new PivotDataConfiguration
        {
            Dimensions = dims,
            Aggregators = new[] { new AggregatorFactoryConfiguration("Count", null), new AggregatorFactoryConfiguration("Sum", new object[] { "Valor" }) }
        };

        /// <summary>
        /// Reads the CSV into a cube, then lays it out with the first dimension as rows and any
        /// remaining dimensions as columns; with one dimension the column list is empty.
        /// </summary>
        static IPivotTable Table(string csv, params string[] dims) =>
            new PivotTableFactory().Create(new SourceReader(new CsvSource(new StringReader(csv)), CountAndSum(dims)).Read(),
                new PivotTableConfiguration { Rows = new[] { dims[0] }, Columns = dims.Skip(1).ToArray() });

        /// <summary>
        /// Splits writer output on Environment.NewLine and drops empty pieces, so a trailing line
        /// break adds no empty element to compare.
        /// </summary>
        static string[] Lines(StringWriter w) => w.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);

        [Fact]
        public void Csv_records_pivot_by_two_dimensions_with_count_and_sum_and_write_as_csv()
        {
            var output = new StringWriter();
            new PivotTableCsvWriter(output).Write(Table(Ventas, "Pais", "Producto"));

            // Each product gets a Count and Sum column pair and Totals closes each row; MX has no
            // A records, so that pair shows 0 and 0.
            Assert.Equal(new[] {
                "Pais,A - Count,A - Sum of Valor,B - Count,B - Sum of Valor,Totals - Count,Totals - Sum of Valor",
                "CO,2,12.5,1,5,3,17.5",
                "MX,0,0,1,4,1,4",
                "Totals,2,12.5,2,9,4,21.5" }, Lines(output));
        }

        [Fact]
        public void Without_a_licence_key_the_writers_mark_their_output_as_trial()
        {
            var table = Table(Ventas, "Pais", "Producto");
            // The DataTable writer tags the first caption with a trial marker but keeps the values
            // intact: counts come back as ulong and sums as decimal.
            var data = new PivotTableDataTableWriter("ventas").Write(table);
            Assert.Equal("Pais [TRIAL]", data.Columns[0].Caption);
            Assert.Equal(new object[] { "CO", 2UL, 12.5m, 1UL, 5m, 3UL, 17.5m }, data.Rows[0].ItemArray);

            var json = new StringWriter();
            new PivotTableJsonWriter(json).Write(table);
            Assert.Contains("\"PivotDataVersion\":\"TRIAL ", json.ToString());
            // No licence is loaded, which is what makes the writers add their trial markers.
            Assert.Null(License.GetLicense());
        }

        [Fact]
        public void Trial_rejects_a_table_of_more_than_1000_rows_and_works_out_percentages_below_it()
        {
            var table = Table(Ventas, "Pais", "Producto");
            // Percentages against the grand total: CO's row sum 17.5 over the total 21.5 times
            // 100, about 81.4.
            var percent = new PercentagePivotTable(table, PercentagePivotTable.PercentageMode.GrandTotal, 1);
            var co = (CompositeAggregator)percent.GetValue(table.RowKeys[0], null);
            Assert.Equal(17.5m * 100 / 21.5m, co.Aggregators[1].Value);

            // A one-dimension cube fed 1001 distinct integers, each record being its own value,
            // yields 1001 row keys, one past the limit the percentage table checks.
            var big = new PivotData(new[] { "n" }, new CountAggregatorFactory(null), true);
            big.ProcessData(Enumerable.Range(0, 1001).Cast<object>().ToArray(), (r, f) => r);
            var ex = Assert.Throws<Exception>(() => new PercentagePivotTable(new PivotTable(new[] { "n" }, null, big), PercentagePivotTable.PercentageMode.GrandTotal));
            Assert.Contains("trial version limitation: max 1000", ex.Message);
        }

        [Fact]
        public void A_cube_written_to_files_reads_back_with_the_same_cells()
        {
            // A fresh directory under the temp path keeps this run's files apart from any other.
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var config = CountAndSum("Pais", "Producto");
            var cube = new SourceReader(new CsvSource(new StringReader(Ventas)), config).Read();
            new CubeFileWriter("ventas", new NReco.PivotData.File.LocalFileSystem(dir)).Write(cube, config);

            // Reading back goes through the ventas.cfg file left in the directory; Key.Empty for
            // Producto gives CO's subtotal over all products.
            var read = new CubeFileReader(Path.Combine(dir, "ventas.cfg")).Read();
            var total = (CompositeAggregator)read["CO", Key.Empty];
            Assert.Equal(new object[] { 3UL, 17.5m }, total.Aggregators.Select(a => a.Value));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Grouped_rows_load_as_their_counts_and_sums()
        {
            var rows = new[] { new object[] { "CO", 3UL, 17.5m }, new object[] { "MX", 1UL, 4m }, new object[] { "CO", 1UL, 0.5m } };
            var fields = new[] { "Pais", "Count", "Valor_Sum" };
            // The callback hands over the rows and resolves a field by its position in fields; the
            // reader is told Count holds each group's record count, and Valor_Sum carries each
            // group's sum.
            var reader = new GroupedSourceReader(h => h(rows, (r, f) => ((object[])r)[Array.IndexOf(fields, f)]), "Count");
            var cube = reader.Read(CountAndSum("Pais"), new PivotDataFactory());

            // The two CO groups merge: counts 3+1 give 4 and sums 17.5+0.5 give 18.
            Assert.Equal(new object[] { 4UL, 18m }, ((CompositeAggregator)cube["CO"]).Aggregators.Select(a => a.Value));
        }

        [Fact]
        public void Empty_input_missing_fields_and_bad_configurations_are_refused()
        {
            // A header with no data lines gives a table with no row keys, and the star schema
            // writer refuses such an empty cube.
            var empty = Table("Pais,Producto,Valor\n", "Pais", "Producto");
            Assert.Empty(empty.RowKeys);
            Assert.Throws<ArgumentException>(() => new DataSetStarSchemaWriter(new DataSet()).Write(empty.PivotData));

            // A dimension the CSV lacks fails while reading, whereas a cube already built rejects
            // it only when the table is laid out.
            var missing = Assert.Throws<Exception>(() => Table(Ventas, "Region", "Producto"));
            Assert.Equal("CSV column 'Region' does not exist", missing.Message);
            var cube = new SourceReader(new CsvSource(new StringReader(Ventas)), CountAndSum("Pais")).Read();
            Assert.Throws<ArgumentException>(() => new PivotTableFactory().Create(cube, new PivotTableConfiguration { Rows = new[] { "Region" } }));

            var factory = new PivotDataFactory();
            // An unknown aggregator name and a Sum with no field to sum are both refused by the
            // factory.
            Assert.Throws<ArgumentException>(() => factory.Create(new PivotDataConfiguration { Dimensions = new[] { "Pais" }, Aggregators = new[] { new AggregatorFactoryConfiguration("Median", null) } }));
            Assert.Throws<ArgumentException>(() => factory.Create(new PivotDataConfiguration { Dimensions = new[] { "Pais" }, Aggregators = new[] { new AggregatorFactoryConfiguration("Sum", null) } }));
        }

        [Fact]
        public void Olap_margin_columns_work_out_the_percent_of_their_sums()
        {
            // The formula divides summed UtilidadCostoUltimo by summed ValorVenta (given as text):
            // POS gives 30 over 120, so 25 rather than the 35 an average of ratios would give, and
            // FAC with zero sales yields 0 instead of failing.
            var margen = new UtilidadBrutaOlapModel().GetColumns().Single(c => c.Header == "Margen Ultimo Costo");
            Assert.True(margen.IsFormula);
            var cube = new PivotData(new[] { "Origen" }, margen.FormulaAggregatorFactory, true);
            cube.ProcessData(new[] {
                new UtilidadBrutaOlapModel { Origen = "POS", ValorVenta = "100", UtilidadCostoUltimo = 20 },
                new UtilidadBrutaOlapModel { Origen = "POS", ValorVenta = "20", UtilidadCostoUltimo = 10 },
                new UtilidadBrutaOlapModel { Origen = "FAC", ValorVenta = "0", UtilidadCostoUltimo = 5 } },
                (r, f) => r.GetType().GetProperty(f).GetValue(r));

            Assert.Equal(25m, cube["POS"].Value);
            Assert.Equal(0m, cube["FAC"].Value);
            // A PercentOf formula given only a numerator field is refused at construction.
            Assert.Throws<ArgumentException>(() => new PivotColumnAttribute("Margen", PivotPosition.Measure, PivotCalculationFuncs.PercentOf, ValidFormulaParms.Numerator, "Utilidad"));
        }

        [Fact]
        public void The_partial_other_row_of_a_top_table_sums_only_the_hidden_rows_of_its_own_group()
        {
            // CO/Centro has three products worth 1, 2 and 3; MX/Centro has one worth 4.
            var csv = "Pais,Tienda,Producto,Valor\nCO,Centro,A,1\nCO,Centro,B,2\nCO,Centro,C,3\nMX,Centro,D,4\n";
            var dims = new[] { "Pais", "Tienda", "Producto" };
            var cube = new SourceReader(new CsvSource(new StringReader(csv)), CountAndSum(dims)).Read();
            var top = new TopPivotTable(new PivotTableFactory().Create(cube, new PivotTableConfiguration { Rows = dims }), 2, 10);

            // Index 2 is a partial row under CO/Centro holding 3, product C alone, and index 3
            // holds MX's 4, so hidden values are not pooled across groups into 7.
            Assert.Equal(new object[] { "CO", "Centro" }, top.RowKeys[2].DimKeys.Take(2));
            Assert.Equal(3m, ((CompositeAggregator)top.GetValue(top.RowKeys[2], null)).Aggregators[1].Value);
            Assert.Equal(4m, ((CompositeAggregator)top.GetValue(top.RowKeys[3], null)).Aggregators[1].Value);
        }

        [Fact]
        public void An_excluded_keyword_joined_by_plus_excludes_its_and_parts_too()
        {
            // Four records, one for each country and product combination.
            var cube = new PivotData(new[] { "Pais", "Producto" }, new CountAggregatorFactory(null), true);
            cube.ProcessData(new[] { new[] { "CO", "A" }, new[] { "CO", "B" }, new[] { "MX", "A" }, new[] { "MX", "B" } },
                (r, f) => ((string[])r)[f == "Pais" ? 0 : 1]);

            // A leading minus excludes, and the parts joined by + are excluded on their own as
            // well, so CO rows and A rows both go, leaving only MX,B.
            var result = new CubeKeywordFilter("-Pais:CO+Producto:A").Filter(cube, out var applied);

            Assert.Equal(new object[] { "MX", "B" }, result.Single().Key);
            // The applied filter is reported with = in place of the colon.
            Assert.Equal("-Pais=CO+Producto=A", applied.AppliedFilter);
        }
    }
}
