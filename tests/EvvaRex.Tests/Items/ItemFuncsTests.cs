/*
 * Checks four item routines in ItemFuncs against a RecordingConnection, which logs each command's
 * SQL and parameters and is primed through Answer with a value for a column. The routines are the
 * additional-barcode check, the private cost-margin helper reached by reflection, the line and
 * group lookups used when importing items, and fixed-asset cloning. Each test builds its entities
 * in memory. It then asserts on the entity afterwards or on the last recorded command.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tests.DataRepos;
using Xunit;

namespace EvvaRex.Tests.Items
{
    public class ItemFuncsTests
    {
        [Fact]
        public async Task An_additional_barcode_is_looked_up_among_the_other_items()
        {
            // The answered item, 9, differs from the barcode's own item, 5, so the code is found
            // on another item.
            var db = new RecordingConnection().Answer("NumidConcepto", 9m);
            var codigo = new Merlin_ConceptosFacturacion_Ean13 { NumidConcepto = 5, StrCodBarras = "7701234567890" };

            await ItemFuncs.CodigoDeBarrasAdicionalExiste(codigo, db.Context);

            Assert.Contains(codigo.EstadoValidar.ListaInconsistencias, x => x.ErrorCode == Errors.ITEMS_CodigoDeBarrasAsociadoAOtroItem.ErrorCode);
            // The lookup must leave out the barcode's own item, with either inequality operator.
            Assert.Matches(@"NumIdConcepto\s*(<>|!=)", db.Last.Sql);
        }

        [Fact]
        public void The_margin_on_cost_of_an_item_without_cost_is_zero()
        {
            // The margin of the cost-based price method: cost 80 and price 100 give 0.25.
            var margen = typeof(ItemFuncs).GetMethod("CalcularMargenSobreCosto", BindingFlags.NonPublic | BindingFlags.Static);

            // Invoke returns a boxed decimal, and 0.25 matches (100 − 80) / 80.
            Assert.Equal(0.25m, margen.Invoke(null, new object[] { 80m, 100m }));
            // With a zero cost the helper returns 0, so it must not divide by the cost.
            Assert.Equal(0m, margen.Invoke(null, new object[] { 0m, 100m }));
        }

        [Fact]
        public async Task An_imported_line_and_group_are_looked_up_under_their_own_class_and_line()
        {
            // The line found in the database is line 7; its group is then looked up under it.
            var db = new RecordingConnection().Answer("NumIdLineaProducto", 7m).Answer("NumIdGrupoProducto", 11m);
            var clase = new Merlin_ConceptosFacturacion_Clases { NumIdClaseProducto = 3, Merlin_ConceptosFacturacion_Lineas = new ObservableCollection<Merlin_ConceptosFacturacion_Lineas>() };
            var info = new InfoBaseImportarItem { Linea = "Bebidas", Grupo = "Gaseosas" };

            var linea = await ItemFuncs.GetOrCreateLineaProducto(info, db.Context, clase);
            // The line lookup is filtered by the class id, 3.
            Assert.Contains(3m, db.Last.Parms.Values);
            await ItemFuncs.GetOrCreateGrupoProducto(info, db.Context, linea);

            // The group lookup then uses 7, the id answered for the line, not the class id.
            Assert.Contains(7m, db.Last.Parms.Values);
        }

        [Fact]
        public async Task Cloning_a_fixed_asset_gives_new_assets_without_its_id_tag_or_serial()
        {
            var activo = new Merlin_AF_ActivosFijos { NumIdActivo = 42, StrPlaca = "P-42", StrSerie = "S-42", NumIdConcepto = 5, IntEstado = 2 };

            var clones = await activo.ClonarActivoFijoAsync(2, new RecordingConnection().Context);

            Assert.Equal(2, clones.Count);
            // The cast to int? gives the expected tuple the same type as the actual one, so they
            // compare by value. The concept 5 is kept and the state 2 becomes 1.
            Assert.All(clones, c => Assert.Equal((0m, "", "", 5m, (int?)1), (c.NumIdActivo, c.StrPlaca, c.StrSerie, c.NumIdConcepto, c.IntEstado)));
        }
    }
}
