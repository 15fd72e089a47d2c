/*
 * Service events 0 to 3, each with several names. Enum.Parse needs the accents in EventoActivación
 * and EventoTerminación; Activacion is the unaccented name for 0.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum TiposEventosESP
    {
        Instalar = 0,
        Suspender = 1,
        Retirar = 2,
        Reconectar = 3
        ,Conexion = Instalar,
        Suspension = Suspender,
        Terminacion = Retirar,
        Reconexion = Reconectar,
        // Names the public-services billing gives the same events.
        EventoActivación = Instalar,
        EventoSuspension = Suspender,
        EventoTerminación = Retirar,
        EventoReconexión = Reconectar,
        Activacion = Instalar,
        Suspendido = Suspender,
    }
}
