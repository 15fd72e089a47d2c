/*
 * Ticket states 0 to 7; APROVED and Authorized share 1 with Aprobado, and Closed shares 6 with
 * CERRADO.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum TicketState
    {
        Emitido=0,
        Aprobado=1,
        APROVED = Aprobado,
        Caducado=2,
        Usado=3,
        Rechazado=4,
        Authorized = Aprobado,
        ACTIVO = 5,
        CERRADO = 6,
        Definido = 7,
        Closed = CERRADO,
    }
}
