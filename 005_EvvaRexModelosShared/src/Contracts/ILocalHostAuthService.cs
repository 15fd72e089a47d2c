using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Auth;


namespace EvvaRex.Modelos.Shared.Contracts
{
    /// <summary>
    /// Interface to use on client pos application
    /// </summary>
    public interface ILocalHostAuthService
    {
        /// <summary>
        /// Local POS login, kept apart from IAuthService because parking GraphQL needs the token
        /// from this login.
        /// </summary>
        Task<AuthResponse> LoginAsync(LoginRequest request);

        Task LogoutAsync();

        /// <summary>
        /// Check this before parking calls that need the local bearer token.
        /// </summary>
        bool ParkingGraphQlAvailable { get; }

        /// <summary>JWT del login local POS (HostApi); GraphQL parkingDesk requiere este grafo, no el JWT del hub.</summary>
        Task<string> GetBearerTokenAsync();
    }
}
