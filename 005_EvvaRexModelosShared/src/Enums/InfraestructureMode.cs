namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Wcf is the implicit 0 default.
    /// </summary>
    public enum InfraestructureMode
    {
        Wcf,
        WindowsService,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        Service = 2,
    }
}
