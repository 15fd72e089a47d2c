/*
 * Models the InvoiceControl element in the DIAN structures namespace. It holds an authorization
 * identifier, the authorization period as a UBL PeriodType, and the authorized number range as
 * AuthorizedInvoicesType. XmlSerializer works on the public fields, written in Order 0 to 2. The
 * properties create an empty child on first read, so code can fill nested values directly.
 */
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica.DianExtensions.InvoiceControl
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [XmlTypeAttribute("InvoiceControl", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1")]
    [XmlRootAttribute("InvoiceControl", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1", IsNullable = false)]
    [DebuggerStepThrough]
    public class InvoiceControlType
    {
        [XmlElementAttribute("InvoiceAuthorization", Order = 0)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IdentifierType __InvoiceAuthorization;

        [XmlIgnore]
        public IdentifierType InvoiceAuthorization
        {
            get
            {
                // Reading any of these properties creates the child, so it is written on
                // serialization even if it is left empty. No scheme attributes are set here,
                // unlike the DIAN wrapper's identifiers.
                if (__InvoiceAuthorization == null) __InvoiceAuthorization = new IdentifierType();
                return __InvoiceAuthorization;
            }
            set { __InvoiceAuthorization = value; }
        }

        [XmlElementAttribute("AuthorizationPeriod", Order = 1)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PeriodType __AuthorizationPeriod;

        [XmlIgnore]
        public PeriodType AuthorizationPeriod
        {
            get
            {
                if (__AuthorizationPeriod == null) __AuthorizationPeriod = new PeriodType();
                return __AuthorizationPeriod;
            }
            set { __AuthorizationPeriod = value; }
        }

        [XmlElementAttribute("AuthorizedInvoices", Order = 2)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public AuthorizedInvoicesType __AuthorizedInvoices;

        [XmlIgnore]
        public AuthorizedInvoicesType AuthorizedInvoices
        {
            get
            {
                // The range object is created with its own fields still null. Those fields appear
                // only once one of its properties is read or set.
                if (__AuthorizedInvoices == null) __AuthorizedInvoices = new AuthorizedInvoicesType();
                return __AuthorizedInvoices;
            }
            set { __AuthorizedInvoices = value; }
        }
    }
}
