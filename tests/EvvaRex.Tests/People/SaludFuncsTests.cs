/*
 * Checks that SaludFuncs.GetAPIService renews a token close to expiring before it hands out its
 * client. A local HttpListener answers one request with a new token and reports the path it was
 * called on. The private static settings of SaludFuncs are set by reflection to point at that
 * listener.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Salud;
using Xunit;

namespace EvvaRex.Tests.People
{
    public class SaludFuncsTests
    {
        [Fact]
        public async Task A_token_about_to_expire_is_renewed_once_before_the_call()
        {
            // Binding to port 0 lets the system pick a free port, which is read and then released
            // for the HttpListener.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            // The server answers a single request and returns its path, so only one call is
            // served.
            var server = Task.Run(async () =>
            {
                var ctx = await listener.GetContextAsync();
                await ctx.Response.OutputStream.WriteAsync(System.Text.Encoding.UTF8.GetBytes("{\"token\":\"nuevo\",\"login\":true}"));
                ctx.Response.Close();
                return ctx.Request.Url.AbsolutePath;
            });
            var tokens = new AccessStateContainer();
            tokens.AddUser("SISPRO", new LoginResponse { Token = "viejo" });
            // A token that expires in 10 seconds must be treated as about to expire.
            tokens.GetUser("SISPRO").ExpirationDate = DateTime.Now.AddSeconds(10);
            var flags = BindingFlags.NonPublic | BindingFlags.Static;
            // Installs this container as the private static token store that GetAPIService reads.
            typeof(SaludFuncs).GetField("accessStateContainer", flags).SetValue(null, tokens);
            foreach (var (name, value) in new (string, object)[] { ("Url", $"http://127.0.0.1:{port}/"), ("SettingsLoaded", true), ("LoggedIn", true),
                         ("TipoIdentificacion", "NI"), ("NumeroIdentificacion", "900"), ("UserName", "u"), ("Password", "p") })
                typeof(SaludFuncs).GetProperty(name, flags).SetValue(null, value);

            using var svc = await SaludFuncs.GetAPIService();

            // The only request served was the login, and the client now carries the new token.
            Assert.Equal("/api/Auth/LoginSISPRO", await server);
            Assert.Equal("Bearer nuevo", svc.HttpClient.DefaultRequestHeaders.Authorization.ToString());
        }
    }
}
