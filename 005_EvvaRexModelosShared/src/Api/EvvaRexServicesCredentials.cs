using Microsoft.Rest;

namespace EvvaRex.Modelos.Shared.Api
{
    /// <summary>
    /// Credentials that ServicesFactory hands to the web API clients. The services read the user's
    /// credentials from the creds argument of each operation, not from a header, so the request is
    /// left as it is.
    /// </summary>
    public class EvvaRexServicesCredentials : ServiceClientCredentials
    {
    }
}
