using EvvaRex.FacturaElectronica.FirmaElctronica;
using Ionic.Zip;
using UblSharp;
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// Signs the document's UBL XML and packs it, as FaceAgent does: the XML is written, the signature
        /// placeholder (SignatureDummie) is removed and the attributes of the UBL extensions cleared, it is
        /// signed with the certificate (XAdES-EPES) and saved alone under xmlName in a new zip at zipPath.
        /// The signed bytes are left in doc.XmlInfo.
        /// </summary>
        public static byte[] SignAndZip(IFaceDoc doc, X509Certificate2 certificate, RolFirmante rolFirmante, string xmlName, string zipPath)
        {
            var xml = new XmlDocument { PreserveWhitespace = true };
            using (var ms = new MemoryStream())
            {
                doc.UblDocument.Save(ms);
                ms.Position = 0;
                xml.Load(ms);
            }
            var node = xml.GetElementsByTagName("SignatureDummie").Item(0);
            node.ParentNode.RemoveChild(node);
            foreach (XmlNode n in xml.GetElementsByTagName("ext:UBLExtension"))
            {
                n.Attributes.RemoveAll();
            }

            var firma = new FirmaElectronica(doc.EstadoValidar, rolFirmante, doc.Context);
            doc.XmlInfo = firma.Firmar(xml, certificate, DateTime.Now);
            using (var zip = new ZipFile())
            {
                zip.AddEntry(xmlName, doc.XmlInfo);
                zip.Save(zipPath);
            }
            return doc.XmlInfo;
        }
    }
}
