/*
 * Holds preset agency identifiers and an empty serializable element. Agencias exposes two shared
 * Agencia instances, each pairing a scheme id with an agency name. Because these are settable
 * statics, replacing one affects every later reader.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace EvvaRex.FacturaElectronica.DianExtensions
{
    public class Agencia
    {
        public string SchemeId { get; set; }

        public string SchemeAgencyName { get; set; }
    }

    public static class Agencias
    {
        public static Agencia Dian { get; set; } = new Agencia { SchemeId = "195", SchemeAgencyName = "CO, DIAN (Dirección de Impuestos y Aduanas Nacionales)" };
        public static Agencia Onu { get; set; } = new Agencia { SchemeId = "6", SchemeAgencyName = "United Nations Economic Commission for Europe" };
    }

    /// <summary>
    /// Has no members, so it serializes to an empty DianExtensions element in the given namespace.
    /// </summary>
    [DebuggerStepThrough]
    [XmlType("DianExtensions", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1")]
    [XmlRoot("DianExtensions", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1", IsNullable = false)]
    public class EmptyExtensionWrapperType
    {
    }
}
