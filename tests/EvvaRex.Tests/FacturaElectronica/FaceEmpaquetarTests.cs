/*
 * Checks FaceFuncs.SignAndZip: it signs the document with a test certificate, writes a zip holding
 * only the signed XML under the given entry name, and returns the same bytes it stores in
 * doc.XmlInfo. The zip goes to a random temporary path, which the finally block deletes even when
 * an assertion fails. The entry is read back to confirm the placeholder signature element is gone
 * and the signature verifies against the certificate.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using EvvaRex.FacturaElectronica;
using EvvaRex.FacturaElectronica.FirmaElctronica;
using Xunit;

namespace EvvaRex.Tests.FacturaElectronica
{
    public class FaceEmpaquetarTests
    {
        [Fact]
        public void Signed_invoice_is_zipped_alone_under_its_name_and_still_verifies()
        {
            using var cert = FirmaElectronicaTests.TestCertificate();
            var doc = FirmaElectronicaTests.InvoiceToSign();
            string zipPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".zip");
            try
            {
                // The returned bytes, the zip entry and doc.XmlInfo must all be identical.
                byte[] signed = FaceFuncs.SignAndZip(doc, cert, RolFirmante.EMISOR, "fv08001972680002600000001.xml", zipPath);

                using var zip = ZipFile.OpenRead(zipPath);
                var entry = Assert.Single(zip.Entries);
                Assert.Equal("fv08001972680002600000001.xml", entry.FullName);
                using var content = new MemoryStream();
                using (var stream = entry.Open()) stream.CopyTo(content);
                Assert.Equal(signed, content.ToArray());
                Assert.Equal(signed, doc.XmlInfo);

                // Whitespace is kept on load so the bytes checked are exactly the bytes that were
                // signed; reformatting them would break verification.
                var xml = new XmlDocument { PreserveWhitespace = true };
                xml.Load(new MemoryStream(content.ToArray()));
                // The signing step must replace the SignatureDummie placeholder, not add a
                // signature beside it.
                Assert.Empty(xml.GetElementsByTagName("SignatureDummie").Cast<XmlNode>());
                Assert.True(FirmaElectronicaTests.Verifies(xml, cert));
            }
            finally
            {
                File.Delete(zipPath);
            }
        }
    }
}
