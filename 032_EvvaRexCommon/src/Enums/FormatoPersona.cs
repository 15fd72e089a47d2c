using System.ComponentModel;


namespace EvvaRex.Common.Enums
{
    /// <summary>
    /// Representa el formato de impresión en los módulos de contratos, hotel, documentos.
    /// </summary>
    public enum FormatoPersona
    {
        /// <summary>
        /// Members take 0 to 2 by order; each Description states how a person's name is written.
        /// </summary>
        [Description("Se escribe el nombre seguido del apellido.")]
        Merlin_Contratos,
        [Description("Se escribe el apellido coma (,) nombre.")]
        AppointmentPerson,
        [Description("Formato EvvaRex Persona")]
        EvvaRex_Person
    }
}
