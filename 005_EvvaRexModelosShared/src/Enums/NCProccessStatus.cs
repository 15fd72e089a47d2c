/*
 * Statuses 0 to 13; NoIniciado onward are distinct values, not aliases of the English names.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum NCProccessStatus
    {
        NotStarted,
        Started,
        Ended,
        Awaiting,
        Error,
        Locked,
        InProcess,
        NoIniciado,
        EnProceso,
        Completado,
        EnEspera,
        ConError,
        Bloqueado,
        Procesando
    }
}
