/*
 * Person formats 0–2, where Evvarex is an alias for EvvaRex_Person, 2.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum FormatoPersona
    {
        Merlin_Contratos,
        AppointmentPerson,
        EvvaRex_Person,
        Evvarex = EvvaRex_Person,
    }
}
