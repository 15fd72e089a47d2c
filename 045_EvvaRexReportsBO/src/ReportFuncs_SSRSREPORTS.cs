/*
 * Writes a list of typed rows to a new, timestamped Excel file in a documents folder chosen from a
 * backslash-separated folder spec, then opens the file. Report export calls it after running a
 * stored procedure, passing the report's progress object so the UI shows the write and open steps.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Admin;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.Search;
using static EvvaRex.BussinessObjects.ReportsBO.ReportFuncs;
using FileManager = EvvaRex.BussinessObjects.FilesBO;
namespace EvvaRex.ReportsBO
{
    public static partial class ReportFuncs
    {

        #region GENERIC PROCEDURES FOR EXPORT REPORTS DATA TO XLS
        private static async Task SendToExcel<T>(List<T> data, string folderName, string sourceName, string sheetName, EvvaRex.Modelos.Shared.Base.ProgresoTarea progreso, DapperContext context)
        {
            // One segment gives DocumentsFolder(a, user), two give DocumentsFolder(a, b, user),
            // and three are passed on without the user name. An empty spec or more than three
            // segments falls back to ExcelFiles for the current user.
            var name = folderName.Split(new[] { "\\" }, StringSplitOptions.RemoveEmptyEntries) switch
            {
                var a when a.Count() == 1 => FileManager.FileHelper.DocumentsFolder(a[0], context.UserName),
                var a when a.Count() == 2 => FileManager.FileHelper.DocumentsFolder(a[0], a[1], context.UserName),
                var a when a.Count() == 3 => FileManager.FileHelper.DocumentsFolder(a[0], a[1], a[2]),
                _ => FileManager.FileHelper.DocumentsFolder("ExcelFiles", context.UserName),
            };
            var date = DateTime.Now;
            // The name ends with year, month, day, hour, minute, second and millisecond separated
            // by underscores, without zero padding, so repeated exports do not normally collide.
            var path = System.IO.Path.Combine(name, $"{sourceName.Trim()}_{date.Year}_{date.Month}_{date.Day}_{date.Hour}_{date.Minute}_{date.Second}_{date.Millisecond}.xlsx");
            // If a file with that name already exists, nothing is written and nothing is opened.
            if (path != null && !System.IO.File.Exists(path))
            {

                var fileGen = new EvvaRex.BussinessObjects.FilesBO.Drivers.Contable.FileGenerator();
                var excelDoc = FileManager.FileHelper.CreateExcelSheet(sheetName, path);
                excelDoc.Dispose(); // 004's FileGenerator writes the workbook at its path
                // The true argument and the progress object are passed through to EntityToExcel,
                // which writes the rows of type T into the workbook at path.
                await fileGen.EntityToExcel<T>(data, path, true, null, progreso);
                progreso?.IniciarProgreso(10, 5, Labels.GENERAL_AbriendoArchivo);
                // The file is opened only after the workbook is written.
                FileManager.FileHelper.OpenFile(path);
                progreso?.FinalizarProgreso();
            }
        }
        #endregion
    }
}
