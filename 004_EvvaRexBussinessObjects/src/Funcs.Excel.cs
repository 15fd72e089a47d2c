using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects
{
    public static partial class Funcs
    {
        /// <summary>
        /// Writes the list to Documents\EvvaRex\ExcelFiles\[user]\[name].xlsx and returns the path.
        /// </summary>
        public static Task<string> SendToExcel<T>(this List<T> data, string name, ProgresoTarea progreso, DapperContext context, FieldsToExportConfiguration config = null)
        {
            return SendToExcel(data, name, config, progreso, context);
        }

        public static Task<string> SendToExcel<T>(this List<T> data, string name, FieldsToExportConfiguration config, ProgresoTarea progreso, DapperContext context)
        {
            return SendToExcel(data, "ExcelFiles", name, name, progreso, context, config);
        }

        /// <summary>
        /// Folder depth decides the layout, as in ReportFactory: one or two segments add the user
        /// name, three are used as given, and anything else falls back to ExcelFiles under the
        /// user. The file is named after sourceName; sheetName names the file when sourceName is
        /// empty.
        /// </summary>
        public static async Task<string> SendToExcel<T>(this List<T> data, string folderName, string sourceName, string sheetName, ProgresoTarea progreso, DapperContext context, FieldsToExportConfiguration config = null)
        {
            var pathFolders = folderName.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
            var folder = pathFolders.Count() switch
            {
                1 => FileHelper.DocumentsFolder(pathFolders[0], context.UserName),
                2 => FileHelper.DocumentsFolder(pathFolders[0], pathFolders[1], context.UserName),
                3 => FileHelper.DocumentsFolder(pathFolders[0], pathFolders[1], pathFolders[2]),
                _ => FileHelper.DocumentsFolder("ExcelFiles", context.UserName)
            };
            var fileName = FileHelper.RemoveSpecialFilenameChars(string.IsNullOrWhiteSpace(sourceName) ? sheetName : sourceName.Trim());
            var path = Path.Combine(folder, fileName + ".xlsx");
            // An existing file is replaced; then the file and/or its folder open as the
            // configuration asks (by default the file opens).
            config = config ?? new FieldsToExportConfiguration();
            await new FileGenerator().EntityToExcel(data, path, config.ExcludeNotMapped, progreso: progreso, config: config);
            if (config.OpenFolder)
                FileHelper.OpenFileFolder(path);
            if (config.OpenFile)
                FileHelper.OpenFile(path);
            return path;
        }
    }
}
