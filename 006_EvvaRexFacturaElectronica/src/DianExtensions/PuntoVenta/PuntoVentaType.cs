/*
 * Models the PuntoVenta XML element for XmlSerializer as a wrapper around one InformacionCajaVenta
 * block.
 */
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica.DianExtensions.PuntoVenta
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [XmlTypeAttribute("PuntoVenta")]
    [XmlRootAttribute("PuntoVenta", IsNullable = false)]
    [DebuggerStepThrough]
    public class PuntoVentaType
    {
        [XmlElementAttribute("InformacionCajaVenta", Order = 0)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public InformacionCajaVentaType __InformacionCajaVenta;

        [XmlIgnore]
        public InformacionCajaVentaType InformacionCajaVenta
        {
            get
            {
                // Created on first read, so code can fill the nested block without a null check.
                // After that the element is always written, unless null is assigned to remove it.
                if (__InformacionCajaVenta == null)
                    __InformacionCajaVenta = new InformacionCajaVentaType();
                return __InformacionCajaVenta;
            }
            set { __InformacionCajaVenta = value; }
        }
    }
}
