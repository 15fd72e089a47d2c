using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using EvvaRex.Infrastructure.Tenancy;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Auth;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.IdentityModel.Tokens;
using Xunit;

namespace EvvaRex.Tests.Tenancy
{
    public class TenancyTests
    {
        // The services as 019's Program registers them, over a content root of their own (no tenant.json).
        private static IServiceProvider Services(string contentRoot, Dictionary<string, string> settings = null)
        {
            var builder = Host.CreateApplicationBuilder(new HostApplicationBuilderSettings { ContentRootPath = contentRoot, DisableDefaults = true });
            builder.Configuration.AddInMemoryCollection(settings ?? new Dictionary<string, string>());
            builder.Configuration.AddJsonFile(Path.Combine(contentRoot, "tenant.json"), optional: true, reloadOnChange: false);
            builder.Services.AddMemoryCache();
            builder.Services.AddDataProtection();
            builder.Services.Configure<TenantOptions>(builder.Configuration.GetSection("Tenants"));
            builder.Services.Configure<LicencingOptions>(builder.Configuration.GetSection("Licencing"));
            builder.Services.AddSingleton<ITenantConnectionResolver, TenantConnectionResolver>();
            builder.Services.AddScoped<ITenantSetupService, TenantSetupService>();
            builder.Services.AddScoped<LoginService>();
            return builder.Services.BuildServiceProvider().CreateScope().ServiceProvider;
        }

        private static string NewContentRoot() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "evvarex-tenancy-" + Guid.NewGuid().ToString("N"))).FullName;

        [Fact]
        public async Task Login_of_a_tenant_without_activation_answers_not_activated()
        {
            var root = NewContentRoot();
            var login = Services(root).GetRequiredService<LoginService>();

            var ex = await Assert.ThrowsAsync<UnauthorizedAccessException>(() =>
                login.AuthenticateAsync(new LoginRequest { TenantId = "900123456", UserName = "cajero", Password = "clave" }));

            Assert.Contains("not activated", ex.Message);
            Assert.False(File.Exists(Path.Combine(root, "tenant.json")));
        }

        [Fact]
        public async Task Login_with_an_empty_user_is_an_invalid_request()
        {
            var login = Services(NewContentRoot()).GetRequiredService<LoginService>();

            var result = await login.AuthenticateAsync(new LoginRequest { TenantId = "900123456", UserName = " ", Password = "clave" });

            Assert.False(result.Success);
            Assert.Equal("Invalid request payload.", result.ErrorMessage);
        }

        [Fact]
        public void Token_the_login_signs_validates_with_the_hosts_signing_key_setting()
        {
            var settings = new Dictionary<string, string> { [LoginService.JwtSigningKeySetting] = "a-signing-key-of-at-least-32-bytes-long" };
            var login = Services(NewContentRoot(), settings).GetRequiredService<LoginService>();
            var generate = typeof(LoginService).GetMethod("GenerateJwtToken", BindingFlags.NonPublic | BindingFlags.Instance);
            var token = (string)generate.Invoke(login, new object[] { "cajero", "900123456", "session-1" });

            // As 019's Program checks bearer tokens, its key read from the same setting.
            var parameters = new TokenValidationParameters
            {
                ValidateIssuer = true,
                ValidateAudience = true,
                ValidateLifetime = true,
                ValidateIssuerSigningKey = true,
                ValidIssuer = "EvvaRex.WebApi.LocalHost",
                ValidAudience = "EvvaRex.UI.Blazor",
                IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(settings[LoginService.JwtSigningKeySetting]))
            };
            var principal = new JwtSecurityTokenHandler().ValidateToken(token, parameters, out _);

            Assert.Equal("900123456", principal.FindFirst("TenantId")?.Value);
        }

        [Fact]
        public async Task Tenant_connection_is_refused_without_a_licence_pack_or_a_tenant_id()
        {
            var resolver = Services(NewContentRoot()).GetRequiredService<ITenantConnectionResolver>();

            var noPack = await Assert.ThrowsAsync<KeyNotFoundException>(() => resolver.GetConnectionStringAsync("900123456"));
            Assert.Contains("License pack", noPack.Message);
            await Assert.ThrowsAsync<KeyNotFoundException>(() => resolver.GetConnectionStringAsync(" "));
        }
    }
}
