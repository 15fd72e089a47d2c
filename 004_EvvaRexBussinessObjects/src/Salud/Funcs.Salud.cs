using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects
{
    public static partial class Funcs
    {
        /// <summary>
        /// A folder under the program's documents folder that every company shares (not under the
        /// company's name), made when missing.
        /// </summary>
        public static string GetGlobalFolderPath(string folderName, DapperContext context) => FileHelper.DocumentsFolder(folderName);
    }
}
