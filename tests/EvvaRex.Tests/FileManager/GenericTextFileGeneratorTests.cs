/*
 * Checks that GenericTextFileGenerator.CSV writes each record as one delimited line and returns
 * the file's path. The path is the one the platform file helper gives for the folder and name. The
 * test swaps PlatformObjects.FileHelper, a static shared across the process, for a helper that
 * joins folder and name without asking anyone. A finally block restores the previous helper and
 * deletes the temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects;
using EvvaRex.FileManager;
using EvvaRex.Modelos.Shared.CrossPlatform;
using FileHelpers;
using Xunit;

namespace EvvaRex.Tests.FileManager
{
    public class GenericTextFileGeneratorTests
    {
        /// <summary>
        /// FileHelpers writes the public fields in declaration order joined by ';', so each line
        /// reads Cuenta;Valor.
        /// </summary>
        [DelimitedRecord(";")]
        public class Fila
        {
            public string Cuenta;
            public int Valor;
        }

        // The desktop hands in a file helper whose GetPath asks the user; here it joins the folder and name.
        private class FileHelperEnCarpeta : IFileHelper
        {
            public string GetPath(string initialDir, string fileName) => Path.Combine(initialDir, fileName);
            /// <summary>
            /// Every other member throws, so the test fails if CSV calls anything besides GetPath.
            /// </summary>
            public string PickFile(string filter, string title = "Pick a file", string fileName = null, string folderName = null, bool validate = false, bool multiselect = false) => throw new NotSupportedException();
            public Task<string> PickFolderAsync() => throw new NotSupportedException();
            public long GetFileSizeOnDisk(string filePath) => throw new NotSupportedException();
            public void OpenFileFolder(string folderPath) => throw new NotSupportedException();
            public void OpenFolder(string folderPath, string parm = "open") => throw new NotSupportedException();
            public void OpenFile(string filePath) => throw new NotSupportedException();
            public bool IsFolderOpen(string folderPath, out long hwnd, bool partial = false) => throw new NotSupportedException();
            public string SaveFile(string filter, string initialDir = null, string fileName = null) => throw new NotSupportedException();
            public string ExcelFilter => "";
            public string AllFilesFilter => "";
        }

        [Fact]
        public void CSV_writes_one_delimited_line_per_item_at_the_path_the_platform_gives()
        {
            var dir = Directory.CreateTempSubdirectory().FullName;
            var anterior = PlatformObjects.FileHelper;
            PlatformObjects.FileHelper = new FileHelperEnCarpeta();
            try
            {
                var path = GenericTextFileGenerator.CSV(new List<Fila> { new Fila { Cuenta = "1105", Valor = 10 }, new Fila { Cuenta = "2408", Valor = -3 } }, dir, "exporte.txt");

                Assert.Equal(Path.Combine(dir, "exporte.txt"), path);
                // No header line is expected, and the negative int is written as plain -3.
                Assert.Equal(new[] { "1105;10", "2408;-3" }, File.ReadAllLines(path));
            }
            finally
            {
                PlatformObjects.FileHelper = anterior;
                Directory.Delete(dir, true);
            }
        }
    }
}
