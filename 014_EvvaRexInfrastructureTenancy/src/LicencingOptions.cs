/*
 * Binds the "Licencing" section: identification and activation code for tenant activation.
 */
namespace EvvaRex.Infrastructure.Tenancy;    

public class LicencingOptions
{
   public const string SectionName = "Licencing";

    public string Identification { get; set; }
    public string ActivationCode { get; set; }
}
