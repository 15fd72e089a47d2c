/*
 * Configures and starts a self-hosted ASP.NET Core process that can run as a Windows service or
 * under systemd, serving REST controllers, a HotChocolate GraphQL server and interactive
 * server-rendered Blazor components from one host. Startup loads the configuration layers,
 * registers services through ConfigureServices (core services, then UI services, with GraphQL
 * setup called from the core step), builds the app and wires the pipeline through
 * ConfigurePipeline. Requests authenticate with JWT bearer tokens. A scoped DapperContext factory
 * combines the token's claims, a session password kept encrypted in the memory cache and a tenant
 * connection string. Any UnauthorizedAccessException raised further down the pipeline becomes a
 * 401 response.
 */
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Endpoints;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.HttpOverrides;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Hosting.WindowsServices;
using EvvaRex.BussinessObjects.FInjection;
using EvvaRex.Infrastructure.Tenancy;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Contracts;
using EvvaRex.Tools.Dapper;
using EvvaRex.UI.Blazor.GraphQL.State;
using EvvaRex.UI.Blazor.Services;
using EvvaRex.WebApi.LocalHost;
using EvvaRex.WebApi.LocalHost.Configuration;
using EvvaRex.WebApi.LocalHost.Printing;
using EvvaRex.WebApi.LocalHost.Resolvers;
using EvvaRex.WebApi.LocalHost.Resolvers.Abh;
using EvvaRex.WebApi.LocalHost.Resolvers.EvvaRex;
using EvvaRex.WebApi.LocalHost.Resolvers.Parking;
using EvvaRex.WebApi.LocalHost.Resolvers.Parking.InputTypes;
using EvvaRex.WebApi.LocalHost.Resolvers.Salud;
using EvvaRex.WebApi.LocalHost.Resolvers.Security;
using EvvaRex.WebApi.LocalHost.Resolvers.UserPreferences;
using EvvaRex.WebApi.LocalHost.Resolvers.UserPreferences.InputTypes;
using EvvaRex.WebApi.LocalHost.Resolvers.UserPreferences.Types;
using EvvaRex.WebApi.LocalHost.Resolvers.ValidationTasks;
using EvvaRex.WebApi.LocalHost.Resolvers.ValidationTasks.InputTypes;
using EvvaRex.WebApi.LocalHost.Resolvers.ValidationTasks.Types;
using Radzen;
using StrawberryShake.Transport.WebSockets;
using Microsoft.AspNetCore.Builder;

// The content root read on the next lines is fixed here, so the working directory is set before
// any service or relative path is resolved.
var builder = WebApplication.CreateBuilder(args);
// Stats/PDF dependen del working directory. Si el servicio corre como "Local System",
// el default es C:\Windows\system32 y las URLs relativas fallan silenciosamente.
Directory.SetCurrentDirectory(builder.Environment.ContentRootPath);
// Added after the default sources, so keys in this optional file override appsettings.json and the
// environment-specific file; a missing file is ignored.
builder.Configuration.AddJsonFile("appsettings.Local.json", optional: true, reloadOnChange: true);
builder.ConfigureDevelopmentCustomerTls();
ConfigureServices(builder);
// Build freezes the service collection, so every registration above must happen before this call.
var webApp = builder.Build();
ConfigurePipeline(webApp);
webApp.Run();

partial class Program
{
    /// <summary>
    /// Core services are registered before UI services; GraphQL registration runs as the last step
    /// of the core group.
    /// </summary>
    internal static void ConfigureServices(WebApplicationBuilder hostBuilder)
    {
        ConfigureCoreServices(hostBuilder);
        ConfigureUiServices(hostBuilder);
    }

    internal static void ConfigureCoreServices(WebApplicationBuilder hostBuilder)
    {
        // The instance is discarded right away, so only whatever its constructor does has an
        // effect here.
        _ = new DocumentosElectronicosBridgeFI();

        // UseWindowsService and UseSystemd each apply only when the process is actually started by
        // that service manager, so both can be called and the same binary also runs as a console
        // app.
        hostBuilder.Host.UseWindowsService(options =>
        {
            options.ServiceName = "EvvaRex Local Service";
        });
        hostBuilder.Host.UseSystemd();

        hostBuilder.Services.AddControllers();
        hostBuilder.Services.AddEndpointsApiExplorer();
        hostBuilder.Services.AddSwaggerGen();

        hostBuilder.Services.AddMemoryCache();
        hostBuilder.Services.AddDataProtection();

        hostBuilder.Services.AddAuthentication(options =>
        {
            options.DefaultAuthenticateScheme = "Bearer";
            options.DefaultChallengeScheme = "Bearer";
        }).AddJwtBearer(options =>
        {
            // A token is accepted only if its issuer, audience, lifetime and signature all
            // validate. The signing key is the UTF-8 bytes of the configuration value named by
            // LoginService.JwtSigningKeySetting, so that setting must be present when the options
            // are built.
            options.TokenValidationParameters = new Microsoft.IdentityModel.Tokens.TokenValidationParameters
            {
                ValidateIssuer = true,
                ValidateAudience = true,
                ValidateLifetime = true,
                ValidateIssuerSigningKey = true,
                ValidIssuer = "EvvaRex.WebApi.LocalHost",
                ValidAudience = "EvvaRex.UI.Blazor",
                IssuerSigningKey = new Microsoft.IdentityModel.Tokens.SymmetricSecurityKey(System.Text.Encoding.UTF8.GetBytes(hostBuilder.Configuration[LoginService.JwtSigningKeySetting]))
            };
        });

        hostBuilder.Services.AddAuthorization();

        // Typed client: each IAuthService gets an HttpClient whose base address comes from
        // configuration through ApiBaseUrlResolver.
        hostBuilder.Services.AddHttpClient<IAuthService, AuthServiceClient>(client =>
            client.BaseAddress = ApiBaseUrlResolver.GetBaseUri(hostBuilder.Configuration));
        // Registered in DI because AddHttpMessageHandler below resolves the handler from the
        // container when building the GraphQL HTTP client.
        hostBuilder.Services.AddScoped<AuthorizationMessageHandler>();
        hostBuilder.Services.AddScoped<IAbhService, AbhServiceClient>();
        // The GraphQL client uses two transports: HTTP, with AuthorizationMessageHandler added to
        // its handler chain, and a separate WebSocket endpoint, both resolved from configuration.
        hostBuilder.Services.AddAbhGraphQLClient()
            .ConfigureHttpClient(
                client => client.BaseAddress = ApiBaseUrlResolver.GetGraphQlHttpUri(hostBuilder.Configuration),
                clientBuilder => clientBuilder.AddHttpMessageHandler<AuthorizationMessageHandler>())
            .ConfigureWebSocketClient(client => client.Uri = ApiBaseUrlResolver.GetGraphQlWebSocketUri(hostBuilder.Configuration));

        // Configuración de multi-tenant
        var tenantPath = System.IO.Path.Combine(hostBuilder.Environment.ContentRootPath, "tenant.json");
        // Added after appsettings.Local.json, so tenant.json values win on key conflicts; the file
        // is optional and reloads when it changes.
        hostBuilder.Configuration.AddJsonFile(tenantPath, optional: true, reloadOnChange: true);
        
        hostBuilder.Services.Configure<TenantOptions>(hostBuilder.Configuration.GetSection("Tenants"));
        hostBuilder.Services.Configure<LicencingOptions>(hostBuilder.Configuration.GetSection("Licencing"));
        hostBuilder.Services.AddSingleton<ITenantConnectionResolver, TenantConnectionResolver>();
        hostBuilder.Services.AddScoped<ITenantSetupService, TenantSetupService>();

        // Configuración de HttpContextAccessor para acceder al JWT
        hostBuilder.Services.AddHttpContextAccessor();
        // Built once per scope. It needs the current request's user, a cache entry for that user's
        // session and the tenant's connection string; any missing piece throws
        // UnauthorizedAccessException, which the first middleware turns into a 401.
        hostBuilder.Services.AddScoped<DapperContext>(sp =>
        {
            var httpContext = sp.GetRequiredService<IHttpContextAccessor>().HttpContext;
            // When there is no HttpContext, all three values are null and the check below throws.
            var tenantId = httpContext?.User.FindFirst("TenantId")?.Value;
            var sessionId = httpContext?.User.FindFirst("SessionId")?.Value;
            var username = httpContext?.User.Identity?.Name;

            if (string.IsNullOrEmpty(tenantId) || string.IsNullOrEmpty(sessionId) || string.IsNullOrEmpty(username))
            {
                throw new System.UnauthorizedAccessException("Required claims are missing from the request token.");
            }
            
            var cache = sp.GetRequiredService<IMemoryCache>();
            // The session password is cached in protected form under a key derived from the
            // token's SessionId; once the entry is evicted or expires, every new scope for that
            // session fails here.
            if (!cache.TryGetValue($"SqlAuth_Session_{sessionId}", out string? encryptedPass))
            {
                throw new System.UnauthorizedAccessException("Session expired or invalid.");
            }
            
            var dataProtectionProvider = sp.GetRequiredService<IDataProtectionProvider>();
            // Unprotect succeeds only with the same purpose string used when the value was
            // protected. A payload that fails to unprotect throws a cryptographic exception, not
            // UnauthorizedAccessException.
            var protector = dataProtectionProvider.CreateProtector("EvvaRex.SqlAuth");
            var password = protector.Unprotect(encryptedPass!);
            var machineName = string.Empty;
            // The station entry is optional. A missing or whitespace-only value leaves the machine
            // name empty; otherwise it is trimmed, so " POS-01 " becomes "POS-01".
            if (cache.TryGetValue($"SqlAuth_Station_{sessionId}", out string? storedMachineName) &&
                !string.IsNullOrWhiteSpace(storedMachineName))
            {
                machineName = storedMachineName.Trim();
            }

            var resolver = sp.GetRequiredService<ITenantConnectionResolver>();
            // The factory delegate is synchronous, so the asynchronous lookup is blocked on until
            // the connection string is available.
            var connStr = resolver.GetConnectionStringAsync(tenantId!).GetAwaiter().GetResult();

            var creds = new EvvaRex.Modelos.Shared.UserCredentials
            {
                Usuario = username,
                Password = password,
                CustomerId = tenantId!,
                MachineName = machineName,
                AppMode = 90
            };
            return EvvaRex.Tools.Dapper.Cx.DapperCxFromUserCreds.Invoke(creds, connStr);
        });

        hostBuilder.Services.AddScoped<LoginService>();

        // Comanda print queue (in-process local)
        hostBuilder.Services.AddSingleton<IComandaPrintCoordinator, ComandaPrintCoordinator>();
        // One singleton instance is exposed three ways: as itself, as IComandaPrintQueue and as
        // the hosted service. Without the forwarding factories, AddHostedService would build a
        // second instance, and items enqueued by callers would never reach the running background
        // loop.
        hostBuilder.Services.AddSingleton<ComandaPrintQueueHostedService>();
        hostBuilder.Services.AddSingleton<IComandaPrintQueue>(sp => sp.GetRequiredService<ComandaPrintQueueHostedService>());
        hostBuilder.Services.AddHostedService(sp => sp.GetRequiredService<ComandaPrintQueueHostedService>());

        ConfigureServicesGraphQl(hostBuilder);
    }

    internal static void ConfigureUiServices(WebApplicationBuilder hostBuilder)
    {
        hostBuilder.Services.AddSignalR(options =>
        {
            // 1024 * 1024 * 10 is 10,485,760 bytes per incoming hub message, the limit for
            // messages from interactive Blazor circuits.
            options.MaximumReceiveMessageSize = 1024 * 1024 * 10; // 10MB
        });

        hostBuilder.Services.AddRadzenComponents();

        hostBuilder.Services.AddRazorComponents()
            .AddInteractiveServerComponents();

        hostBuilder.Services.AddScoped<NavMenuService>();
        hostBuilder.Services.AddScoped<LayoutService>();
        hostBuilder.Services.AddScoped<DialogService>();
        hostBuilder.Services.AddScoped<NotificationService>();
        hostBuilder.Services.AddScoped<VldHelperService>();
        hostBuilder.Services.AddScoped<BlazorPro.BlazorSize.IResizeListener, BlazorPro.BlazorSize.ResizeListener>();

        hostBuilder.Services.AddScoped<IOrderService, OrderService>();
        hostBuilder.Services.AddScoped<IComandaPrintService, ComandaPrintService>();
        hostBuilder.Services.AddScoped<IUserPreferencesService, UserPreferencesService>();
        hostBuilder.Services.AddScoped<IInteropService, InteropService>();
        hostBuilder.Services.AddScoped<IParkingService, ParkingServiceClient>();
        hostBuilder.Services.AddScoped<IParkingPrintService, ParkingPrintService>();

        hostBuilder.Services.AddScoped<IUbicacionService, UbicacionService>();

        // Singleton lifetime: one store is shared by every scope and circuit, while the tenant
        // accessor and catalog cache around it are scoped.
        hostBuilder.Services.AddSingleton<CatalogCacheStore>();
        hostBuilder.Services.AddScoped<ICurrentTenantAccessor, JwtTenantAccessor>();
        hostBuilder.Services.AddScoped<ICatalogCache, TenantCatalogCache>();
        hostBuilder.Services.AddScoped<ICatalogService, CatalogService>();

        hostBuilder.Services.AddScoped<IProtectedLocalStorageService, ProtectedLocalStorageService>();

        hostBuilder.Services.AddScoped<CustomAuthStateProvider>();
        hostBuilder.Services.AddScoped<IAuthTokenHydrationService, AuthTokenHydrationService>();
        hostBuilder.Services.AddScoped<GrapQLHelperService>();
        // Forwarded to the scoped CustomAuthStateProvider, so components asking for
        // AuthenticationStateProvider and code using the concrete type share one instance per
        // scope.
        hostBuilder.Services.AddScoped<AuthenticationStateProvider>(sp => sp.GetRequiredService<CustomAuthStateProvider>());
    }

    internal static void ConfigureServicesGraphQl(WebApplicationBuilder hostBuilder)
    {
        // GraphQL Server.
        const int graphqlMaxRequestSizeBytes = 20 * 1000 * 1024;
        // 20 * 1000 * 1024 is 20,480,000 bytes, a little under 20 MiB (20,971,520). Larger GraphQL
        // requests are rejected.
        hostBuilder.Services.AddGraphQLServer(maxAllowedRequestSize: graphqlMaxRequestSizeBytes)
            .AddAuthorization()
            .AddErrorFilter<EstadoValidarErrorFilter>()
            .TryAddTypeInterceptor<ModelTypeInterceptor>()
            .AddConvention<HotChocolate.Types.Descriptors.INamingConventions, AsciiNamingConventions>()
            .AddConvention<HotChocolate.Types.Descriptors.ITypeInspector, DistinctEnumValuesTypeInspector>()
            .AddInMemorySubscriptions()
            .BindRuntimeType<System.Collections.IDictionary, HotChocolate.Types.AnyType>()
            .BindRuntimeType<EvvaRex.Modelos.Shared.Search.IEasySearchParms, HotChocolate.Types.AnyType>()
            .AddType<EvvaRex.WebApi.LocalHost.Resolvers.Abh.InputTypes.DocModelInputType>()
            .AddType<EvvaRex.WebApi.LocalHost.Resolvers.Abh.InputTypes.CondicionesPedidoInputType>()
            .AddType<EvvaRex.WebApi.LocalHost.Resolvers.Abh.InputTypes.CondicionItemInputType>()
            .AddType<EvvaRex.WebApi.LocalHost.Resolvers.Abh.InputTypes.DocumentoDetalleBaseInputType>()
            .AddType<EvvaRex.Modelos.Shared.Transaccional.Merlin_MovimientoDocumentosFacturacion_Enc>()
            .AddType<EvvaRex.WebApi.LocalHost.Resolvers.Abh.InputTypes.ItemModelInputType>()
            .AddType<EvvaRex.WebApi.LocalHost.Resolvers.InputTypes.AuthorizeRequestInputType>()
            .AddType<EvvaRex_PreferenciasUsuarioInputType>()
            .AddType<EvvaRex_PreferenciasUsuarioObjectType>()
            .AddType<ParkingCheckInInputType>()
            .AddType<ParkingSaveCheckInPhotoInputType>()
            .AddType<ParkingValidateExitInputType>()
            .AddType<MerlinTaskInfoInputType>()
            .AddType<ValidationTaskRunResultObjectType>()
            .AddQueryType<EvvaRexQueries>()
                .AddTypeExtension<AbhQueryExtensions>()
                .AddTypeExtension<UserPreferencesQueryExtensions>()
                .AddTypeExtension<ParkingQueryExtensions>()
                .AddTypeExtension<SaludFevRipsQueryExtensions>()
            .AddMutationType<EvvaRexMutations>()
                .AddTypeExtension<AbhMutationExtensions>()
                .AddTypeExtension<UserPreferencesMutationExtensions>()
                .AddTypeExtension<ParkingMutationExtensions>()
                .AddTypeExtension<SaludFevRipsMutationExtensions>()
                .AddTypeExtension<ValidationTasksMutationExtensions>()
                .AddTypeExtension<SecurityTicketsMutationExtensions>()
            .AddSubscriptionType<EvvaRexSubscriptions>()
                .AddTypeExtension<AbhSubscriptionExtensions>();
    }

    /// <summary>
    /// Middleware runs first, then GraphQL and controller endpoints are mapped, then the Razor
    /// component endpoints.
    /// </summary>
    internal static void ConfigurePipeline(WebApplication webApp)
    {
        ConfigureMiddleware(webApp);
        ConfigurePipelineGraphQl(webApp);
        ConfigureRazorComponents(webApp);
    }

    internal static void ConfigureMiddleware(WebApplication webApp)
    {
        // Registered first so it wraps every later middleware and endpoint. It catches only
        // UnauthorizedAccessException (for example from the DapperContext factory), sets status
        // 401 and writes the exception message as the body.
        webApp.Use(async (context, next) =>
        {
            try
            {
                await next();
            }
            catch (UnauthorizedAccessException ex)
            {
                context.Response.StatusCode = 401;
                await context.Response.WriteAsync(ex.Message);
            }
        });

        if (webApp.Environment.IsDevelopment())
        {
            webApp.UseSwagger();
            webApp.UseSwaggerUI();
        }

        if (!webApp.Environment.IsDevelopment())
        {
            // HTTPS redirection is skipped in development, where Swagger is enabled instead.
            webApp.UseHttpsRedirection();
        }
        webApp.UseStaticFiles(new StaticFileOptions
        {
            OnPrepareResponse = ctx =>
            {
                // Garantiza que el browser re-check el service worker en cada navegación
                if (ctx.Context.Request.Path.Equals("/service-worker.js", StringComparison.OrdinalIgnoreCase))
                {
                    // Applied only to this exact path (case-insensitive); all other static files
                    // keep the default caching headers.
                    ctx.Context.Response.Headers.CacheControl = "no-cache, no-store, must-revalidate";
                }
            }
        });

        // Authentication comes before the legacy API services and authorization, so the request
        // user is already populated when they run.
        webApp.UseAuthentication();

        webApp.UseLegacyApiServices();
        
        webApp.UseAuthorization();

        // Antiforgery must come after authentication and authorization so it can read the
        // authenticated user.
        webApp.UseAntiforgery();
    }

    internal static void ConfigurePipelineGraphQl(WebApplication webApp)
    {
        // WebSocket support must be enabled before MapGraphQL for subscriptions over the WebSocket
        // transport to connect.
        webApp.UseWebSockets();
        webApp.MapControllers();
        webApp.MapGraphQL();
    }

    internal static void ConfigureRazorComponents(WebApplication webApp)
    {
        // AddAdditionalAssemblies scans the UI assembly, located through typeof(...).Assembly, for
        // routable components besides those in this project.
        webApp.MapRazorComponents<App>()
            .AddInteractiveServerRenderMode()
            .AddAdditionalAssemblies(typeof(EvvaRex.UI.Blazor.Dummy).Assembly);
    }
}
