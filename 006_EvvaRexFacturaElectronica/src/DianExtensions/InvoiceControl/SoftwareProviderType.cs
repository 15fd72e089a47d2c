/*
 * Models the SoftwareProvider element: a provider identifier and a software identifier in the DIAN
 * structures namespace. ProviderID is created bare on first read. SoftwareID always goes through
 * CreateFields, so it carries the DIAN scheme agency attributes.
 */
using EvvaRex.FacturaElectronica.DianExtensions.BeneficiosComprador;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica.DianExtensions.InvoiceControl
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [XmlTypeAttribute("SoftwareProvider", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1")]
    [XmlRootAttribute("SoftwareProvider", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1", IsNullable = false)]
    [DebuggerStepThrough]
    public class SoftwareProviderType
    {
        [XmlElementAttribute("ProviderID", Order = 0)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IdentifierType __ProviderID;

        [XmlIgnore]
        public IdentifierType ProviderID
        {
            get
            {
                if (__ProviderID == null)
                    __ProviderID = new IdentifierType();
                return __ProviderID;
            }
            set { __ProviderID = value; }
        }

        [XmlElementAttribute("SoftwareID", Order = 1)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IdentifierType __SoftwareID;

        [XmlIgnore]
        public IdentifierType SoftwareID
        {
            get
            {
                CreateFields();
                // Returns an identifier converted from the stored text, not the field itself.
                // Changes made to the returned object do not reach the serialized field.
                return ( IdentifierType ) __SoftwareID.Value;
            }
            set
            {
                CreateFields();
                // Keeps only the string form of the assigned identifier and leaves the field's
                // DIAN attributes unchanged.
                __SoftwareID.Value = ( string ) value;
            }
        }

        private void CreateFields()
        {
            if (__SoftwareID == null)
                __SoftwareID = new IdentifierType
                {
                    schemeAgencyID = Agencias.Dian.SchemeId,
                    schemeAgencyName = Agencias.Dian.SchemeAgencyName
                };
        }
    }
}
