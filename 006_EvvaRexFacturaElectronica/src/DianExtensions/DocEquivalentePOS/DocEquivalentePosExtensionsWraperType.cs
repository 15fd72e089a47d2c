using System.Xml.Serialization;
using EvvaRex.FacturaElectronica.DianExtensions.InvoiceControl;

namespace EvvaRex.FacturaElectronica.DianExtensions
{
    /// <summary>
    /// The DIAN extension (sts:DianExtensions) of the POS equivalent document: the same numbering,
    /// source, software, security code, authorization and QR blocks as the invoice's.
    /// </summary>
    [XmlType("DocEquivalentePosExtensions", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1")]
    [XmlRoot("DianExtensions", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1", IsNullable = false)]
    public class DocEquivalentePosExtensionsWraperType : DianExtensionWrapperType
    {
    }
}

namespace EvvaRex.FacturaElectronica.DianExtensions.DocEquivalentePOS
{
    /// <summary>The serializer of the POS equivalent document's DIAN extension, one per DIAN version.</summary>
    public class XmlSerializerFactory : DianExtensions.XmlSerializerFactory
    {
        public static new XmlSerializerFactory Default { get; } = new XmlSerializerFactory();

        public XmlSerializerFactory() : base(typeof(DocEquivalentePosExtensionsWraperType))
        {
        }
    }
}
