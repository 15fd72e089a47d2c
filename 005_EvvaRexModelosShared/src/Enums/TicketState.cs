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
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        ACTIVO = 5,
        CERRADO = 6,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        Definido = 7,
        Closed = CERRADO,
    }
}
