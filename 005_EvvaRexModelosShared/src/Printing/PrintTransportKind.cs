namespace EvvaRex.Modelos.Shared.Printing
{
    /// <summary>
    /// Names four transports a print job can use; NetworkRaw is 0, the default value.
    /// </summary>
    public enum PrintTransportKind
    {
        NetworkRaw,
        SerialCom,
        StationDelegated,
        WindowsSpooler
    }
}
