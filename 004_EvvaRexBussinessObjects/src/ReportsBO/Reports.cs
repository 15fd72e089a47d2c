/*
 * Builds ZIP archives of report PDFs and exposes printer queries for report output. Reports
 * carries output options as properties set through BaseModel.SetProperty, and its static methods
 * hand printer queries straight to PlatformObjects.PrinterHandler. ZipReports collects ByteFile
 * entries: AddDocumentByID looks up a document by key, renders its report to PDF bytes and appends
 * them to ReportsToZip. Zip or ZipAsync then writes every collected entry into one archive. The
 * archive path is worked out on the first Zip call, while ZipPath is still null, and kept on the
 * object after that.
 */
using MigraDocCore.DocumentObjectModel.Fields;
using EvvaRex.Common.Extensions;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CrossPlatform;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Printing.FastReport;
using static EvvaRex.BussinessObjects.ReportsBO.ReportFuncs;
using NatEvent = System.Net.NetworkInformation.NetworkChange;
using Microsoft.Identity.Client;

namespace EvvaRex.BussinessObjects.ReportsBO
{
    public class Reports : BaseModel
    {
        private string ServiceUrl {get;set;  } 
        private NetworkCredential Credential { get; set; }
        private DapperContext Context { get; set; }

        public EstadoProceso Estado { get; set; }
        bool _PrintToPdf;
        /// <summary>
        /// Like PdfObject and DontRenderToScreen, the setter goes through BaseModel.SetProperty
        /// instead of assigning the field directly.
        /// </summary>
        public bool PrintToPdf
        {
            get
            {
                return _PrintToPdf;
            }set
            {
                SetProperty(ref _PrintToPdf, value);
            }
        }
        bool _DontRenderToScreen;
        public bool DontRenderToScreen
        {
            get
            {
                return _DontRenderToScreen;
            }
            set
            {
                SetProperty(ref _DontRenderToScreen, value);
            }
        }
        
        private byte[] _PdfObject;

        public byte[] PdfObject
        {
            get
            {
                return _PdfObject;
            }
            set
            {
                SetProperty(ref _PdfObject, value);
            }
        }

        /// <summary>
        /// Copies the printers returned by the platform handler into a new ObservableCollection, so
        /// adding to or removing from the result does not change the handler's own list.
        /// </summary>
        public static ObservableCollection<CrossPlatformPrinter> GetPrintQueues()
        {
            return new ObservableCollection<CrossPlatformPrinter>(PlatformObjects.PrinterHandler.GetPrinters());
        }
        /// <summary>
        /// This method and GetOrientationsFromPrinter pass the printer name unchanged to the
        /// platform handler; what comes back for an unknown name depends on that handler.
        /// </summary>
        public static List<string> GetBinsFromPrinter(string printerName)
        {
            return PlatformObjects.PrinterHandler.GetBins(printerName);
        }

        public static IList<string> GetOrientationsFromPrinter(string printerName)
        {
            return PlatformObjects.PrinterHandler.GetAvailableOrientations(printerName);
        }

        public Reports()
        {

        }
    }
    public class ZipReports  : BaseModel
    {
        public ZipReports()
        {
            // PrintToPdf is switched on for the report manager, and ReportsToZip starts empty so
            // AddDocumentByID can append straight away.
            ReportManager = new Reports();
            ReportManager.PrintToPdf = true;
            ReportsToZip = new List<ByteFile>();
        }
        public List<ByteFile> ReportsToZip { get; set; }
        public Reports ReportManager { get; set; }
        public string ZipPath { get; set; }
        /// <summary>
        /// Returns true whenever no exception escapes; IO failures propagate to the caller instead
        /// of producing false.
        /// </summary>
        public bool Zip(string SubfolderName,string FileName)
        {
            // Path runs only on the first call; later calls reuse the stored ZipPath, and the
            // existing-file handling inside ZipListOfByteFiles decides the final name.
            if (ZipPath == null) Path(SubfolderName,FileName);
            ZipListOfByteFiles(ReportsToZip, ZipPath);
            return true;
        }

        /// <summary>
        /// Combines the documents folder for SubfolderName under "Pdf", the FileName with special
        /// characters removed, and the "zip" extension, stores the result in ZipPath, then asks
        /// FileHelper to open that folder.
        /// </summary>
        private void Path(string SubfolderName, string FileName)
        {
            ZipPath = FilesBO.FileHelper.FullPath(FilesBO.FileHelper.DocumentsFolder(SubfolderName, "Pdf"),
            FilesBO.FileHelper.RemoveSpecialFilenameChars(FileName),
            "zip");
            FilesBO.FileHelper.OpenFileFolder(ZipPath);
        }

        public async Task<bool> ZipAsync(string SubfolderName, string FileName)
        {
            if (ZipPath == null) Path(SubfolderName,FileName);
            await ZipListOfByteFilesAsync(ReportsToZip, ZipPath);
            return true;
        }

        public async Task<bool> AddDocumentByID(string DocId,DapperContext context)
        {
            var docFinal = await Funcs.GetDocFinalByDocKeyAsync(DocId, context);
            // No document for DocId returns false and leaves ReportsToZip unchanged.
            if(docFinal == null) { return false; }
            var rpt = new ReportHolder("Imprimir: " + Funcs.GetDocNumberWithPrefix(docFinal,0)+" ");
            // The report receives DocId as a parameter on top of the interactive report info; the
            // label passed here reads the document a second time and formats its number with a
            // different argument than the title.
            ReportFuncs.AddDocumentReport(rpt, ReportFuncs.AddDocIdParameter(GetInteraciveReportInfo(), DocId, ParmsAllowed.None), Funcs.GetDocNumberWithPrefix(await Funcs.GetDocFinalByDocKeyAsync(DocId, context), 10));
            // The entry name is the trimmed DocId plus ".pdf", so " 123 " becomes "123.pdf";
            // adding the same DocId twice yields two entries with the same name.
            var bf = new ByteFile()
            {
                FileData = await ReportFuncs.GenPDFBytesAsync(rpt,null,context),
                FileName = $"{DocId.Trim()}.pdf",
            };
            ReportsToZip.Add(bf);
   
            return true;

        }

        /// <summary>
        /// Only awaits AddDocumentByID, which is already asynchronous.
        /// </summary>
        public async Task<bool> AddDocumentByIDAsync(string DocId,DapperContext context)
        {
            return await AddDocumentByID(DocId,context);
        }

        public static bool ZipListOfByteFiles(List<ByteFile> files, string ZipPath)
        {
            // The resolved name goes into the local parameter, not the ZipPath property; resolving
            // it first matters because FileMode.CreateNew throws if the file already exists.
            ZipPath = FilesBO.FileHelper.FileExists(ZipPath, FilesBO.FileExistsHandleMethod.AddDateTime);
            using (var zipToOpen = new FileStream(ZipPath, FileMode.CreateNew))
            {
                // Update mode on the newly created, empty stream starts a fresh archive; an empty
                // list produces a ZIP with no entries.
                using (var zip = new System.IO.Compression.ZipArchive(zipToOpen, System.IO.Compression.ZipArchiveMode.Update))
                {
                    foreach (var file in files)
                    {

                        var thisEntry = zip.CreateEntry(file.FileName);
                        using (Stream zipFile = thisEntry.Open())
                        {
                            // A ByteFile whose FileData is null throws here when Length is read.
                            zipFile.Write(file.FileData, 0, file.FileData.Length);
                        }
                    }

                }
                return true;
            }
        }

        /// <summary>
        /// Same steps as ZipListOfByteFiles, except that each entry's bytes are written with
        /// WriteAsync.
        /// </summary>
        public static async Task<bool> ZipListOfByteFilesAsync(List<ByteFile> files, string ZipPath)
        {
            ZipPath = FilesBO.FileHelper.FileExists(ZipPath, FilesBO.FileExistsHandleMethod.AddDateTime);
            using (var zipToOpen = new FileStream(ZipPath, FileMode.CreateNew))
            {
                using (var zip = new System.IO.Compression.ZipArchive(zipToOpen, System.IO.Compression.ZipArchiveMode.Update))
                {
                    foreach (var file in files)
                    {

                        var thisEntry = zip.CreateEntry(file.FileName);
                        using (Stream zipFile = thisEntry.Open())
                        {
                            await zipFile.WriteAsync(file.FileData, 0, file.FileData.Length);
                        }
                    }
                    
                }
                return true;
            }
        }
    }

    /// <summary>
    /// Pairs an archive entry name with the bytes stored under it.
    /// </summary>
    public class ByteFile
    {
        public byte[] FileData { get; set; }
        public string FileName { get; set; }
    }
}
