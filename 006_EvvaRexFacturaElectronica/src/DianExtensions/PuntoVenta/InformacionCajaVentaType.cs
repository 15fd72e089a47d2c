/*
 * Models a point-of-sale register block serialized as six alternating Name and Value elements.
 * Each pair has a string label with a fixed default and an IdentifierType value kept in a public
 * backing field, and XmlSerializer writes that field. The wrapper property beside it is ignored by
 * serialization and creates an empty value on first read. The Order numbers 0 to 11 fix the output
 * sequence, so each label lands immediately before its own value.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica.DianExtensions.PuntoVenta
{
    [DebuggerStepThrough]
    [XmlType("InformacionCajaVenta")]
    [XmlRoot("InformacionCajaVenta", IsNullable = false)]
    public class InformacionCajaVentaType
    {
        /// <summary>
        /// Every label goes out under the shared element name Name, and only Order keeps it paired
        /// with the right Value.
        /// </summary>
        [XmlElement("Name", Order = 0)]
        public string NamePlacaCaja { get; set; } = "PlacaCaja";

        [XmlIgnore]
        public IdentifierType PlacaCaja
        {
            // Reading this property stores a new empty IdentifierType in the field, so a later
            // serialization emits a Value element even if nothing was assigned.
            get
            {
                if (__PlacaCaja == null)
                {
                    __PlacaCaja = new IdentifierType();
                }
                return __PlacaCaja;
            }
            set => __PlacaCaja = value;
        }

        /// <summary>
        /// This public field is what XmlSerializer reads and writes. EditorBrowsable Never only
        /// hides it from editor completion; it stays fully accessible.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("Value", Order = 1)]
        public IdentifierType __PlacaCaja;

        /// <summary>
        /// The default label text is accented and so differs from the property name; changing it
        /// changes the emitted Name element.
        /// </summary>
        [XmlElement("Name", Order = 2)]
        public string NameUbicacionCaja { get; set; } = "UbicaciónCaja";

        [XmlIgnore]
        public IdentifierType UbicacionCaja
        {
            get
            {
                if (__UbicacionCaja == null)
                {
                    __UbicacionCaja = new IdentifierType();
                }
                return __UbicacionCaja;
            }
            set => __UbicacionCaja = value;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("Value", Order = 3)]
        public IdentifierType __UbicacionCaja;

        [XmlElement("Name", Order = 4)]
        public string NameCajero { get; set; } = "Cajero";

        [XmlIgnore]
        public IdentifierType Cajero
        {
            get
            {
                if (__Cajero == null)
                {
                    __Cajero = new IdentifierType();
                }
                return __Cajero;
            }
            set => __Cajero = value;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("Value", Order = 5)]
        public IdentifierType __Cajero;

        [XmlElement("Name", Order = 6)]
        public string NameTipoCaja { get; set; } = "TipoCaja";

        [XmlIgnore]
        public IdentifierType TipoCaja
        {
            get
            {
                if (__TipoCaja == null)
                {
                    __TipoCaja = new IdentifierType();
                }
                return __TipoCaja;
            }
            set => __TipoCaja = value;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("Value", Order = 7)]
        public IdentifierType __TipoCaja;

        /// <summary>
        /// The default label is accented here too, so it does not match the property name.
        /// </summary>
        [XmlElement("Name", Order = 8)]
        public string NameCodigoVenta { get; set; } = "CódigoVenta";

        [XmlIgnore]
        public IdentifierType CodigoVenta
        {
            get
            {
                if (__CodigoVenta == null)
                {
                    __CodigoVenta = new IdentifierType();
                }
                return __CodigoVenta;
            }
            set => __CodigoVenta = value;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("Value", Order = 9)]
        public IdentifierType __CodigoVenta;

        /// <summary>
        /// Follows the same pattern, and its value is an IdentifierType like the others, not a
        /// numeric amount.
        /// </summary>
        [XmlElement("Name", Order = 10)]
        public string NameSubTotal { get; set; } = "SubTotal";

        [XmlIgnore]
        public IdentifierType SubTotal
        {
            get
            {
                if (__SubTotal == null)
                {
                    __SubTotal = new IdentifierType();
                }
                return __SubTotal;
            }
            set => __SubTotal = value;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("Value", Order = 11)]
        public IdentifierType __SubTotal;
    }
}
