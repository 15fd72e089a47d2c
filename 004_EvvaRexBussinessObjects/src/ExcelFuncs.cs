/*
 * Reads one worksheet of an .xlsx file with the Open XML SDK into a SheetInfo, and converts the
 * stored cell values back into typed values for callers. The first row supplies a header for each
 * column letter. Every later row becomes an ExcelRow whose cells carry their text, a value and a
 * type picked from the cell's number format. A missing file, a wrong extension or any exception
 * while reading is recorded on info.EstadoValidar instead of being thrown. GetValue and
 * GetDateValue return default or null when a value does not convert.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Excel;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Reads the first (or the named) worksheet of an .xlsx file into rows of cells keyed by column letter and by
    /// the header that the title row gives that column; converts cell values for the importers.
    /// </summary>
    public static class ExcelFuncs
    {
        public static async Task<SheetInfo> ReadSheet(string path, string sheetName = null, ProgresoTarea progreso = null, bool validateFileName = true)
        {
            var info = new SheetInfo();
            // With validateFileName false neither check runs, so a bad path only shows up as the
            // exception caught below.
            if (validateFileName && (!File.Exists(path) || !string.Equals(Path.GetExtension(path), ".xlsx", StringComparison.OrdinalIgnoreCase)))
            {
                info.EstadoValidar.AddInconsistencia(Labels.GENERAL_Importar, Errores.GENERAL_ArchivoNoExiste + ": " + path, TipoInconsistencia.Inconsistencia, GrupoInconsistencias.Todas);
                return info;
            }
            try
            {
                await Task.Run(() =>
                {
                    using var document = SpreadsheetDocument.Open(path, false);
                    var sheets = document.WorkbookPart.Workbook.Descendants<Sheet>();
                    // First throws when no sheet has that name; the catch below reports it as an
                    // error.
                    var sheet = string.IsNullOrEmpty(sheetName) ? sheets.First() : sheets.First(s => s.Name == sheetName);
                    // A workbook without shared strings has no table, and GetCellValue then
                    // returns the raw index text.
                    var strings = document.WorkbookPart.SharedStringTablePart?.SharedStringTable;
                    var formats = document.WorkbookPart.WorkbookStylesPart?.Stylesheet?.CellFormats?.Cast<CellFormat>().ToList() ?? new List<CellFormat>();
                    // Only rows present in the XML are listed, so positions in this list can skip
                    // blank sheet rows.
                    var rows = ((WorksheetPart)document.WorkbookPart.GetPartById(sheet.Id)).Worksheet.Descendants<Row>().ToList();
                    // An empty sheet leaves Rows empty and ColumnasCount at 0.
                    if (rows.Count == 0) return;

                    // the title row names each column: cells are found by header as well as by column letter
                    var headers = rows[0].Descendants<Cell>().Where(c => c.CellValue != null)
                        .ToDictionary(c => ColumnOf(c.CellReference), c => GetCellValue(c, strings));
                    info.ColumnasCount = headers.Count;
                    if (progreso != null) progreso.NumeroTareasAProcesar = rows.Count;

                    // Starting at 1 skips the title row; RowId is i + 1, so the third listed row
                    // gets RowId 3 when no rows are skipped.
                    for (int i = 1; i < rows.Count; i++)
                    {
                        var excelRow = new ExcelRow { RowId = i + 1 };
                        foreach (var cell in rows[i].Descendants<Cell>())
                        {
                            string key = ColumnOf(cell.CellReference);
                            // A cell in a column with no title gets a null header.
                            headers.TryGetValue(key, out string header);
                            string format = NumberFormatOf(cell, formats);
                            // Date-formatted cells hold an OLE serial number; its fraction is the
                            // time of day, and the text form uses the current culture.
                            if (ExcelConstants.DatesNumberFormatIds.Contains(format) && cell.CellValue != null)
                            {
                                var dt = DateTime.FromOADate(double.Parse(cell.CellValue.InnerText, CultureInfo.InvariantCulture));
                                excelRow.SetValue(key, dt.ToString(), dt, typeof(DateTime), header);
                                continue;
                            }
                            // Numeric and time formats only set the type; the value passed on is
                            // still the cell's text.
                            Type type = ExcelConstants.NumericNumberFormatIds.Contains(format) ? typeof(decimal)
                                      : ExcelConstants.TimeNumberFormatIds.Contains(format) ? typeof(DateTime) : typeof(string);
                            var value = GetCellValue(cell, strings);
                            excelRow.SetValue(key, value, value, type, header);
                        }
                        info.Rows.Add(excelRow);
                        // Reporting i + 1 makes the last row equal NumeroTareasAProcesar.
                        if (progreso != null) progreso.NumeroTareasProcesadas = i + 1;
                    }
                });
            }
            catch (Exception ex)
            {
                info.EstadoValidar.AddInconsistencia(Labels.GENERAL_Importar, "", ex, TipoInconsistencia.Error, GrupoInconsistencias.Todas);
            }
            return info;
        }

        /// <summary>
        /// A reference such as "AB12" gives the column "AB".
        /// </summary>
        private static string ColumnOf(string cellReference) => new string(cellReference.Where(char.IsLetter).ToArray());

        private static string NumberFormatOf(Cell cell, List<CellFormat> formats)
        {
            // With no style, or an index past the formats list, the data type name (for example
            // "SharedString") stands in for the format id.
            if (cell.StyleIndex == null || cell.StyleIndex.Value >= formats.Count) return cell.DataType?.Value.ToString() ?? string.Empty;
            string id = formats[(int)cell.StyleIndex.Value].NumberFormatId?.InnerText ?? string.Empty;
            // the General format (0) leaves the decision to the cell's own data type
            return id == "0" ? cell.DataType?.Value.ToString() ?? id : id;
        }

        private static string GetCellValue(Cell cell, SharedStringTable strings)
        {
            // Inline strings have no CellValue, so the cell's whole inner text is used.
            string value = cell.CellValue?.InnerText ?? cell.InnerText;
            if (cell.DataType == null) return value;
            // A shared-string cell stores an index into the table, looked up by position.
            if (cell.DataType.Value == CellValues.SharedString && strings != null) return strings.ElementAt(int.Parse(value)).InnerText;
            if (cell.DataType.Value == CellValues.Boolean) return value == "0" ? "FALSE" : "TRUE";
            return value;
        }

        /// <summary>default(T) for a missing cell or a value that does not convert.</summary>
        public static T GetValue<T>(this ExcelCell cell)
        {
            if (cell?.Value == null) return default;
            try
            {
                object value = cell.Value;
                // For bool, only these texts (after trimming and lower-casing) give true; any
                // other text, "false" included, gives false.
                if (typeof(T) == typeof(bool)) value = new[] { "1", "verdadero", "true", "si", "yes" }.Contains(value.ToString().Trim().ToLower());
                // Nullable targets convert through their underlying type, so int? parses like int.
                var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                // Invariant culture: "1.5" converts, while "1,5" to decimal fails and returns
                // default.
                return (T)Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            }
            catch
            {
                return default;
            }
        }

        /// <summary>The cell as a date: a date cell, a serial number (OLE date) or a text that parses; else null.</summary>
        public static DateTime? GetDateValue(ExcelCell cell)
        {
            switch (cell?.Value)
            {
                case null: return null;
                case DateTime d: return d;
                default:
                    string text = cell.Value.ToString();
                    // Numeric text is taken as an OLE serial number; other text is parsed with the
                    // current culture.
                    if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double serial)) return DateTime.FromOADate(serial);
                    return DateTime.TryParse(text, out DateTime parsed) ? parsed : null;
            }
        }
    }
}
