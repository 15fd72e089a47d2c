/*
 * Moves stored file contents between the database and disk. DownloadFile takes a record's active
 * version, writes its payload as a temporary zip next to the resolved active path, extracts every
 * entry there and deletes the zip. ConvertStorage runs the other way: for each id it picks the
 * report branch (extensions in FormatosVfp, main file plus companion) or the general branch, zips
 * the file or files from disk, stores the Base64 result on the version and flags the record
 * AlmacenadoDotNet. Each ConvertStorage task is returned unstarted, so the caller must Start it.
 * Relative paths resolve against StorageRoot.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Ionic.Zip;
using EvvaRex.Common.Proccess;
using EvvaRex.Modelos.Archivos;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Archivos;
using EvvaRex.BussinessObjects.FilesBO;

namespace EvvaRex.FileManager
{      
    public class FileManagerHelper
    {
        /// <summary>
        /// Extension given to temporary zip files; it replaces the file's own extension, so the zip
        /// sits beside the file under the same name.
        /// </summary>
        public string TmpExt { get; set; } = ".TmpZip";
        /// <summary>
        /// Matched against both the last eight characters of a path and its Path.GetExtension
        /// result; the eight-character ".xml" forms catch names like "rep.frx.xml", whose plain
        /// extension is only ".xml".
        /// </summary>
        private List<string> FormatosVfp { get; set; } = new List<string>() { ".frx.xml", ".lbx.xml", ".scx.xml", ".frx", ".lbx", ".scx" };


        public FileManagerHelper()
        {
            // The base directory comes from the registry value "Directory" under
            // RegistryPath.Connection.
            StorageRoot = RegistryHelper.GetRegistry(RegistryPath.Connection, "Directory");
        }
        public FileManagerHelper(string storageRoot)
        {
            StorageRoot = storageRoot;
        }

        /// <summary>
        /// Base directory for AjustarRuta; stored paths are relative to it or, when they contain
        /// "..\", to its parent.
        /// </summary>
        private string StorageRoot { get; set; }

        /// <summary>
        /// Nothing happens when no record has this id.
        /// </summary>
        public async Task DownloadFile(string idArchivo)
        {
            using (var context = Credentials.DbArchivos)
            {
                var archivo = await context.Merlin_Archivos.Where(x => x.IntIdArchivo == idArchivo).FirstOrDefaultAsync();

                if (archivo != null)
                {
                    double versionActiva = Convert.ToDouble(archivo.IntIdVersionActiva);
                    var version = context.Merlin_Versiones.Where(x => x.IntIdVersion == versionActiva).FirstOrDefault();
                    var ruta = await context.Merlin_RutasActivas.Where(x => x.IntIdArchivo.Trim() == idArchivo.Trim()).FirstOrDefaultAsync();
                    string rutaX = AjustarRuta(ruta);
                    string targetFolder = Path.GetDirectoryName(rutaX);
                    // E.g. a resolved path "D:\Store\rep.frx" gives the temporary zip
                    // "D:\Store\rep.TmpZip".
                    var targetPath = Path.Combine(targetFolder, Path.GetFileNameWithoutExtension(rutaX) + TmpExt);
                    File.WriteAllBytes(targetPath, Zipper.UnzipFileToBytes(version.Base64File));

                    if (File.Exists(targetPath))
                    {
                        using (ZipFile zipSp = ZipFile.Read(Path.Combine(Path.Combine(Path.GetDirectoryName(rutaX), targetPath))))
                        {
                            // Entries are extracted into the file's own folder, replacing the
                            // current file of the same name with the stored version.
                            foreach (ZipEntry spFile in zipSp)
                                spFile.Extract(targetFolder, ExtractExistingFileAction.OverwriteSilently);
                        }
                    }
                    File.Delete(targetPath);
                }
            }
        }

        /// <summary>
        /// When started, launches one ConvertStorage task per id and blocks until all finish; an
        /// empty list completes at once, and a failure in any task surfaces as an
        /// AggregateException from WaitAll.
        /// </summary>
        public Task ConvertStorage(List<string> archivos)
        {
            return new Task(() =>
            {
                var tasks = new List<Task>();
                foreach (var archivo in archivos)
                {
                    var task = ConvertStorage(archivo);
                    tasks.Add(task);
                    task.Start();
                }
                Task.WaitAll(tasks.ToArray());
            });
        }
        public Task ConvertStorage(string idArchivo)
        {
            return new Task(() =>
            {
                using (var context = Credentials.DbArchivos)
                {
                    var ruta = context.Merlin_RutasActivas.Where(x => x.IntIdArchivo.Trim() == idArchivo).FirstOrDefault();
                    Task task = null;
                    // Report files go through ConvertVfpReport so their companion file is stored
                    // with them; everything else takes ConvertOthers.
                    if (FormatosVfp.Contains(ruta.StrRutaActiva.Trim().ToLower().GetLast(8)) || FormatosVfp.Contains(Path.GetExtension(ruta.StrRutaActiva.Trim().ToLower())))
                        task = ConvertVfpReport(idArchivo);
                    else
                        task = ConvertOthers(idArchivo);

                    // The inner task is started and waited on here, so this task finishes only
                    // when the conversion has.
                    task.Start();
                    Task.WaitAll(task);
                }

            });
        }

        private Task ConvertOthers(string idArchivo)
        {
            return new Task(() =>
            {
                using (var context = Credentials.DbArchivos)
                {
                    var info = GetFileInfo(idArchivo, context);

                    if (info.Archivo != null)
                    {
                        string rutaAjustada = AjustarRuta(info.RutaActiva);
                        // A file missing from disk is skipped without any database change.
                        if (File.Exists(rutaAjustada))
                        {
                            string originalExt = Path.GetExtension(rutaAjustada);
                            // Without an extension the temp suffix is appended; otherwise every
                            // occurrence of the extension text is replaced, e.g. "D:\Store\a.txt"
                            // becomes "D:\Store\a.TmpZip".
                            string tmpPath = originalExt.Length == 0 ? rutaAjustada + TmpExt : rutaAjustada.Replace(originalExt, TmpExt);
                            using (ZipFile file = new ZipFile())
                            {
                                // An empty archive folder puts the entry at the zip root, so
                                // DownloadFile extracts it straight into the target folder.
                                file.AddFile(rutaAjustada, "");
                                // Output is kept as a single file so the whole archive is stored.
                                file.MaxOutputSegmentSize = 0; //no splitting
                                file.Save(tmpPath);
                                info.Archivo.AlmacenadoDotNet = true;
                                info.Version.Base64File = Zipper.ZipFileToBase64(tmpPath);
                                File.Delete(tmpPath);
                            }
                            // Only these two columns are marked for update before SaveChanges
                            // writes them.
                            context.Entry(info.Archivo).Property(p => p.AlmacenadoDotNet).IsModified = true;
                            context.Entry(info.Version).Property(p => p.Base64File).IsModified = true;
                            context.SaveChanges();
                        }
                    }
                }
            });
        }
        private Task ConvertVfpReport(string idArchivo)
        {
            return new Task(() =>
            {
                using (var context = Credentials.DbArchivos)
                {
                    var info = GetFileInfo(idArchivo, context);
                    if (info.Archivo != null)
                    {
                        // Removing ".xml" turns a stored "rep.frx.xml" path into the "rep.frx"
                        // file on disk.
                        string rutaAjustada = AjustarRuta(info.RutaActiva).Replace(".xml", "").Replace(".XML", "");
                        if (File.Exists(rutaAjustada))
                        {
                            string originalExt = Path.GetExtension(rutaAjustada);
                            string tmpPath = rutaAjustada.Replace(originalExt, TmpExt);
                            // The companion file name swaps X for T in the extension, e.g. ".FRX"
                            // becomes ".FRT"; an X in either case is replaced.
                            string datapath = rutaAjustada.Replace(originalExt, originalExt.Replace("X", "T").Replace("x", "t"));
                            using (ZipFile file = new ZipFile())
                            {
                                file.AddFile(rutaAjustada, "");
                                // Both files sit at the zip root, so DownloadFile restores the
                                // pair into the same folder.
                                file.AddFile(datapath, "");
                                file.MaxOutputSegmentSize = 0; //no splitting
                                file.Save(tmpPath);
                                info.Archivo.AlmacenadoDotNet = true;
                                info.Version.Base64File = Zipper.ZipFileToBase64(tmpPath);
                                File.Delete(tmpPath);
                            }
                            context.Entry(info.Archivo).Property(p => p.AlmacenadoDotNet).IsModified = true;
                            context.Entry(info.Version).Property(p => p.Base64File).IsModified = true;
                            context.SaveChanges();
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Paths containing "..\" drop every "..\" and combine with StorageRoot's parent: root
        /// "D:\Evva\Files" and "..\Rep\a.frx" give "D:\Evva\Rep\a.frx". Other paths drop ".\" and
        /// combine with StorageRoot, so ".\Docs\b.txt" gives "D:\Evva\Files\Docs\b.txt".
        /// </summary>
        private string AjustarRuta(Merlin_RutasActivas ruta)
        {
            if (ruta.StrRutaActiva.Contains(@"..\"))
            {
                var parentDir = Directory.GetParent(StorageRoot);
                return Path.Combine(parentDir.FullName, ruta.StrRutaActiva.Trim().Replace(@"..\", ""));
            }
            else
            {
                return Path.Combine(StorageRoot, ruta.StrRutaActiva.Trim().Replace(@".\", ""));
            }
                      
        }

        /// <summary>
        /// Loads the record, its active path by trimmed id and its active version (id converted to
        /// double) into one ManagerFileInfo; Version or RutaActiva is null when no row matches.
        /// </summary>
        private ManagerFileInfo GetFileInfo(string idArchivo, EvvaRexArchivosEntities context)
        {

            var archivo = context.Merlin_Archivos.Where(x => x.IntIdArchivo == idArchivo).FirstOrDefault();
            var ruta = context.Merlin_RutasActivas.Where(x => x.IntIdArchivo.Trim() == archivo.IntIdArchivo.Trim()).FirstOrDefault();
            double versionActiva = Convert.ToDouble(archivo.IntIdVersionActiva);
            var version = context.Merlin_Versiones.Where(x => x.IntIdVersion == versionActiva).FirstOrDefault();

            return new ManagerFileInfo() { Version = version, Archivo = archivo, RutaActiva = ruta };
        }
    }
    
}
