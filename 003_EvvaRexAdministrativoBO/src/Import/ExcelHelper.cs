/*
 * Lets the user pick an .xlsx path through open or save dialogs, and reads one worksheet of a file
 * into a SheetInfo of ExcelRow objects, using the first row as column titles keyed by column
 * letters. ReadSheet opens the package read-only and resolves the sheet by name or takes the first
 * one. It then walks the rows on a task, types each cell by the number format of its style as
 * date, numeric, time or text, and advances the ProgresoTarea counters. GetCellValue turns
 * shared-string and boolean cells into text, and GetValue converts a stored ExcelCell value to a
 * requested type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using EvvaRex.Modelos.Shared.Enums;
using Microsoft.Win32;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.Shared.Excel;

namespace EvvaRex.Administrativo.BO.Import
{
    public static class ExcelHelper
    {

        /// <summary>
        /// Returns the chosen path, or null when the dialog is cancelled or closed, since
        /// ShowDialog then returns false or null.
        /// </summary>
        public static string GetExcelFile()
        {
            string dlg = null;
            OpenFileDialog openFileDialog = new OpenFileDialog { Filter = "Excel files (*.xlsx)|*.xlsx" };
            bool? result = openFileDialog.ShowDialog();

            if (result == true)
            {
                dlg = openFileDialog.FileName;

                return dlg;
            }

            return dlg;
        }

        /// <summary>
        /// Only returns the chosen target path, or null on cancel; nothing is written here.
        /// </summary>
        public static string SaveExcelFile()
        {
            string dlg = null;
            SaveFileDialog saveFileDialog = new SaveFileDialog() { Filter = "Excel files (*.xlsx)|*.xlsx" };
            bool? result = saveFileDialog.ShowDialog();

            if (result == true)
            {
                dlg = saveFileDialog.FileName;

                return dlg;
            }

            return dlg;
        }


        /// <summary>
        /// Errors are not thrown to the caller: they are recorded in info.EstadoValidar, and info
        /// is returned with whatever rows were read before the failure.
        /// </summary>
        public static async Task<SheetInfo> ReadSheet(string path, string SheetName, ProgresoTarea progreso)
        {
            var info = new SheetInfo() { Rows = new List<ExcelRow>() };
            SpreadsheetDocument document = null;

            try
            {
                // The file is opened read-only and is not modified by the import.
                document = SpreadsheetDocument.Open(path, false);

                if (document != null)
                {
                    var myworkbook = document.WorkbookPart.Workbook;

                    var Sheets = myworkbook.Descendants<Sheet>();
                    var sharedstrings = document.WorkbookPart.SharedStringTablePart.SharedStringTable;

                    // An empty or null name takes the first sheet in workbook order; a name with
                    // no match makes First throw, which ends in the catch below.
                    string Id = string.IsNullOrEmpty(SheetName) ? Sheets.First().Id : Sheets.First(s => s.Name == SheetName).Id;

                    var Datos = (WorksheetPart)document.WorkbookPart.GetPartById(Id);
                    var Filas = Datos.Worksheet.Descendants<Row>();
                    // Only header cells that hold a value are counted, and that count becomes
                    // ColumnasCount; a shared-string cell's text is its value parsed as an index
                    // into the shared string table.
                    var CellTitles = Filas.First().Descendants<Cell>().Where(cell => cell.CellValue != null).Select(cell => cell.DataType != null && cell.DataType.HasValue && cell.DataType == CellValues.SharedString ? sharedstrings.ChildElements[int.Parse(cell.CellValue.InnerText)].InnerText : cell.CellValue.InnerText);
                    // the title of each column, by its letters, names the cells of that column
                    var titulos = Filas.First().Descendants<Cell>().Where(cell => cell.CellValue != null).ToDictionary(cell => new string(((string)cell.CellReference).Where(c => c < '0' || c > '9').ToArray()), cell => GetCellValue(cell, sharedstrings));

                    // The row loop runs on a separate task, so the progreso counters are written
                    // from that task while the caller awaits it.
                    await Task.Factory.StartNew(() =>
                    {
                        // The first CellFormats list of the stylesheet is the one a cell's "s"
                        // style index points into.
                        List<CellFormat> lstCellStyleFormats = document.WorkbookPart.WorkbookStylesPart.Stylesheet.Descendants<CellFormats>().Cast<CellFormats>().ToList()[0].Cast<CellFormat>().ToList();

                        int sizeOfRowTitle = CellTitles.Count();
                        // This is the row's position in the enumeration, not the sheet's row
                        // number; position 1 is the header and is skipped, so the third Row
                        // element gets RowId 3 even when the sheet leaves out empty rows.
                        int numRowActual = 1;

                        info.ColumnasCount = sizeOfRowTitle;
                        // The total includes the header row, so processed reaches the total plus
                        // one after the last row.
                        progreso.NumeroTareasAProcesar = Filas.Count();
                        progreso.NumeroTareasProcesadas = numRowActual;

                        foreach (Row r in Filas)
                        {
                            if (numRowActual > 1)
                            {

                                List<Cell> listCellRow = r.Descendants<Cell>().ToList();

                                ExcelRow excelRow = new ExcelRow { RowId = numRowActual };

                                foreach (Cell cell in listCellRow)
                                {
                                    string refCell = cell.CellReference;

                                    // Strips digits and '-' from the reference, so "AB12" gives
                                    // "AB", the same key the titles dictionary uses for that
                                    // column.
                                    string key = new string(refCell.Where(c => c != '-' && (c < '0' || c > '9')).ToArray());

                                    string numberFormatId = string.Empty;

                                    //distguish cell instance
                                    try
                                    {
                                        // Any failure here, such as a style index out of range,
                                        // leaves numberFormatId empty, so the cell falls through
                                        // to the text branch.
                                        numberFormatId = lstCellStyleFormats[Convert.ToInt16(cell.GetAttribute("s", "").Value)].NumberFormatId.InnerText;

                                        // Format id "0" is the General format; in that case the
                                        // cell's data type text is used instead, so the constant
                                        // sets can classify the cell by its type.
                                        if (numberFormatId == "0")
                                        {
                                            numberFormatId = cell.DataType;
                                        }
                                    }
                                    catch
                                    {
                                        //ignored
                                    }

                                    if(ExcelConstants.DatesNumberFormatIds.Contains(numberFormatId))
                                    {
                                        //date
                                        if (cell.CellValue != null)
                                        {
                                            // Dates are stored as OLE Automation serial numbers
                                            // and parsed with the invariant culture; a fraction
                                            // such as .5 adds twelve hours. The display text uses
                                            // the current culture, and a date cell with no value
                                            // adds nothing to the row.
                                            DateTime dt = DateTime.FromOADate(Convert.ToDouble(cell.CellValue.InnerText, CultureInfo.InvariantCulture));
                                            excelRow.SetValue(key, dt.ToString(), dt, typeof(DateTime), titulos.GetValueOrDefault(key));
                                        }
                                    }
                                    else
                                    {
                                        //string
                                        Type type = typeof(string);

                                        if (ExcelConstants.NumericNumberFormatIds.Contains(numberFormatId))
                                        {
                                            //numeric
                                            type = typeof(decimal);
                                        }

                                        // The time check comes after the numeric one, so a format
                                        // id found in both sets ends as DateTime.
                                        if (ExcelConstants.TimeNumberFormatIds.Contains(numberFormatId))
                                        {
                                            //datetime
                                            type = typeof(DateTime);
                                        }

                                        var cellValue = GetCellValue(cell, sharedstrings);

                                        // The raw text is stored as both the display text and the
                                        // value; the type only labels the cell, and no conversion
                                        // happens here.
                                        excelRow.SetValue(key, cellValue, cellValue, type, titulos.GetValueOrDefault(key));
                                    }
                                }

                                info.Rows.Add(excelRow);
                            }

                            numRowActual++;
                            progreso.NumeroTareasProcesadas = numRowActual;
                        }

                    });

                    document.Dispose();
                }
            }
            catch(Exception ex)
            {
                // Missing sheets, bad indexes and parse errors all become one Error inconsistency
                // under the import label, and rows already added are kept.
                info.EstadoValidar.AddInconsistencia(Labels.GENERAL_Importar, "", ex, TipoInconsistencia.Error, GrupoInconsistencias.ProximamenteDelivery);
            }
            finally
            {
                if (document != null)
                {
                    document.Dispose();
                }
            }

            return info;
        }

        /// <summary>
        /// Returns null for a null cell; cells with no data type keep their raw inner text.
        /// </summary>
        public static string GetCellValue(Cell cell, SharedStringTable stringTable)
        {
            string value = null;

            if (cell != null)
            {
                value = cell.InnerText;

                if (cell.DataType != null)
                {
                    switch (cell.DataType.Value)
                    {
                        case var tipo when tipo == CellValues.SharedString:

                            // For shared strings, look up the value in the shared strings table.
                            if (stringTable != null)
                            {
                                // The cell text is an index into the shared string table, so "3"
                                // gives the text of the fourth entry.
                                value = stringTable.ElementAt(int.Parse(value)).InnerText;
                            }
                            break;


                        // Handle  Booleans 
                        case var tipo when tipo == CellValues.Boolean:
                            switch (value)
                            {
                                // Only "0" maps to FALSE; any other text, empty text included,
                                // becomes TRUE.
                                case "0":
                                    value = "FALSE";
                                    break;
                                default:
                                    value = "TRUE";
                                    break;
                            }
                            break;
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Extension on ExcelCell: a null cell or any conversion failure gives default(T), so
        /// GetValue&lt;int&gt; on "abc" returns 0.
        /// </summary>
        public static T GetValue<T>(this ExcelCell cell)
        {
            try
            {
                return cell != null ? GetFinalValue<T>(cell) : default(T);
            }
            catch
            {
                return default(T);
            }
        }

        private static T GetFinalValue<T>(ExcelCell cell)
        {
            object result = cell.Value;

            // Booleans are matched in lower case against ValidBoolTrueValues, so "Si" and the
            // "TRUE" produced by GetCellValue both give true, and any other text gives false; a
            // null Value throws and GetValue returns default.
            if (typeof(T) == typeof(bool))
            {
                result = ValidBoolTrueValues.Contains(cell.Value.ToString().ToLower()) ? "true" : "false";
            }

            // For strings, Convert.ChangeType parses with the current culture, so decimal text
            // such as "1,5" is read according to that culture.
            return (T)Convert.ChangeType(result, typeof(T));
        }

        /// <summary>
        /// The entries are lower case because the input is lower-cased before the comparison.
        /// </summary>
        static string[] ValidBoolTrueValues { get; set; } = new string[] { "1", "verdadero", "true", "si", "yes" };
    }
}
