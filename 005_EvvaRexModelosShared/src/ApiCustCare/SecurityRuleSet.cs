namespace EvvaRex.Modelos.Shared.ApiCustCare
{
    /// <summary>
    /// Security rule set an assembly reports (System.Security.SecurityRuleSet), as the
    /// customer-care service serialises it.
    /// </summary>
    public enum SecurityRuleSet
    {
        None = 0,
        Level1 = 1,
        Level2 = 2,
    }
}
