using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api
{
    /// <summary>
    /// Abstraction for setting up tenant connections after license activation.
    /// </summary>
    public interface ITenantSetupService
    {
        /// <summary>
        /// Both arguments are optional; null means the values are obtained some other way, and the
        /// result reports whether setup succeeded.
        /// </summary>
        Task<bool> SetupTenantsFromActivationAsync(string identification = null, string activationCode = null);
    }
}
