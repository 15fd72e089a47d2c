namespace EvvaRex.Modelos.Shared.AppServices
{
    /// <summary>
    /// Claim level a user must hold to see a control-panel option
    /// (ControlPanelOption.MinimalClaimRequested). The callers name no level; the value comes as
    /// a number with the options the service sends.
    /// </summary>
    public enum ClaimsEnum
    {
    }
}
