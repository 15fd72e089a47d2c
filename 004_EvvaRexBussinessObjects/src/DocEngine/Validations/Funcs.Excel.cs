using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.Modelos.Shared.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects
{
    public static partial class Funcs
    {
        /// <summary>
        /// Writes the rows to the Excel sheet prepared at excelPath (FileHelper.CreateExcelSheetPath),
        /// with the columns and captions that config chooses.
        /// </summary>
        public static async Task<bool> SendToExcel<T>(string excelPath, List<T> data, ProgresoTarea progreso, FieldsToExportConfiguration config)
        {
            return await new FileGenerator().EntityToExcel(data, excelPath, progreso: progreso, config: config);
        }
    }
}
