/*
 * Holds buyer-benefit data as three label and value pairs for XmlSerializer. The Order values
 * interleave the members so the output runs Name, Value, Name, Value, Name, Value. Each label
 * comes from its own string property and each value from the IdentifierType field after it. Code
 * sets values through the wrapper properties, whose getters create an empty identifier on first
 * read.
 */
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica.DianExtensions.BeneficiosComprador
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [XmlTypeAttribute("InformacionBeneficiosComprador")]
    [XmlRootAttribute("InformacionBeneficiosComprador", IsNullable = false)]
    [DebuggerStepThrough]
    public class InformacionBeneficiosCompradorType
    {
        /// <summary>
        /// The default text is written as the label for the Value that follows it. Changing this
        /// string changes only the label, not which field is written next.
        /// </summary>
        [XmlElementAttribute("Name", Order=0)]
        public string NameCodigo { get; set; } = "Codigo";

        [XmlElementAttribute("Value", Order = 1)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IdentifierType __Codigo;

        [XmlIgnore]
        public IdentifierType Codigo
        {
            get
            {
                // Reading the property is enough to create the field, and from then on that Value
                // element is written even if nothing was assigned to it.
                if (__Codigo == null)
                    __Codigo = new IdentifierType();
                return __Codigo;
            }
            set { __Codigo = value; }
        }

        [XmlElementAttribute("Name", Order=2)]
        public string NameNombresApellidos { get; set; } = "NombresApellidos";

        [XmlElementAttribute("Value", Order = 3)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IdentifierType __NombresApellidos;

        [XmlIgnore]
        public IdentifierType NombresApellidos
        {
            get
            {
                if (__NombresApellidos == null)
                    __NombresApellidos = new IdentifierType();
                return __NombresApellidos;
            }
            set { __NombresApellidos = value; }
        }

        [XmlElementAttribute("Name", Order=4)]
        public string NamePuntos { get; set; } = "Puntos";

        [XmlElementAttribute("Value", Order = 5)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IdentifierType __Puntos;

        [XmlIgnore]
        public IdentifierType Puntos
        {
            get
            {
                if (__Puntos == null)
                    __Puntos = new IdentifierType();
                return __Puntos;
            }
            set { __Puntos = value; }
        }
    }
}
