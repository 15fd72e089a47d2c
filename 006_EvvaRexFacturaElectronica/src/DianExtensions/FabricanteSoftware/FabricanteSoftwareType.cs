/*
 * Models the FabricanteSoftware XML element, which wraps one InformacionDelFabricanteDelSoftware
 * block describing a software maker as label and value pairs. XmlSerializer fills the public
 * fields. The wrapper properties create empty objects on first read, so code can write
 * FabricanteSoftware.InformacionDelFabricanteDelSoftware.RazonSocial.Value without null checks.
 * The inner class uses the same Name, Value interleaving as the buyer-benefit block.
 */
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica.DianExtensions.FabricanteSoftware
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [XmlTypeAttribute("FabricanteSoftware")]
    [XmlRootAttribute("FabricanteSoftware", IsNullable = false)]
    [DebuggerStepThrough]
    public class FabricanteSoftwareType
    {
        [XmlElementAttribute("InformacionDelFabricanteDelSoftware", Order = 0)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public InformacionDelFabricanteDelSoftwareType __InformacionDelFabricanteDelSoftware;

        [XmlIgnore]
        public InformacionDelFabricanteDelSoftwareType InformacionDelFabricanteDelSoftware
        {
            get
            {
                // The child is created lazily, so a read alone makes it appear when the object is
                // serialized, and assigning null removes it again.
                if (__InformacionDelFabricanteDelSoftware == null)
                    __InformacionDelFabricanteDelSoftware= new InformacionDelFabricanteDelSoftwareType();
                return __InformacionDelFabricanteDelSoftware;
            }
            set { __InformacionDelFabricanteDelSoftware = value; }
        }
    }

    /// <summary>
    /// Declares an empty XML namespace for its type and root, so when it is used as a root this
    /// element is written with no namespace.
    /// </summary>
    [XmlTypeAttribute("InformacionDelFabricanteDelSoftware", Namespace="")]
    [XmlRootAttribute("InformacionDelFabricanteDelSoftware", Namespace="", IsNullable=false)]
    [DebuggerStepThrough]
    public class InformacionDelFabricanteDelSoftwareType
    {
        /// <summary>
        /// Orders 0 to 5 alternate label and value, giving NombreApellido, RazonSocial and
        /// NombreSoftware in that sequence. Each label default names the Value that follows it.
        /// </summary>
        [XmlElementAttribute("Name", Order=0)]
        public string NameNombreApellido { get; set; } = "NombreApellido";

        [XmlElementAttribute("Value", Order = 1)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IdentifierType __NombreApellido;

        [XmlIgnore]
        public IdentifierType NombreApellido
        {
            get
            {
                if (__NombreApellido == null)
                    __NombreApellido = new IdentifierType();
                return __NombreApellido;
            }
            set { __NombreApellido = value; }
        }

        [XmlElementAttribute("Name", Order=2)]
        public string NameRazonSocial { get; set; } = "RazonSocial";

        [XmlElementAttribute("Value", Order = 3)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IdentifierType __RazonSocial;

        [XmlIgnore]
        public IdentifierType RazonSocial
        {
            get
            {
                // As with the other values, the getter creates the identifier, not the
                // constructor. A value that is never touched stays null and is left out of the
                // output.
                if (__RazonSocial == null)
                    __RazonSocial = new IdentifierType();
                return __RazonSocial;
            }
            set { __RazonSocial = value; }
        }

        [XmlElementAttribute("Name", Order=4)]
        public string NameNombreSoftware { get; set; } = "NombreSoftware";

        [XmlElementAttribute("Value", Order = 5)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IdentifierType __NombreSoftware;

        [XmlIgnore]
        public IdentifierType NombreSoftware
        {
            get
            {
                if (__NombreSoftware == null)
                    __NombreSoftware = new IdentifierType();
                return __NombreSoftware;
            }
            set { __NombreSoftware = value; }
        }
    }
}
