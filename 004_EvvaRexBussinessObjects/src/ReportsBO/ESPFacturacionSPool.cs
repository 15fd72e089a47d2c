/*
 * Spools PDF documents for one billing cycle into group folders under a cycle folder, merges them
 * and prints them. SpoolToPdfFile is called once per document and keeps its run state in private
 * properties between calls, until a call with mergeNow joins the collected files into one PDF. The
 * other methods read group folders back, print files in merged batches or delete one document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.Modelos.Shared.Transaccional;
using Dapper;
using NReco.PivotData;
using System.Data;
using EvvaRex.Modelos.Shared;
using PdfSharp.Drawing;
using EvvaRex.Tools.Dapper;
using System.Security.Cryptography;
using EvvaRex.BussinessObjects.DocEngine.Validations;

namespace EvvaRex.BussinessObjects.ReportsBO
{
    public class ESPFacturacionSPool : BaseModel
    {

        EvvaRex.Modelos.Shared.Printing.PrintSettings _PrintSettings;
        /// <summary>
        /// The initializer runs before the constructor body, so SpoolPath is built from this
        /// default value; changing PoolName later moves only the paths that the spool methods build
        /// afterwards.
        /// </summary>
        public string PoolName { get; set; } = "ESPPrintingPool";


        public ESPFacturacionSPool(decimal claveCiclo, string printerName, string paperSize, DapperContext context)
        {
            this.Context = context;
            PaperSize = paperSize;
            this.Ciclo = claveCiclo;
            // A null group gives the cycle-level folder, and GetPDFCountByDir and GetPDFList look
            // in group subfolders below it.
            this.SpoolPath = FileHelper.DocumentsFolder(PoolName, claveCiclo.ToString(), null);
            this._PrintSettings = new PrintSettings() { Printer = printerName, Paper = paperSize };
        }

        public DapperContext Context { get; set; }

        /// <summary>
        /// Static, so every constructor call overwrites the value that all instances share; the
        /// printer paper travels in _PrintSettings instead.
        /// </summary>
        public static string PaperSize { get; set; }


        string _SpoolPath;
        public string SpoolPath
        {
            get
            {
                return _SpoolPath;
            }
            set
            {
                SetProperty(ref _SpoolPath, value);
            }
        }

        public Reports ReportManager { get; set; }


        decimal _Ciclo;
        public decimal Ciclo
        {
            get { return _Ciclo; }
            set
            {
                SetProperty(ref _Ciclo, value);
            }
        }


        ProgresoTarea _Progreso;
        public ProgresoTarea Progreso
        {
            get => _Progreso; set
            {
                SetProperty(ref _Progreso, value);
            }
        }

        /// <summary>
        /// Counts every file in the group folder, whatever its extension, and gives 0 when the
        /// folder does not exist.
        /// </summary>
        public int GetPDFCountByDir(string grupoDirecciones)
        {
            string tmpDir = Path.Combine(SpoolPath, grupoDirecciones);
            if (Directory.Exists(tmpDir))
            {
                var PDFs = Directory.GetFiles(tmpDir).Count();
                return PDFs;
            }
            else
            {
                return (0);
            }
        }

        /// <summary>
        /// Returns null, not an empty list, when the folder is missing, so callers must check for
        /// null.
        /// </summary>
        public List<EvvaRex.Modelos.Shared.Base.PDFInfo> GetPDFList(string grupoDirecciones)
        {
            string tmpDir = Path.Combine(SpoolPath, grupoDirecciones);

            if (Directory.Exists(tmpDir))
            {
                var PDFList = Directory.GetFiles(tmpDir).OrderBy(s => s).ToList();

                var backList = PDFList.Select(s => new EvvaRex.Modelos.Shared.Base.PDFInfo() { Ruta = s, Impreso = false, Name = Path.GetFileName(s) }).OrderBy(o => o.Name).ToList();
                return (backList);
            }

            return null;
        }


        string SpoolToPdfFileName { get; set; }
        int SpoolToPdfCounter { get; set; }

        /// <summary>
        /// Merging marks an open spool run; the paths and document list below are set when a run
        /// opens and are reused until it closes.
        /// </summary>
        bool Merging { get; set; }

        string SpoolToPdfPath { get; set; }

        string SpoolToPdfDocumentsPath { get; set; }

        List<EvvaRex.Modelos.Shared.Base.PDFInfo> SpoolToPdfDocuments { get; set; }

        /// <summary>
        /// Only the first call of a run uses fileName and grupo to fix the folders. Errors are
        /// returned as an inconsistency in the EstadoProceso, not thrown.
        /// </summary>
        public async Task<EstadoProceso> SpoolToPdfFile(string fileName, string idDocumento, string docName, string grupo, byte[] data, bool mergeNow)
        {
            var estado = new EstadoProceso();
            try
            {
                if (!Merging)
                {
                    Merging = true;
                    SpoolToPdfDocuments = new List<EvvaRex.Modelos.Shared.Base.PDFInfo>();
                    SpoolToPdfDocumentsPath = FileHelper.FullPath(FileHelper.DocumentsFolder(PoolName, Ciclo.ToString(), grupo), FileHelper.RemoveSpecialFilenameChars(fileName, false), "pdf");
                    // A merged file from an earlier run is deleted so that it is rebuilt.
                    SpoolToPdfPath = FileHelper.FullPath(FileHelper.DocumentsFolder(PoolName, Ciclo.ToString(), null), FileHelper.RemoveSpecialFilenameChars(grupo, false), "pdf");
                    if (File.Exists(SpoolToPdfPath)) File.Delete(SpoolToPdfPath);
                }
                if (data != null)
                {
                    SpoolToPdfCounter++;
                    // Example: grupo "G1" and docName "D7" write D7.pdf into the G1 folder,
                    // because only the directory of SpoolToPdfDocumentsPath is kept.
                    var tmpFname = Path.Combine(Path.GetDirectoryName(SpoolToPdfDocumentsPath), $"{docName}.pdf");
                    SpoolToPdfDocuments.Add(new PDFInfo() { Ruta = tmpFname, Name = Path.GetFileName(tmpFname), Impreso = true });
                    // FileMode.CreateNew throws if the file already exists, so an earlier copy is
                    // deleted first.
                    if (File.Exists(tmpFname)) File.Delete(tmpFname);
                    using (var ReportToSave = new FileStream(tmpFname, FileMode.CreateNew))
                    {
                        await ReportToSave.WriteAsync(data, 0, data.Length);

                        // The document is marked as printed only after its bytes are written.
                        await EngineFuncs.MarcarDocImpresoAsync(this, idDocumento, Context);
                    }
                }

                // A call with null data and mergeNow set merges only the documents already
                // collected, in the order they were spooled.
                if (mergeNow)
                {
                    var merge = new PDFMerge(_PrintSettings, Context) { PDFPath = SpoolToPdfPath };
                    merge.MergeFiles(SpoolToPdfDocuments);
                    // The run ends here, also when the merge throws (see the catch), so the next
                    // run starts with fresh paths and document list.
                    Merging = false;
                }
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", "", ex , TipoInconsistencia.Error , GrupoInconsistencias.Otros);
                // A failed document write keeps the run open for the documents that follow.
                if (mergeNow) Merging = false;
           
            }

            return estado;
        }



        /// <summary>
        /// Example: 25 files with tamLote 10 print batches of 10, 10 and 5, so
        /// NumeroTareasProcesadas ends at 3 while NumeroTareasAProcesar is 25.
        /// </summary>
        public void PrintPDFByListaConNombres(List<EvvaRex.Modelos.Shared.Base.PDFInfo> files, ProgresoTarea progreso, string impresora, string paperSize, int tamLote)
        {
            var PrintSettings = _PrintSettings;
            PrintSettings.Paper = paperSize;
            PrintSettings.Printer = impresora;
            var merge = new PDFMerge(PrintSettings, Context);



            progreso.NumeroTareasAProcesar = files.Count();
            progreso.NumeroTareasProcesadas = 0;
            int total = files.Count();
            List<EvvaRex.Modelos.Shared.Base.PDFInfo> pdfsABandejar = new List<EvvaRex.Modelos.Shared.Base.PDFInfo>();
            int ciclo = 0;
            foreach (var k in files)
            {
                pdfsABandejar.Add(k);
                ciclo++;
                    k.Impreso = true;
                    // With tamLote set to zero or a negative number this never matches, because
                    // ciclo is at least 1 here, so every file goes to the single batch after the
                    // loop.
                    if (ciclo == tamLote)
                    {
                        var tmpFmp = merge.MergeFiles(pdfsABandejar, true);
                        PrintPdfGhostScript(progreso, PrintSettings, tmpFmp);
                        ciclo = 0;
                        pdfsABandejar = new List<EvvaRex.Modelos.Shared.Base.PDFInfo>();
                    }
            }

            if (pdfsABandejar.Count() > 0)
            {
                var tmpFmp = merge.MergeFiles(pdfsABandejar, true);
                PrintPdfGhostScript(progreso, PrintSettings, tmpFmp);
                ciclo = 0;
                pdfsABandejar = new List<EvvaRex.Modelos.Shared.Base.PDFInfo>();
            }
        }

        /// <summary>
        /// If no PrinterHandler is set, nothing is printed, but the progress count still goes up.
        /// </summary>
        static void PrintPdfGhostScript(ProgresoTarea progreso, PrintSettings printSettings, string inputFile)
        {
            PlatformObjects.PrinterHandler?.PrintPdf(printSettings?.Printer, inputFile, printSettings?.Paper?.Trim());
            progreso.NumeroTareasProcesadas++;
        }

        /// <summary>
        /// A missing file is not an error.
        /// </summary>
        public void RemovePDFDocument(string nombreArchivo, string nombreGrupo)
        {
            string tmpFname = FileHelper.FullPath(FileHelper.DocumentsFolder(PoolName, Ciclo.ToString(), nombreGrupo), FileHelper.RemoveSpecialFilenameChars(nombreArchivo, false), "pdf");
            if (File.Exists(tmpFname)) File.Delete(tmpFname);
        }

    }


}
