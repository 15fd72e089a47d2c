/*
 * Runs the UseLegacyApiServices middleware in a small pipeline and checks which services URL
 * ServicesFactory picks for each request. The choice depends on the tenant claim and on the local
 * URL the resolver returns for that tenant. The terminal handler reads the selection while the
 * request is still inside the pipeline.
 */
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.WebApi.LocalHost.Configuration;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace EvvaRex.Tests.LocalHost
{
    public class LegacyApiServicesMiddlewareTests
    {
        // tenant A has a local service, tenant B has none
        private sealed class Resolver : ITenantConnectionResolver
        {
            private readonly Dictionary<string, string> _urls = new() { ["A"] = "http://localhost:5001/", ["B"] = null };
            public Task<string> GetConnectionStringAsync(string customerId) => Task.FromResult<string>(null);
            public Task<string> GetConnectionStringAsync(UserCredentials credentials) => Task.FromResult<string>(null);
            public Task<string> GetServiceLocalUrlAsync(string customerId) => Task.FromResult(_urls[customerId]);
        }

        [Fact]
        public async Task A_tenant_without_a_local_url_is_not_sent_to_the_previous_tenants_service()
        {
            // ServicesFactory keeps these settings as static state, so they are saved here and put
            // back in the finally block for the other tests.
            var (url, allowed, local) = (ServicesFactory.LocalServiceUrl, ServicesFactory.LocalModeAllowed, ServicesFactory.LocalMode);
            var services = new ServiceCollection().AddSingleton<ITenantConnectionResolver, Resolver>().BuildServiceProvider();
            var app = new ApplicationBuilder(services);
            app.UseLegacyApiServices();
            string selected = null;
            // Reads the URL during the request, after the middleware has run for it.
            app.Run(_ => { selected = ServicesFactory.SelectServicesUrl(); return Task.CompletedTask; });
            var pipeline = app.Build();
            // A non-empty authentication type makes the identity authenticated, and the tenant
            // comes from its TenantId claim.
            Task Send(string tenant) => pipeline(new DefaultHttpContext
            {
                RequestServices = services,
                User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim("TenantId", tenant) }, "Bearer"))
            });
            try
            {
                await Send("A");
                Assert.Equal("http://localhost:5001/", selected);
                // B is sent after A, so a URL left over from A would show here. B's null URL must
                // fall back to the cloud URL.
                await Send("B");
                Assert.Equal(ServicesFactory.CloudServicesUrl, selected);
            }
            finally { (ServicesFactory.LocalServiceUrl, ServicesFactory.LocalModeAllowed, ServicesFactory.LocalMode) = (url, allowed, local); }
        }
    }
}
