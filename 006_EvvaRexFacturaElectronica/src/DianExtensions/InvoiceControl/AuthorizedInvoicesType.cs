/*
 * Models the AuthorizedInvoices element: a prefix and the From and To bounds of a number range.
 * Each is stored as an IdentifierType, so XmlSerializer writes them as text. The properties give
 * plain string and decimal views over those fields and create an empty identifier before any read
 * or write.
 */
using EvvaRex.FacturaElectronica.DianExtensions.BeneficiosComprador;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica.DianExtensions.InvoiceControl
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [XmlTypeAttribute("AuthorizedInvoices", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1")]
    [XmlRootAttribute("AuthorizedInvoices", Namespace = "dian:gov:co:facturaelectronica:Structures-2-1", IsNullable = false)]
    [DebuggerStepThrough]
    public class AuthorizedInvoicesType
    {
        [XmlElementAttribute("Prefix", Order = 0)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IdentifierType __Prefix;

        [XmlIgnore]
        public string Prefix
        {
            get
            {
                if (__Prefix == null) __Prefix = new IdentifierType();
                return __Prefix.Value;
            }
            set
            {
                if (__Prefix == null) __Prefix = new IdentifierType();
                __Prefix.Value = value;
            }
        }

        [XmlElementAttribute("From", Order = 1)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IdentifierType __From;

        [XmlIgnore]
        public decimal From
        {
            get
            {
                if (__From == null) __From = new IdentifierType();
                // A Value that was never set is null, and Convert.ToDecimal returns 0 for it, so a
                // fresh instance reports From as 0.
                return Convert.ToDecimal(__From.Value);
            }
            set
            {
                if (__From == null) __From = new IdentifierType();
                // G0 writes the decimal with as many digits as it needs, so From = 1 gives "1" and
                // To = 5000 gives "5000". Both this formatting and the parse in the getter use the
                // current culture.
                __From.Value = value.ToString("G0");
            }
        }

        [XmlElementAttribute("To", Order = 2)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IdentifierType __To;

        [XmlIgnore]
        public decimal To
        {
            get
            {
                if (__To == null) __To = new IdentifierType();
                return Convert.ToDecimal(__To.Value);
            }
            set
            {
                if (__To == null) __To = new IdentifierType();
                __To.Value = value.ToString("G0");
            }
        }
    }
}
