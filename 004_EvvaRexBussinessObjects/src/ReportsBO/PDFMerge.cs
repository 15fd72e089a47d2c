/*
 * Combines several PDFs into one file. AddDocumentByIDAsync renders each document id through
 * FastReport to a PDF in the Pdf subfolder and records its path in DocumentsToMerge. MergeAsync
 * then picks the output path if none is set, merges the recorded files in sorted path order, opens
 * the result and deletes the sources. MergeFiles is a separate route: it merges caller-given files
 * in list order into a temp file or PDFPath and leaves the inputs in place.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Printing.FastReport;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.ReportsBO
{
    public class PDFMerge
    {
        public PDFMerge(PrintSettings printSettings, DapperContext context)
        {
            DocumentsToMerge = new List<string>();
            PrintSettings = printSettings;

            Context = context;
        }

        private DapperContext Context { get; set; }

        private PrintSettings PrintSettings { get; set; }

        public string PDFPath { get; set; }
        public List<string> DocumentsToMerge { get; set; }


        /// <summary>
        /// Runs the work on a task-pool thread; the await ends once merging and cleanup are done.
        /// The method returns true after completion, and exceptions surface from the await. Source
        /// files are deleted only after MergeDocuments returns.
        /// </summary>
        public async Task<bool> MergeAsync(string SubfolderName, string FileName)
        {
            await Task.Factory.StartNew(() =>
            {
                // The path is chosen, and its folder opened, only when no output path was set
                // earlier.
                if (PDFPath == null)
                    Path(SubfolderName, FileName);

                MergeDocuments();

                foreach (string filepath in DocumentsToMerge)
                {
                    if (File.Exists(filepath))
                        File.Delete(filepath);
                }
            });
            return true;
        }

        /// <summary>
        /// Returns false without writing anything when the id has no final document number. The
        /// title is built from that number through GetDocNumberWithPrefix.
        /// </summary>
        public async Task<bool> AddDocumentByIDAsync(string DocId, string SubfolderName, DapperContext context)
        {
            string title = Funcs.GetDocNumberWithPrefix(await Funcs.GetDocFinalByDocKeyAsync(DocId, context), 10);
            // The file is named after the sanitized DocId, so reusing an id replaces its earlier
            // file.
            string reportPath = FileHelper.FullPath(FileHelper.DocumentsFolder(SubfolderName, "Pdf"), FileHelper.RemoveSpecialFilenameChars(DocId), "pdf");
            string docFinal = await Funcs.GetDocFinalByDocKeyAsync(DocId, context);

            if (docFinal == null)
            {
                return false;
            }

            ReportHolder reportHolder = new ReportHolder("Merging PDF", PrintProccessMode.Queue);
            ReportInfoFR report = ReportFuncs.GetInteraciveReportInfo().ToPdf(reportPath).AddDocIdParameter(DocId, ParmsAllowed.MTO);


            ReportFuncs.AddDocumentReport(reportHolder, report, title);

            byte[] FileData = await ReportFuncs.GenPDFBytesAsync(reportHolder, PrintSettings, context);

            // The path is recorded before writing. An existing file is removed first because
            // FileMode.CreateNew throws when the file already exists.
            DocumentsToMerge.Add(reportPath);

            if (File.Exists(reportPath))
                File.Delete(reportPath);

            using (FileStream reportToSave = new FileStream(reportPath, FileMode.CreateNew))
            {
                await reportToSave.WriteAsync(FileData, 0, FileData.Length);
            }

            return true;
        }


        /// <summary>
        /// Builds PDFPath under the Pdf documents subfolder with a sanitized file name and, as a
        /// side effect, opens the containing folder.
        /// </summary>
        public void Path(string SubfolderName, string FileName)
        {
            PDFPath = FileHelper.FullPath(FileHelper.DocumentsFolder(SubfolderName, "Pdf"), FileHelper.RemoveSpecialFilenameChars(FileName), "pdf");

            // Open the folder
            FileHelper.OpenFileFolder(PDFPath);
        }

        /// <summary>
        /// Deletes any earlier output first, so an empty list leaves no output file and starts no
        /// viewer.
        /// </summary>
        private void MergeDocuments()
        {
            // Get rid of old file
            if (File.Exists(PDFPath))
            {
                File.Delete(PDFPath);
            }

            // Sort documents
            DocumentsToMerge.Sort();

            // Open the documents
            var documents = (from file in DocumentsToMerge select PdfReader.Open(file, PdfDocumentOpenMode.Import)).ToList();

            // Files are opened in sorted path order using the default string comparison, so
            // "A10.pdf" comes before "A2.pdf". Import mode lets their pages be copied into another
            // document. An empty list returns here after the old output is already gone.
            if (!documents.Any()) return;

            // Create a new PDF document
            PdfDocument outputDocument = new PdfDocument();

            // Add pages to the new document
            foreach (PdfDocument document in documents)
            {
                for (int page = 0; page < document.Pages.Count; page++)
                {
                    outputDocument.AddPage(document.Pages[page]);
                }
                // Pauses 200 ms after each source document's pages are copied.
                System.Threading.Thread.Sleep(200);
            }

            // Save the document
            outputDocument.Save(PDFPath);

            // Start a viewer
            Process.Start(PDFPath);
        }

        /// <summary>
        /// Merges in the list's own order and returns null when the list is empty, after still
        /// deleting any old PDFPath file. Otherwise it returns the saved path: a new GUID-named
        /// file in the ESPPrintingPool Temp folder when toTemp is true, else PDFPath, which must
        /// then be set. Input files are left in place.
        /// </summary>
        public string MergeFiles(List<PDFInfo> listaDeArchivos, bool toTemp = true)
        {
            // Get rid of old file
            if (File.Exists(PDFPath))
            {
                File.Delete(PDFPath);
            }

            // Open the documents
            var documents = (from file in listaDeArchivos select PdfReader.Open(file.Ruta, PdfDocumentOpenMode.Import)).ToList();

            if (!documents.Any()) return null;

            // Create a new PDF document
            PdfDocument outputDocument = new PdfDocument();

            // Add pages to the new document
            foreach (PdfDocument document in documents)
            {
                for (int page = 0; page < document.Pages.Count; page++)
                {
                    outputDocument.AddPage(document.Pages[page]);
                }
                System.Threading.Thread.Sleep(200);
            }

            string invoicePath = string.Empty;

            if (toTemp)
                invoicePath = FileHelper.FullPath(FileHelper.DocumentsFolder("ESPPrintingPool", "Temp"), FileHelper.RemoveSpecialFilenameChars(Guid.NewGuid().ToString()), "pdf");
            else
                invoicePath = PDFPath;

            outputDocument.Save(invoicePath);

            return invoicePath;

        }
    }
}
