/*
 * Reads the content of a file's active version. The stored Base64File is Base64 of compressed data
 * whose unpacked text is itself Base64 of UTF-8 text; after both decodes, that text is decrypted
 * with the company AES parameters when the record is Crypted. GetBase64Async stops at that text,
 * GetSBytesAsync decodes it into bytes or falls back to BinFisico, and WriteToPath writes those
 * bytes to disk, reporting errors in an EstadoProceso.
 */
using System;
using System.IO;
using EvvaRex.Modelos.Archivos;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools;

namespace EvvaRex.FileManager
{
    public class LanretixFileInfo
    {
        public LanretixFileInfo(Merlin_Archivos file, Merlin_Versiones activeVersion)
        {
            EvvaRexFile = file;
            ActiveVersion = activeVersion;
        }

        public Merlin_Archivos EvvaRexFile { get; set; }
        public Merlin_Versiones ActiveVersion { get; set; }

        /// <summary>
        /// Returns null when there is no version or no stored payload; otherwise it returns the
        /// Base64 form of the file bytes that GetSBytesAsync decodes.
        /// </summary>
        public  string GetBase64Async()
        {
            if (ActiveVersion == null)
                return null;

            string content;
            string base64 = ActiveVersion.Base64File;

            if (ActiveVersion.Base64File == null)
                return null;

            string decoded =  Zipper.Unzip(Convert.FromBase64String(base64));

            content = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(decoded));
            if (EvvaRexFile.Crypted)
            {
                content = AesCryptHelper.DeCrypt(content, (string)ParametrosEmpresa.ParametroEmpresa("AesPublicKey"), (string)ParametrosEmpresa.ParametroEmpresa("AesPrivateKey"));
            }
            return content;
        }

        public byte[] GetSBytesAsync()
        {
            byte[] content = null;
            if (ActiveVersion == null)
                return null;

            // Versions without a Base64 payload are read from the BinFisico column instead.
            if (ActiveVersion.Base64File == null)
                content = GetFromMerlin(ActiveVersion);
            else
            {
                string base64 = ActiveVersion.Base64File;
                string decoded = Zipper.Unzip(Convert.FromBase64String(base64));
                string e = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(decoded));
                if (EvvaRexFile.Crypted)
                {
                    e = AesCryptHelper.DeCrypt(e, (string)ParametrosEmpresa.ParametroEmpresa("AesPublicKey"), (string)ParametrosEmpresa.ParametroEmpresa("AesPrivateKey"));
                }
                content = Convert.FromBase64String(e);
            }
            return content;
        }

        private  byte[] GetFromMerlin(Merlin_Versiones activeVersion)
        {

            var binary = activeVersion.BinFisico;
            var handler = new SqlBinaryHandler();
            var content = handler.CleanVFPErrorForUTF8(binary);
            // The cleaned text from SqlBinaryHandler is re-encoded as UTF-8 to give the bytes.
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(content);
            return buffer;
        }

        public EstadoProceso WriteToPath(string path, string name = null)
        {
            EstadoProceso proceso = new EstadoProceso();
            try
            {
                // Only the directory of path is used: WriteToPath(@"C:\out\x.tmp") writes to
                // C:\out\ under the trimmed StrNombre when name is null.
                path = Path.GetDirectoryName(path);
                if (name == null)
                    name = EvvaRexFile.StrNombre.Trim();

                byte[] sbytes = GetSBytesAsync();
                File.WriteAllBytes(Path.Combine(path, name), sbytes);
            }
            catch (Exception ex)
            {
                // Any failure is recorded here instead of thrown, including the
                // ArgumentNullException from WriteAllBytes when no content was found.
                proceso.AddInconsistencia("", "", ex);
            }
            return proceso;
        }
    }
}
