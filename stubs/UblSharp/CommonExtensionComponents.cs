// Stands in for the UblSharp package (not served): the UBL 2.1 extension components (ext) that part 006 uses.
// ExtensionContent holds any element (DIAN extensions, the signature) and is written inside ext:ExtensionContent.
using System.Xml;
using System.Xml.Serialization;
using UblSharp.UnqualifiedDataTypes;

namespace UblSharp.CommonExtensionComponents
{
    public partial class UBLExtensionType
    {
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
        [XmlElement("Name", Namespace = Ns.Cbc, Order = 1)]
        public NameType Name { get; set; }

        [XmlIgnore]
        public XmlElement ExtensionContent { get; set; }

        [XmlElement("ExtensionContent", Namespace = Ns.Ext, Order = 2)]
        public ExtensionContentType ExtensionContentXml
        {
            get => ExtensionContent == null ? null : new ExtensionContentType { Any = ExtensionContent };
            set => ExtensionContent = value?.Any;
        }
    }

    public partial class ExtensionContentType
    {
        [XmlAnyElement]
        public XmlElement Any { get; set; }
    }
}
