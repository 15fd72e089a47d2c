/*
 * Models the InvoiceSource element, whose single IdentificationCode child is written in the UBL
 * CommonBasicComponents namespace rather than the DIAN one. CountryCode reads and writes the text
 * of that code, creating the code first.
 */
using EvvaRex.FacturaElectronica.DianExtensions.BeneficiosComprador;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica.DianExtensions.InvoiceControl
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [XmlTypeAttribute("InvoiceSource", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1")]
    [XmlRootAttribute("InvoiceSource", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1", IsNullable = false)]
    [DebuggerStepThrough]
    public class InvoiceSourceType
    {
        [XmlElementAttribute("IdentificationCode", Order = 0, Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public CodeType __IdentificationCode;

        [XmlIgnore]
        public string CountryCode
        {
            get
            {
                CreateIdentificationCode();
                // Returns null until a value is set, since a newly created code has no text.
                return __IdentificationCode.Value;
            }
            set
            {
                CreateIdentificationCode();
                __IdentificationCode.Value = value;
            }
        }

        /// <summary>
        /// Builds the code only when it is null, using the UNECE list agency ID, agency name and
        /// scheme URI from Listas.Unece. A code read from XML keeps its own list attributes.
        /// </summary>
        private void CreateIdentificationCode()
        {
            if (__IdentificationCode == null)
                __IdentificationCode = new CodeType
                {
                    listAgencyID = Listas.Unece.ListAgencyID,
                    listAgencyName = Listas.Unece.ListAgencyName,
                    listSchemeURI = Listas.Unece.ListSchemeURI
                };
        }
    }
}
