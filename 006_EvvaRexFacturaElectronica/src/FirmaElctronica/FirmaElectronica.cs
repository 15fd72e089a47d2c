/*
 * Firmar first finds or creates the empty ext:ExtensionContent slot. It then builds the XAdES
 * QualifyingProperties inside a temporary Signature skeleton placed in that slot, clones the
 * document while the skeleton is attached, and removes the skeleton again. SignedXml then signs
 * two references: the whole document under the enveloped-signature transform, and the signed
 * properties, which XadesSignedXml resolves from the clone. The resulting Signature element is
 * imported into the slot and the document is written as UTF-8 without a BOM. RolFirmante, set by
 * the constructor, selects the claimed role.
 */
using EvvaRex.FacturaElectronica.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Tools.Dapper;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;

namespace EvvaRex.FacturaElectronica.FirmaElctronica
{
    /// <summary>
    /// Signs DIAN documents with an enveloped XAdES-EPES signature (XML-DSig RSA-SHA256 over the whole
    /// document, plus the signed XAdES properties: signing time, signing certificate, the DIAN signature
    /// policy and the signer's role). The signature goes into the empty ext:ExtensionContent left for it.
    /// </summary>
    public partial class FirmaElectronica
    {
        public const string XadesNs = "http://uri.etsi.org/01903/v1.3.2#";
        public const string SignedPropertiesType = "http://uri.etsi.org/01903#SignedProperties";

        public EstadoProceso Estado { get; }
        public RolFirmante RolFirmante { get; }
        public DapperContext Context { get; }

        public FirmaElectronica(EstadoProceso estado, RolFirmante rolFirmante, DapperContext context)
        {
            Estado = estado;
            RolFirmante = rolFirmante;
            Context = context;
        }

        /// <summary>
        /// Signs the document in place with the certificate's private key and returns the signed XML
        /// as UTF-8 bytes without a byte order mark.
        /// </summary>
        public byte[] Firmar(XmlDocument document, X509Certificate2 certificate, DateTime signingTime)
        {
            XmlElement content = GetSignatureContent(document);
            // One Guid-based id links the pieces: it is the Signature Id, it prefixes the
            // reference Id ("-ref0") and the SignedProperties Id ("-signedprops"), and it is the
            // QualifyingProperties Target ("#" + id).
            string id = "xmldsig-" + Guid.NewGuid();

            // The XAdES properties are digested in the namespace context the verifier sees: inside a
            // signature skeleton at the final spot of a copy of the document. The document itself is
            // digested without any signature, as the enveloped-signature transform leaves it.
            XmlElement skeleton = document.CreateElement("Signature", SignedXml.XmlDsigNamespaceUrl);
            // The explicit default namespace declaration gives the copied properties the same
            // in-scope namespaces as the final Signature element.
            skeleton.SetAttribute("xmlns", SignedXml.XmlDsigNamespaceUrl);
            skeleton.SetAttribute("Id", id);
            XmlElement obj = document.CreateElement("Object", SignedXml.XmlDsigNamespaceUrl);
            obj.AppendChild(BuildQualifyingProperties(document, id, certificate, signingTime));
            skeleton.AppendChild(obj);
            content.AppendChild(skeleton);
            // The clone keeps the skeleton, while the next line takes it out of the real document,
            // so the document digest is computed without any signature present.
            var propertiesDocument = (XmlDocument)document.Clone();
            content.RemoveChild(skeleton);

            var signedXml = new XadesSignedXml(document, propertiesDocument) { SigningKey = certificate.GetRSAPrivateKey() };
            signedXml.Signature.Id = id;
            signedXml.SignedInfo.CanonicalizationMethod = Xmlns.CanonicalizationMethod_Algorithm;
            signedXml.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA256Url;

            // The empty URI references the whole document. The enveloped transform drops the
            // Signature element from the digest, so appending the signature later leaves this
            // digest valid.
            var docReference = new Reference("") { Id = id + "-ref0", DigestMethod = SignedXml.XmlDsigSHA256Url };
            docReference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signedXml.AddReference(docReference);

            // This Id exists only in the clone, not in the document being signed, so it is found
            // through the GetIdElement override.
            var propsReference = new Reference("#" + id + "-signedprops") { Type = SignedPropertiesType, DigestMethod = SignedXml.XmlDsigSHA256Url };
            signedXml.AddReference(propsReference);

            var keyInfo = new KeyInfo();
            keyInfo.AddClause(new KeyInfoX509Data(certificate));
            signedXml.KeyInfo = keyInfo;

            // The ds:Object carries the same QualifyingProperties nodes that were built for the
            // digest, so the output matches what was signed.
            var dataObject = new DataObject { Data = obj.ChildNodes };
            signedXml.AddObject(dataObject);
            // Both references are digested here, then SignedInfo is signed with the RSA key.
            signedXml.ComputeSignature();

            // GetXml belongs to a separate document, so it must be imported before it can be
            // appended to this one.
            content.AppendChild(document.ImportNode(signedXml.GetXml(), true));

            using var ms = new MemoryStream();
            // The writer is disposed before ToArray so that its buffered output is flushed into
            // the stream.
            using (var writer = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                document.Save(writer);
            }
            return ms.ToArray();
        }

        /// <summary>
        /// The last ext:ExtensionContent with no element inside (the one whose placeholder was removed);
        /// a new ext:UBLExtension is added when there is none.
        /// </summary>
        private static XmlElement GetSignatureContent(XmlDocument document)
        {
            // An ExtensionContent counts as empty when it has no child elements, even if it holds
            // text or comments. For example, when the first content holds other extensions and the
            // second is empty, the second one is taken.
            XmlElement empty = document.GetElementsByTagName("ExtensionContent", Xmlns.extNs).Cast<XmlElement>()
                .LastOrDefault(e => !e.ChildNodes.OfType<XmlElement>().Any());
            if (empty != null) return empty;

            XmlElement root = document.DocumentElement;
            // When there is no empty slot, UBLExtensions is created as the root's first child if
            // it is missing, and a new UBLExtension with an empty ExtensionContent is appended to
            // it.
            XmlElement extensions = root.GetElementsByTagName("UBLExtensions", Xmlns.extNs).Cast<XmlElement>().FirstOrDefault();
            if (extensions == null)
            {
                extensions = document.CreateElement(Xmlns.ext.Prefix, "UBLExtensions", Xmlns.extNs);
                root.PrependChild(extensions);
            }
            XmlElement extension = document.CreateElement(Xmlns.ext.Prefix, "UBLExtension", Xmlns.extNs);
            XmlElement content = document.CreateElement(Xmlns.ext.Prefix, "ExtensionContent", Xmlns.extNs);
            extension.AppendChild(content);
            extensions.AppendChild(extension);
            return content;
        }

        /// <summary>Resolves the signed properties' Id in the copy of the document that holds them.</summary>
        private class XadesSignedXml : SignedXml
        {
            private readonly XmlDocument _properties;

            public XadesSignedXml(XmlDocument document, XmlDocument properties) : base(document)
            {
                _properties = properties;
            }

            /// <summary>
            /// The signed document is searched first; the clone is searched only when the Id is not
            /// found there, which is the case for the signed properties.
            /// </summary>
            public override XmlElement GetIdElement(XmlDocument document, string idValue) =>
                base.GetIdElement(document, idValue) ?? base.GetIdElement(_properties, idValue);
        }

        private XmlElement BuildQualifyingProperties(XmlDocument document, string id, X509Certificate2 certificate, DateTime signingTime)
        {
            // Local builders: X creates xades-prefixed elements in XadesNs, Ds creates ds-prefixed
            // ones, DigestMethod adds the Algorithm attribute, and Text creates an xades element
            // with text content.
            XmlElement X(string name, params XmlNode[] children)
            {
                XmlElement e = document.CreateElement(Xmlns.xades.Prefix, name, XadesNs);
                foreach (var c in children) e.AppendChild(c);
                return e;
            }
            XmlElement Ds(string name, string text = null)
            {
                XmlElement e = document.CreateElement(Xmlns.ds.Prefix, name, SignedXml.XmlDsigNamespaceUrl);
                if (text != null) e.InnerText = text;
                return e;
            }
            XmlElement DigestMethod(string algorithm)
            {
                XmlElement e = Ds("DigestMethod");
                e.SetAttribute("Algorithm", algorithm);
                return e;
            }
            XmlElement Text(string name, string text)
            {
                XmlElement e = X(name);
                e.InnerText = text;
                return e;
            }

            // PROVEEDOR_TECNOLOGICO claims the technology-provider role; every other value claims
            // the invoicing party's role.
            string role = RolFirmante == RolFirmante.PROVEEDOR_TECNOLOGICO ? Xmlns.RolProveedorTec : Xmlns.RolFacturante;
            // CertDigest is the base64 SHA-256 hash of the certificate's raw DER bytes.
            string certDigest = Convert.ToBase64String(SHA256.Create().ComputeHash(certificate.RawData));
            // GetSerialNumber returns little-endian bytes. The appended zero byte stops BigInteger
            // from reading a set top bit as a sign, so a serial byte of 0x80 prints as 128 rather
            // than -128.
            string serial = new BigInteger(certificate.GetSerialNumber().Concat(new byte[] { 0 }).ToArray()).ToString(CultureInfo.InvariantCulture);

            XmlElement signedProperties = X("SignedProperties",
                X("SignedSignatureProperties",
                    Text("SigningTime", signingTime.ToString("yyyy-MM-ddTHH:mm:ss.fffzzz", CultureInfo.InvariantCulture)),
                    X("SigningCertificate",
                        X("Cert",
                            X("CertDigest", DigestMethod(SignedXml.XmlDsigSHA256Url), Ds("DigestValue", certDigest)),
                            X("IssuerSerial", Ds("X509IssuerName", certificate.Issuer), Ds("X509SerialNumber", serial)))),
                    X("SignaturePolicyIdentifier",
                        X("SignaturePolicyId",
                            X("SigPolicyId", Text("Identifier", Xmlns.PolicyIdentifier), Text("Description", Xmlns.PolicyDescription)),
                            X("SigPolicyHash", DigestMethod(SignedXml.XmlDsigSHA1Url), Ds("DigestValue", Xmlns.PolicyHash)))),
                    X("SignerRole",
                        X("ClaimedRoles",
                            Text("ClaimedRole", role)))));
            // This Id must equal the URI of propsReference, without its leading "#", or the
            // reference cannot be resolved.
            signedProperties.SetAttribute("Id", id + "-signedprops");

            XmlElement qualifying = X("QualifyingProperties", signedProperties);
            // Declaring both prefixes here makes the properties subtree carry its own namespace
            // declarations both where it is digested and where it is copied.
            qualifying.SetAttribute("xmlns:" + Xmlns.xades.Prefix, XadesNs);
            qualifying.SetAttribute("xmlns:" + Xmlns.ds.Prefix, SignedXml.XmlDsigNamespaceUrl);
            qualifying.SetAttribute("Target", "#" + id);
            return qualifying;
        }
    }
}
