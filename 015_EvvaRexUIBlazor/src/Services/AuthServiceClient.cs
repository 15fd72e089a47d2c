/*
 * Posts login credentials to the server and, when the reply reports success, saves the returned
 * token in protected local storage and hands it to the authentication state provider. Logout
 * blanks the stored token, tells the provider, and drops the HttpClient's default Authorization
 * header. The provider is cast to CustomAuthStateProvider in both paths, so any other registered
 * provider type makes login and logout throw InvalidCastException. GetControlPanel,
 * RefreshLoginAsync and Authenticated each wait 100 ms and build a response flagged with
 * Errors.SinImplementar.
 */
using System.Net.Http.Headers;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Components.Authorization;
using EvvaRex.Modelos.Shared.AppServices;
using EvvaRex.Modelos.Shared.Auth;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Contracts;
using EvvaRex.UI.Blazor.Services;

namespace EvvaRex.UI.Blazor.Services
{
    public class AuthServiceClient : IAuthService
    {
        private readonly HttpClient _httpClient;
        private readonly AuthenticationStateProvider _authStateProvider;
        private readonly IProtectedLocalStorageService _localStorage;

        public AuthServiceClient(
            HttpClient httpClient,
            AuthenticationStateProvider authStateProvider,
            IProtectedLocalStorageService localStorage)
        {
            _httpClient = httpClient;
            _authStateProvider = authStateProvider;
            _localStorage = localStorage;
        }

        /// <summary>
        /// A non-success status, a null body and Success set to false all end in the same generic
        /// "Invalid credentials." response, so the server's own error message is not passed on.
        /// </summary>
        public async Task<AuthResponse> LoginAsync(LoginRequest request)
        {
            // Request server auth API
            var response = await _httpClient.PostAsJsonAsync("api/auth/login", request);

            if (response.IsSuccessStatusCode)
            {
                var result = await response.Content.ReadFromJsonAsync<AuthResponse>();
                if (result is not null && result.Success)
                {
                    // Save to browser protected localstorage
                    await _localStorage.SetItemAsync("authToken", result.Token);

                    // Notify the AuthStateProvider
                    ((CustomAuthStateProvider)_authStateProvider).SetToken(result.Token);

                    return result;
                }
            }

            return new AuthResponse { Success = false, ErrorMessage = "Invalid credentials." };
        }

        /// <summary>
        /// The token key is overwritten with an empty string rather than removed;
        /// AuthTokenHydrationService treats a blank stored value as no token.
        /// </summary>
        public async Task LogoutAsync()
        {
            // Clear protected local storage
            await _localStorage.SetItemAsync("authToken", string.Empty);

            // Notify state provider
            ((CustomAuthStateProvider)_authStateProvider).NotifyUserLogout();

            // Remove auth header from client
            _httpClient.DefaultRequestHeaders.Authorization = null;
        }

        public async Task<AppServicesResponse> GetControlPanel()
        {
            await Task.Delay(100);
            AppServicesResponse Result = new();
            Result.HandleError(true, Errors.SinImplementar);
            return Result;
        }

        public async Task<AppServicesResponse> RefreshLoginAsync()
        {
            await Task.Delay(100);
            AppServicesResponse Result = new();
            Result.HandleError(true, Errors.SinImplementar);
            return Result;
        }

        public async Task<bool> Authenticated()
        {
            await Task.Delay(100);
            AppServicesResponse Result = new();
            Result.HandleError(true, Errors.SinImplementar);
            return true;
        }
    }
}
