using System;

namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    /// Default addresses of the remote services. The licence service's address is a setting of the machine
    /// (environment variable EVVAREX_LICENCING_URL); without it there is no default address.
    /// </summary>
    public static class HttpsServicesReference
    {
        public static string Licencing => Environment.GetEnvironmentVariable("EVVAREX_LICENCING_URL");
    }
}
