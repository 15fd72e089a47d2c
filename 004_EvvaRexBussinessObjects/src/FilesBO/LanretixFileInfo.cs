/*
 * Wraps a stored file record and its active version and turns the stored content back into bytes
 * or text. Stored content in Base64File is decoded from Base64, unzipped into a Base64 string,
 * decoded to UTF-8 text, and decrypted with the AES keys read from the cache through Context when
 * the file is marked Crypted. When a version has no Base64File, GetSBytesAsync falls back to the
 * raw BinFisico column. WriteToPath writes the resulting bytes to disk through an IFileWriter.
 */
using System;
using System.IO;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Archivos;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Code;
using EvvaRex.Tools;
using EvvaRex.Tools.Dapper;
using System.Text;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.CrossPlatform;

namespace EvvaRex.BussinessObjects.FilesBO
{
    public class LanretixFileInfo
    {
        private readonly IFileWriter _fileWriter;

        public DapperContext Context { get; set; }

        public LanretixFileInfo(Merlin_Archivos file, Merlin_Versiones activeVersion, DapperContext context)
        {
            Context = context;
            EvvaRexFile = file;
            ActiveVersion = activeVersion;
            _fileWriter = new DefaultFileWriter();
        }

        public Merlin_Archivos EvvaRexFile { get; set; }

        public Merlin_Versiones ActiveVersion { get; set; }

        /// <summary>
        /// Runs synchronously; returns null when there is no active version or no Base64File,
        /// otherwise the decoded and, if needed, decrypted payload.
        /// </summary>
        public string GetBase64Async()
        {
            if (ActiveVersion == null) return null;
            string DecryptedzippedB64;
            var Base64String = ActiveVersion.Base64File;
            if (ActiveVersion.Base64File == null)
                return null;
            var unzippedB64 = Zipper.Unzip(Convert.FromBase64String(Base64String));
            DecryptedzippedB64 = Encoding.UTF8.GetString(Convert.FromBase64String(unzippedB64));
            if (EvvaRexFile.Crypted)
            {
                DecryptedzippedB64 = AesCryptHelper.DeCrypt(DecryptedzippedB64, CacheInfo.Cache.GetParm<string>("AesPublicKey", Context), CacheInfo.Cache.GetParm<string>("AesPrivateKey", Context));
            }
            return DecryptedzippedB64;
        }

        public byte[] GetSBytesAsync()
        {
            byte[] byteBuffer = null;
            if (ActiveVersion == null) return null;
            if (ActiveVersion.Base64File == null)
                byteBuffer = GetFromMerlin(ActiveVersion);
            else
            {
                var Base64String = ActiveVersion.Base64File;
                var unzippedB64 = Zipper.Unzip(Convert.FromBase64String(Base64String));
                var DecryptedzippedB64 = Encoding.UTF8.GetString(Convert.FromBase64String(unzippedB64));
                if (EvvaRexFile.Crypted)
                {
                    DecryptedzippedB64 = AesCryptHelper.DeCrypt(DecryptedzippedB64, CacheInfo.Cache.GetParm<string>("AesPublicKey", Context), CacheInfo.Cache.GetParm<string>("AesPrivateKey", Context));
                }
                // The decrypted text is itself Base64, so one more decode yields the file's bytes.
                byteBuffer = Convert.FromBase64String(DecryptedzippedB64);
            }

            return byteBuffer;
        }

        private byte[] GetFromMerlin(Merlin_Versiones activeVersion) {
            byte[] buffer = activeVersion.BinFisico;
            SqlBinaryHandler Handler = new SqlBinaryHandler();
            // The raw bytes go through the handler's cleaning as a string and are re-encoded as
            // UTF-8.
            string cleanErroVFP = Handler.CleanVFPErrorForUTF8(buffer);
            return Encoding.UTF8.GetBytes(cleanErroVFP);
        }

        public EstadoProceso WriteToPath(string path, string name = null)
        {
            EstadoProceso estado = new EstadoProceso();
            try
            {
                //Ojo path debe ser la carpeta por eso extraemos el directorio si es un archivo.
                path = Path.GetDirectoryName(path);
                if (name == null)
                    name = EvvaRexFile.StrNombre.Trim();
                var b = GetSBytesAsync();
                _fileWriter.WriteAllBytes(Path.Combine(path, name), b);
            }
            catch (Exception ex)
            {
                // Errors are recorded as inconsistencies in the returned EstadoProceso instead of
                // being thrown.
                estado.AddInconsistencia("", "", ex, TipoInconsistencia.Exception, GrupoInconsistencias.General);
            }
            return estado;
        }

    }



    public class VfpSchemaParts
    {
        public System.Xml.XmlDocument Container { get; set; }
        public System.Xml.XmlDocument Data { get; set; }
    }
}
