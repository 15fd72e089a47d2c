/*
 * Checks that the treasury print model merges lines sharing document, description, account and
 * reference: the private AddItem is called twice on a SQLite table built from the model's columns,
 * and a single row holding 100+50 is expected.
 */
using System.Linq;
using System.Reflection;
using Dapper;
using EvvaRex.BussinessObjects.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Microsoft.Data.Sqlite;
using Xunit;

namespace EvvaRex.Tests.Reports
{
    public class PrintDocumentoTesoreriaTests
    {
        [Fact]
        public void Two_lines_of_one_concept_account_and_reference_are_stored_as_one_row_with_both_amounts()
        {
            using var cx = new SqliteConnection("Data Source=:memory:");
            cx.Open();
            // Registers scope_identity, a SQL Server function, returning null so any statement
            // that calls it can run on SQLite.
            cx.CreateFunction("scope_identity", () => (long?)null);
            // Every column gets numeric affinity so amounts read back as decimals.
            cx.Execute($"create table EvvaRex_Printing_Tesoreria ({string.Join(", ", DapperModel.ColumnsOf(typeof(EvvaRex_Printing_Tesoreria)).Select(c => c.ColumnName + " numeric"))})");
            var print = new PrintDocumentoTesoreria(new DapperContext(cx));
            var addItem = typeof(PrintDocumentoTesoreria).GetMethod("AddItem", BindingFlags.NonPublic | BindingFlags.Instance);
            // The same list is passed to both AddItem calls.
            var filas = new System.Collections.Generic.List<EvvaRex_Printing_Tesoreria>();

            foreach (var valor in new[] { 100m, 50m })
                addItem.Invoke(print, new object[] { new EvvaRex_Printing_Tesoreria { StrIdDocumento = "D1", Descripcion = "Pago", Cuenta = "1105", DocReferencia = "F1", ValorCredito = valor }, filas });

            Assert.Equal(new[] { 150m }, cx.Query<decimal>("select ValorCredito from EvvaRex_Printing_Tesoreria"));
        }
    }
}
