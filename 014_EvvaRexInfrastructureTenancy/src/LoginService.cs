/*
 * Authenticates a user against a tenant's database and issues a signed JWT for the session.
 * AuthenticateAsync validates the request and asks the tenant resolver for the tenant's connection
 * string, running licence activation once if the tenant is unknown. AuthenticateUserAsync then
 * checks the credentials through the business layer. On success it caches the protected password
 * and the optional station name under keys built from a new session GUID, and the same GUID goes
 * into the token. A successful login can also switch the static ServicesFactory into local mode
 * for the whole process.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.IdentityModel.Tokens;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Auth;
using EvvaRex.Modelos.Shared.Transaccional;
using static EvvaRex.Tools.Dapper.Cx;

namespace EvvaRex.Infrastructure.Tenancy;

public class LoginService
{
    /// <summary>
    /// Each cache key is a prefix plus the session GUID carried in the token's SessionId claim, so
    /// both entries can be found from that claim.
    /// </summary>
    public const string SqlAuthSessionKeyPrefix = "SqlAuth_Session_";
    public const string SqlAuthStationKeyPrefix = "SqlAuth_Station_";
    /// <summary>Setting that holds the key the tokens are signed with; the host checks them under the same one.</summary>
    public const string JwtSigningKeySetting = "Jwt:SigningKey";

    private readonly ITenantConnectionResolver _tenantResolver;
    private readonly ITenantSetupService _tenantSetupService;
    private readonly IMemoryCache _cache;
    private readonly IDataProtector _protector;
    private readonly IConfiguration _configuration;

    public LoginService(
        ITenantConnectionResolver tenantResolver,
        ITenantSetupService tenantSetupService,
        IMemoryCache cache,
        IDataProtectionProvider dataProtectionProvider,
        IConfiguration configuration)
    {
        _configuration = configuration;
        _tenantResolver = tenantResolver;
        _tenantSetupService = tenantSetupService;
        _cache = cache;
        // Only a protector created with this same purpose string can unprotect the cached
        // passwords.
        _protector = dataProtectionProvider.CreateProtector("EvvaRex.SqlAuth");
    }

    public async Task<AuthResponse> AuthenticateAsync(LoginRequest request)
    {
        // A request is rejected if it is null or if the user name, password or tenant id is blank;
        // MachineName is optional.
        if (!IsValidRequest(request))
        {
            return new AuthResponse { Success = false, ErrorMessage = "Invalid request payload." };
        }

        // Only an empty result is handled here. The UnauthorizedAccessException from the
        // resolution step, and any other exception, propagate to the caller instead of becoming an
        // AuthResponse.
        string connectionString = await ResolveConnectionStringAsync(request.TenantId);
         if (string.IsNullOrWhiteSpace(connectionString))
        {
            return new AuthResponse { Success = false, ErrorMessage = "Invalid tenant." };
        }
        return await AuthenticateUserAsync(request, connectionString);

    }
    private bool IsValidRequest(LoginRequest request)
    {
        return request != null &&
               !string.IsNullOrWhiteSpace(request.UserName) &&
               !string.IsNullOrWhiteSpace(request.Password) &&
               !string.IsNullOrWhiteSpace(request.TenantId);
    }

    /// <summary>
    /// A KeyNotFoundException can mean the licence data is missing from configuration or the tenant
    /// is absent from the pack. In either case activation runs once and the lookup is retried. The
    /// retry can only succeed if the resolver's options now carry the values that activation saved.
    /// </summary>
    private async Task<string> ResolveConnectionStringAsync(string tenantId)
    {
        try
        {
            return await _tenantResolver.GetConnectionStringAsync(tenantId);
        }
        catch (KeyNotFoundException)
        {
            var setupSuccess = await _tenantSetupService.SetupTenantsFromActivationAsync();
            if (setupSuccess)
            {
                try
                {
                    return await _tenantResolver.GetConnectionStringAsync(tenantId);
                }
                catch (KeyNotFoundException)
                {
                    // Activation worked, but the pack still has no entry for this tenant id.
                    throw new UnauthorizedAccessException("Tenant activation succeeded, but the specific Tenant ID was not found in the license pack. Contact technical support.");
                }
            }
            else
            {
                throw new UnauthorizedAccessException("Local service is not activated or license could not be retrieved. Please contact technical support.");
            }
        }
    }

    private async Task<AuthResponse> AuthenticateUserAsync(LoginRequest request, string connectionString)
    {
        try
        {
            var credentials = new UserCredentials { Usuario = request.UserName, Password = request.Password };

            using var db = DapperCxFromUserCreds(credentials, connectionString);

            // The comparison ignores case, so "SA" is refused as well.
            if (string.Equals(request.UserName, "sa", StringComparison.OrdinalIgnoreCase))
            {
                return new AuthResponse { Success = false, ErrorMessage = "Forbidden user." };
            }

            var user = await EvvaRex.BussinessObjects.Tercero.TerceroFuncs.GetSystemUserInfo(db);
            // The user info is read through the connection built from the supplied credentials. A
            // null user or a null IdTercero falls through to the failure response below.
            if (user?.IdTercero != null)
            {
                string sessionId = Guid.NewGuid().ToString();
                // The cache holds only the protected form of the password, and the entry lives for
                // one day, the same as the token.
                string encryptedPassword = _protector.Protect(request.Password);
                _cache.Set($"{SqlAuthSessionKeyPrefix}{sessionId}", encryptedPassword, TimeSpan.FromDays(1));

                // The trimmed station name is set on the connection's credentials before the
                // workstation config is loaded, so the load runs for that machine. It is then
                // cached under the same session GUID.
                if (!string.IsNullOrWhiteSpace(request.MachineName))
                {
                    var machineName = request.MachineName.Trim();
                    db.Credentials.MachineName = machineName;
                    await EvvaRex.BussinessObjects.Funcs.LoadWorkStationConfig(db);
                    await EvvaRex.BussinessObjects.CacheInfo.Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(machineName, db);
                    _cache.Set($"{SqlAuthStationKeyPrefix}{sessionId}", machineName, TimeSpan.FromDays(1));
                }

                // Resolve and activate LocalService URL from the customer certificate
                var localServiceUrl = await _tenantResolver.GetServiceLocalUrlAsync(request.TenantId);
                if (!string.IsNullOrWhiteSpace(localServiceUrl))
                {
                    // These are static members, so the most recent successful login that has a URL
                    // sets local mode for every caller in the process.
                    ServicesFactory.LocalServiceUrl = localServiceUrl;
                    ServicesFactory.LocalModeAllowed = true;
                    ServicesFactory.LocalMode = true;
                }

                string token = GenerateJwtToken(request.UserName, request.TenantId, sessionId);
                
                return new AuthResponse 
                { 
                    Success = true, 
                    Token = token,
                    UserRealName = user.UserName 
                };
            }
            return new AuthResponse { Success = false, ErrorMessage = "Login failed or no associated third-party." };
        }
        catch (Exception ex)
        {
            // Any exception, including a bad password raised by the business layer, is returned to
            // the client as its message text.
            return new AuthResponse { Success = false, ErrorMessage = ex.Message };
        }
    }

    private string GenerateJwtToken(string userName, string tenantId, string sessionId)
    {
        var claims = new[]
        {
            new Claim(ClaimTypes.Name, userName),
            new Claim("TenantId", tenantId),
            new Claim("SessionId", sessionId)
        };

        // If the signing key setting is missing, GetBytes(null) throws ArgumentNullException, and
        // AuthenticateUserAsync's catch turns that into a failed response.
        var key = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(_configuration[JwtSigningKeySetting]));
        var creds = new SigningCredentials(key, SecurityAlgorithms.HmacSha256);

        var token = new JwtSecurityToken(
            issuer: "EvvaRex.WebApi.LocalHost",
            audience: "EvvaRex.UI.Blazor",
            claims: claims,
            expires: DateTime.Now.AddDays(1),
            signingCredentials: creds
        );

        return new JwtSecurityTokenHandler().WriteToken(token);
    }
}
