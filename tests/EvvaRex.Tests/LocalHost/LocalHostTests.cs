/*
 * Starts the LocalHost web API in process, with the services and pipeline Program configures, and
 * tests it over HTTP and through its services. The tests cover login refusals, the GraphQL health
 * check, the login page, schema coverage of every resolver method, JWT authentication, the GraphQL
 * error filter and the WebSocket URL. xUnit shares one LocalHostFixture across the test class; it
 * starts Kestrel on a free port, builds an HttpClient on the bound address and stops the host in
 * DisposeAsync. Tokens come either from the host's own LoginService, invoked by reflection, or
 * from Token, which signs the same claims with another key.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Security.Claims;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using EvvaRex.Infrastructure.Tenancy;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.WebApi.LocalHost;
using EvvaRex.WebApi.LocalHost.Configuration;
using HotChocolate;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using Xunit;

namespace EvvaRex.Tests.LocalHost
{
    /// <summary>019's host as Program builds it (ConfigureServices, ConfigurePipeline), on Kestrel at 127.0.0.1.</summary>
    public sealed class LocalHostFixture : IAsyncLifetime
    {
        /// <summary>
        /// Microsoft.IdentityModel refuses HmacSha256 keys shorter than 256 bits, so this key must
        /// be at least 32 bytes. The other key in the token test follows the same rule.
        /// </summary>
        public const string SigningKey = "a signing key of the test run, 32 bytes or more";
        public WebApplication App { get; private set; }
        public HttpClient Client { get; private set; }

        public async Task InitializeAsync()
        {
            // the host assembly as the application, so its controllers (api/auth) are found as when it runs
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { EnvironmentName = "Development", ApplicationName = typeof(Program).Assembly.GetName().Name });
            // Port 0 lets the OS pick a free port; the address actually bound is read after the
            // host starts.
            builder.WebHost.UseUrls("http://127.0.0.1:0");
            builder.Configuration["ApiBaseUrl"] = "http://127.0.0.1:5080/";
            builder.Configuration["Jwt:SigningKey"] = SigningKey;
            // ConfigureServices must run before Build and ConfigurePipeline after it, and both
            // before StartAsync.
            Program.ConfigureServices(builder);
            App = builder.Build();
            Program.ConfigurePipeline(App);
            await App.StartAsync();
            // The server addresses feature holds the real port only after StartAsync.
            var address = App.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            Client = new HttpClient { BaseAddress = new Uri(address) };
        }

        public async Task DisposeAsync()
        {
            Client.Dispose();
            await App.StopAsync();
            await App.DisposeAsync();
        }
    }

    public class LocalHostTests : IClassFixture<LocalHostFixture>
    {
        private readonly LocalHostFixture _host;
        public LocalHostTests(LocalHostFixture host) => _host = host;

        /// <summary>
        /// Posts {"query": ...} as JSON to the relative path graphql, resolved against the
        /// fixture's base address, with an optional bearer token.
        /// </summary>
        private Task<HttpResponseMessage> PostGraphQl(string query, string token = null)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, "graphql")
            {
                Content = new StringContent(JsonSerializer.Serialize(new { query }), Encoding.UTF8, "application/json")
            };
            if (token != null)
                request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
            return _host.Client.SendAsync(request);
        }

        // a token as the login issues it to a signed-in user: the host's own LoginService
        private string LoginToken()
        {
            using var scope = _host.App.Services.CreateScope();
            var login = scope.ServiceProvider.GetRequiredService<LoginService>();
            // Reflection reaches the private GenerateJwtToken(user, tenant, session). If that
            // method is renamed or its parameters change, GetMethod gives null or Invoke throws,
            // and these tests fail at run time rather than at compile time.
            return (string)typeof(LoginService).GetMethod("GenerateJwtToken", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(login, new object[] { "cajero", "T1", "S1" });
        }

        // the claims, issuer, audience and algorithm of LoginService.GenerateJwtToken under another key
        private static string Token(string key)
        {
            var credentials = new SigningCredentials(new SymmetricSecurityKey(Encoding.UTF8.GetBytes(key)), SecurityAlgorithms.HmacSha256);
            // Expires a day ahead, so the signing key is the only thing that differs from a host
            // token.
            var token = new JwtSecurityToken("EvvaRex.WebApi.LocalHost", "EvvaRex.UI.Blazor",
                new[] { new Claim(ClaimTypes.Name, "cajero"), new Claim("TenantId", "T1"), new Claim("SessionId", "S1") },
                expires: DateTime.Now.AddDays(1), signingCredentials: credentials);
            return new JwtSecurityTokenHandler().WriteToken(token);
        }

        [Fact]
        public async Task LoginRefusesAnUnactivatedTenantAndAnEmptyUser()
        {
            // Posts the login payload with a fixed tenant id and password; only the user name
            // varies.
            Task<HttpResponseMessage> Login(string user) => _host.Client.PostAsync("api/auth/login",
                new StringContent(JsonSerializer.Serialize(new { tenantId = "900123456", userName = user, password = "clave" }), Encoding.UTF8, "application/json"));

            // no tenant.json and no activation: no licence pack, so no connection for the tenant, and none is written
            var notActivated = await Login("cajero");
            Assert.Equal(HttpStatusCode.Unauthorized, notActivated.StatusCode);
            Assert.Contains("not activated", await notActivated.Content.ReadAsStringAsync());
            Assert.False(File.Exists(System.IO.Path.Combine(_host.App.Environment.ContentRootPath, "tenant.json")));

            // A whitespace-only user name counts as missing and is expected to give 400 with the
            // payload message.
            var emptyUser = await Login(" ");
            Assert.Equal(HttpStatusCode.BadRequest, emptyUser.StatusCode);
            Assert.Contains("Invalid request payload.", await emptyUser.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task HealthCheckAnswers()
        {
            var response = await PostGraphQl("{ getHealthCheck }");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("EvvaRex LocalHost API is healthy", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task LoginPageRendersItsForm()
        {
            var response = await _host.Client.GetAsync("login");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            var html = await response.Content.ReadAsStringAsync();
            Assert.Contains("<form", html);
            Assert.Contains("blazor.server.js", html);
        }

        [Fact]
        public async Task SchemaCarriesEveryOperationTheResolversDeclare()
        {
            // Introspection lists the field names of the query, mutation and subscription roots.
            var response = await PostGraphQl("{ __schema { queryType { fields { name } } mutationType { fields { name } } subscriptionType { fields { name } } } }");
            using var json = JsonDocument.Parse(await response.Content.ReadAsStringAsync());
            var schema = json.RootElement.GetProperty("data").GetProperty("__schema");
            string[] Fields(string root) => schema.GetProperty(root).GetProperty("fields").EnumerateArray()
                .Select(f => f.GetProperty("name").GetString()).ToArray();

            // Because && binds tighter than ||, the namespace test applies only together with the
            // Queries suffix. A type ending in Mutations or Subscriptions, or carrying
            // ExtendObjectType, is taken from anywhere in the assembly.
            var resolverTypes = typeof(DomainValidationException).Assembly.GetTypes()
                .Where(t => t.Namespace?.StartsWith("EvvaRex.WebApi.LocalHost.Resolvers") == true && t.Name.EndsWith("Queries")
                    || t.Name.EndsWith("Mutations") || t.Name.EndsWith("Subscriptions") || t.GetCustomAttribute<HotChocolate.Types.ExtendObjectTypeAttribute>() != null);
            int count = 0;
            foreach (var type in resolverTypes)
            {
                // The root is the type named by ExtendObjectType, else the class's own name. A
                // root ending in Queries maps to queryType, one ending in Mutations to
                // mutationType, and any other to subscriptionType.
                var root = type.GetCustomAttribute<HotChocolate.Types.ExtendObjectTypeAttribute>()?.ExtendsType?.Name ?? type.Name;
                var fields = Fields(root.EndsWith("Queries") ? "queryType" : root.EndsWith("Mutations") ? "mutationType" : "subscriptionType");
                // DeclaredOnly keeps inherited public methods such as ToString out of the check.
                foreach (var method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    // Without GraphQLName, the expected field is the method name with a lower-case
                    // first letter and any trailing Async dropped: GetHealthCheckAsync gives
                    // getHealthCheck.
                    var name = method.GetCustomAttribute<GraphQLNameAttribute>()?.Name
                        ?? char.ToLowerInvariant(method.Name[0]) + method.Name.Substring(1);
                    Assert.Contains(name.EndsWith("Async") ? name[..^5] : name, fields);
                    count++;
                }
            }
            // At least six methods must be checked, so a filter that finds no resolvers can't pass
            // with nothing asserted.
            Assert.True(count >= 6);
        }

        [Fact]
        public async Task TokenTheLoginIssuesIsAuthenticatedAndAnotherIsNot()
        {
            // another key: the request stays anonymous and is answered
            var anonymous = await PostGraphQl("{ getHealthCheck }", Token("another key of 32 bytes or more, not the host's"));
            Assert.Equal(HttpStatusCode.OK, anonymous.StatusCode);

            // the host's key: the user is authenticated, so its tenant is looked up in the licence pack; with no
            // activation there is none and the request is refused
            var authenticated = await PostGraphQl("{ getHealthCheck }", LoginToken());
            // Any status other than 200 passes.
            Assert.NotEqual(HttpStatusCode.OK, authenticated.StatusCode);
        }

        [Fact]
        public void ValidationExceptionBecomesErrorWithEstadoValidar()
        {
            var estado = new EstadoProceso();
            // A DomainValidationException should become a generic validation error carrying the
            // very same EstadoProceso under estadoValidar.
            var error = new EstadoValidarErrorFilter().OnError(
                ErrorBuilder.New().SetMessage("boom").SetException(new DomainValidationException(estado)).Build());

            Assert.Equal("Validation error", error.Message);
            Assert.Equal("VALIDATION_ERROR", error.Code);
            Assert.Same(estado, error.Extensions["estadoValidar"]);

            // An UnauthorizedAccessException should get code UNAUTHORIZED and a new EstadoProceso
            // holding at least one finding.
            var unauthorized = new EstadoValidarErrorFilter().OnError(
                ErrorBuilder.New().SetMessage("boom").SetException(new UnauthorizedAccessException("no session")).Build());
            Assert.Equal("UNAUTHORIZED", unauthorized.Code);
            Assert.True(((EstadoProceso)unauthorized.Extensions["estadoValidar"]).TieneInconsistencias);
        }

        [Fact]
        public void GraphQlWebSocketEndpointKeepsThePathOfTheApiBaseUrl()
        {
            var configuration = new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string> { [ApiBaseUrlResolver.ConfigurationKey] = "https://erp.example/tienda" }).Build();

            // The https scheme becomes wss, the host and the /tienda path are kept, and /graphql
            // is appended.
            Assert.Equal("wss://erp.example/tienda/graphql", ApiBaseUrlResolver.GetGraphQlWebSocketUri(configuration).ToString());
        }
    }
}
