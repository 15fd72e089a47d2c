/*
 * Imports count 1 of a physical inventory from the first sheet of an xlsx file. ObtenerConteo
 * checks the file, builds a header map that must hold every column derived from
 * EstructuraImportarConteo's properties, and maps each data row. ImportarDesdeArchivoAsync then
 * loads the inventory named by the first row and validates every row against the snapshot. Only if
 * no error was recorded does it clear count 1 and run detail validations on each counted row.
 * Errors accumulate on the engine through HandleError instead of stopping the run, and
 * engine.IsValid decides whether each later stage runs.
 */
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using static EvvaRex.BussinessObjects.Inventario.InvFuncs;


namespace EvvaRex.BussinessObjects.Inventario.Fisico
{
    public static class Conteos
    {
        public static async Task<EngineInventarioFisico> ImportarDesdeArchivoAsync(
            string path,
            DapperContext context,
            ProgresoTarea progreso = null)
        {

            // An empty list, from a blank, missing, locked or empty file, makes the method return
            // null instead of an engine, so callers must check for null.
            var conteos = ObtenerConteo(path);
            if (!conteos.Any())
                return null;

            // The cloned connection is used only for the deletes below; the engine is loaded and
            // validated through the original context.
            using (var dpCx = Cx.Clone(context))
            {
                //la primera fila siempre va a ser la cabecera del docm.
                var primero = conteos.FirstOrDefault();
                // Only the first row's IdInv chooses which inventory is loaded; each detail line
                // still takes its IdInv from its own row.
                var engine = await GetInventarioByIdInv(primero.IdInv, context);

                // Set before loading so the engine works on count 1, the only count this import
                // writes.
                engine.ConteoActual = 1;

                // Reloads the snapshot and count 1, then checks every row and records each problem
                // without stopping, so a single run reports all bad rows.
                async Task RecargarDatos()
                {
                    //recargar instantanea y conteo 1
                    await CargarInstantaneaAsync(engine);
                    await CargarConteoAsync(engine, 1);

                    //si el Header tiene bitAjustado muestra error..

                    engine.HandleError(
                        engine.Header.BitEstadoAjustado,
                        Errors.INVENTARIOS_FisicoAjustado);

                    // Validar lineas de Excel vs BD
                    foreach (var item in conteos)
                    {
                        // Label for error messages: IdItem 15 with description ABC gives 15-ABC.
                        string descripcion = $"{item.IdItem}-{item.DescripcionItem}";
                        // Verificar si el item existe en la instantanea
                        var existe = engine.Instantanea
                            .FirstOrDefault(x => x.NumIdConcepto == item.IdItem);

                        engine.HandleError(
                            existe == null,
                            Errors.INVENTARIOS_ItemNoProgramadoEnFisico, new object[] { descripcion });

                        // A counted row needs a positive unit cost: ConteoFinal 3 with cost 0
                        // fails, while ConteoFinal 0 with cost 0 passes.
                        engine.HandleError(
                            item.ConteoFinal > 0 && item.CostoActualUnitario <= 0,
                            Errors.INVENTARIOS_CostoNoPuedeSerCero, new object[] { descripcion });

                        // Reported by IdFila instead of the description, since the item id is
                        // missing.
                        engine.HandleError(
                            item.IdItem == 0,
                            Errors.INVENTARIOS_RegistroExcelSinItem, new object[] { item.IdFila });

                        //cuando el conteo final queda en ceros, hay que marcarlo.
                        item.SinConteo = (item.ConteoFinal == 0);
                    }
                }

                // Deletes the count 1 detail lines of this inventory. It is used both to clear before
                // inserting and to undo the insert after errors.
                async Task InsertarDatos()
                {
                    //Limpiar Conteo 1 si hay Errores
                    var cmdString = $"delete from Merlin_Inv_InventarioFisico_Detalle " +
                        $"where NumIdInventarioFisico = @IdInventario and IntIdConteo = 1";

                    // Removes only this inventory's count 1 rows; other counts stay.
                    await dpCx.ExecuteAsync(cmdString, new { IdInventario = engine.Header.NumIdInventarioFisico });
                }



                //validar el conteo
                await RecargarDatos();

                //ejecutar procesar
                if (engine.IsValid)
                {
                    // Clears any earlier count 1 so the import replaces it.
                    await InsertarDatos();

                    // The total counts every row, including rows skipped below for a zero final
                    // count, so fewer updates than the total are sent when such rows exist.
                    if (progreso != null) progreso.IniciarProgreso(conteos.Count);

                    foreach (var item in conteos.Where(x => !x.SinConteo))
                    {
                        string descripcion = $"{item.IdItem}-{item.DescripcionItem}";
                        if (progreso != null) progreso.ActualizarProgreso(descripcion);

                        // Detail for count 1, stamped with the context's user name and the local
                        // time.
                        var detalle = new Merlin_Inv_InventarioFisico_Detalle()
                        {
                            NumIdInventarioFisico = item.IdInv,
                            NumIdConcepto = item.IdItem,
                            NumCantidad = item.ConteoFinal,
                            NumCosto = item.CostoActualUnitario,
                            StrUsuarioCrea = context.UserName,
                            DatFechaCrea = DateTime.Now,
                            IntIdConteo = 1
                        };

                        // The outcome is read back from detalle.IsValid and copied onto the engine
                        // as one error per bad row, naming its IdFila.
                        await RunDetailValidations(engine, detalle);

                        if (!detalle.IsValid)
                        {
                            engine.HandleError(
                                !detalle.IsValid,
                                Errors.INVENTARIOS_RegistroExcelInvalido,
                                new object[] { $"Registro {item.IdFila}-{descripcion}" });
                        }
                    }

                    // Any failing row removes the count 1 lines again, so the import is all or
                    // nothing.
                    if (!engine.IsValid)
                    {
                        await InsertarDatos();
                    }

                    // Finalizar progreso si existe
                    if (progreso != null) progreso.FinalizarProgreso();
                }

                // Returned even when invalid so the caller can read the recorded errors.
                return engine;
            }

        }

        #region "Funciones para excel con EPlus"

        /// <summary>
        /// Lee la primer hoja de un archivo xlsx y mapea cada fila a un objeto
        /// EstructuraImportarConteo, retorna la colección.
        /// </summary>
        private static List<EstructuraImportarConteo> ObtenerConteo(string path)
        {
            var conteos = new List<EstructuraImportarConteo>();

            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                return conteos;
            }

            // A file that another process holds open is treated like a missing file and is not
            // read.
            if (IsFileLocked(path))
            {
                return conteos;
            }
            
            var requiredColumns = GetRequiredColumns();

            // Opened read-only with FileShare.ReadWrite, so other readers and writers are not
            // blocked.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var package = new OfficeOpenXml.ExcelPackage(stream))
            {
                var worksheet = package.Workbook.Worksheets.FirstOrDefault();
                // Dimension is null for a sheet without used cells.
                if (worksheet == null || worksheet.Dimension == null)
                    return conteos;

                // Throws if any required column is absent, before any row is read.
                var headerMap = GetHeaderMap(worksheet, requiredColumns);
                int lastRow = worksheet.Dimension.End.Row;
                
                // Row 1 holds the headers; every row down to the last used row is mapped, so a
                // blank row in between fails in GetDecimal or GetString.
                for (int row = 2; row <= lastRow; row++)
                {
                    var item = MapRowToEstructuraImportarConteo(worksheet, row, headerMap);
                    // IdFila numbers data rows from 1: sheet row 2 becomes IdFila 1 and row 5
                    // becomes 4.
                    item.IdFila = (decimal)(row - 1);
                    conteos.Add(item);
                }

                return conteos;
            }
        }

        /// <summary>Devuelve los nombres de propiedad de EstructuraImportarConteo que deben existir en el Excel.</summary>
        internal static List<string> GetRequiredColumns()
        {
            // These two are set by code, not read from the sheet.
            var excepciones = new List<string> { "IdFila", "SinConteo" };
            var tempPropiedades = new EstructuraImportarConteo();
            // Every other public instance property becomes a required header, so adding a property
            // to EstructuraImportarConteo makes a new column mandatory.
            var Propiedades = typeof(EstructuraImportarConteo).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(x => !excepciones.Contains(x.Name))
                .Select(p => p.Name).ToList();
            return Propiedades;
        }

        /// <summary>
        /// Recorre la primera fila y devuelve un diccionario Columna -> índice (1-based).
        /// Lanza InvalidDataException si faltan columnas requeridas.
        /// </summary>
        internal static Dictionary<string, int> GetHeaderMap(OfficeOpenXml.ExcelWorksheet worksheet, List<string> requiredColumns)
        {
            // Case-insensitive, so a header written as idinv matches IdInv.
            var headerMap = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            int lastCol = worksheet.Dimension.End.Column;

            for (int col = 1; col <= lastCol; col++)
            {
                // Headers are trimmed, blank ones are skipped, and a repeated header keeps its
                // rightmost column.
                string header = worksheet.Cells[1, col].Text.Trim();
                if (!string.IsNullOrEmpty(header))
                    headerMap[header] = col;
            }

            // Missing columns are reported by property name, for example Conteo2, ConteoFinal.
            var missing = requiredColumns.Where(rc => !headerMap.ContainsKey(rc)).ToList();

            if (missing.Any())
                throw new InvalidDataException($"Faltan las siguientes columnas requeridas: {string.Join(", ", missing)}");

            return headerMap;
        }

        /// <summary>Instancia un EstructuraImportarConteo con los valores de la fila indicada.</summary>
        internal static EstructuraImportarConteo MapRowToEstructuraImportarConteo(OfficeOpenXml.ExcelWorksheet ws, int row, Dictionary<string, int> headerMap)
        {
            // Any failure from a cell read is rethrown with the sheet row number, keeping the
            // original as the inner exception.
            try
            {
                return new EstructuraImportarConteo
                {
                    IdInv = GetDecimal(ws, row, headerMap["IdInv"]),
                    IdItem = GetDecimal(ws, row, headerMap["IdItem"]),
                    CodigoBarras = GetString(ws, row, headerMap["CodigoBarras"]),
                    DescripcionItem = GetString(ws, row, headerMap["DescripcionItem"]),
                    CantidadActual = GetDecimal(ws, row, headerMap["CantidadActual"]),
                    CostoActualUnitario = GetDecimal(ws, row, headerMap["CostoActualUnitario"]),
                    CostoActualTotal = GetDecimal(ws, row, headerMap["CostoActualTotal"]),
                    Conteo1 = GetDecimal(ws, row, headerMap["Conteo1"]),
                    Conteo2 = GetDecimal(ws, row, headerMap["Conteo2"]),
                    ConteoFinal = GetDecimal(ws, row, headerMap["ConteoFinal"])
                };
            }
            catch (Exception ex)
            {
                throw new InvalidDataException($"Error en la fila {row}: {ex.Message}", ex);
            }
        }

        /// <summary>Lee un valor numérico y lanza InvalidDataException si está vacío o no es decimal.</summary>
        internal static decimal GetDecimal(OfficeOpenXml.ExcelWorksheet ws, int row, int col)
        {
            var cellValue = ws.Cells[row, col].Value;
            // The value is turned to text and parsed, so numeric cells and numeric text both pass;
            // an empty cell or text such as abc throws.
            if (cellValue == null || !decimal.TryParse(cellValue.ToString(), out decimal result))
                throw new InvalidDataException($"Valor decimal inválido en la fila {row}, columna {col}.");
            return result;
        }

        /// <summary>Lee un valor de texto y lanza InvalidDataException si está vacío.</summary>
        internal static string GetString(OfficeOpenXml.ExcelWorksheet ws, int row, int col)
        {
            var cellValue = ws.Cells[row, col].Value;
            // An empty cell throws; any other value is returned as its text.
            if (cellValue == null)
                throw new InvalidDataException($"Valor de texto nulo en la fila {row}, columna {col}.");
            return cellValue.ToString();
        }

        /// <summary>Comprueba si el archivo está abierto por otro proceso.</summary>
        internal static bool IsFileLocked(string filePath)
        {
            try
            {
                // Opening with FileShare.None fails with IOException while another handle is open;
                // on success the stream is closed at once.
                using (new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
                return false;
            }
            catch (IOException)
            {
                // Any IOException counts as locked, not only sharing conflicts.
                return true;
            }
        }

        #endregion
    }
}
