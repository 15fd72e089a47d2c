/*
 * Models the DianExtensions element in the DIAN structures namespace. Its children are written in
 * the order shown: invoice control, invoice source, software provider, software security code,
 * authorization provider and QR code. The four complex children are plain properties that stay
 * null until assigned, and XmlSerializer leaves null ones out. The two identifier fields go
 * through CreateFields, which builds both of them together on first access.
 */
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica.DianExtensions.InvoiceControl
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [XmlTypeAttribute("DianExtensions", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1")]
    [XmlRootAttribute("DianExtensions", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1", IsNullable = false)]
    [DebuggerStepThrough]
    public class DianExtensionWrapperType : IDianExtensionsWraperBase
    {
        /// <summary>
        /// Backs InvoiceControl. Nothing here creates it, so callers must assign it before setting
        /// nested values.
        /// </summary>
        private InvoiceControlType _invoiceControl;

        [XmlElementAttribute("InvoiceControl", Order = 0)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public InvoiceControlType InvoiceControl
        {
            get
            {
                return _invoiceControl;
            }
            set
            {
                _invoiceControl = value;
            }
        }

        private InvoiceSourceType _invoiceSource;

        [XmlElementAttribute("InvoiceSource", Order = 1)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public InvoiceSourceType InvoiceSource
        {
            get
            {
                return _invoiceSource;
            }
            set
            {
                _invoiceSource = value;
            }
        }

        private SoftwareProviderType _softwareProvider;

        [XmlElementAttribute("SoftwareProvider", Order = 2)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SoftwareProviderType SoftwareProvider
        {
            get
            {
                return _softwareProvider;
            }
            set
            {
                _softwareProvider = value;
            }
        }

        [XmlElementAttribute("SoftwareSecurityCode", Order = 3)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IdentifierType __SoftwareSecurityCode;

        [XmlIgnore]
        public IdentifierType SoftwareSecurityCode
        {
            get
            {
                // Touching either SoftwareSecurityCode or QRCode creates both fields. After any
                // such access both elements are written, including the one that was never set.
                CreateFields();
                return __SoftwareSecurityCode;
            }
            set
            {
                CreateFields();
                // Only the string form of the assigned identifier is kept. The DIAN scheme
                // attributes set by CreateFields stay on the existing field, and any attributes on
                // the assigned object are dropped.
                __SoftwareSecurityCode.Value = (string)value;
            }
        }

        private AuthorizationProviderType _authorizationProvider;

        [XmlElementAttribute("AuthorizationProvider", Order = 4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public AuthorizationProviderType AuthorizationProvider
        {
            get
            {
                return _authorizationProvider;
            }
            set
            {
                _authorizationProvider = value;
            }
        }

        [XmlElementAttribute("QRCode", Order = 5)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IdentifierType __QRCode;

        [XmlIgnore]
        public string QRCode
        {
            get
            {
                CreateFields();
                return __QRCode.Value;
            }
            set
            {
                CreateFields();
                __QRCode.Value = value;
            }
        }

        private void CreateFields()
        {
            // Gives the security code the DIAN scheme agency ID and name, while the QR code is
            // created with no attributes. Neither field is replaced once it exists, so
            // deserialized values keep their own.
            if (__SoftwareSecurityCode == null)
                __SoftwareSecurityCode = new IdentifierType
                {
                    schemeAgencyID = Agencias.Dian.SchemeId,
                    schemeAgencyName = Agencias.Dian.SchemeAgencyName
                };
            if (__QRCode == null)
                __QRCode = new IdentifierType();
        }
    }
}
