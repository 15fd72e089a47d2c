/*
 * Unit tests for the shared model layer: change notification and error state on a model, the ZJson
 * text form, tag lookup, result packing with and without encryption, the generated API client
 * against a local HTTP listener, token-based messaging, warnings in a process state and JSON
 * reading of a hospital admission. Each test builds its own objects. Only the API client test
 * opens sockets, through FreePort and an HttpListener loop that answers exactly two requests.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Api.AppClient;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using Microsoft.Rest;
using Newtonsoft.Json;
using Xunit;

namespace EvvaRex.Tests.Modelos
{
    public class ModelosTests
    {
        [Fact]
        public void A_model_notifies_its_changes_and_keeps_its_validation_state()
        {
            var medio = new Merlin_MediosPago();
            var changed = new List<string>();
            // Records the name of every property change raised, so the count below shows whether
            // assigning an unchanged value raises the event again.
            medio.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            medio.StrDescripcionMedioPago = "Efectivo";
            // Assigning the same text a second time must not raise PropertyChanged; the single
            // match in the assertion depends on it.
            medio.StrDescripcionMedioPago = "Efectivo";
            Assert.Single(changed.FindAll(n => n == nameof(Merlin_MediosPago.StrDescripcionMedioPago)));

            // HandleError(true, …) records the error and makes the model invalid.
            // HandleError(false, …) with the same error removes it, and here, with no other error
            // present, IsValid comes back true.
            medio.HandleError(true, Errors.DETALLEDOCUMENTO_CantidadNoPuedeSerCero);
            Assert.False(medio.IsValid);
            Assert.True(medio.HasError(Errors.DETALLEDOCUMENTO_CantidadNoPuedeSerCero));
            medio.HandleError(false, Errors.DETALLEDOCUMENTO_CantidadNoPuedeSerCero);
            Assert.True(medio.IsValid);
        }

        [Fact]
        public void ZJson_round_trip_keeps_the_model()
        {
            // The accented letters and ñ check that the ZJson form keeps non-ASCII text intact
            // through the round trip.
            var medio = new Merlin_MediosPago { IntIdmedioPago = 3, StrDescripcionMedioPago = "Crédito ñandú" };
            var back = medio.ToZJson().FromZJson<Merlin_MediosPago>();
            Assert.Equal(3, back.IntIdmedioPago);
            Assert.Equal("Crédito ñandú", back.StrDescripcionMedioPago);
        }

        [Fact]
        public void Tag_information_is_found_by_tag()
        {
            // PerfilCajero_91 must report tag id 91 and the AppProfiles_7 group, and it must also
            // be among the tags that GetTagsByGroup lists for that group.
            var info = EvvaRexTagsInfo.GetTagInfo(EvvaRexTags.PerfilCajero_91);
            Assert.Equal(91, info.TagId);
            Assert.Equal((int)EvvaRexTagsGroups.AppProfiles_7, info.TagGroup);
            Assert.Contains(EvvaRexTagsInfo.GetTagsByGroup(EvvaRexTagsGroups.AppProfiles_7), t => t.TagId == 91);
        }

        [Fact]
        public void A_packed_result_unpacks_with_its_inconsistencies()
        {
            var estado = new EstadoProceso();
            // This one inconsistency travels inside the packed string together with the model.
            estado.AddInconsistencia("srv", "sin saldo");
            string packed = ResultPack.Pack(new Merlin_MediosPago { IntIdmedioPago = 7 }, estado);

            var vld = new Validable();
            // GetResult returns the model and copies the packed inconsistency into the Validable
            // passed to it, which is why that Validable turns invalid.
            Assert.Equal(7, ResultPack.GetResult<Merlin_MediosPago>(vld, packed).IntIdmedioPago);
            Assert.False(vld.IsValid);

            // encrypted envelopes open only with the keys they were packed with
            string keyA = "0123456789abcdef", keyB = "fedcba9876543210";
            string crypted = ResultPack.Pack(new Merlin_MediosPago { IntIdmedioPago = 8 }, new EstadoProceso(), crypt: true, privateKey: keyA, publicKey: keyB);
            Assert.Equal(8, ResultPack.GetResult<Merlin_MediosPago>(new Validable(), crypted, true, keyA, keyB).IntIdmedioPago);
            // Swapping the two keys must make opening fail with an exception rather than return a
            // wrong model.
            Assert.ThrowsAny<Exception>(() => ResultPack.GetResult<Merlin_MediosPago>(new Validable(), crypted, true, keyB, keyA));
        }

        [Fact]
        public async Task The_api_client_sends_the_operation_and_reads_the_answer()
        {
            // The HttpListener prefix needs a concrete port before Start, so one is taken from
            // FreePort.
            int port = FreePort();
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            string seen = null;
            // Background server answering exactly two requests in order: the first with status 200
            // and the JSON string "pedido", the second with 400 and plain text. A third call from
            // the client would get no answer.
            var server = Task.Run(async () =>
            {
                for (int i = 0; i < 2; i++)
                {
                    var ctx = await listener.GetContextAsync();
                    // Only the first request's path and query are kept, so the URL assertion
                    // checks the successful call.
                    seen ??= ctx.Request.Url.PathAndQuery;
                    ctx.Response.StatusCode = i == 0 ? 200 : 400;
                    var bytes = System.Text.Encoding.UTF8.GetBytes(i == 0 ? "\"pedido\"" : "fallo");
                    await ctx.Response.OutputStream.WriteAsync(bytes);
                    ctx.Response.Close();
                }
            });

            // The client is pointed at the local listener and disposed when the test ends.
            using var svc = await ServicesFactory.GetAPIService(url: $"http://127.0.0.1:{port}/");
            Assert.Equal("pedido", await svc.Documentos.GetPedidoAsyncAsync("c r", "D1", 2.5, 4, "g"));
            // Each argument becomes a query parameter in call order. The space in "c r" is
            // percent-encoded as %20, and the double 2.5 is written with a dot.
            Assert.Equal("/GetPedidoAsync?creds=c%20r&idDocumento=D1&idTransaccion=2.5&idUbicacion=4&guid=g", seen);

            // The 400 answer surfaces as an HttpOperationException whose Response carries the
            // status code.
            var ex = await Assert.ThrowsAsync<HttpOperationException>(() => svc.Documentos.GetPedidoAsyncAsync("c", "D1", 1, 1, "g"));
            Assert.Equal(HttpStatusCode.BadRequest, ex.Response.StatusCode);
            // Awaiting the server task makes any exception inside the listener loop fail the test.
            await server;
        }

        [Fact]
        public void The_messenger_delivers_by_token()
        {
            // Handlers are matched by token. The handler registered with "caja" sees only messages
            // sent with that token, and the handler without a token sees only messages sent
            // without one, so each Send reaches exactly one handler.
            var messenger = new Messenger();
            var recipient = new object();
            var got = new List<string>();
            messenger.Register<string>(recipient, "caja", m => got.Add("caja:" + m));
            messenger.Register<string>(recipient, m => got.Add("todos:" + m));

            messenger.Send("abierta", "caja");
            messenger.Send("cerrada");
            Assert.Equal(new[] { "caja:abierta", "todos:cerrada" }, got);
        }

        [Fact]
        public void A_warning_with_its_exception_leaves_the_state_valid()
        {
            var estado = new EstadoProceso();
            // An Advertencia with an attached exception counts as a warning, not an error, so the
            // state stays valid while TieneAdvertencias turns true.
            estado.AddInconsistencia("", "Imprimir factura", new Exception("sin impresora"), TipoInconsistencia.Advertencia);
            Assert.True(estado.IsValid);
            Assert.True(estado.TieneAdvertencias);
        }

        [Fact]
        public void A_stored_open_admission_reads_back_without_a_discharge_date()
        {
            // The start date comes as "yyyy-MM-dd HH:mm" text without seconds and must still
            // parse. An explicit null discharge date must give a null FechaEgreso.
            var ingreso = JsonConvert.DeserializeObject<EvvaRex.Modelos.Shared.Salud.Rips.Hospitalizacion>("{\"fechaInicioAtencion\":\"2024-03-05 14:07\",\"fechaEgreso\":null}");
            Assert.Equal(new DateTime(2024, 3, 5, 14, 7, 0), ingreso.FechaInicioAtencion);
            Assert.Null(ingreso.FechaEgreso);
        }

        /// <summary>
        /// Binds to port 0 so the OS picks an unused loopback port, reads which one it chose, and
        /// then stops the listener to release the port for the caller.
        /// </summary>
        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }
}
