using EvvaRex.Modelos.Shared.Api;

namespace EvvaRex.WebApi.LocalHost.Configuration;

/// <summary>
/// Con un usuario autenticado que tenga TenantId, resuelve LocalServiceUrl
/// y activa LocalMode en ServicesFactory.
/// Sin autenticación, no toca nada.
/// </summary>
public static class LegacyApiServicesMiddleware
{
    public static IApplicationBuilder UseLegacyApiServices(this IApplicationBuilder app)
    {
        return app.Use(async (context, next) =>
        {
            if (context.User.Identity?.IsAuthenticated == true)
            {
                // Only a non-blank TenantId claim leads to a lookup; a missing or whitespace claim
                // skips straight to the next middleware.
                var tenantId = context.User.FindFirst("TenantId")?.Value;
                if (!string.IsNullOrWhiteSpace(tenantId))
                {
                    var resolver = context.RequestServices.GetRequiredService<ITenantConnectionResolver>();
                    string? localUrl;
                    localUrl = await resolver.GetServiceLocalUrlAsync(tenantId);

                    // The values set here are static, so they stay in place for later requests
                    // until something assigns them again; a tenant with a blank URL turns local
                    // mode off, so it does not go on to the previous tenant's local service.
                    if (!string.IsNullOrWhiteSpace(localUrl))
                    {
                        ServicesFactory.LocalServiceUrl = localUrl;
                        ServicesFactory.LocalModeAllowed = true;
                        ServicesFactory.LocalMode = true;
                    }
                    else
                        ServicesFactory.LocalMode = false;
                }
            }

            // Runs in every case, so this middleware never ends a request itself.
            await next();
        });
    }
}
