/*
 * Signs an invoice and checks the result. The XAdES-EPES signature must verify against a
 * self-signed test certificate, the DIAN extension must stay first, and the policy, role and
 * signing time must be written. Changing an amount must break the signature. InvoiceToSign
 * assembles the UBL document, UnsignedInvoice serializes it and drops the placeholder,
 * TestCertificate makes a key pair and certificate, and Verifies checks the signature with
 * SignedXml. The three internal helpers are shared with other tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.Xml.Serialization;
using EvvaRex.FacturaElectronica.DianExtensions;
using EvvaRex.FacturaElectronica.DianExtensions.InvoiceControl;
using EvvaRex.FacturaElectronica.Enums;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.FacturaElectronica.FirmaElctronica;
using EvvaRex.Modelos.Shared.Base;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.CommonExtensionComponents;
using Xunit;

namespace EvvaRex.Tests.FacturaElectronica
{
    public class FirmaElectronicaTests
    {
        /// <summary>
        /// A two-line invoice as the builders leave it before signing: the DIAN extension (security code
        /// and QR text) serialized as FACE_InvoiceControlHelper does, then the signature placeholder of
        /// FACE_SignatureHelper, saved and with the placeholder element removed as FaceAgent does.
        /// </summary>
        internal static FaceTestDoc InvoiceToSign()
        {
            // The line amounts below, 100 + 50, add up to this item value of 150.
            var doc = FaceTestDoc.Invoice("800197268", "900373115", 150m, 178.5m);
            doc.IdDocumentoFACE = "SETP990000002";
            doc.DocInfo.Empresa.FACE_IdDelSoftware = "56f2ae4e-9812-4fad-9255-08fcfcd5ccb0";
            doc.DocInfo.Empresa.FACE_SoftwarePin = "12345";

            var dian = new DianExtensionWrapperType
            {
                SoftwareSecurityCode = new FACE_SecurityCodeHelper(doc).GetSecurityCode(),
                QRCode = "NumFac: SETP990000002",
            };
            // The extension is serialized into its own XmlDocument so its root element can become
            // the ExtensionContent. The writer commits its nodes only when disposed, so
            // DocumentElement must be read after the using block.
            var extension = new XmlDocument();
            using (XmlWriter writer = extension.CreateNavigator().AppendChild())
            {
                var extNs = new XmlSerializerNamespaces();
                extNs.Add(Xmlns.cbc.Prefix, Xmlns.cbc.NSpace);
                extNs.Add(Xmlns.sts.Prefix, Xmlns.sts.NSpace);
                EvvaRex.FacturaElectronica.DianExtensions.XmlSerializerFactory.Default.GetSerializer(DianVersion.V2_1).Serialize(writer, dian, extNs);
            }

            // An empty prefix makes the invoice namespace the default, so Invoice and its children
            // serialize unprefixed.
            var ns = new XmlSerializerNamespaces();
            ns.Add("", Xmlns.InvoiceSpec2Ns);
            ns.Add(Xmlns.cac.Prefix, Xmlns.cacNs);
            ns.Add(Xmlns.cbc.Prefix, Xmlns.cbcNs);
            ns.Add(Xmlns.ext.Prefix, Xmlns.extNs);
            ns.Add(Xmlns.sts.Prefix, Xmlns.stsNs);
            doc.UblDocument = new InvoiceType
            {
                Xmlns = ns,
                UBLExtensions = new List<UBLExtensionType> { new UBLExtensionType { ExtensionContent = extension.DocumentElement } },
                UBLVersionID = "UBL 2.1",
                ID = doc.IdDocumentoFACE,
                IssueDate = new DateTime(2026, 12, 13),
                InvoiceLine = new List<InvoiceLineType>
                {
                    new InvoiceLineType { ID = "1", InvoicedQuantity = 2m, LineExtensionAmount = 100m },
                    new InvoiceLineType { ID = "2", InvoicedQuantity = 1m, LineExtensionAmount = 50m },
                },
            };
            new FACE_SignatureHelper(doc).SignatureExtension();
            return doc;
        }

        private static XmlDocument UnsignedInvoice()
        {
            var doc = InvoiceToSign();
            using var ms = new MemoryStream();
            doc.UblDocument.Save(ms);
            // Whitespace is kept because the signature digests cover the text exactly as loaded.
            // The signed output is loaded the same way before verifying.
            var xml = new XmlDocument { PreserveWhitespace = true };
            xml.Load(new MemoryStream(ms.ToArray()));
            // If no SignatureDummie element is present, the indexer gives null and the next line
            // throws.
            var dummy = xml.GetElementsByTagName("SignatureDummie")[0];
            dummy.ParentNode.RemoveChild(dummy);
            return xml;
        }

        internal static X509Certificate2 TestCertificate()
        {
            using var rsa = RSA.Create(2048);
            var request = new CertificateRequest("CN=Facturador de prueba, O=EvvaRex Tests, C=CO", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            // Valid from a day ago to a year ahead, so the current time falls inside the validity
            // period.
            using var cert = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
            // Exporting to a password-protected PFX and loading it back gives a certificate
            // holding its own private key. It outlives the disposed self-signed certificate and
            // RSA key.
            return X509CertificateLoader.LoadPkcs12(cert.Export(X509ContentType.Pfx, "clave"), "clave");
        }

        internal static bool Verifies(XmlDocument signed, X509Certificate2 cert)
        {
            var signature = (XmlElement)signed.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0];
            var signedXml = new SignedXml(signed);
            signedXml.LoadXml(signature);
            // With verifySignatureOnly true, the certificate chain isn't validated, which a
            // self-signed certificate would fail. Only the signature value and reference digests
            // are checked.
            return signedXml.CheckSignature(cert, true);
        }

        [Fact]
        public void Invoice_with_dian_extension_is_signed_xades_epes_and_verifies_with_the_certificate()
        {
            using var cert = TestCertificate();
            // EMISOR is the role expected to appear as the issuer's ClaimedRole below.
            var signer = new FirmaElectronica(new EstadoProceso(), RolFirmante.EMISOR, null);

            // A fixed signing time lets the SigningTime assertion compare its start; StartsWith
            // ignores any offset that follows.
            byte[] bytes = signer.Firmar(UnsignedInvoice(), cert, new DateTime(2026, 12, 13, 10, 53, 10));

            var signed = new XmlDocument { PreserveWhitespace = true };
            signed.Load(new MemoryStream(bytes));
            Assert.True(Verifies(signed, cert));

            // The DIAN extension stays first; the signature fills the second extension's content.
            var extensions = signed.GetElementsByTagName("UBLExtension", Xmlns.extNs);
            // Two extensions are expected: the DIAN one first, then the one SignatureExtension
            // added.
            Assert.Equal(2, extensions.Count);
            var code = (XmlElement)((XmlElement)extensions[0]).GetElementsByTagName("SoftwareSecurityCode", Xmlns.stsNs)[0];
            // A fixed expected value, so any change to the security code's inputs or computation
            // fails here.
            Assert.Equal("37da422de9e8cffaac4951e52b84c22d0cd8b8e2952a71a52353571dc44689f13efde66f666d7a11e8843a50c3d7f7c4", code.InnerText);
            Assert.Equal("195", code.GetAttribute("schemeAgencyID"));
            Assert.Single(((XmlElement)extensions[1]).GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl).Cast<XmlElement>());
            var nsm = new XmlNamespaceManager(signed.NameTable);
            nsm.AddNamespace("xades", FirmaElectronica.XadesNs);
            Assert.Equal(Xmlns.PolicyIdentifier, signed.SelectSingleNode("//xades:SigPolicyId/xades:Identifier", nsm).InnerText);
            Assert.Equal(Xmlns.RolFacturante, signed.SelectSingleNode("//xades:ClaimedRole", nsm).InnerText);
            Assert.StartsWith("2026-12-13T10:53:10", signed.SelectSingleNode("//xades:SigningTime", nsm).InnerText);

            // A changed amount breaks the signature.
            var amount = signed.GetElementsByTagName("LineExtensionAmount", Xmlns.cbcNs)[0];
            // A line amount changed after signing must fail verification, which shows the invoice
            // body is covered by a signed reference.
            amount.InnerText = "1000";
            Assert.False(Verifies(signed, cert));
        }
    }
}
