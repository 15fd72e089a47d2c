/*
 * Checks that RegistroControlAccesoImportado.ListadoRegistrosDesdeExcel reads an attendance
 * workbook into one record per punch. It also checks that a stream that isn't a workbook gives an
 * empty list and a finding rather than an exception. Workbook builds a zip holding only a
 * shared-strings part and one sheet, which is all these tests need.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using EvvaRex.Modelos.Shared.Nomina;
using Xunit;

namespace EvvaRex.Tests.Modelos
{
    public class AttendanceWorkbookTests
    {
        const string Ns = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

        /// <summary>
        /// leaveOpen keeps the MemoryStream usable after the archive is disposed, which is when the
        /// archive writes its central directory. Position goes back to 0 for the reader.
        /// </summary>
        static MemoryStream Workbook(string sheetRows, string sharedStrings)
        {
            var ms = new MemoryStream();
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                void Add(string name, string xml)
                {
                    using var w = new StreamWriter(zip.CreateEntry(name).Open(), Encoding.UTF8);
                    w.Write(xml);
                }
                Add("xl/sharedStrings.xml", $"<sst xmlns=\"{Ns}\">{sharedStrings}</sst>");
                Add("xl/worksheets/sheet1.xml", $"<worksheet xmlns=\"{Ns}\"><sheetData>{sheetRows}</sheetData></worksheet>");
            }
            ms.Position = 0;
            return ms;
        }

        [Fact]
        public void Each_punch_of_a_row_becomes_one_record_on_the_rows_date()
        {
            var strings = "<si><t>Nombre</t></si><si><t>Ana Ruiz</t></si><si><t>08:00</t></si>";
            // Row 1 is a header and row 3 holds only a name, so neither gives records. Row 2 has
            // date serial 45356 (2024-03-05), a shared-string punch "08:00" and a numeric punch
            // 0.75, a fraction of a day: 0.75 × 24 = 18:00.
            var rows = "<row r=\"1\"><c r=\"A1\" t=\"s\"><v>0</v></c></row>"
                     + "<row r=\"2\"><c r=\"A2\" t=\"s\"><v>1</v></c><c r=\"B2\" t=\"inlineStr\"><is><t>1020</t></is></c>"
                     + "<c r=\"D2\"><v>45356</v></c><c r=\"E2\" t=\"s\"><v>2</v></c><c r=\"G2\"><v>0.75</v></c></row>"
                     + "<row r=\"3\"><c r=\"A3\" t=\"s\"><v>1</v></c></row>";
            var estado = new RegistroControlAccesoImportado();

            var list = RegistroControlAccesoImportado.ListadoRegistrosDesdeExcel(Workbook(rows, strings), estado, DateTime.Now);

            Assert.True(estado.EstadoValidar.IsValid);
            Assert.Equal(2, list.Count);
            Assert.All(list, r => Assert.Equal("1020", r.Identificacion));
            Assert.Equal("Ana Ruiz", list[0].Nombre);
            Assert.Equal(new DateTime(2024, 3, 5, 8, 0, 0), list[0].Fecha);
            Assert.Equal(new DateTime(2024, 3, 5, 18, 0, 0), list[1].Fecha);
        }

        [Fact]
        public void A_file_that_is_no_workbook_is_reported_and_gives_no_records()
        {
            var estado = new RegistroControlAccesoImportado();

            var list = RegistroControlAccesoImportado.ListadoRegistrosDesdeExcel(new MemoryStream(Encoding.UTF8.GetBytes("no es excel")), estado, DateTime.Now);

            Assert.Empty(list);
            Assert.False(estado.EstadoValidar.IsValid);
        }
    }
}
