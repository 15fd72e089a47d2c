using System.Collections.Generic;
using System.Xml.Serialization;
using EvvaRex.FacturaElectronica.Enums;
using UblSharp.CommonExtensionComponents;

namespace EvvaRex.FacturaElectronica.Nomina.Types
{
    /// <summary>
    /// DIAN individual payroll document (root element NominaIndividual). The UBL extensions carry the
    /// signature; the namespaces are those the document sets in Xmlns.
    /// </summary>
    [XmlRoot("NominaIndividual", Namespace = Enums.Xmlns.NominaIndividualNs)]
    public partial class NominaIndividualType
    {
        [XmlNamespaceDeclarations]
        public XmlSerializerNamespaces Xmlns { get; set; }

        [XmlArray("UBLExtensions", Namespace = Enums.Xmlns.extNs, Order = 0)]
        [XmlArrayItem("UBLExtension", Namespace = Enums.Xmlns.extNs)]
        public List<UBLExtensionType> UBLExtensions { get; set; }

        [XmlAttribute("schemaLocation", Namespace = Enums.Xmlns.xsiNs)]
        public string SchemaLocation { get; set; }
    }

    /// <summary>
    /// DIAN payroll adjustment document (root element NominaIndividualDeAjuste).
    /// </summary>
    [XmlRoot("NominaIndividualDeAjuste", Namespace = Enums.Xmlns.NominaIndividualDeAjusteNs)]
    public partial class NominaIndividualDeAjusteType
    {
        [XmlNamespaceDeclarations]
        public XmlSerializerNamespaces Xmlns { get; set; }

        [XmlArray("UBLExtensions", Namespace = Enums.Xmlns.extNs, Order = 0)]
        [XmlArrayItem("UBLExtension", Namespace = Enums.Xmlns.extNs)]
        public List<UBLExtensionType> UBLExtensions { get; set; }

        [XmlAttribute("schemaLocation", Namespace = Enums.Xmlns.xsiNs)]
        public string SchemaLocation { get; set; }
    }
}
