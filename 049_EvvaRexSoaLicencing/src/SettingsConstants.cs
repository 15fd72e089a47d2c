/*
 * Key names that SettingsHandler uses to look up the renewal minutes, the owner key and the cloud
 * services URL.
 */
namespace EvvaRex.Soa.Licencing
{
    public class SettingsConstants
    {
        public const string MinutosRenovarLicenciaServicioLocal = "MinutosRenovarLicenciaServicioLocal";
        public const string MinutosRenovarLicenciaApp = "MinutosRenovarLicenciaApp";
        public const string OwnerKey = "OwnerKey";
        public const string CloudServicesUrl = "CloudServicesUrl";
    }
}
