using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    /// Compressed text used to store and send data: Zip is the GZip of the UTF-8 text, the
    /// Base64 forms wrap that, ZJson is the Base64 zip of an object's JSON, and a file is kept as
    /// the Base64 zip of its Base64 content.
    /// </summary>
    public static class Zipper
    {
        public static byte[] Zip(string text)
        {
            using (var output = new MemoryStream())
            {
                using (var gzip = new GZipStream(output, CompressionLevel.Optimal))
                {
                    var bytes = Encoding.UTF8.GetBytes(text);
                    gzip.Write(bytes, 0, bytes.Length);
                }
                return output.ToArray();
            }
        }

        public static string Unzip(byte[] zipped)
        {
            using (var input = new MemoryStream(zipped))
            using (var gzip = new GZipStream(input, CompressionMode.Decompress))
            using (var reader = new StreamReader(gzip, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        public static string ZipToBase64String(this string text)
        {
            return Convert.ToBase64String(Zip(text));
        }

        public static string UnzipBase64String(this string zippedBase64)
        {
            return Unzip(Convert.FromBase64String(zippedBase64));
        }

        public static string ZipFileToBase64(byte[] file)
        {
            return ZipToBase64String(Convert.ToBase64String(file));
        }

        public static string ZipFileToBase64(string path)
        {
            return ZipFileToBase64(File.ReadAllBytes(path));
        }

        public static byte[] UnzipFileToBytes(string zippedBase64)
        {
            return Convert.FromBase64String(UnzipBase64String(zippedBase64));
        }

        /// <summary>
        /// Reference loops are skipped. The encrypted form (crypt) is only used for the licence
        /// server's payloads and is not written here: asking for it throws NotSupportedException.
        /// </summary>
        public static string ToZJson(this object obj, bool crypt = false, string privateKey = null, string publicKey = null, IContractResolver resolver = null)
        {
            RefuseCrypt(crypt);
            var settings = new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore };
            if (resolver != null)
                settings.ContractResolver = resolver;
            return ZipToBase64String(JsonConvert.SerializeObject(obj, settings));
        }

        /// <summary>
        /// An empty string gives default(T).
        /// </summary>
        public static T FromZJson<T>(this string zJson, bool crypt = false, string privateKey = null, string publicKey = null, JsonSerializerSettings settings = null)
        {
            RefuseCrypt(crypt);
            return JsonConvert.DeserializeObject<T>(UnzipBase64String(zJson), settings);
        }

        public static string ToZJsonLegacyString(object obj)
        {
            return ToZJson(obj);
        }

        /// <summary>
        /// Writes the ZJson of obj to path, replacing the file; true once written.
        /// </summary>
        public static bool ToZJsonFile(object obj, string path)
        {
            File.WriteAllText(path, ToZJson(obj));
            return true;
        }

        private static void RefuseCrypt(bool crypt)
        {
            if (crypt)
                throw new NotSupportedException("Encrypted ZJson (licence server payloads) is not available.");
        }
    }
}
