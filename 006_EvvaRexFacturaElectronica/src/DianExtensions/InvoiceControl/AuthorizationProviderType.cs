/*
 * Models the AuthorizationProvider element in the DIAN structures namespace, which carries one
 * AuthorizationProviderID identifier.
 */
using EvvaRex.FacturaElectronica.DianExtensions.BeneficiosComprador;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica.DianExtensions.InvoiceControl
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [XmlTypeAttribute("AuthorizationProvider", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1")]
    [XmlRootAttribute("AuthorizationProvider", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1", IsNullable = false)]
    [DebuggerStepThrough]
    public class AuthorizationProviderType
    {
        [XmlElementAttribute("AuthorizationProviderID", Order = 0)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IdentifierType __AuthorizationProviderID;

        [XmlIgnore]
        public IdentifierType AuthorizationProviderID
        {
            get
            {
                // The getter creates a bare identifier with no scheme agency attributes.
                if (__AuthorizationProviderID == null)
                    __AuthorizationProviderID = new IdentifierType();
                return __AuthorizationProviderID;
            }
            set { __AuthorizationProviderID = value; }
        }

        /// <summary>
        /// Fills the field only while it is still null, giving it the DIAN scheme agency ID and
        /// name from Agencias.Dian. An identifier that was already assigned, or already created
        /// through the getter, is left as it is, including its attributes.
        /// </summary>
        private void CreateFields()
        {
            if (__AuthorizationProviderID == null)
                AuthorizationProviderID = new IdentifierType
                {
                    schemeAgencyID = Agencias.Dian.SchemeId,
                    schemeAgencyName = Agencias.Dian.SchemeAgencyName
                };
        }
    }
}
