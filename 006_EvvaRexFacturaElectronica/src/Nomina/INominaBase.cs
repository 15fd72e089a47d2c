/*
 * Contract for a document's XML namespace prefixes, its UBL extension entries and its signatures.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UblSharp.CommonAggregateComponents;
using UblSharp.CommonExtensionComponents;

namespace EvvaRex.FacturaElectronica.Nomina
{
    public interface INominaBase
    {
        /// <summary>
        /// The kind of prefix table that XmlSerializer.Serialize accepts.
        /// </summary>
        XmlSerializerNamespaces Xmlns { get; set; }
        List<UBLExtensionType> UBLExtensions { get; set; }
        List<SignatureType> Signature { get; set; }
    }
}
