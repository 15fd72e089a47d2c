/*
 * Static file-system helpers for the business layer: writing text and byte files, building and
 * creating folders under Documents\EvvaRex and the AppData temp folder, computing Excel and
 * accounting-interface file paths, cleaning names, and utilities for relative paths, recursive
 * copying, versioned names, BOM checks and MD5 hashes. Interface and Excel paths under Documents
 * are built through DocumentsFolder, which creates each level with MakeDir. InterfaceFolder and
 * the three-argument Excel path methods store the folder they produced in LastInterfaceFolderPath,
 * so the parameterless OpenFolder can open it later. GUI-dependent work, such as opening folders,
 * size on disk, open-window checks and path picking, is forwarded to PlatformObjects.FileHelper,
 * and SuppressOpenFolder turns folder opening off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.FilesBO
{
    public class GuardarGramasInfo
    {
        public GuardarGramasInfo()
        {

        }
        public int IdPlantillaGaleria { get; set; }
        public string IdArchivo { get; set; }
    }

    public class InfoArchivo : BaseModel
    {
        public string IntIdArchivo { get; set; }
        public int IntIdVersion { get; set; }
        public string StrNombre { get; set; }
        public string StrNombreFisico { get; set; }
        public string StrDescripcion { get; set; }
        public string StrRuta { get; set; }
        public string StrRutaFisica { get; set; }
        public string Base64File { get; set; }
        public bool Crypted { get; set; }
        public bool CopiarSiempre { get; set; }
        public bool Normalizado { get; set; }
    }


    /// <summary>
    /// One text record; ListaBasePlanoToTxtFile writes each Registro as its own line.
    /// </summary>
    public class BasePlano
    {
        public BasePlano(string texto)
        {
            Registro = texto;
        }

        public string Registro { get; set; }
    }

    /// <summary>
    /// LastInterfaceFolderPath and SuppressOpenFolder are static, so a value set by one caller is
    /// seen by every other caller in the process.
    /// </summary>
    public static class FileHelper
    {

        #region File Size
        //Obtener tamaño del archivo en disco
        //https://social.msdn.microsoft.com/Forums/es-ES/5e1df440-1910-4fee-9e93-fd3ea8203095/buscar-el-tamao-de-un-archivo-en-el-disco?forum=vbes
        //https://stackoverflow.com/questions/23756469/getting-a-files-size-on-disk-to-match-windows-file-size
        public static long GetFileSizeOnDisk(string file)
        {
            return PlatformObjects.FileHelper.GetFileSizeOnDisk(file);
        }

        #endregion

        #region List, String, Data a TXT

        public static bool ListaBasePlanoToTxtFile(List<BasePlano> ListaExportar, string path)
        {
            if (path == null) throw new FileLoadException(Errors.GENERAL_NoIndicoNombreArchivoAGuardar.Descripcion);
            // Any existing file is deleted first, so the result holds only the new content.
            if (File.Exists(path)) File.Delete(path);
            // File.CreateText writes UTF-8 without a byte order mark.
            using (StreamWriter sw = File.CreateText(path))
            {
                // Iterates a ToList snapshot, so the loop works on a copy of the list's items; a
                // null list throws before anything is written.
                foreach (BasePlano item in ListaExportar.ToList())
                {
                    sw.WriteLine(item.Registro);
                }
            }
            return true;
        }

        public static bool WriteFile(byte[] data, string path)
        {
            if (path == null) throw new FileLoadException(Errors.GENERAL_NoIndicoNombreArchivoAGuardar.Descripcion);

            if (File.Exists(path)) File.Delete(path);
            // FileMode.Create also truncates, and the whole array is written in one call.
            using (var fsSource = new FileStream(path,
                                FileMode.Create, FileAccess.Write))
                    fsSource.Write(data, 0, data.Length);

            return true;
        }

        public static bool StringToTxtFile(string data, string path)
        {
            if (path == null) throw new FileLoadException(Errors.GENERAL_NoIndicoNombreArchivoAGuardar.Descripcion);

            if (File.Exists(path)) File.Delete(path);
            using (StreamWriter sw = File.CreateText(path))
            {
                // WriteLine adds a line terminator, so the file always ends with a newline after
                // data.
                sw.WriteLine(data);
            }
            return true;
        }
        #endregion
     
        #region Get Paths

        // CASO BROWSER, FUNCION EN PLATFORM GUI
        public static string GetPath(string InitialDir, string FileName)
        {
            return PlatformObjects.FileHelper.GetPath(InitialDir, FileName);
        }

        /// <summary>
        /// Returns Documents\EvvaRex, creating it if needed.
        /// </summary>
        public static string DocumentsFolder() => DocumentsFolder(null);

        public static string DocumentsFolder(string sufijo1) => DocumentsFolder(sufijo1, null);

        public static string AssemblyDirectory()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// Devuelve el path en Mis Documentos, asegurando que el directorio exista
        /// </summary>
        /// <param name="sufijo1">Subdirectortio 1</param>
        /// <param name="sufijo2">Subdirectortio 2</param>
        /// <returns></returns>
        public static string DocumentsFolder(string sufijo1, string sufijo2, string sufijo3 = null)
        {
            // Stays empty if the EvvaRex folder cannot be created, because MakeDir throws and
            // skips the assignment.
            var FolderPath = string.Empty;
            try
            {

                var MyDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

                // MakeDir returns true or throws, so whenever this line completes the assignment
                // runs; a failure jumps to the catch instead.
                if (MakeDir(Path.Combine(MyDocumentsPath, "EvvaRex")))
                    FolderPath = Path.Combine(MyDocumentsPath, "EvvaRex");

                // A null suffix is skipped, so DocumentsFolder("A", null) stops at
                // Documents\EvvaRex\A; each suffix has invalid path characters removed and is
                // trimmed before its level is created.
                if (sufijo1 != null)
                {
                    sufijo1 = RemoveSpecialFolderChars(sufijo1).Trim();
                    if (MakeDir(Path.Combine(FolderPath, sufijo1.Trim())))
                        FolderPath = Path.Combine(FolderPath, sufijo1);
                }

                if (sufijo2 != null)
                {
                    sufijo2 = RemoveSpecialFolderChars(sufijo2).Trim();
                    if (MakeDir(Path.Combine(FolderPath, sufijo2.Trim())))
                        FolderPath = Path.Combine(FolderPath, sufijo2);
                }

                if (sufijo3 != null)
                {
                    sufijo3 = RemoveSpecialFolderChars(sufijo3).Trim();
                    if (MakeDir(Path.Combine(FolderPath, sufijo3.Trim())))
                        FolderPath = Path.Combine(FolderPath, sufijo3);
                }

            }
            catch (Exception e)
            {
                // The exception is swallowed and the method returns the deepest folder built so
                // far, e.g. Documents\EvvaRex\A when creating level B failed, or an empty string
                // when the EvvaRex folder itself failed.
                Exception x = e;
            }
            return FolderPath;
        }

        /// <summary>
        /// Establece la ruta de Mis Documentos para almacenar el archivo de la Interfaz Contable el cual debe estar categorizado por Destino
        /// </summary>
        /// <param name="destino"></param>
        /// <returns></returns>
        public static string InterfaceFolder(string destino)
        {
            // Produces Documents\EvvaRex\InterfaseContable\destino, creating each level.
            var _DefaultPath = DocumentsFolder("InterfaseContable", destino);
            MakeDir(_DefaultPath);
            // Remembered so the parameterless OpenFolder can open the last interface folder.
            LastInterfaceFolderPath = _DefaultPath;
            return _DefaultPath;
        }

        public static string LastInterfaceFolderPath { get; set; }
        #endregion

        #region WriteInterface

        /// <summary>
        /// Escribe un Txt de Interfaz Contable en la carpeta de Documentos/InterfaseContable/destino/Nit_fName.txt con el contenido de "content"
        /// </summary>
        /// <param name="content"></param>
        /// <param name="destino"></param>
        /// <param name="fName"></param>
        /// <returns></returns>
        public static bool WriteInterface(string content, string destino, string fName)
        {
            string defaultPath = InterfaceFolder(destino);
            // The name is the trimmed cached StrNit parameter, an underscore and fName, e.g.
            // StrNit "123" and fName "Ventas" give 123_Ventas.txt; fName is used as given, without
            // cleaning.
            string fullFilename = Path.Combine(defaultPath, $"{CacheInfo.Cache.GetParm<string>("StrNit",Cx.Default()).Trim()}_{fName}.txt");
            StringToTxtFile(content, fullFilename);
            return true;
        }

        public static string WriteInterfaceFile(string content, string destino, string fileName)
        {
            string defaultPath = InterfaceFolder(destino);
            // Unlike the other WriteInterface overload, the caller's name is reduced to a bare
            // file name and cleaned, and .txt is added when it has no extension.
            string safeFileName = SanitizeInterfaceFileName(fileName, ".txt");
            string fullFilename = Path.Combine(defaultPath, safeFileName);
            StringToTxtFile(content, fullFilename);
            // Returns the full path written, not a flag, so callers can show or open it.
            return fullFilename;
        }

        /// <summary>
        /// Escribe un Txt de Interfaz Contable en la carpeta de Documentos/InterfaseContable/destino/destinoIdLoteSufix.txt con el contenido de "content"
        /// </summary>
        /// <param name="content"></param>
        /// <param name="destino"></param>
        /// <param name="idlote"></param>
        /// <param name="TryOpenFolder"></param>
        /// <returns></returns>
        public static bool WriteInterface(string content, string destino, decimal idlote, string Sufix, bool TryOpenFolder)
        {
            string defaultPath = InterfaceFolder(destino);
            // Parts are joined with no separator, e.g. destino "CXC", idlote 15 and Sufix "_A"
            // give CXC15_A.txt; the decimal is formatted with the current culture.
            var fullFilename = Path.Combine(defaultPath, $"{destino}{idlote}{Sufix}.txt");
            StringToTxtFile(content, fullFilename);
            // Goes through OpenFileFolder, so SuppressOpenFolder can still block it.
            if (TryOpenFolder)
                OpenFileFolder(defaultPath);
            return true;

        }

        #endregion
        #region Create Excel
        public static string CreateExcelSheetPath(string sheetName, string destino)
        {
            var result = string.Empty;
            // An explicit destination wins; otherwise the sheet name, cleaned of invalid file name
            // characters, becomes an .xlsx file in the AppData temp folder.
            if (!string.IsNullOrEmpty(destino))
                result = destino;
            else
                result = FileHelper.TemporalFile(RemoveSpecialFilenameChars(sheetName), "xlsx").LocalPath;
            return result;
        }

        [Obsolete("Usar CreateExcelSheetPath, EPPLUS ahora genera el archivo directamente.")]
        public static SpreadsheetDocument CreateExcelSheet(string sheetName, string destino)
        {
            var result = string.Empty;
            if (!string.IsNullOrEmpty(destino))
                result = destino;
            else
                result = TemporalFile(RemoveSpecialFilenameChars(sheetName), "xlsx").LocalPath;

            try
            {
                // Builds the minimum workbook: a workbook part, one worksheet part with empty
                // SheetData, and one Sheet entry with SheetId 1 linked to it by relationship id.
                // The returned document is still open and the caller must dispose it; any failure
                // returns null.
                SpreadsheetDocument sheetDocument = SpreadsheetDocument.Create(result, SpreadsheetDocumentType.Workbook);
                WorkbookPart workBookPart = sheetDocument.AddWorkbookPart();
                workBookPart.Workbook = new Workbook();
                WorksheetPart worksheetPart = workBookPart.AddNewPart<WorksheetPart>();
                worksheetPart.Worksheet = new Worksheet(new SheetData());
                Sheets sheets = sheetDocument.WorkbookPart.Workbook.AppendChild(new Sheets());
                Sheet sheet = new Sheet()
                {
                    Id = sheetDocument.WorkbookPart.GetIdOfPart(worksheetPart),
                    SheetId = 1,
                    Name = sheetName
                };
                sheets.Append(sheet);

                workBookPart.Workbook.Save();
                return sheetDocument;
            }
            catch (Exception x)
            {
                return null;
            }
        }

        public static string CreateExcelSheetPath(string folder, string destino, string sheetname)
        {
            var _DefaultPath = DocumentsFolder(folder, destino);
            var filename = sheetname;

            LastInterfaceFolderPath = _DefaultPath;

            // Joined with a literal backslash, giving
            // Documents\EvvaRex\folder\destino\sheetname.xlsx; sheetname is not cleaned or
            // shortened.
            string fullFilename = string.Format("{0}\\{1}.xlsx", _DefaultPath, filename);
            return fullFilename;
        }

        [Obsolete]
        public static SpreadsheetDocument CreateExcelSheet(string folder, string destino, string sheetname)
        {
            var _DefaultPath = DocumentsFolder(folder, destino);
            var filename = sheetname;

            LastInterfaceFolderPath = _DefaultPath;

            string fullFilename = string.Format("{0}\\{1}.xlsx", _DefaultPath, filename);
            try
            {
                SpreadsheetDocument sheetDocument = SpreadsheetDocument.Create(fullFilename, SpreadsheetDocumentType.Workbook);
                WorkbookPart workBookPart = sheetDocument.AddWorkbookPart();
                workBookPart.Workbook = new Workbook();
                WorksheetPart worksheetPart = workBookPart.AddNewPart<WorksheetPart>();
                worksheetPart.Worksheet = new Worksheet(new SheetData());
                Sheets sheets = sheetDocument.WorkbookPart.Workbook.AppendChild(new Sheets());
                Sheet sheet = new Sheet()
                {
                    Id = sheetDocument.WorkbookPart.GetIdOfPart(worksheetPart),
                    SheetId = 1,
                    Name = sheetname
                };
                sheets.Append(sheet);

                workBookPart.Workbook.Save();

                return sheetDocument;
            }
            catch (Exception x)
            {
                return null;
            }
        }

        public static System.Text.Encoding GetEncoding(string path)
        {
            // The final true asks StreamReader to detect the encoding from a byte order mark;
            // Encoding.Default is used when there is none.
            using (var reader = new StreamReader(path, System.Text.Encoding.Default, true))
            {
                if ((reader.Peek() >= 0)) // you need this!
                    reader.Read();

                // CurrentEncoding reflects detection only after data has been read, hence the read
                // above; an empty file or one without a BOM reports Encoding.Default.
                return reader.CurrentEncoding;

            }
        }

        public static string CreateExcelSheetInterfacePath(string destino, decimal idLote, string Sufix, string sheetname = null)
        {
            string defaultPath = InterfaceFolder(destino);
            // The file name is destino followed by Sufix, e.g. "CXC" and "_A" give
            // InterfaseContable\CXC\CXC_A.xlsx.
            string filename = destino + Sufix;
            if (sheetname == null) sheetname = filename.Trim();
            sheetname = sheetname.Trim().Length > 31 ? sheetname.Substring(0, 31).Trim() : sheetname.Trim();
            string fullFilename = $"{defaultPath}\\{filename}.xlsx";
            return fullFilename;
        }

        public static string CreateExcelSheetInterfacePath(string destino, string fileName)
        {
            string defaultPath = InterfaceFolder(destino);
            string safeFileName = SanitizeInterfaceFileName(fileName, ".xlsx");
            return Path.Combine(defaultPath, safeFileName);
        }

        private static string SanitizeInterfaceFileName(string fileName, string defaultExtension)
        {
            // Null or blank names become "export"; Path.GetFileName keeps only the last path
            // segment, so "sub\ventas" becomes "ventas".
            var candidate = string.IsNullOrWhiteSpace(fileName) ? "export" : Path.GetFileName(fileName.Trim());
            // RemoveSpecialFilenameChars returns null only for null input, which cannot reach
            // here, so the fallback keeps the candidate.
            candidate = RemoveSpecialFilenameChars(candidate) ?? candidate;
            // An extension is added only when none is present: "ventas" with ".xlsx" becomes
            // ventas.xlsx, an extension without a dot such as "csv" becomes .csv, and a blank
            // default falls back to .txt.
            if (string.IsNullOrWhiteSpace(Path.GetExtension(candidate)))
            {
                var extension = string.IsNullOrWhiteSpace(defaultExtension) ? ".txt" : defaultExtension;
                if (!extension.StartsWith(".", StringComparison.Ordinal)) extension = "." + extension;
                candidate += extension;
            }

            return candidate;
        }

        [Obsolete("Usar CreateExcelSheetInterfacePath: Ahora se usa EPPLUS para generar archivos de excel")]
        public static SpreadsheetDocument CreateExcelSheetInterface(string destino, decimal idLote, string Sufix, string sheetname = null)
        {
            string defaultPath = InterfaceFolder(destino);
            string filename = destino + Sufix;
            if (sheetname == null) sheetname = filename.Trim(); //Para no enviar NULL
            sheetname = sheetname.Trim().Length > 31 ? sheetname.Substring(0, 31).Trim() : sheetname.Trim(); //Excel no acepta nombres de Hoja mayores a 31 caracteres
            string fullFilename = $"{defaultPath}\\{filename}.xlsx";
            try
            {
                SpreadsheetDocument sheetDocument = SpreadsheetDocument.Create(fullFilename, SpreadsheetDocumentType.Workbook);
                WorkbookPart workBookPart = sheetDocument.AddWorkbookPart();
                workBookPart.Workbook = new Workbook();
                WorksheetPart worksheetPart = workBookPart.AddNewPart<WorksheetPart>();
                worksheetPart.Worksheet = new Worksheet(new SheetData());
                Sheets sheets = sheetDocument.WorkbookPart.Workbook.AppendChild(new Sheets());
                Sheet sheet = new Sheet()
                {
                    Id = sheetDocument.WorkbookPart.GetIdOfPart(worksheetPart),
                    SheetId = 1,
                    Name = sheetname
                };
                sheets.Append(sheet);

                workBookPart.Workbook.Save();
                return sheetDocument;
            }
            catch (Exception x)
            {
                return null;
            }
        }
        #endregion

        #region Make Dir

        /// <summary>
        /// Always returns true. Any failure comes back as EvvaRexException carrying the original
        /// exception, so callers' if-checks never see false.
        /// </summary>
        public static bool MakeDir(string path)
        {
            try
            {
                // CreateDirectory also creates every missing parent level.
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
            }
            catch (Exception ex)
            {
                throw new EvvaRexException(Errors.GENERAL_FileIONoSePudoCrearElDirectorio.Descripcion,ex);
            }
            return true;
        }

        #endregion

        #region Open Folder

        /// <summary>
        /// When true, OpenFileFolder and both OpenFolder methods return without doing anything;
        /// OpenFile is not affected.
        /// </summary>
        public static bool SuppressOpenFolder { get; set; }

        // CASO BROWSER, FUNCION EN PLATFORM GUI
        public static void OpenFileFolder(string path)
        {
            if (SuppressOpenFolder) return;
            PlatformObjects.FileHelper.OpenFileFolder(path);
        }

        // CASO BROWSER, FUNCION EN PLATFORM GUI
        public static void OpenFolder(string path, string parm = "open")
        {
            if (SuppressOpenFolder) return;
            PlatformObjects.FileHelper.OpenFolder(path, parm);
        }

        // CASO BROWSER, FUNCION EN PLATFORM GUI
        public static void OpenFile(string path)
        {
            PlatformObjects.FileHelper.OpenFile(path);
        }

        public static void OpenFolder()
        {
            // Does nothing until InterfaceFolder or a three-argument Excel path method has set the
            // folder.
            if (LastInterfaceFolderPath != null)
                OpenFileFolder(LastInterfaceFolderPath);
        }
        #endregion

        #region Delete File

        public static void DeleteFile(string path)
        {
            // BROWSER: File Operations del SO no existe aqui
        }

        #endregion

        #region Remove Special Chars

        public static string RemoveSpecialFolderChars(string path)
        {
            if (path == null) return null;
            var Ruta = path;
            // Only invalid path characters are removed, so separators and colons stay and a value
            // can still contain subfolders.
            var invalidChars = Path.GetInvalidPathChars();
            foreach (var invalidChar in invalidChars)
            {
                Ruta = Ruta.Replace(invalidChar.ToString(), string.Empty);
            }

            return Ruta;
        }

        public static string RemoveSpecialFilenameChars(string path, bool removeSpaces = false)
        {
            if (path == null) return null;
            var newfile = path;

            var invalidChars = Path.GetInvalidFileNameChars();
            foreach (var invalidChar in invalidChars)
            {
                // Colons and slashes become dashes and every other invalid file name character is
                // dropped, e.g. "A/B:C" gives A-B-C; on Windows a backslash is dropped rather than
                // dashed.
                switch (invalidChar)
                {
                    case ':':
                        newfile = newfile.Replace(invalidChar.ToString(), "-");
                        break;

                    case '/':
                        newfile = newfile.Replace(invalidChar.ToString(), "-");
                        break;

                    default:
                        newfile = newfile.Replace(invalidChar.ToString(), string.Empty);
                        break;
                }
            }

            if (removeSpaces)
            {
                // Longer runs are replaced first, but the last single-space pass removes every
                // remaining space, so the result contains no spaces at all.
                newfile = newfile.Replace("       ", "");
                newfile = newfile.Replace("      ", "");
                newfile = newfile.Replace("     ", "");
                newfile = newfile.Replace("    ", "");
                newfile = newfile.Replace("   ", "");
                newfile = newfile.Replace("  ", "");
                newfile = newfile.Replace(" ", "");
            }
            return newfile;
        }
        #endregion

        #region File Is Open

        //https://stackoverflow.com/questions/27101259/how-to-check-if-folder-open-in-windows-explorer
        public static bool IsFolderOpen(string pathToCheck, out long hwnd, bool partial = false)
        {
            return PlatformObjects.FileHelper.IsFolderOpen(pathToCheck, out hwnd, partial);
        }

        #endregion

        #region File has the same name,  add remove anyway...
        public static string FileExists(string path, FileExistsHandleMethod HowToHandle)
        {
            var fixpath = path;

            // A path that does not exist is returned unchanged and unsanitized.
            if (File.Exists(path))
            {
                string dirname = Path.GetDirectoryName(path);
                string filename = Path.GetFileNameWithoutExtension(path);
                string ext = Path.GetExtension(path).Replace(".", string.Empty);

                switch (HowToHandle)
                {
                    case FileExistsHandleMethod.AddDateTime:
                        // Appends a space and the current local date-time in the current culture's
                        // format with dots removed; colons and slashes it contains are turned into
                        // dashes by the cleaning below.
                        filename += " " + DateTime.Now.ToLocalTime().ToString().Replace(".", string.Empty);
                        break;

                    case FileExistsHandleMethod.AddGuid:
                        // The GUID is appended directly with no separator.
                        filename += Guid.NewGuid().ToString();
                        break;

                    case FileExistsHandleMethod.Delete:
                        // After deleting, the same name is returned, now free, though still passed
                        // through the cleaning below.
                        File.Delete(path);
                        break;
                }
                // Cleaning runs on the name only; the directory and extension are reused as they
                // were.
                filename = RemoveSpecialFilenameChars(filename);
                fixpath = Path.Combine(dirname, $"{filename}.{ext}");
            }

            return fixpath;
        }
        #endregion

        #region File Path Joins

        public static string FullPath(string dir, string filename, string extension)
        {
            // Only invalid path characters are removed, so separators in filename survive and can
            // place the file in a subfolder of dir.
            filename = RemoveSpecialFolderChars(filename);
            extension = RemoveSpecialFolderChars(extension);
            var fullfilename = Path.Combine(dir, $"{filename}.{extension}");
            return fullfilename;
        }
        #endregion

        #region TempFile
        public static Uri TemporalFile(string filename, string filetype)
        {
            // With a null filetype only the file name is used; otherwise name and type are joined
            // with a dot, e.g. ("Ventas", "xlsx") gives %AppData%\EvvaRex\Temporal\Ventas.xlsx,
            // and callers read LocalPath from the Uri.
            string safefile = (filetype == null)
                ? RemoveSpecialFolderChars(filename ?? "")
                : RemoveSpecialFolderChars(filename + "." + filetype);

            // The temp folder is %AppData%\EvvaRex\Temporal and is created on every call.
            MakeDir(Path.Combine(new[]{ Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EvvaRex", "Temporal" }));
            return new Uri(Path.Combine(new[] { Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EvvaRex", "Temporal", safefile }));
        }
        public static Uri TemporalFile(string filename)
        {
            string safefile = RemoveSpecialFolderChars(filename ?? "");

            MakeDir(Path.Combine(new[] { Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EvvaRex", "Temporal" }));
            return new Uri(Path.Combine(new[] { Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EvvaRex", "Temporal", safefile }));
        }
        #endregion

        public static string FullrelativePath(string abspath, string relative)
        {
            // Path.Combine returns relative alone when it is rooted, so abspath is ignored in that
            // case.
            return Path.Combine(abspath, relative);
        }

        /// <summary>
        /// Creates a relative path from one file
        /// or folder to another.
        /// </summary>
        /// <param name="absPath">Contains the directory
        /// that defines the start of the relative path.</param>
        /// <param name="relTo">Contains the path that
        /// defines the endpoint of the relative path.</param>
        /// <returns>The relative path from the start
        /// directory to the end path.</returns>
        /// <exception cref="ArgumentException"></exception>
        public static string RelativePath(string absPath, string relTo)
        {
            // Example: absPath C:\a\b and relTo C:\a\c\d.txt split into [C:, a, b] and [C:, a, c,
            // d.txt]; the common root ends at index 1, b adds ..\, c adds c\, and the result is
            // ..\c\d.txt.
            string[] absDirs = absPath.Split('\\');
            string[] relDirs = relTo.Split('\\');

            // Get the shortest of the two paths
            int len = absDirs.Length < relDirs.Length ?
                                absDirs.Length : relDirs.Length;

            // Use to determine where in the loop we exited
            int lastCommonRoot = -1;
            int index;

            // Find common root
            for (index = 0; index < len; index++)
            {
                // Segments are compared with case-sensitive string equality, so C:\A and c:\a
                // share no root.
                if (absDirs[index] == relDirs[index])
                    lastCommonRoot = index;
                else
                    break;
            }

            // If we didn't find a common prefix then throw
            if (lastCommonRoot == -1)
            {
                throw new ArgumentException("Paths do not have a common base");
            }

            // Build up the relative path
            StringBuilder relativePath = new StringBuilder();

            // Add on the ..
            for (index = lastCommonRoot + 1; index < absDirs.Length; index++)
            {
                // Empty segments, such as those left by a trailing backslash, add no ..\ step.
                if (absDirs[index].Length > 0) relativePath.Append("..\\");
            }

            // Add on the folders
            for (index = lastCommonRoot + 1; index < relDirs.Length - 1; index++)
            {
                relativePath.Append(relDirs[index] + "\\");
            }
            // The last segment of relTo is appended without a trailing backslash.
            relativePath.Append(relDirs[relDirs.Length - 1]);

            return relativePath.ToString();
        }

        public static void MoveFolder(string sourceFolder, string targetFolder)
        {
            // Files are copied, not moved: the source folder and its files are left in place.
            string[] folders = Directory.GetDirectories(sourceFolder);
            string[] files = Directory.GetFiles(sourceFolder);

            foreach (string file in files)
            {
                string name = Path.GetFileName(file);

                // The target folder is created only when the source has files, so a source holding
                // only empty subfolders creates nothing.
                if (!Directory.Exists(targetFolder))
                    Directory.CreateDirectory(targetFolder);

                string dest = Path.Combine(sourceFolder, name);
                string dest2 = Path.Combine(targetFolder, name);
                // Deleting a missing file does not throw, so this step just makes the copy
                // overwrite an existing target.
                File.Delete(dest2);
                File.Copy(dest, dest2);
            }

            if (folders.Count() > 0)
            {
                foreach (string folder in folders)
                {
                    string name = Path.GetFileName(folder);
                    string dest = Path.Combine(sourceFolder, name);
                    string dest2 = Path.Combine(targetFolder, name);

                    // Recurses into each subfolder, mirroring it under the target folder with the
                    // same name.
                    MoveFolder(dest, dest2);
                }
            }
        }

        /// <summary>
        /// Si el archivo existe genera un nuevo nombre con el sufijo indicado, de lo contrario devuelve el mismo nombre recibido
        /// </summary>
        /// <param name="path"></param>
        /// <param name="sufix"></param>
        /// <returns></returns>
        public static string GetFileNameNewVersion(string path, string sufix = "Ver")
        {
            var filename = Path.GetFileNameWithoutExtension(path);
            var directory = Path.GetDirectoryName(path);
            var extension = Path.GetExtension(path);

            // Example: if C:\x\a.txt exists the method tries C:\x\a_Ver1.txt, then a_Ver2.txt, and
            // returns the first that does not exist.
            var checker = path;
            var c = 0;
            while (true)
            {
                if (File.Exists(checker))
                {
                    c++;
                    checker = Path.Combine(directory, $"{filename}_{sufix}{c}{extension}");
                }
                else
                    return checker;
            }
        }

        public static bool IsUtf8EncodedWithBOM(string filePath)
        {
            byte[] utf8BOM = { 0xEF, 0xBB, 0xBF };
            byte[] fileStart = new byte[3];

            using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                // Files shorter than three bytes cannot hold the marker and return false; a
                // missing file throws.
                if (fs.Length < 3)
                    return false; // File is too short to contain BOM

                fs.Read(fileStart, 0, 3);
            }

            return fileStart[0] == utf8BOM[0] && fileStart[1] == utf8BOM[1] && fileStart[2] == utf8BOM[2];
        }

        public static string CalculateMD5(string filename)
        {
            try
            {
                using (var md5 = MD5.Create())
                {
                    using (var stream = File.OpenRead(filename))
                    {
                        var hash = md5.ComputeHash(stream); // Perform the hash computation
                        // Produces 32 lowercase hex characters with the dashes from BitConverter
                        // removed.
                        return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();// Convert the bytes to a string
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, such as a missing or locked file, yields an empty string rather
                // than an exception.
                return string.Empty;
            }
        }
    }
}
