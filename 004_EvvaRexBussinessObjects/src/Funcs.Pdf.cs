using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects
{
    public static partial class Funcs
    {
        /// <summary>
        /// Asks where to save a PDF file, offering fileName; null or empty when the dialog is cancelled.
        /// </summary>
        public static string GetPdfFile(string fileName, DapperContext context)
        {
            return PlatformObjects.FileHelper.SaveFile("PDF files (*.pdf)|*.pdf", null, fileName.EndsWith(".pdf") ? fileName : fileName + ".pdf");
        }
    }
}
