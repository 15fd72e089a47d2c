/*
 * Each of the three public entry points goes through FirmarArchivo. It fetches the company
 * certificate through FirmaDigital with the instance's Estado and Context, loads the XML file, and
 * passes it to Firmar with the given signing time. When no certificate comes back, the file is
 * never read and null is returned instead of signed bytes.
 */
using EvvaRex.BussinessObjects.Seguridad;
using static EvvaRex.BussinessObjects.Seguridad.SeguFuncs;
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Xml;

namespace EvvaRex.FacturaElectronica.FirmaElctronica
{
    /// <summary>
    /// The signing entry points FaceAgent calls: the XML file is read, signed with the company's
    /// certificate (FACE_RutaCertificado / FACE_ClaveCertificado, through FirmaDigital) and returned.
    /// </summary>
    public partial class FirmaElectronica
    {
        public Task<byte[]> FirmarFactura(FileInfo file, DateTime signingTime) => FirmarArchivo(file, signingTime);
        public Task<byte[]> FirmarNotaCredito(FileInfo file, DateTime signingTime) => FirmarArchivo(file, signingTime);
        public Task<byte[]> FirmarNotaDebito(FileInfo file, DateTime signingTime) => FirmarArchivo(file, signingTime);

        private async Task<byte[]> FirmarArchivo(FileInfo file, DateTime signingTime)
        {
            X509Certificate2 certificate = await FirmaDigital.Get509Certificate2Async(Estado, Context);
            if (certificate == null) return null;
            // The file's whitespace nodes are kept, so the XML that is signed and saved keeps the
            // layout it had in the file.
            var document = new XmlDocument { PreserveWhitespace = true };
            document.Load(file.FullName);
            return Firmar(document, certificate, signingTime);
        }
    }
}
