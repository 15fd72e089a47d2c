/*
 * Reads the tenant id from the current JWT each time TenantId is read, decoding the token held by
 * CustomAuthStateProvider, so the value follows token changes without caching. It returns null
 * when there is no token, when the TenantId entry is missing or blank, or on any decoding error.
 */
using System.Text.Json;

namespace EvvaRex.UI.Blazor.Services;

/// <summary>
/// Obtiene el tenant del JWT actual (claim TenantId) y lo mantiene sincronizado con el proveedor de autenticación.
/// </summary>
public sealed class JwtTenantAccessor : ICurrentTenantAccessor
{
    private readonly CustomAuthStateProvider _authStateProvider;

    public JwtTenantAccessor(CustomAuthStateProvider authStateProvider)
    {
        _authStateProvider = authStateProvider;
    }

    public string TenantId
    {
        get
        {
            var token = _authStateProvider.GetToken();
            if (string.IsNullOrWhiteSpace(token))
            {
                return null;
            }

            try
            {
                var payload = token.Split('.')[1];
                var json = JsonSerializer.Deserialize<Dictionary<string, object>>(ParseBase64WithoutPadding(payload));
                // The key match is exact-case, so only an entry named TenantId counts.
                if (json == null || !json.TryGetValue("TenantId", out var tenant))
                {
                    return null;
                }

                var value = tenant?.ToString();
                return string.IsNullOrWhiteSpace(value) ? null : CatalogCacheStore.NormalizeTenantId(value);
            }
            catch
            {
                return null;
            }
        }
    }

    private static byte[] ParseBase64WithoutPadding(string base64)
    {
        // Same base64url decoding as in CustomAuthStateProvider: remainder 3 gets one "=", so 7
        // characters become 8, and remainder 2 gets "==".
        base64 = base64.Replace('-', '+').Replace('_', '/');
        switch (base64.Length % 4)
        {
            case 2: base64 += "=="; break;
            case 3: base64 += "="; break;
        }

        return Convert.FromBase64String(base64);
    }
}
