/*
 * Declares client login and logout; LoginAsync yields an AuthResponse, control-panel and refresh
 * calls return an untyped AppServicesResponse, and Authenticated returns a bool.
 */
using EvvaRex.Modelos.Shared.Auth;
using EvvaRex.Modelos.Shared.AppServices;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Contracts
{

    /// <summary>
    /// Interface to use in comman client services.
    /// </summary>
    public interface IAuthService
    {
        Task<AuthResponse> LoginAsync(LoginRequest request);
        Task LogoutAsync();
        Task<AppServicesResponse> GetControlPanel();
        Task<AppServicesResponse> RefreshLoginAsync();
        Task<bool> Authenticated();

    }
}
