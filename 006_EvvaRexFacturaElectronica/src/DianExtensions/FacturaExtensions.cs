/*
 * Models the DIAN extension block of an electronic invoice as classes that XmlSerializer turns
 * into XML. DianExtensionWrapperType is the root and holds the invoice control, invoice source,
 * software provider, security code, authorization provider and QR code parts, and the other types
 * describe each part. In every class the public double-underscore fields carry the XmlElement
 * attributes and are what gets written. The friendly properties are marked XmlIgnore and only read
 * or write those fields, often creating them on first access. Some of these creators stamp Dian
 * scheme agency or Unece list attributes onto the new element, so an element's attributes depend
 * on whether a property created it or it was assigned directly.
 */
using EvvaRex.Helpers;
using System;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;
using System.Xml.Serialization;
using System.Xml;

namespace EvvaRex.FacturaElectronica.DianExtensions
{
    using UblSharp.CommonAggregateComponents;

    /// <summary>
    /// XmlType and XmlRoot place this class in the sts structures namespace as DianExtensions, so
    /// child elements with no namespace of their own are written in that namespace too.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("DianExtensions", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1")]
    [System.Xml.Serialization.XmlRootAttribute("DianExtensions", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1", IsNullable = false)]

    public class DianExtensionWrapperType
    {
        /// <summary>
        /// Stays null until assigned; XmlSerializer writes no element for a null member, so an
        /// unset part is simply absent.
        /// </summary>
        private InvoiceControlType _invoiceControl;

        private InvoiceSourceType _invoiceSource;

        private SoftwareProviderType _softwareProvider;

        /// <remarks/>
        [XmlElement("SoftwareSecurityCode", Order = 3)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public IdentifierType __SoftwareSecurityCode;

        private AuthorizationProviderType _authorizationProvider;

        /// <remarks/>
        [XmlElement("QRCode", Order = 5)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public IdentifierType __QRCode;

        /// <remarks/>
        [XmlElement("InvoiceControl", Order = 0)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public InvoiceControlType InvoiceControl
        {
            get { return _invoiceControl; }
            set { _invoiceControl = value; }
        }

        /// <remarks/>
        [XmlElement("InvoiceSource", Order = 1)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public InvoiceSourceType InvoiceSource
        {
            get { return _invoiceSource; }
            set { _invoiceSource = value; }
        }

        /// <remarks/>
        [XmlElement("SoftwareProvider", Order = 2)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SoftwareProviderType SoftwareProvider
        {
            get { return _softwareProvider; }
            set { _softwareProvider = value; }
        }

        /// <remarks/>
        [XmlIgnore()]
        public IdentifierType SoftwareSecurityCode
        {
            // CreateFields runs first, so __SoftwareSecurityCode is never null here; just reading
            // the property on a new wrapper leaves a SoftwareSecurityCode element with the Dian
            // scheme attributes in the output.
            get
            {
                CreateFields();
                return (IdentifierType)__SoftwareSecurityCode.Value;
            }
            set
            {
                // Only the text is stored: the argument is converted to a string and put into
                // Value, while the scheme attributes already on the field are kept and any
                // attributes on the argument are dropped.
                CreateFields();
                __SoftwareSecurityCode.Value = (string)value;
            }
        }

        /// <remarks/>
        [XmlElement("AuthorizationProvider", Order = 4)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public AuthorizationProviderType AuthorizationProvider
        {
            get { return _authorizationProvider; }
            set { _authorizationProvider = value; }
        }

        /// <remarks/>
        [XmlIgnore()]
        public string QRCode
        {
            get
            {
                // Same pattern with a plain string; after any read or write the QRCode element
                // exists, with no agency attributes.
                CreateFields();

                return __QRCode.Value;
            }
            set
            {
                CreateFields();
                __QRCode.Value = value;
            }
        }


        /// <summary>
        /// Creates each missing element once and leaves existing ones untouched, including ones
        /// assigned straight to the public fields. Both SoftwareSecurityCode and QRCode call it, so
        /// touching either property makes both elements appear.
        /// </summary>
        private void CreateFields()
        {
            if (__SoftwareSecurityCode == null)
            {
                // A security code created here gets the Dian scheme agency ID and name; one
                // assigned directly to the field keeps whatever attributes it came with.
                __SoftwareSecurityCode = new IdentifierType()
                {
                    schemeAgencyID = Agencias.Dian.SchemeId,
                    schemeAgencyName = Agencias.Dian.SchemeAgencyName
                };
            }

            if (__QRCode == null)
            {
                __QRCode = new IdentifierType();
            }
        }
    }

    internal class IdentificationCodeType
    {
    }

    /// <summary>
    /// Groups the authorization, its validity period and the authorized number range; XmlSerializer
    /// writes them in Order 0 to 2, whatever the declaration order.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("InvoiceControl", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1")]
    [System.Xml.Serialization.XmlRootAttribute("InvoiceControl", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1", IsNullable = false)]

    public class InvoiceControlType
    {
        /// <remarks/>
        [XmlElement("InvoiceAuthorization", Order = 0)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public IdentifierType __InvoiceAuthorization;

        /// <remarks/>
        [XmlElement("AuthorizationPeriod", Order = 1)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public PeriodType __AuthorizationPeriod;

        /// <remarks/>
        [XmlElement("AuthorizedInvoices", Order = 2)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public AuthorizedInvoicesType __AuthorizedInvoices;

        /// <remarks/>
        [XmlIgnore()]
        public IdentifierType InvoiceAuthorization
        {
            get
            {
                // The first read creates an empty identifier with no scheme attributes; because it
                // is then non-null, it is serialized even if nothing is filled in.
                if (__InvoiceAuthorization == null)
                {
                    __InvoiceAuthorization = new IdentifierType();
                }

                return __InvoiceAuthorization;
            }
            // Assigning null removes the element from the output until the next read recreates an
            // empty one.
            set { __InvoiceAuthorization = value; }
        }

        /// <remarks/>
        [XmlIgnore()]
        public PeriodType AuthorizationPeriod
        {
            get
            {
                // Same lazy creation as InvoiceAuthorization, so reading the period makes an empty
                // AuthorizationPeriod element appear.
                if (__AuthorizationPeriod == null)
                {
                    __AuthorizationPeriod = new PeriodType();
                }

                return __AuthorizationPeriod;
            }

            set { __AuthorizationPeriod = value; }
        }

        /// <remarks/>
        [XmlIgnore()]
        public AuthorizedInvoicesType AuthorizedInvoices
        {
            get
            {
                if (__AuthorizedInvoices == null)
                {
                    // A nested AuthorizedInvoicesType is created empty; its own properties in turn
                    // create Prefix, From and To when they are touched.
                    __AuthorizedInvoices = new AuthorizedInvoicesType();
                }

                return __AuthorizedInvoices;
            }
            set { __AuthorizedInvoices = value; }
        }
    }

    /// <summary>
    /// The one child element, IdentificationCode, is declared in the UBL common basic components
    /// namespace rather than this type's sts namespace, so it is written with that namespace.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("InvoiceSource", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1")]
    [System.Xml.Serialization.XmlRootAttribute("InvoiceSource", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1", IsNullable = false)]
    public class InvoiceSourceType
    {

        /// <remarks/>
        [XmlElement("IdentificationCode", Order = 0, Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public CodeType __IdentificationCode;

        /// <remarks/>
        [XmlIgnore()]
        public string CountryCode
        {
            get
            {
                CreateIdentificationCode();
                // Returns null on a fresh instance, because creation sets only the list attributes
                // and no text.
                return __IdentificationCode.Value;
            }
            set
            {
                CreateIdentificationCode();
                __IdentificationCode.Value = value;
            }
        }
        /// <summary>
        /// Gives a new code the Unece list agency ID, name and scheme URI. The CountryCode getter
        /// and setter both call it, so an element created through them carries those list
        /// attributes.
        /// </summary>
        private void CreateIdentificationCode()
        {
            if (__IdentificationCode == null)
            {
                __IdentificationCode = new CodeType()
                {
                    listAgencyID = Listas.Unece.ListAgencyID,
                    listAgencyName = Listas.Unece.ListAgencyName,
                    listSchemeURI = Listas.Unece.ListSchemeURI
                };
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("AuthorizationProvider", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1")]
    [System.Xml.Serialization.XmlRootAttribute("AuthorizationProvider", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1", IsNullable = false)]
    public class AuthorizationProviderType
    {
        /// <remarks/>
        [XmlElement("AuthorizationProviderID", Order = 0)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public IdentifierType __AuthorizationProviderID;

        /// <remarks/>
        [XmlIgnore()]
        public IdentifierType AuthorizationProviderID
        {
            get
            {
                // The first read creates a bare identifier with no scheme attributes.
                if (__AuthorizationProviderID == null)
                {
                    __AuthorizationProviderID = new IdentifierType();
                }

                return __AuthorizationProviderID;
            }
            set { __AuthorizationProviderID = value; }
        }

        private void CreateFields()
        {
            if (__AuthorizationProviderID == null)
            {
                __AuthorizationProviderID = new IdentifierType()
                {
                    schemeAgencyID = Agencias.Dian.SchemeId,
                    schemeAgencyName = Agencias.Dian.SchemeAgencyName
                };
            }
        }
    }

    /// <summary>
    /// Holds the authorized numbering range as the Prefix, From and To identifier elements, exposed
    /// as one string and two decimal properties.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("AuthorizedInvoices", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1")]
    [System.Xml.Serialization.XmlRootAttribute("AuthorizedInvoices", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1", IsNullable = false)]

    public class AuthorizedInvoicesType
    {

        /// <remarks/>
        [XmlElement("Prefix", Order = 0)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public IdentifierType __Prefix;

        /// <remarks/>
        [XmlElement("From", Order = 1)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public IdentifierType __From;

        /// <remarks/>
        [XmlElement("To", Order = 2)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public IdentifierType __To;

        /// <remarks/>
        [XmlIgnore()]
        public string Prefix
        {
            get
            {
                // Even a read creates the element, so Prefix is then written empty in the output.
                if (__Prefix == null)
                {
                    __Prefix = new IdentifierType();
                }

                return __Prefix.Value;
            }
            set
            {
                if (__Prefix == null)
                    __Prefix = new IdentifierType();

                __Prefix.Value = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public decimal From
        {
            get
            {
                if (__From == null)
                {
                    __From = new IdentifierType();
                }

                // Convert.ToDecimal parses the text. A fresh element has null text, which converts
                // to 0, so From reads 0 until it is set; text that is not a number in the current
                // culture throws FormatException.
                return Convert.ToDecimal(__From.Value);
            }
            set
            {
                if (__From == null)
                {
                    __From = new IdentifierType();
                }

                // Stored as text using the general format and the current culture, e.g. 990000
                // becomes "990000"; a fractional value would contain the culture's decimal
                // separator.
                __From.Value = value.ToString("G0");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public decimal To
        {
            get
            {
                if (__To == null)
                {
                    __To = new IdentifierType();
                }

                // Same conversion as From: an unset To reads 0.
                return Convert.ToDecimal(__To.Value);
            }
            set
            {
                if (__To == null)
                {
                    __To = new IdentifierType();
                }

                // Written the same way as From, so round-tripping a whole number keeps its value.
                __To.Value = value.ToString("G0");
            }
        }
    }

    /// <summary>
    /// Provider and software identifiers; SoftwareID is given the Dian scheme attributes when it is
    /// created, while ProviderID is created bare by its getter.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("SoftwareProvider", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1")]
    [System.Xml.Serialization.XmlRootAttribute("SoftwareProvider", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1", IsNullable = false)]

    public class SoftwareProviderType
    {

        /// <remarks/>
        [XmlElement("ProviderID", Order = 0)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public IdentifierType __ProviderID;

        /// <remarks/>
        [XmlElement("SoftwareID", Order = 1)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public IdentifierType __SoftwareID;

        /// <remarks/>
        [XmlIgnore()]
        public IdentifierType ProviderID
        {
            get
            {
                if (__ProviderID == null)
                {
                    __ProviderID = new IdentifierType();
                }

                return __ProviderID;
            }
            set { __ProviderID = value; }
        }

        /// <remarks/>
        [XmlIgnore()]
        public IdentifierType SoftwareID
        {
            get
            {
                CreateFields();
                // CreateFields guarantees the element exists. As with SoftwareSecurityCode, only
                // the text passes in or out, and the scheme attributes stay as they were at
                // creation.
                return (IdentifierType)__SoftwareID.Value;
            }
            set
            {
                CreateFields();
                __SoftwareID.Value = (string)value;
            }
        }


        /// <summary>
        /// Creates __SoftwareID, with the Dian scheme agency ID and name, only when it is null.
        /// </summary>
        private void CreateFields()
        {
            if (__SoftwareID == null)
            {
                __SoftwareID = new IdentifierType()
                {
                    schemeAgencyID = Agencias.Dian.SchemeId,
                    schemeAgencyName = Agencias.Dian.SchemeAgencyName
                };
            }
        }
    }
}
