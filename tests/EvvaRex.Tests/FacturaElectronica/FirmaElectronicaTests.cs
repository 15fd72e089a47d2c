using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.Xml.Serialization;
using EvvaRex.FacturaElectronica.Enums;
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
        private static XmlDocument UnsignedInvoice()
        {
            var dian = new XmlDocument();
            dian.LoadXml($"<sts:DianExtensions xmlns:sts=\"{Xmlns.stsNs}\"><sts:QRCode>NumFac: SETP990000001</sts:QRCode></sts:DianExtensions>");
            var ns = new XmlSerializerNamespaces();
            ns.Add("", Xmlns.InvoiceSpec2Ns);
            ns.Add(Xmlns.cac.Prefix, Xmlns.cacNs);
            ns.Add(Xmlns.cbc.Prefix, Xmlns.cbcNs);
            ns.Add(Xmlns.ext.Prefix, Xmlns.extNs);
            var invoice = new InvoiceType
            {
                Xmlns = ns,
                UBLExtensions = new List<UBLExtensionType> { new UBLExtensionType { ExtensionContent = dian.DocumentElement } },
                UBLVersionID = "UBL 2.1",
                ID = "SETP990000001",
                IssueDate = new DateTime(2026, 12, 13),
                InvoiceLine = new List<InvoiceLineType>
                {
                    new InvoiceLineType { ID = "1", InvoicedQuantity = 2m, LineExtensionAmount = 100m },
                    new InvoiceLineType { ID = "2", InvoicedQuantity = 1m, LineExtensionAmount = 50m },
                },
            };
            using var ms = new MemoryStream();
            invoice.Save(ms);
            var xml = new XmlDocument { PreserveWhitespace = true };
            xml.Load(new MemoryStream(ms.ToArray()));
            return xml;
        }

        private static X509Certificate2 TestCertificate()
        {
            using var rsa = RSA.Create(2048);
            var request = new CertificateRequest("CN=Facturador de prueba, O=EvvaRex Tests, C=CO", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            using var cert = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
            return X509CertificateLoader.LoadPkcs12(cert.Export(X509ContentType.Pfx, "clave"), "clave");
        }

        private static bool Verifies(XmlDocument signed, X509Certificate2 cert)
        {
            var signature = (XmlElement)signed.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0];
            var signedXml = new SignedXml(signed);
            signedXml.LoadXml(signature);
            return signedXml.CheckSignature(cert, true);
        }

        [Fact]
        public void Signed_invoice_carries_a_xades_epes_signature_that_verifies_with_the_certificate()
        {
            using var cert = TestCertificate();
            var signer = new FirmaElectronica(new EstadoProceso(), RolFirmante.EMISOR, null);

            byte[] bytes = signer.Firmar(UnsignedInvoice(), cert, new DateTime(2026, 12, 13, 10, 53, 10));

            var signed = new XmlDocument { PreserveWhitespace = true };
            signed.Load(new MemoryStream(bytes));
            Assert.True(Verifies(signed, cert));

            var signature = (XmlElement)signed.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0];
            Assert.Equal("ExtensionContent", signature.ParentNode.LocalName);
            Assert.Equal(2, signed.GetElementsByTagName("UBLExtension", Xmlns.extNs).Count);
            var nsm = new XmlNamespaceManager(signed.NameTable);
            nsm.AddNamespace("xades", FirmaElectronica.XadesNs);
            Assert.Equal(Xmlns.PolicyIdentifier, signed.SelectSingleNode("//xades:SigPolicyId/xades:Identifier", nsm).InnerText);
            Assert.Equal(Xmlns.RolFacturante, signed.SelectSingleNode("//xades:ClaimedRole", nsm).InnerText);
            Assert.StartsWith("2026-12-13T10:53:10", signed.SelectSingleNode("//xades:SigningTime", nsm).InnerText);

            // A changed amount breaks the signature.
            var amount = signed.GetElementsByTagName("LineExtensionAmount", Xmlns.cbcNs)[0];
            amount.InnerText = "1000";
            Assert.False(Verifies(signed, cert));
        }
    }
}
