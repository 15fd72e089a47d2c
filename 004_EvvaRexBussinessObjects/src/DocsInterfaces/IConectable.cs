namespace EvvaRex.Common.Interfaces
{
    /// <summary>
    /// A control that shows an extra capture (ICapturaAdicional.Control): CapturasAdicionalesControl creates it by name
    /// and hands it the capture's connector.
    /// </summary>
    public interface IConectable
    {
        IConnector Connector { get; set; }
    }
}
