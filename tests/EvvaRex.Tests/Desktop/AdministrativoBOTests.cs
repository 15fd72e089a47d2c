/*
 * Tests several desktop business objects with only in-memory or temporary state: the budget line
 * builder, the lot batch processor, the Excel sheet reader and import mapping, the image cropper,
 * and the saving of standing orders. Document-based tests share a helper that builds an
 * EngineDocument with the base behavior, header DOC-1 and no lines. File-based tests write
 * uniquely named files in the temp folder. The view models that are not built normally are created
 * without their constructors and then given only what the tested method uses.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Dapper;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using EvvaRex.Administrativo.BO.Import;
using EvvaRex.Administrativo.BO.PresupuestosPPS;
using EvvaRex.Administrativo.BO.ViewModel;
using EvvaRex.BussinessObjects.Behaviors;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Microsoft.Data.Sqlite;
using Xunit;
using Vips = NetVips.Image;

namespace EvvaRex.Tests.Desktop
{
    public class AdministrativoBOTests
    {
        /// <summary>
        /// A document with header DOC-1 and an empty detail list, to which the tested code adds its
        /// lines.
        /// </summary>
        static EngineDocument Documento() => new EngineDocument(new EngineConfig { Behavior = new BehaviorBase() }, null)
        {
            Header = new Merlin_MovimientoDocumentosFacturacion_Enc { StrIdDocumento = "DOC-1" },
            Detail = new AsyncObservableCollection<MovimientoBase>(),
        };

        [Fact]
        public async Task A_budget_item_detailed_by_quantity_is_added_as_one_line_per_unit_in_its_warehouses()
        {
            var presupuesto = new PresupuestoBO(default, null) { Documento = Documento() };

            // Item 7, quantity 2.5, warehouses 1 and 2, inventory movement 3, detailed by
            // quantity. The test expects two lines of quantity 1 each, rather than one line of
            // 2.5.
            var estado = await presupuesto.AddItemAsync(7, 2.5m, 1, 2, 3, true);

            Assert.False(estado.TieneInconsistencias);
            Assert.Equal(2, presupuesto.Documento.Detail.Count);
            Assert.All(presupuesto.Documento.Detail, d =>
            {
                Assert.Equal(7, d.NumIdConcepto);
                Assert.Equal(1, d.NumCantidad);
                // Each unit line carries the source and destination warehouses and the movement
                // that were passed in.
                Assert.Equal((1, 2, 3), (d.IntIdBodega, d.IntIdBodegaPara, d.IntIdMovimientoInv));
            });
        }

        [Fact]
        public async Task The_batch_processor_consolidates_the_lines_that_lack_lots_and_saves_only_when_lots_cover_them()
        {
            // Item 5 requires lots; item 9 below does not.
            var conLote = new Merlin_ConceptosFacturacion { NumIdConcepto = 5, RequiereLote = true };
            var doc = Documento();
            MovimientoBase Linea(decimal item, decimal cantidad, Merlin_ConceptosFacturacion concepto) => new MovimientoBase
            {
                NumIdConcepto = item, NumCantidad = cantidad, IntIdBodega = 1, IntIdMovimientoInv = 4, Merlin_ConceptosFacturacion = concepto,
                EstadoControl = EstadoControlable.Nuevo, StrIdDocumento = "DOC-1",
            };
            doc.Detail.Add(Linea(5, 6, conLote));
            doc.Detail.Add(Linea(5, 8, conLote));
            // This line already has a lot assigned, so it is expected to stay out of the
            // consolidation.
            var yaConLote = Linea(5, 3, conLote);
            yaConLote.EvvaRex_inv_MovimientoLote = new List<EvvaRex_inv_MovimientoLote> { new EvvaRex_inv_MovimientoLote { Cantidad = 1 } };
            doc.Detail.Add(yaConLote);
            doc.Detail.Add(Linea(9, 4, new Merlin_ConceptosFacturacion { NumIdConcepto = 9 }));
            var vm = new BatchProcessorForAdditionalDetailsVM { GestorDocumento = doc };

            // Only the lot-requiring lines without lots are consolidated: 6 + 8 = 16 for item 5.
            // The line of 3 and the line of item 9 are left out.
            await vm.ConsolidarRegistros();

            var agrupado = Assert.Single(vm.ListaItemsAgupada);
            Assert.Equal(5, agrupado.NumIdConcepto);
            Assert.Equal(16, agrupado.NumCantidad);
            Assert.Equal("DOC-1", vm.IdDocumento);
            Assert.Same(agrupado, vm.Registro);

            // Saving is refused while the lots cover none of the 16 units. A single lot of 16
            // covering the full quantity lets it through.
            Assert.False(vm.CanExecuteSave(null));
            agrupado.EvvaRex_inv_MovimientoLote.Add(new EvvaRex_inv_MovimientoLote { IdLote = 1, Cantidad = 16 });
            Assert.True(vm.CanExecuteSave(null));
        }

        [Fact]
        public async Task An_import_sheet_is_read_with_each_cell_named_by_its_column_title_and_mapped_by_column()
        {
            // A GUID in the file name keeps parallel or repeated runs from sharing a file.
            var path = Path.Combine(Path.GetTempPath(), $"evvarex-test-{System.Guid.NewGuid():N}.xlsx");
            using (var doc = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                var wb = doc.AddWorkbookPart();
                wb.Workbook = new Workbook();
                var strings = wb.AddNewPart<SharedStringTablePart>();
                // Shared string indexes: 0 is Nombre, 1 is Valor, 2 is Ana. Texto cells store
                // these indexes, not the text.
                strings.SharedStringTable = new SharedStringTable(new SharedStringItem(new Text("Nombre")), new SharedStringItem(new Text("Valor")), new SharedStringItem(new Text("Ana")));
                var styles = wb.AddNewPart<WorkbookStylesPart>();
                styles.Stylesheet = new Stylesheet(new CellFormats(new CellFormat { NumberFormatId = 0 }));
                var ws = wb.AddNewPart<WorksheetPart>();
                Cell Texto(string r, int i) => new Cell { CellReference = r, DataType = CellValues.SharedString, CellValue = new CellValue(i.ToString()) };
                ws.Worksheet = new Worksheet(new SheetData(
                    new Row(Texto("A1", 0), Texto("B1", 1)) { RowIndex = 1 },
                    new Row(Texto("A2", 2), new Cell { CellReference = "B2", CellValue = new CellValue("12") }) { RowIndex = 2 }));
                wb.Workbook.AppendChild(new Sheets(new Sheet { Id = wb.GetIdOfPart(ws), SheetId = 1, Name = "Hoja1" }));
            }

            var info = await ExcelHelper.ReadSheet(path, null, new ProgresoTarea());
            File.Delete(path);

            Assert.False(info.EstadoValidar.TieneInconsistencias);
            // The first row serves as the headers, so a sheet of two rows yields a single data row
            // whose cells are found by their header text.
            var fila = Assert.Single(info.Rows);
            Assert.Equal("Ana", fila.GetCellByHeader("Nombre").Value);
            Assert.Equal("12", fila.GetCellByHeader("Valor").Value);
            // the import maps the row's column A onto the third party's first name
            var nombre = new ImportPropertyTercero(nameof(Merlin_Contratos.PrimerNombre)) { ExcelColumn = "A", ExpectedValueType = typeof(string) };
            Assert.Equal("Ana", ImportConfigBase.GetExcelValue(fila, nombre));
        }

        [Fact]
        public void The_image_editor_crops_each_side_by_its_own_percent()
        {
            var origen = Path.Combine(Path.GetTempPath(), $"evvarex-test-{System.Guid.NewGuid():N}.png");
            (Vips.Black(100, 50, 3) + new[] { 10, 20, 30 }).WriteToFile(origen);
            var vm = new ImageEditorVM(EvvaRex.Tools.Dapper.Cx.DapperContextFromCxString("Data Source=127.0.0.1;Initial Catalog=EvvaRex")) { ImagenPath = origen };
            vm.CropLeftPercent = 10;
            vm.CropRightPercent = 20;
            // Left 10% of 100 is 10 and right 20% is 20, which leaves a width of 70. Bottom 50% of
            // 50 leaves a height of 25, and the top is not cropped.
            vm.CropBottomPercent = 50;

            vm.ExecuteCortar(null);

            // The result is read from the path the view model holds after the crop.
            using var cortada = Vips.NewFromFile(vm.ImagenPath);
            Assert.Equal((70, 25), (cortada.Width, cortada.Height));
            File.Delete(origen);
        }

        [Fact]
        public void Saving_a_standing_order_already_stored_updates_its_row_instead_of_adding_another()
        {
            // The in-memory database lives only while this connection stays open.
            using var cx = new SqliteConnection("Data Source=:memory:");
            cx.Open();
            // SQLite has no scope_identity, so one is registered that returns null, letting SQL
            // that calls it run.
            cx.CreateFunction("scope_identity", () => (long?)null);
            // Every mapped column is declared numeric; SQLite's type affinity still stores text
            // such as Detalle as text.
            var columnas = DapperModel.ColumnsOf(typeof(EvvaRex_Pedidos_OrdenesFijas)).Select(c => c.ColumnName + " numeric");
            cx.Execute($"create table EvvaRex_Pedidos_OrdenesFijas ({string.Join(", ", columnas)})");
            cx.Execute("insert into EvvaRex_Pedidos_OrdenesFijas (IdOrdenFija, Detalle, IdTipofrecuencia, Lunes) values (5, 'Antes', 1, 1)");
            // The primary key list is static and shared, so it is locked and the key is added only
            // when it is absent, which keeps repeated runs from adding it twice.
            lock (DapperModel._PrimaryKeys)
                if (!DapperModel._PrimaryKeys.Any(k => k.TableName == nameof(EvvaRex_Pedidos_OrdenesFijas)))
                    DapperModel._PrimaryKeys.Add(new DapperEntityProperty(nameof(EvvaRex_Pedidos_OrdenesFijas), nameof(EvvaRex_Pedidos_OrdenesFijas.IdOrdenFija)));
            // The constructor is skipped. The commands are wired by hand and the context and order
            // are set directly.
            var vm = (OrdenesFijasControlVM)RuntimeHelpers.GetUninitializedObject(typeof(OrdenesFijasControlVM));
            vm.DelegateCommands();
            vm.Context = new DapperContext(cx);
            vm.Orden = new EvvaRex_Pedidos_OrdenesFijas { IdOrdenFija = 5, Detalle = "Despues", IdTipofrecuencia = 1, Lunes = true };

            vm.ExecuteGuardarOrden(null);

            // A single row holding Despues shows that order 5 was updated in place and no second
            // row was inserted.
            Assert.Equal(new[] { "Despues" }, cx.Query<string>("select Detalle from EvvaRex_Pedidos_OrdenesFijas"));
        }
    }
}
