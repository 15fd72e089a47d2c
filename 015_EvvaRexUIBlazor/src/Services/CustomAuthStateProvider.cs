/*
 * Supplies Blazor's authentication state from a JWT held in memory. SetToken stores the token and
 * notifies listeners, and GetAuthenticationStateAsync turns the token's payload entries into
 * claims. It returns an anonymous user when there is no token or when parsing fails.
 */
using Microsoft.AspNetCore.Components.Authorization;
using System.Security.Claims;
using System.Text.Json;

namespace EvvaRex.UI.Blazor.Services
{
    public class CustomAuthStateProvider : AuthenticationStateProvider
    {
        private string _token;

        /// <summary>
        /// Set to a new GUID for each instance, so separate instances can be told apart.
        /// </summary>
        public string MyGuid { get; set; }

        public CustomAuthStateProvider()
        {
            MyGuid = Guid.NewGuid().ToString();
        }

        public override async Task<AuthenticationState> GetAuthenticationStateAsync()
        {
            // Waits 500 ms before every evaluation, including the one started by SetToken.
            await Task.Delay(500);

            try
            {
                if (string.IsNullOrWhiteSpace(_token))
                    return new AuthenticationState(new ClaimsPrincipal(new ClaimsIdentity()));

                // Each payload entry becomes one claim whose value is the entry's ToString(); any
                // exception while parsing lands in the catch and yields an anonymous user.
                var claimsPrincipal = new ClaimsPrincipal(
                    new ClaimsIdentity(ParseClaimsFromJwt(_token), "jwt"));

                return new AuthenticationState(claimsPrincipal);
            }
            catch
            {
                return new AuthenticationState(new ClaimsPrincipal(new ClaimsIdentity()));
            }
        }

        public void SetToken(string token)
        {
            _token = token;
            // Passes the still-running task, so listeners receive the new state after the delay.
            NotifyAuthenticationStateChanged(GetAuthenticationStateAsync());
        }


        public string GetToken()
        {
            return _token;
        }

        public void NotifyUserAuthentication(string username)
        {
            // Raises a state with a single name claim without touching _token, so the next
            // GetAuthenticationStateAsync call is still built from the stored token.
            var authenticatedUser = new ClaimsPrincipal(
                new ClaimsIdentity(new[]
                {
                    new Claim(ClaimTypes.Name, username)
                }, "jwt"));

            var authState = Task.FromResult(new AuthenticationState(authenticatedUser));
            NotifyAuthenticationStateChanged(authState);
        }

        // Called when user logs out.
        public void NotifyUserLogout()
        {
            SetToken(null);
        }

        private IEnumerable<Claim> ParseClaimsFromJwt(string jwt)
        {
            // Takes the second dot-separated segment, the payload of a header.payload.signature
            // token.
            var payload = jwt.Split('.')[1];
            return JsonSerializer.Deserialize<Dictionary<string, object>>(ParseBase64WithoutPadding(payload))
                .Select(kvp => new Claim(kvp.Key, kvp.Value.ToString()));
        }

        private byte[] ParseBase64WithoutPadding(string base64)
        {
            // Converts base64url to standard base64 and restores padding: a 10-character segment
            // has remainder 2 and gets "==" to reach 12, remainder 3 gets one "=", and remainder 0
            // is left unchanged.
            base64 = base64.Replace('-', '+').Replace('_', '/');
            switch (base64.Length % 4)
            {
                case 2: base64 += "=="; break;
                case 3: base64 += "="; break;
            }
            return Convert.FromBase64String(base64);
        }
    }
}
