namespace EvvaRex.Modelos.Shared.Code
{
    public enum SignalRSource
    {
        Local,
        Web
    }

    public enum SignalRMethods
    {
        ProcesarNotificacion
    }
}
