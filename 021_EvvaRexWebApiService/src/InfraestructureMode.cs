namespace EvvaRex.WebApi.Service
{
    /// <summary>
    /// Selects how the service is hosted; other setup branches on this value.
    /// </summary>
    public enum InfraestructureMode
    {
        Wcf,
        WindowsService,
        Local
    }
}
