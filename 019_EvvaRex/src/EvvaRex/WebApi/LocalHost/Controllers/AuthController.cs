/*
 * Exposes an anonymous login endpoint that hands the body to LoginService and turns its
 * AuthResponse into an HTTP status.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using EvvaRex.Infrastructure.Tenancy;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Auth;

namespace EvvaRex.WebApi.LocalHost.Controllers;

[ApiController]
[Route("api/[controller]")]
public class AuthController: ControllerBase
{
    private readonly ITenantConnectionResolver _tenantResolver;
    private readonly ITenantSetupService _tenantSetupService;
    private readonly LoginService _loginService;

    public AuthController(
        ITenantConnectionResolver tenantResolver,
        ITenantSetupService tenantSetupService,
        LoginService loginService)
    {
        _tenantResolver = tenantResolver;
        _tenantSetupService = tenantSetupService;
        _loginService = loginService;
    }

    [HttpPost("login")]
    [AllowAnonymous]
    public async Task<IActionResult> Login([FromBody] LoginRequest? request)
    {
        // A null body is passed straight to the service, which decides how to report it.
        AuthResponse result = await _loginService.AuthenticateAsync(request);
        if (result.Success)
            return Ok(result);

        // Malformed request payload rather than a failed login.
        if (result.ErrorMessage == "Invalid request payload.")
            return BadRequest(result);

        // Every other unsuccessful result, whatever its message, becomes 401 with the response
        // body attached.
        return Unauthorized(result);
    }
}
