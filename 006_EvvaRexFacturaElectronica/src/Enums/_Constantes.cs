/*
 * Central list of XML namespace URIs, prefixes and other fixed strings used when building and
 * signing DIAN documents. Xmlns holds the raw URIs together with XPath, role, signature-policy and
 * canonicalization constants as const strings. It then pairs each namespace with a prefix in a
 * static UblNameSpace. UblNameSpace itself is a plain, mutable pair of prefix and URI.
 */
using System.Collections.Generic;

namespace EvvaRex.FacturaElectronica.Enums
{
    /// <summary>
    /// Each static UblNameSpace takes its URI from the matching Ns constant, so changing a constant
    /// changes both the string and its paired entry.
    /// </summary>
    public static class Xmlns
    {
        public const string feNs = "http://www.dian.gov.co/contratos/facturaelectronica/v1";
        public const string clm54217Ns = "urn:un:unece:uncefact:codelist:specification:54217:2001";
        public const string clm66411Ns = "urn:un:unece:uncefact:codelist:specification:66411:2001";
        public const string clmIANAMIMEMediaTypeNs = "urn:un:unece:uncefact:codelist:specification:IANAMIMEMediaType:2003";
        public const string qdtNs = "urn:oasis:names:specification:ubl:schema:xsd:QualifiedDatatypes-2";
        public const string stsSignNs = "http://www.dian.gov.co/contratos/facturaelectronica/v1/Structures";
        public const string udtNs = "urn:un:unece:uncefact:data:specification:UnqualifiedDataTypesSchemaModule:2";

        public const string InvoiceSpec2Ns = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";
        public const string CrNoteNSpec2Ns = "urn:oasis:names:specification:ubl:schema:xsd:CreditNote-2";
        public const string DbNoteNSpec2Ns = "urn:oasis:names:specification:ubl:schema:xsd:DebitNote-2";

        public const string cacNs = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        public const string cbcNs = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
        public const string extNs = "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2";
        public const string xsiNs = "http://www.w3.org/2001/XMLSchema-instance";
        public const string stsNs = "dian:gov:co:facturaelectronica:Structures-2-1";
        public const string xadesNs = "http://uri.etsi.org/01903/v1.3.2#";
        public const string xades141Ns = "http://uri.etsi.org/01903/v1.4.1#";
        /// <summary>
        /// Holds two whitespace-separated tokens, a namespace followed by a schema location, which
        /// is the pair form an xsi:schemaLocation attribute takes.
        /// </summary>
        public const string schemaLocationNs = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2     http://docs.oasis-open.org/ubl/os-UBL-2.1/xsd/maindoc/UBL-Invoice-2.1.xsd";
        public const string dsNs = "http://www.w3.org/2000/09/xmldsig#";
        public const string NominaIndividualNs = "dian:gov:co:facturaelectronica:NominaIndividual";
        public const string NominaIndividualDeAjusteNs = "dian:gov:co:facturaelectronica:NominaIndividualDeAjuste";

        /// <summary>
        /// Whatever evaluates these paths must bind the fe and ext prefixes. XPath indexes start at
        /// 1, so [2] selects the ExtensionContent of the second UBLExtension.
        /// </summary>
        public const string XPathSignFactura = "/fe:Invoice/ext:UBLExtensions/ext:UBLExtension[2]/ext:ExtensionContent";
        public const string XPathSignNotaDb = "/fe:DebitNote/ext:UBLExtensions/ext:UBLExtension[2]/ext:ExtensionContent";
        public const string XPathSignNotaCr = "/fe:CreditNote/ext:UBLExtensions/ext:UBLExtension[2]/ext:ExtensionContent";

        public const string RolFacturante = "supplier";
        public const string RolProveedorTec = "third party";

        public const string PolicyIdentifier = "https://facturaelectronica.dian.gov.co/politicadefirma/v2/politicadefirmav2.pdf";
        /// <summary>
        /// The words are joined by non-breaking spaces, except for the last gap. Retyping the text
        /// with ordinary spaces produces a different string.
        /// </summary>
        public const string PolicyDescription = "Política\u00A0de\u00A0firma\u00A0para\u00A0facturas\u00A0electrónicas\u00A0de\u00A0la\u00A0República\u00A0de Colombia";
        public const string PolicyHash = "sbcECQ7v+y/m3OcBCJyvmkBhtFs=";


        public const string CanonicalizationMethod_Algorithm = "http://www.w3.org/TR/2001/REC-xml-c14n-20010315";



        /// <summary>
        /// These are mutable public static fields, not readonly, so an assignment anywhere replaces
        /// the instance that every later reader sees.
        /// </summary>
        public static UblNameSpace fe = new UblNameSpace("fe", feNs);
        public static UblNameSpace clm54217 = new UblNameSpace("clm54217", clm54217Ns);
        public static UblNameSpace clm66411 = new UblNameSpace("clm66411", clm66411Ns);
        public static UblNameSpace clmIANAMIMEMediaType = new UblNameSpace("clmIANAMIMEMediaType", clmIANAMIMEMediaTypeNs);
        public static UblNameSpace qdt = new UblNameSpace("qdt", qdtNs);
        /// <summary>
        /// stsSign and sts both use the prefix sts with different URIs; one XML element can bind a
        /// prefix to only one namespace, so the two cannot both be declared on the same element.
        /// </summary>
        public static UblNameSpace stsSign = new UblNameSpace("sts", stsSignNs);
        public static UblNameSpace udt = new UblNameSpace("udt", udtNs);
        public static UblNameSpace ds = new UblNameSpace("ds", dsNs);

        /// <summary>
        /// An empty prefix is the form for a default, unprefixed namespace; there is one such entry
        /// per root document type.
        /// </summary>
        public static UblNameSpace InvoiceSpec2 = new UblNameSpace("", InvoiceSpec2Ns);
        public static UblNameSpace CrNoteSpec2 = new UblNameSpace("", CrNoteNSpec2Ns);
        public static UblNameSpace DbNoteSpec2 = new UblNameSpace("", DbNoteNSpec2Ns);
        public static UblNameSpace NominaIndividual = new UblNameSpace("", NominaIndividualNs);
        public static UblNameSpace NominaIndividualDeAjuste = new UblNameSpace("", NominaIndividualDeAjusteNs);

        public static UblNameSpace cac = new UblNameSpace("cac", cacNs);
        public static UblNameSpace cbc = new UblNameSpace("cbc", cbcNs);
        public static UblNameSpace ext = new UblNameSpace("ext", extNs);
        public static UblNameSpace xsi = new UblNameSpace("xsi", xsiNs);
        public static UblNameSpace sts = new UblNameSpace("sts", stsNs);
        public static UblNameSpace xades = new UblNameSpace("xades", xadesNs);
        public static UblNameSpace xades141 = new UblNameSpace("xades141", xades141Ns);
        public static UblNameSpace schemaLocation = new UblNameSpace("schemaLocation", schemaLocationNs);
    }

    /// <summary>
    /// Plain holder whose setters are public; nothing checks that Prefix is a valid XML name or
    /// that NSpace is non-empty.
    /// </summary>
    public class UblNameSpace
    {

        public UblNameSpace(string prefix, string nSpace)
        {
            Prefix = prefix;
            NSpace = nSpace;
        }

        public string Prefix { get; set; }
        public string NSpace { get; set; }
    }


}
