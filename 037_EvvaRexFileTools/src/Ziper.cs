/*
 * Writes in-memory ByteFile items into a new zip on disk, one entry each, named by FileName and
 * holding FileData. Both methods open the target with CreateNew, wrap it in a ZipArchive and write
 * each item's bytes into a new entry. Only the synchronous method first passes the path through
 * FileHelper.FileExists. Both return true once writing ends, and failures surface as exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;

namespace EvvaRex.FileTools
{
    public static class Ziper

    {


        public static bool ZipListOfByteFiles(List<ByteFile> files,string ZipPath)
        {
            // The returned path replaces ZipPath, so the archive may get a different name than the
            // one requested.
            ZipPath = FileHelper.FileExists(ZipPath,FileExistsHandleMethod.AddDateTime);

            using (FileStream zipToOpen = new FileStream(ZipPath, FileMode.CreateNew))
                {
                using ( ZipArchive zip = new ZipArchive(zipToOpen, ZipArchiveMode.Update))

                    foreach (ByteFile file in files)
                    {
                            ZipArchiveEntry thisEntry = zip.CreateEntry(file.FileName);
                            using (Stream zipFile = thisEntry.Open())
                            {
                                zipFile.Write(file.FileData,0,file.FileData.Length);
                            }
     
                    }
               
            }
            return true;
        }

        public static async Task<bool>  ZipListOfByteFilesAsync(List<ByteFile> files, string ZipPath)
        {
            // This method has no existing-file handling: CreateNew throws IOException if ZipPath
            // already exists.
            using (FileStream zipToOpen = new FileStream(ZipPath, FileMode.CreateNew))
            {
                using (ZipArchive zip = new ZipArchive(zipToOpen, ZipArchiveMode.Update))

                    foreach (ByteFile file in files)
                    {
                        ZipArchiveEntry thisEntry = zip.CreateEntry(file.FileName);
                        using (Stream zipFile = thisEntry.Open())
                        {
                            await zipFile.WriteAsync(file.FileData, 0, file.FileData.Length);
                        }

                    }
            }
            return true;
        }




    }


    public class ByteFile
    {
        public byte[] FileData { get; set; }
        public string FileName { get; set; }
    }
}
