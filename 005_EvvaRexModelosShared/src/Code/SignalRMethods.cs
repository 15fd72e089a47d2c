/*
 * Enumerates SignalR source kinds and two method names.
 */
namespace EvvaRex.Modelos.Shared.Code
{
    public enum SignalRSource
    {
        Local,
        Web,
        Commercial
    }

    public enum SignalRMethods
    {
        ProcesarNotificacion,
        SendMessage
    }
}
