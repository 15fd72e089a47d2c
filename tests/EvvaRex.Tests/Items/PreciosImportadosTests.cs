/*
 * Runs the private price-import update by reflection over a RecordingConnection. It checks that a
 * row with no item does not end the run before the next row is written.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tests.DataRepos;
using EvvaRex.Tools.Dapper;
using Xunit;

namespace EvvaRex.Tests.Items
{
    public class PreciosImportadosTests
    {
        [Fact]
        public async Task A_row_without_an_item_does_not_stop_the_rows_after_it()
        {
            var db = new RecordingConnection();
            // The primary-key list is static and shared by all tests, so the entry for
            // Merlin_ConceptosFacturacion is added under a lock and only if it is absent.
            lock (DapperModel._PrimaryKeys)
                if (!DapperModel._PrimaryKeys.Any(k => k.TableName == nameof(Merlin_ConceptosFacturacion)))
                    DapperModel._PrimaryKeys.Add(new DapperEntityProperty(nameof(Merlin_ConceptosFacturacion), nameof(Merlin_ConceptosFacturacion.NumIdConcepto)));
            var filas = new List<InformeImportarPrecios>
            {
                new InformeImportarPrecios { StrCodBarras = "000", NuevoPrecio = 900 },
                new InformeImportarPrecios { Item = new Merlin_ConceptosFacturacion { NumIdConcepto = 7 }, NuevoPrecio = 1200 },
            };
            // Both settings are static, so they are set before each run.
            ItemFuncs.CancelarImport = false;
            ItemFuncs.ModeloImportPrecios = "Lista";

            typeof(ItemFuncs).GetMethod("ActualizarPreciosImportados", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { filas, db.Context });
            // The call is not awaited. The test polls until ModeloImportPrecios is emptied and
            // gives up after 200 tries of 25 ms, about 5 s, so a run that never clears it fails on
            // the assertion instead of hanging.
            for (int i = 0; i < 200 && ItemFuncs.ModeloImportPrecios != string.Empty; i++) await Task.Delay(25);

            // The row with item 7 must still reach the item table after the item-less row before
            // it.
            Assert.Contains(db.Log, x => x.Sql.Contains("Merlin_ConceptosFacturacion") && x.Parms.Values.Contains(7m));
        }
    }
}
