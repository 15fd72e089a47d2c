/*
 * Writes a list of records to a text file with a FileHelpers engine whose layout comes from T,
 * returning the path built by FileHelper.GetPath.
 */
using FileHelpers;
using System.Collections.Generic;
using EvvaRex.BussinessObjects.FilesBO;

namespace EvvaRex.FileManager
{
    public class GenericTextFileGenerator
    {
        public GenericTextFileGenerator()
        {

        }
        public static string CSV<T>(List<T> Data, string cDir, string fName) where T : class
        {
            string filePath = FileHelper.GetPath(cDir, fName);
            FileHelperEngine engine = new FileHelperEngine(typeof(T));
            engine.WriteFile(filePath, Data);
            return filePath;
        }
    }
}
