namespace EvvaRex.WebApi.Service
{
    /// <summary>
    /// Selects how the service is hosted; other setup branches on this value.
    /// </summary>
    public enum InfraestructureMode
    {
        Wcf,
        WindowsService,
        Local,
        /// <summary>The Windows service of 009 (the value 005's copy of this enum gives).</summary>
        Service = 2
    }
}
