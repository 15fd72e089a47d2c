/*
 * Describes the health-sector extension as nested XML types. CustomTagGeneralType writes fixed
 * Name and Value pairs and then an Interoperabilidad element, which holds a Group carrying a
 * schemeName attribute and one Collection. The Collection lists up to ten AdditionalInformation
 * entries. Each entry is a Name plus a Value that has its own schemeName and schemeID attributes.
 */
using System.Xml.Serialization;

namespace EvvaRex.FacturaElectronica.DianExtensions.Salud
{
    [XmlRoot("AdditionalInformation")]
    public class AdditionalInformationType
    {
        [XmlElementAttribute("Name", Order = 0)]
        public string Name { get; set; }

        [XmlElementAttribute("Value", Order = 1)]
        public SaludValueType Value { get; set; }

    }

    [XmlRoot("Collection")]
    public class CollectionType
    {
        /// <summary>
        /// Serialized as the schemeName attribute, so the property name differs from the attribute
        /// it writes.
        /// </summary>
        [XmlAttribute("schemeName")]
        public string Usuario { get; set; } = "Usuario";

        /// <summary>
        /// All ten entries share the element name AdditionalInformation, so their Order values
        /// alone set the sequence. Entries left null are omitted from the output.
        /// </summary>
        [XmlElementAttribute("AdditionalInformation", Order = 1)]
        public AdditionalInformationType CodigoPrestador { get; set; }

        [XmlElementAttribute("AdditionalInformation", Order = 2)]
        public AdditionalInformationType ModalidadPago { get; set; }

        [XmlElementAttribute("AdditionalInformation", Order = 3)]
        public AdditionalInformationType CoberturaPlanBeneficios { get; set; }

        [XmlElementAttribute("AdditionalInformation", Order = 4)]
        public AdditionalInformationType NumeroContrato { get; set; }

        [XmlElementAttribute("AdditionalInformation", Order = 5)]
        public AdditionalInformationType NumeroPoliza { get; set; }

        [XmlElementAttribute("AdditionalInformation", Order = 6)]
        public AdditionalInformationType Copago { get; set; }

        [XmlElementAttribute("AdditionalInformation", Order = 7)]
        public AdditionalInformationType CuotaModeradora { get; set; }

        [XmlElementAttribute("AdditionalInformation", Order = 8)]
        public AdditionalInformationType CuotaRecuperacion { get; set; }

        [XmlElementAttribute("AdditionalInformation", Order = 9)]
        public AdditionalInformationType PagosCompartidos { get; set; }

        [XmlElementAttribute("AdditionalInformation", Order = 10)]
        public AdditionalInformationType ConceptoRecaudo { get; set; }
    }

    [XmlRoot("CustomTagGeneral")]
    public class CustomTagGeneralType
    {
        /// <summary>
        /// These two Name/Value pairs are interleaved by their Order values as Name, Value, Name,
        /// Value. Only AnioActoAdministrativo has no default.
        /// </summary>
        [XmlElementAttribute("Name", Order = 0)]
        public string Responsable { get; set; } = "Responsable";

        [XmlElementAttribute("Value", Order = 1)]
        public string ResponsableValue { get; set; } = "url www.minsalud.gov.co";

        [XmlElementAttribute("Name", Order = 2)]
        public string TipoIdentificador { get; set; } = "Tipoidentificador:año";

        [XmlElementAttribute("Value", Order = 3)]
        public string AnioActoAdministrativo { get; set; }

        [XmlElementAttribute("Interoperabilidad", Order = 4)]
        public InteroperabilidadType Interoperabilidad { get; set; }
    }

    [XmlRoot("Group")]
    public class GroupType
    {
        [XmlAttribute("schemeName")]
        public string SchemeName { get; set; } = "Sector Salud";

        /// <summary>
        /// Initialized here so a new Group always has a Collection to fill, unless a caller
        /// replaces it with null.
        /// </summary>
        [XmlElementAttribute("Collection", Order = 0)]
        public CollectionType Collection { get; set; } = new CollectionType();
    }

    [XmlRoot("Interoperabilidad")]
    public class InteroperabilidadType
    {
        /// <summary>
        /// Has no XmlElement attribute, so it is written under its property name, Group.
        /// </summary>
        public GroupType Group { get; set; }
    }

    public class SaludValueType
    {
        [XmlAttribute("schemeName")]
        public string SchemeName { get; set; }

        [XmlAttribute("schemeID")]
        public string SchemeID { get; set; }

        /// <summary>
        /// Written as a child element named Value, not as the text of the enclosing Value element.
        /// </summary>
        [XmlElementAttribute("Value", Order = 0)]
        public string Value { get; set; }
    }
}
