/*
 * Runs the customer care client against a local HttpListener that answers one request and records
 * it. This lets the test check the method, path, query and JSON body that the client sends for
 * UpdateLogisticsAsync.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using EvvaRex.Common.API.CustomerCareClient;
using EvvaRex.Common.API.CustomerCareClient.Models;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EvvaRex.Tests.CommonApi
{
    public class CommonApiTests
    {
        [Fact]
        public async Task The_customer_care_groups_post_the_model_as_json_and_the_rest_in_the_query()
        {
            // Binding a TcpListener to port 0 lets the system pick a free port, which is then
            // released and reused for the HttpListener prefix.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/CustomerCare/");
            listener.Start();
            string seen = null, body = null;
            // The server handles exactly one request and answers with the JSON string "ok", which
            // the client hands back as the result.
            var server = Task.Run(async () =>
            {
                var ctx = await listener.GetContextAsync();
                seen = ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery;
                body = await new StreamReader(ctx.Request.InputStream).ReadToEndAsync();
                var bytes = System.Text.Encoding.UTF8.GetBytes("\"ok\"");
                await ctx.Response.OutputStream.WriteAsync(bytes);
                ctx.Response.Close();
            });

            using var svc = new EvvaRexCustomerCare(new Uri($"http://127.0.0.1:{port}/CustomerCare"));
            Assert.Equal("ok", await svc.Licencing.UpdateLogisticsAsync(new LicencingModel { CustomerId = 7, DeviceGuid = "d" }, "a,b"));
            await server;

            // The base address has no trailing slash, yet the operation name is appended after it.
            // The list argument travels in the query, with its comma encoded as %2C.
            Assert.Equal("POST /CustomerCare/UpdateLogistics?list=a%2Cb", seen);
            var json = JObject.Parse(body);
            // The model's members are serialised with camelCase names.
            Assert.Equal(7, (double)json["customerId"]);
            Assert.Equal("d", (string)json["deviceGuid"]);
            Assert.Equal(2, json.Count); // unset members are left out
        }
    }
}
