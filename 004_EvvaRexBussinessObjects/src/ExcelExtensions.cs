/*
 * Reads Excel workbooks into typed values and writes typed collections back out as workbooks,
 * using the OfficeOpenXml package. On the read side, ReadSheet opens a package and picks a
 * worksheet. GetSheetInfo wraps that worksheet with its row bounds and a header-to-column map from
 * Getheaders. GetValue and GetNullableDate then convert single cells, found by header text and
 * row. ValidateRequiredColumns checks a sheet's headers against a required list and reports gaps
 * through EstadoProceso instead of throwing. On the write side, GenerateExcel feeds
 * GenerateExcelMultipleSheets, which loads each collection at A1 with a header row. It then
 * applies column formats collected by GetDateFormats/GetNumericFormats, runs an optional per-sheet
 * callback such as ColorGroupsByFirstCell, autofits, and optionally saves under a path built by
 * GetExcelFilePath.
 */
using OfficeOpenXml;
using System;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using EvvaRex.BussinessObjects.FilesBO;
using System.Linq;
using OfficeOpenXml.Style;
using System.Drawing;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.BussinessObjects
{

    public static class ExcelExtensions
    {
        /// <summary>
        /// Header row is the first used row, not always row 1, and data starts one row below it.
        /// Example: a used range of A3:F10 gives HeadersRow 3, StartRow 4, EndRow 10 and TotalRows
        /// 10 - 4 + 1 = 7. A sheet with no cells has a null Dimension and falls back to HeadersRow
        /// 1, StartRow 2, EndRow 1, so TotalRows is 0.
        /// </summary>
        public static WorkSheetInfo GetSheetInfo(this string path, string sheetName)
        {
            ExcelWorksheet ws = ReadSheet(path, sheetName, out var package);

            var sheetInfo = new WorkSheetInfo
            {
                ExcelWorksheet = ws,
                HeadersRow = ws.Dimension?.Start.Row ?? 1,
                StartRow = (ws.Dimension?.Start.Row ?? 1) + 1,
                EndRow = ws.Dimension?.End.Row ?? 1,
            };
            // The package is not disposed here because the returned worksheet is read through it;
            // it is handed to DisposeWith on the result instead.
            sheetInfo.DisposeWith(package);
            sheetInfo.TotalRows = sheetInfo.EndRow - sheetInfo.StartRow + 1;
            // Getheaders reads Dimension without a null check, so an empty sheet gets an empty
            // case-insensitive map here instead.
            sheetInfo.Headers = ws.Dimension == null ? new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase) : Getheaders(ws);
            return sheetInfo;
        }
        /// <summary>
        /// The caller receives the opened package through the out parameter and is responsible for
        /// its lifetime. A blank or whitespace name selects the first sheet; otherwise the sheet is
        /// looked up by name.
        /// </summary>
        public static ExcelWorksheet ReadSheet(this string filePath, string sheetName, out ExcelPackage package)
        {
            package = new ExcelPackage(new FileInfo(filePath));
            var workbook = package.Workbook;

            ExcelWorksheet worksheet;

            if (string.IsNullOrWhiteSpace(sheetName))
            {
                worksheet = workbook.Worksheets.FirstOrDefault();

                if (worksheet == null)
                    throw new InvalidOperationException("The workbook contains no worksheets.");
            }
            else
            {
                worksheet = workbook.Worksheets[sheetName];

                if (worksheet == null)
                    throw new ArgumentException($"Sheet '{sheetName}' not found in file '{filePath}'.");
            }

            return worksheet;
        }

        /// <summary>
        /// Headers come from the first used row of the sheet and require a non-null Dimension. Text
        /// is trimmed and matched case-insensitively, and blank cells are skipped. On duplicates
        /// the leftmost column wins: headers "Fecha" in column B and "FECHA" in column E map to B
        /// only.
        /// </summary>
        public static Dictionary<string, int> Getheaders(this ExcelWorksheet sheet)
        {
            var map = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            int headerRow = sheet.Dimension.Start.Row;
            int rEnd = sheet.Dimension.End.Row;
            int cStart = sheet.Dimension.Start.Column;
            int cEnd = sheet.Dimension.End.Column;

            for (int c = cStart; c <= cEnd; c++)
            {
                // Text is the displayed, formatted value, so a numeric or date header is keyed by
                // how it looks in the sheet, not by its raw value.
                string header = sheet.Cells[headerRow, c].Text?.Trim();
                if (!string.IsNullOrWhiteSpace(header) && !map.ContainsKey(header))
                    map.Add(header, c);
            }
            return map;
        }
        /// <summary>
        /// Checks the inclusive column range cStart..cEnd on row r. Whitespace-only cells count as
        /// empty, and a range where cStart &gt; cEnd is reported as empty.
        /// </summary>
        public static bool IsRowEmpty(this ExcelWorksheet sheet, int r, int cStart, int cEnd)
        {
            for (int c = cStart; c <= cEnd; c++)
            {
                var cell = sheet.Cells[r, c].Text;
                if (!string.IsNullOrWhiteSpace(cell)) return false;
            }

            return true;
        }
        /// <summary>
        /// These lists are compared against already lower-cased text, so "SÍ" or "Yes" also match.
        /// They are only reached after the parse attempts in the bool branch fail.
        /// </summary>
        static string[] ValidBoolTrueValues { get; set; } = new[] { "1", "verdadero", "true", "si", "sí", "yes" };
        static string[] ValidBoolFalseValues { get; set; } = new[] { "0", "falso", "false", "no", "nó" };

        /// <summary>
        /// Dispatches on typeof(T) in a fixed order: string, bool, int, decimal, DateTime, then a
        /// general Convert.ChangeType fallback. A missing header, blank cell or failed conversion
        /// all yield default(T), so callers cannot tell an absent value from a real 0, false or
        /// DateTime.MinValue.
        /// </summary>
        public static T GetValue<T>(this ExcelWorksheet sheet, Dictionary<string, int> headerMap, int row, string header)
        {
            if (!headerMap.TryGetValue(header, out var col)) return default;

            var cell = sheet.Cells[row, col];
            var text = cell.Text?.Trim();

            // Strings return the trimmed displayed text, not the raw cell value.
            if (typeof(T) == typeof(string)) return (T)(object)text;

            if (typeof(T) == typeof(bool))
            {
                // Priority 1: Native Boolean
                if (cell.Value is bool b) return (T)(object)b;

                // Priority 2: Numeric Representation
                if (cell.Value is int i) return (T)(object)(i != 0);
                // Any nonzero number counts as true, so 0.5 gives true and 0.0 gives false.
                if (cell.Value is double d) return (T)(object)(Math.Abs(d) > double.Epsilon);

                // Priority 3: String normalization
                var str = text?.Trim().ToLowerInvariant();
                // Text is already trimmed, so only lower-casing matters here; an empty cell
                // returns false via default.
                if (string.IsNullOrEmpty(str)) return default;

                // Parsing runs in order: bool.TryParse, then integer, then double, then the word
                // lists. So "2" gives true through the integer check, and "sí" only reaches the
                // word list after every numeric parse fails.
                if (bool.TryParse(str, out var result)) return (T)(object)result;
                if (int.TryParse(str, NumberStyles.Any, CultureInfo.InvariantCulture, out var intVal)) return (T)(object)(intVal != 0);
                if (double.TryParse(str, NumberStyles.Any, CultureInfo.InvariantCulture, out var dblVal)) return (T)(object)(Math.Abs(dblVal) > double.Epsilon);
                
                if (ValidBoolTrueValues.Contains(str)) return (T)(object)true;
                if (ValidBoolFalseValues.Contains(str)) return (T)(object)false;

                // Unrecognised words such as "maybe" give false, the same as an empty cell.
                return default;
            }
            
            // Native numeric cell values are used first. A double cell goes through Math.Round's
            // default banker's rounding: 2.5 gives 2 and 3.5 gives 4.
            if (typeof(T) == typeof(int))
            {
                if (cell.Value is double dv) return (T)(object)(int)Math.Round(dv);
                if (cell.Value is int iv) return (T)(object)iv;
                if (cell.Value is decimal decv) return (T)(object)(int)Math.Round(decv);

                // Text is tried invariant first, then in the current culture, as integer before
                // double. Example: "12.6" fails both integer parses (non-zero fraction), parses as
                // the double 12.6 and rounds to 13.
                if (int.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var intRes)) return (T)(object)intRes;
                if (int.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out var intResCurrent)) return (T)(object)intResCurrent;
                if (double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var dblRes)) return (T)(object)(int)Math.Round(dblRes);
                if (double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out var dblResCurrent)) return (T)(object)(int)Math.Round(dblResCurrent);
                return default;
            }

            if (typeof(T) == typeof(decimal))
            {
                // Native numeric values are converted directly, so the text formatting of the cell
                // does not affect the result.
                if (cell.Value is double dv) return (T)(object)(decimal)dv;
                if (cell.Value is decimal decv) return (T)(object)decv;
                if (cell.Value is int iv) return (T)(object)(decimal)iv;

                // Invariant culture wins over the current culture. For example, "1.234" becomes
                // 1.234 even where the machine culture uses '.' as a thousands separator.
                if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var decRes)) return (T)(object)decRes;
                if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out var decResCurrent)) return (T)(object)decResCurrent;
                if (double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var dblRes)) return (T)(object)(decimal)dblRes;
                if (double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out var dblResCurrent)) return (T)(object)(decimal)dblResCurrent;
                return default;
            }

            // Checks are tried in order: a native DateTime, then a double read as an OLE
            // Automation date serial, then the text.
            if (typeof(T) == typeof(DateTime))
            {
                if (cell.Value is DateTime dt) return (T)(object)dt;
                // FromOADate throws for serials outside its valid range; the catch lets the value
                // fall through to text parsing instead of failing.
                if (cell.Value is double d) { try { return (T)(object)DateTime.FromOADate(d); } catch { } }
                // Text is parsed with invariant culture; a string with no time zone is treated as
                // local time.
                if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var dtRes)) return (T)(object)dtRes;
                return default;
            }

            try
            {
                // Any other T is converted from the raw Value, not the text, with invariant
                // culture. Conversion errors are swallowed so the method returns default.
                if (cell.Value != null) return (T)Convert.ChangeType(cell.Value, typeof(T), CultureInfo.InvariantCulture);
            }
            catch { }
            return default;
        }

        /// <summary>
        /// Returns null when the header is unknown, the cell is empty, or GetValue cannot produce a
        /// date.
        /// </summary>
        public static DateTime? GetNullableDate(this ExcelWorksheet sheet, Dictionary<string, int> headerMap, int row, string header)
        {
            if (!headerMap.TryGetValue(header, out var col)) return null;

            var cell = sheet.Cells[row, col];
            if (cell.Value == null || string.IsNullOrWhiteSpace(cell.Text)) return null;

            var val = sheet.GetValue<DateTime>(headerMap, row, header);
            // GetValue signals failure with default(DateTime), so a genuine DateTime.MinValue in
            // the sheet also comes back as null.
            return val == default ? (DateTime?)null : val;
        }


        public static string SaveExcelFile()
        {
            return PlatformObjects.FileHelper.SaveFile(PlatformObjects.FileHelper.ExcelFilter);
        }

        public static string GetExcelFile()
        {
            string file = null;

            // The picker's filter only offers .xlsx files; the chosen path is returned as given by
            // FileHelper.PickFile.
            var localfile = PlatformObjects.FileHelper.PickFile("Excel files (*.xlsx)|*.xlsx", "Abriendo Archivo");
            file = localfile;

            return file;
        }

        /// <summary>
        /// The collection is not read; it only allows the extension-method call form on the data
        /// being exported.
        /// </summary>
        public static string GetExcelFilePath<T>(this IEnumerable<T> sheetData, string fileName, string user = null)
        {
            return GetExcelFilePath(fileName, user);
        }

        /// <summary>
        /// Builds Documents/EvvaRex/ExcelFiles, plus a trimmed user subfolder when one is given,
        /// and creates it if needed. For example, fileName "Ventas" with user " ana " gives
        /// .../ExcelFiles/ana/Ventas.xlsx.
        /// </summary>
        public static string GetExcelFilePath(string fileName, string user = null)
        {
            // 1. Get the base 'Documents' folder for the current user
            string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

            // 2. Define your specific folder name
            string files = Path.Combine(documentsPath, "EvvaRex", "ExcelFiles");

            // A null, empty or whitespace user means no subfolder is added.
            if (!string.IsNullOrWhiteSpace(user))
            {
                files = Path.Combine(files, user.Trim());
            }

            // 3. Create the directory if it doesn't exist
            if (!Directory.Exists(files))
            {
                // CreateDirectory also creates any missing parent folders, such as EvvaRex itself.
                Directory.CreateDirectory(files);
            }

            // 4. Ensure the filename has the correct extension
            if (!fileName.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase))
            {
                // The extension check ignores case, so "Ventas.XLSX" is kept as is, while
                // "Ventas.xls" becomes "Ventas.xls.xlsx". If fileName is already a rooted path,
                // Path.Combine returns that path and ignores the folder built above.
                fileName += ".xlsx";
            }

            // 5. Combine the path and filename safely
            return Path.Combine(files, fileName);
        }

        public static void SetEPPLic()
        {
        }

        /// <summary>
        /// Validates if an Excel file contains the required columns.
        /// </summary>
        /// <param name="filePath">Path to the Excel file.</param>
        /// <param name="requiredColumns">List of required column names.</param>
        /// <param name="sheetIndex">Index of the worksheet to check (default 0).</param>
        /// <param name="headerRow">Row number where headers are located (default 1).</param>
        /// <returns>An EstadoProceso indicating success or having inconsistencies for missing columns.</returns>
        public static EstadoProceso ValidateRequiredColumns(this string filePath, List<string> requiredColumns, int sheetIndex = 0, int headerRow = 1)
        {
            // Failures are reported as inconsistencies in the result rather than thrown; a result
            // with no inconsistencies means every required column was found.
            var result = new EstadoProceso();

            try
            {
                if (!File.Exists(filePath))
                {
                    result.AddInconsistencia("Importar", Errors.ARCHIVOS_ArchivoNoEncontrado.Descripcion);
                    return result;
                }

                SetEPPLic();

                using (var package = new ExcelPackage(new FileInfo(filePath)))
                {
                    if (package.Workbook.Worksheets.Count == 0)
                    {
                        result.AddInconsistencia("Importar", "El archivo no contiene hojas");
                        return result;
                    }

                    // An index beyond the last sheet falls back to the first sheet instead of
                    // failing.
                    var worksheet = sheetIndex < package.Workbook.Worksheets.Count
                        ? package.Workbook.Worksheets[sheetIndex]
                        : package.Workbook.Worksheets.First();

                    // A sheet with no used cells has no Dimension and therefore no header row to
                    // check.
                    if (worksheet.Dimension == null)
                    {
                        result.AddInconsistencia("Importar", "La hoja está vacía");
                        return result;
                    }

                    // Get all column names from the header row
                    var columnMap = Getheaders(worksheet);

                    var missingColumns = new List<string>();

                    // Matching goes through Getheaders, so sheet headers are trimmed and
                    // case-insensitive, but required names are used as given. Example: required
                    // ["Codigo", "Nombre"] against a header "CODIGO" reports only "Nombre" as
                    // missing.
                    foreach (var requiredColumn in requiredColumns)
                    {
                        if (!columnMap.ContainsKey(requiredColumn))
                        {
                            missingColumns.Add(requiredColumn);
                        }
                    }

                    if (missingColumns.Any())
                    {
                        string missingColumnsStr = string.Join(", ", missingColumns);
                        result.AddInconsistencia("Importar",
                            $"El archivo no contiene las siguientes columnas requeridas: {missingColumnsStr}");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failure to open the file, becomes an inconsistency
                // carrying the exception and an empty message.
                result.AddInconsistencia("Importar", "", ex);
            }

            return result;
        }

        /// <summary>
        /// Validates if an Excel worksheet contains the required columns.
        /// </summary>
        /// <param name="worksheet">The worksheet to validate.</param>
        /// <param name="requiredColumns">List of required column names.</param>
        /// <returns>An EstadoProceso indicating success or having inconsistencies for missing columns.</returns>
        public static EstadoProceso ValidateRequiredColumns(ExcelWorksheet worksheet, List<string> requiredColumns)
        {
            // Same checks as the file-based overload, but on a sheet the caller has already
            // opened, so there is no file or sheet-index handling.
            var result = new EstadoProceso();

            try
            {
                if (worksheet == null)
                {
                    result.AddInconsistencia("Importar", "La hoja de Excel es nula");
                    return result;
                }

                if (worksheet.Dimension == null)
                {
                    result.AddInconsistencia("Importar", "La hoja está vacía");
                    return result;
                }

                // Get all column names from the header row
                var columnMap = Getheaders(worksheet);

                var missingColumns = new List<string>();

                foreach (var requiredColumn in requiredColumns)
                {
                    if (!columnMap.ContainsKey(requiredColumn))
                    {
                        missingColumns.Add(requiredColumn);
                    }
                }

                if (missingColumns.Any())
                {
                    string missingColumnsStr = string.Join(", ", missingColumns);
                    result.AddInconsistencia("Importar",
                        $"El archivo no contiene las siguientes columnas requeridas: {missingColumnsStr}");
                }
            }
            catch (Exception ex)
            {
                result.AddInconsistencia("Importar", "", ex);
            }

            return result;
        }

        /// <summary>
        /// Wraps the single collection and name into one-element lists so both entry points share
        /// GenerateExcelMultipleSheets.
        /// </summary>
        public static byte[] GenerateExcel<T>(this IEnumerable<T> sheetData, string sheetName, Dictionary<string, string> formats, Action<ExcelWorksheet> postProcessSheet = null, string filePath = null, bool openFolder = false)
        {
            var sheetsData = new List<IEnumerable<T>> { sheetData };
            var sheetNames = new List<string> { sheetName };

            return GenerateExcelMultipleSheets(sheetsData, sheetNames, formats, postProcessSheet, filePath, openFolder);
        }

        /// <summary>
        /// Collections and names are paired by position: the first collection goes to the first
        /// name, and so on. Each sheet is built in a fixed order: load data with a header row at
        /// A1, apply number formats (they locate columns by that header row), run the callback,
        /// then autofit. Autofit comes last so column widths reflect the formatted and
        /// post-processed text.
        /// </summary>
        public static byte[] GenerateExcelMultipleSheets<T>(IEnumerable<IEnumerable<T>> sheetsData, IEnumerable<string> sheetNames, Dictionary<string, string> formats, Action<ExcelWorksheet> postProcessSheet = null, string filePath = null, bool openFolder = false)
        {
            int sheetIndex = 0;
            var namesList = new List<string>(sheetNames); // Convert to list to ensure we have an index-accessible list

            // Use reflection to get property names from the type
            var properties = typeof(T).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);

            using (var package = new ExcelPackage())
            {
                try
                {
                    // Iterate through each sheet data collection
                    foreach (var sheetData in sheetsData)
                    {
                        // Add a new worksheet with the corresponding name
                        var worksheet = package.Workbook.Worksheets.Add(namesList[sheetIndex]);

                        // Put the collection into the worksheet
                        worksheet.Cells["A1"].LoadFromCollection(sheetData, true);

                        // Formats are keyed by header text, which LoadFromCollection writes into
                        // row 1, matching the fixed header row ApplyFormats reads.
                        ApplyFormats(worksheet, formats);

                        // The callback gets each sheet after formatting and before autofit;
                        // ColorGroupsByFirstCell fits this Action<ExcelWorksheet> signature.
                        if (postProcessSheet != null) postProcessSheet(worksheet);

                        // Autofit columns for better readability
                        if (worksheet.Dimension != null)
                        {
                            worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();
                        }

                        sheetIndex++;
                    }

                    // The workbook is saved to disk only when a path is given; the byte array is
                    // returned in both cases.
                    if (!string.IsNullOrWhiteSpace(filePath))
                    {
                        package.SaveAs(new FileInfo(filePath));
                        if (openFolder)
                        {
                            FileHelper.OpenFileFolder(filePath);
                        }
                    }

                    // Get the byte array from the package
                    return package.GetAsByteArray();
                }
                catch (Exception ex)
                {
                    // Any failure while building, saving or opening the folder surfaces as this
                    // single wrapped exception, with the cause kept as the inner exception.
                    throw new Exception("Error generating Excel file", ex);
                }
            }
        }

        /// <summary>
        /// Aplica los formatos de número especificados en <paramref name="formats" />
        /// a las columnas de Excel cuyo encabezado coincida con la clave del diccionario.
        /// </summary>
        /// <param name="ws">Hoja de <see cref="ExcelWorksheet" /> recién creada.</param>
        /// <param name="formats">Diccionario &lt;NombreColumna, FormatoExcel&gt; (p.ej. "0.##" o "dd/mm/yyyy").</param>
        /// <remarks>
        /// El método ignora mayúsculas/minúsculas y recorre solo la primera fila como encabezado.
        /// </remarks>
        static void ApplyFormats(ExcelWorksheet ws, Dictionary<string, string> formats)
        {
            // The header row is fixed at row 1 to match where GenerateExcelMultipleSheets loads
            // data. Unlike Getheaders, header text is not trimmed here.
            if (formats == null) return;              // Nada que aplicar

            // 1. Localizar índices de columnas existentes --------------------------------
            //    Construimos un diccionario (Header → IndiceColumna).
            int headerRow = 1;                          // Por convención el encabezado está en la 1.ª fila
            int colStart = ws.Dimension.Start.Column;
            int colEnd = ws.Dimension.End.Column;

            var headerIndex = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            for (int c = colStart; c <= colEnd; c++)
            {
                // Respeta nombres con espacios.
                string header = ws.Cells[headerRow, c].Text;

                if (!string.IsNullOrWhiteSpace(header))
                {
                    // Assignment by indexer means a repeated header maps to its rightmost column,
                    // whereas Getheaders keeps the leftmost.
                    headerIndex[header] = c;
                }
            }

            // 2. Aplicar cada formato ----------------------------------------------------
            foreach (var kvp in formats)
            {
                // Format keys with no matching header are ignored silently.
                if (headerIndex.TryGetValue(kvp.Key, out int col))
                {
                    // The format applies to the whole column, header cell included; text headers
                    // are not affected by a number format.
                    ws.Column(col).Style.Numberformat.Format = kvp.Value;
                }
            }
        }

        /// <summary>
        /// Helper que localiza todas las propiedades de <typeparamref name="T"/> de tipo
        /// <see cref="DateTime"/> o <see cref="DateTime?"/> y les asigna el formato
        /// de fecha especificado.
        /// </summary>
        /// <typeparam name="T">Tipo genérico implicado.</typeparam>
        /// <param name="target">Diccionario que se poblará.</param>
        /// <param name="dateFormat">Formato de fecha a aplicar (default <c>dd/mm/yyyy</c>).</param>
        public static void GetDateFormats<T>(
            Dictionary<string, string> target,
            string dateFormat = "dd/mm/yyyy")
        {
            // 1. Recorremos propiedades una sola vez
            var props = typeof(T).GetProperties(
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);

            // Keys are property names, so they only match columns whose written header equals the
            // property name. Nullable properties are unwrapped, so DateTime and DateTime? both
            // match. Existing entries for the same key are overwritten.
            foreach (var p in props)
            {
                var type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;

                if (type == typeof(DateTime))
                {
                    target[p.Name] = dateFormat;
                }
            }
        }

        /// <summary>
        /// Sobrecarga cómoda para <see cref="IEnumerable{T}"/>.<br/>
        /// Permite encadenar:<br/>
        /// <code>
        /// sheetData.GetDateFormats(formats);
        /// </code>
        /// </summary>
        public static void GetDateFormats<T>(
            this IEnumerable<T> source,
            Dictionary<string, string> target,
            string dateFormat = "dd/mm/yyyy")
        {
            // No necesitamos tocar 'source'; solo sirve para la sintaxis de extensión.
            GetDateFormats<T>(target, dateFormat);
        }

        /// <summary>
        /// Only decimal, double and float properties (nullable or not) get the format; integer
        /// properties are left alone. With the default format, 1234.567 displays as 1,234.57.
        /// </summary>
        public static void GetNumericFormats<T>(
            Dictionary<string, string> target,
            string numericFormat = "#,##0.##")
        {
            // 1. Recorremos propiedades una sola vez
            var props = typeof(T).GetProperties(
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);

            foreach (var p in props)
            {
                var type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;

                if (type == typeof(decimal) || type == typeof(double) || type == typeof(float))
                {
                    target[p.Name] = numericFormat;
                }
            }
        }

        public static void GetNumericFormats<T>(
            this IEnumerable<T> source,
            Dictionary<string, string> target,
            string numericFormat = "#,##0.##")
        {
            // The source collection is not read; it only enables extension-call syntax with T
            // inferred.
            GetNumericFormats<T>(target, numericFormat);
        }


        /// <summary>
        /// Colorea grupos alternos de filas tomando como referencia la PRIMERA celda de cada registro.
        /// </summary>
        public static void ColorGroupsByFirstCell(ExcelWorksheet worksheet)
        {
            // ── 1 · Comprobar si la hoja tiene datos ──────────────────────────────
            try
            {
                // All exceptions in this method are swallowed, so a styling failure leaves the
                // sheet partly coloured rather than stopping the export.
                if (worksheet.Dimension == null) return;          // Hoja vacía

                int headerRow = worksheet.Dimension.Start.Row;            // 1
                int firstDataRow = headerRow + 1;
                int lastRow = worksheet.Dimension.End.Row;
                int colStart = worksheet.Dimension.Start.Column;          // normalmente 1
                int colEnd = worksheet.Dimension.End.Column;

                // ── 2 · Definir los dos tonos (zebra rows) ───────────────────────────
                Color[] colores = {
                    Color.FromArgb(230, 240, 255),   // azul claro
                    Color.FromArgb(250, 245, 240)    // crema claro
                };
                int tono = 0;

                // ── 3 · Iterar detectando cambios en la 1.ª columna ──────────────────
                string primeraActual = worksheet.Cells[firstDataRow, colStart].Text;
                int inicioGrupo = firstDataRow;

                // Consecutive rows with the same first-column text form one group, and colours
                // alternate per group. Example: first-column values A, A, B, A in rows 2–5 give
                // rows 2–3 colour 0, row 4 colour 1 and row 5 colour 0. Equal values that are not
                // adjacent form separate groups.
                for (int r = firstDataRow + 1; r <= lastRow; r++)
                {
                    string primera = worksheet.Cells[r, colStart].Text;

                    // The comparison is on displayed text and is case-sensitive, so "a" and "A"
                    // start different groups.
                    if (primera != primeraActual)
                    {
                        // ► Aplica color al grupo anterior
                        using (var range = worksheet.Cells[inicioGrupo, colStart, r - 1, colEnd])
                        {
                            range.Style.Fill.PatternType = ExcelFillStyle.Solid;
                            range.Style.Fill.BackgroundColor.SetColor(colores[tono]);
                        }

                        // Flips between index 0 and 1 of the two-colour array.
                        tono = 1 - tono;        // alterna 0 ↔ 1
                        inicioGrupo = r;
                        primeraActual = primera;
                    }
                }

                // ► Aplica al último grupo
                if (inicioGrupo <= lastRow)
                {
                    // The loop only colours a group when the value changes, so the last group is
                    // coloured here. When the sheet has only a header row, inicioGrupo is lastRow
                    // + 1 and this step is skipped.
                    using (var range = worksheet.Cells[inicioGrupo, colStart, lastRow, colEnd])
                    {
                        range.Style.Fill.PatternType = ExcelFillStyle.Solid;
                        range.Style.Fill.BackgroundColor.SetColor(colores[tono]);
                    }
                }
            }
            catch
            {

            }
        }
    }

}
