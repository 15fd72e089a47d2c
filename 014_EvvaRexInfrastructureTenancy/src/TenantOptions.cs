namespace EvvaRex.Infrastructure.Tenancy;    

public class TenantOptions
{
    /// <summary>
    /// tenant.json is written under this section name by TenantSetupService.
    /// </summary>
    public const string SectionName = "Tenants";

    public string CustInfoB64 { get; set; }
    public string LicPackB64 { get; set; }
}
