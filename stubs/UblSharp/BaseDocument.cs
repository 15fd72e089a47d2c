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
        UblXmlNamespaces Xmlns { get; set; }
    }

    /// <summary>
    /// The prefixes a document declares on its root. Filled with Add or a collection initializer, or taken
    /// from an XmlSerializerNamespaces.
    /// </summary>
    public class UblXmlNamespaces : IEnumerable<XmlQualifiedName>
    {
        private readonly XmlSerializerNamespaces _namespaces;

        public UblXmlNamespaces() : this(new XmlSerializerNamespaces()) { }

        public UblXmlNamespaces(XmlSerializerNamespaces namespaces)
        {
            _namespaces = namespaces;
        }

        public void Add(string prefix, string ns) => _namespaces.Add(prefix, ns);

        public static implicit operator UblXmlNamespaces(XmlSerializerNamespaces namespaces) => namespaces == null ? null : new UblXmlNamespaces(namespaces);
        public static implicit operator XmlSerializerNamespaces(UblXmlNamespaces namespaces) => namespaces?._namespaces;

        public IEnumerator<XmlQualifiedName> GetEnumerator() => ((IEnumerable<XmlQualifiedName>)_namespaces.ToArray()).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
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
            serializer.Serialize(writer, document, (XmlSerializerNamespaces)document.Xmlns ?? new XmlSerializerNamespaces());
        }
    }
}
