/*
 * Models the BeneficiosComprador XML element for XmlSerializer as a wrapper around a single
 * InformacionBeneficiosComprador child. The serializer reads and writes the public field. Code
 * uses the property, whose getter creates an empty child on first read, so nested values can be
 * set without a null check.
 */
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica.DianExtensions.BeneficiosComprador
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [XmlTypeAttribute("BeneficiosComprador")]
    [XmlRootAttribute("BeneficiosComprador", IsNullable = false)]
    [DebuggerStepThrough]
    public class BeneficiosCompradorType
    {
        [XmlElementAttribute("InformacionBeneficiosComprador", Order = 0)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public InformacionBeneficiosCompradorType __InformacionBeneficiosComprador;

        [XmlIgnore]
        public InformacionBeneficiosCompradorType InformacionBeneficiosComprador
        {
            get
            {
                if (__InformacionBeneficiosComprador == null)
                    __InformacionBeneficiosComprador = new InformacionBeneficiosCompradorType();
                return __InformacionBeneficiosComprador;
            }
            set { __InformacionBeneficiosComprador = value; }
        }
    }
}
