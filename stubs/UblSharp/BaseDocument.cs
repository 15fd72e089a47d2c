// Stands in for the UblSharp package (not served): the document interface, the UBL 2.1 namespaces and Save
// (XmlSerializer, UTF-8 without a byte order mark, with the prefixes the document declares in Xmlns).
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using UblSharp.CommonExtensionComponents;

namespace UblSharp
{
    public interface IBaseDocument
    {
        List<UBLExtensionType> UBLExtensions { get; set; }
        XmlSerializerNamespaces Xmlns { get; set; }
    }

    public static class Ns
    {
        public const string Cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
        public const string Cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        public const string Ext = "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2";
    }

    public static class BaseDocumentExtensions
    {
        public static void Save(this IBaseDocument document, string fileName)
        {
            using var stream = File.Create(fileName);
            document.Save(stream);
        }

        public static void Save(this IBaseDocument document, Stream stream)
        {
            var serializer = new XmlSerializer(document.GetType());
            var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true };
            using var writer = XmlWriter.Create(stream, settings);
            serializer.Serialize(writer, document, document.Xmlns ?? new XmlSerializerNamespaces());
        }
    }
}
