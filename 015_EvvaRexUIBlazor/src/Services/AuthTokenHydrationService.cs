/*
 * Supplies the bearer token, preferring the in-memory copy held by CustomAuthStateProvider and
 * falling back to protected local storage.
 */
using Microsoft.AspNetCore.Components.Web;
using EvvaRex.Modelos.Shared.Extensions;
namespace EvvaRex.UI.Blazor.Services
{
    public sealed class AuthTokenHydrationService : IAuthTokenHydrationService
    {
        private CustomAuthStateProvider _authState;
        private IProtectedLocalStorageService _localStorage;

        public AuthTokenHydrationService(CustomAuthStateProvider authState, IProtectedLocalStorageService localStorage)
        {
            _authState = authState;
            _localStorage = localStorage;
        }

        /// <summary>
        /// Returns null when neither source holds a non-blank token, and also when reading storage
        /// throws, since that exception is swallowed.
        /// </summary>
        public async Task<string?> GetBearerTokenAsync()
        {
            string token = _authState.GetToken();
            if (!token.IsNullOrEmptyOrWhiteSpace())
                return token;

            try
            {
                string? storedToken = await _localStorage.GetItemAsync<string>("authToken");
                if (!storedToken.IsNullOrEmptyOrWhiteSpace())
                {
                    // Writing the stored token back into the provider lets later calls return from
                    // the in-memory check without reading storage again.
                    _authState.SetToken(storedToken);
                    return storedToken;
                }
            }
            catch
            {
            }

            return null;
        }
    }
}
