/*
 * Writes one driver export to disk as one or more files. Both write methods split the rows with
 * DriverExportSplitter, using the context's MaxRecords and an optional document key selector. They
 * then walk the parts in order, name each through DriverExportFileName.Build with its 1-based part
 * number and the total count, and write it through FileGenerator and FileHelper. The result lists
 * every written path in part order and the last path, plus the hard-split document keys copied
 * from the splitter.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    /// <summary>
    /// Context for writing one exported driver (or one part of a split driver).
    /// </summary>
    public class DriverExportWriteContext
    {
        public string DestinoFolder { get; set; }
        public string DriverDescripcion { get; set; }
        public string OriginDescripcion { get; set; }
        public DateTime? FechaIni { get; set; }
        public DateTime? FechaFin { get; set; }
        public string LotePrefijosDescripcion { get; set; }
        /// <summary>
        /// Null, zero or a negative value produces a single unsplit file.
        /// </summary>
        public int? MaxRecords { get; set; }
        /// <summary>
        /// A leading dot is optional. A blank value falls back to "xlsx" for Excel and "txt" for
        /// CSV/TXT.
        /// </summary>
        public string Extension { get; set; }

        public DriverExportWriteContext() { }
    }

    /// <summary>
    /// Result of writing driver output files.
    /// </summary>
    public class DriverExportWriteResult
    {
        /// <summary>
        /// This is the same as the last entry of WrittenPaths. The splitter always returns at least
        /// one part, so a completed write sets it.
        /// </summary>
        public string LastDocumentPath { get; set; }
        public List<string> WrittenPaths { get; set; } = new List<string>();
        public List<string> HardSplitDocumentIds { get; set; } = new List<string>();

        public DriverExportWriteResult() { }
    }

    /// <summary>
    /// Writes driver rows to output files.
    /// Multi-part exports use numbered file names when MAXIMO_REGISTROS applies.
    /// </summary>
    public static class DriverExportWriter
    {
        public static async Task<DriverExportWriteResult> WriteExcelAsync<T>(
            FileGenerator engine,
            IList<T> rows,
            DriverExportWriteContext context,
            Func<T, string> documentKeySelector = null,
            ProgresoTarea progreso = null)
        {
            if (engine == null) throw new ArgumentNullException(nameof(engine));
            if (context == null) throw new ArgumentNullException(nameof(context));

            // Splitting happens before any file is written. Even with no rows there is one part,
            // so one file is produced.
            var split = DriverExportSplitter.Split(rows, context.MaxRecords, documentKeySelector);
            var result = NewResult(split);

            string extension = ResolveExtension(context.Extension, "xlsx");

            for (int i = 0; i < split.Parts.Count; i++)
            {
                // Part numbers are 1-based. The total count is passed so the file name builder can
                // tell single-file exports from multi-part ones.
                var fileName = BuildPartFileName(context, extension, i + 1, split.Parts.Count);
                string path = FileHelper.CreateExcelSheetInterfacePath(context.DestinoFolder, fileName);

                // Parts are awaited one at a time, so WrittenPaths follows part order. If a write
                // fails, later parts are not written, but files already written stay on disk.
                await engine.EntityToExcel(
                    split.Parts[i],
                    path,
                    progreso: progreso).ConfigureAwait(false);

                result.WrittenPaths.Add(path);
                result.LastDocumentPath = path;
            }

            return result;
        }

        public static async Task<DriverExportWriteResult> WriteCsvOrTxtAsync<T>(
            FileGenerator engine,
            IList<T> rows,
            DriverExportWriteContext context,
            Func<T, string> documentKeySelector = null)
        {
            if (engine == null) throw new ArgumentNullException(nameof(engine));
            if (context == null) throw new ArgumentNullException(nameof(context));

            var split = DriverExportSplitter.Split(rows, context.MaxRecords, documentKeySelector);
            var result = NewResult(split);

            // The extension defaults to "txt" here, unlike the Excel path.
            string extension = ResolveExtension(context.Extension, "txt");

            for (int i = 0; i < split.Parts.Count; i++)
            {
                var fileName = BuildPartFileName(context, extension, i + 1, split.Parts.Count);
                // The whole part is rendered to a string in memory before it is written. The path
                // recorded is the one returned by WriteInterfaceFile.
                string content = await engine.EntityToCSV(split.Parts[i].AsQueryable()).ConfigureAwait(false);
                string path = FileHelper.WriteInterfaceFile(content, context.DestinoFolder, fileName);
                result.WrittenPaths.Add(path);
                result.LastDocumentPath = path;
            }

            return result;
        }

        private static DriverExportWriteResult NewResult<T>(DriverExportSplitResult<T> split)
        {
            // The hard-split ids are copied into a new list, so later changes to the write result
            // do not touch the splitter's list.
            return new DriverExportWriteResult
            {
                HardSplitDocumentIds = split.HardSplitDocumentIds?.ToList() ?? new List<string>()
            };
        }

        private static string BuildPartFileName(
            DriverExportWriteContext context,
            string extension,
            int partNumber,
            int totalParts)
        {
            return DriverExportFileName.Build(
                context.DriverDescripcion,
                context.OriginDescripcion,
                context.FechaIni,
                context.FechaFin,
                context.LotePrefijosDescripcion,
                partNumber,
                totalParts,
                extension);
        }

        /// <summary>
        /// For example, ".csv" gives "csv", " xlsx " gives "xlsx", and "." trims to empty and so
        /// returns the fallback.
        /// </summary>
        private static string ResolveExtension(string extension, string fallback)
        {
            if (string.IsNullOrWhiteSpace(extension))
                return fallback;

            string ext = extension.Trim();
            if (ext.StartsWith(".", StringComparison.Ordinal))
                ext = ext.Substring(1);

            return string.IsNullOrWhiteSpace(ext) ? fallback : ext;
        }
    }
}
