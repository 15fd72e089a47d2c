/*
 * Runs UI service calls end to end through the generated GraphQL client against the server built
 * by GraphQLServer. The four cases are: a query that needs the bearer token, a preference mutation
 * read back by a query, an error answer turned into inconsistencies, and a subscription event.
 * Each test starts its own server on a free port and disposes it through await using.
 * GraphQLServer.SavedPreference is static, so it outlives a single test.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.UI.Blazor.Services;
using Xunit;

namespace EvvaRex.Tests.Blazor
{
    /// <summary>The UI services through the generated client against a GraphQL endpoint on 127.0.0.1.</summary>
    public class GraphQLClientTests
    {
        [Fact]
        public async Task Query_is_sent_with_the_bearer_token_and_bridged_into_the_model()
        {
            // await using stops and disposes the host even when an assertion throws.
            await using var server = await GraphQLServer.StartAsync();

            // The server rejects this field unless the request carries "Bearer test-token", so a
            // valid answer shows the token travelled with the query.
            var response = await server.AbhService().GetGruposUbicacionesAsync("M");

            // On failure, the joined inconsistency texts become the assertion message.
            Assert.True(response.IsValid, string.Join("; ", response.EstadoValidar.ListaInconsistencias.Select(i => i.Descripcion)));
            var grupo = Assert.Single(response.Data!);
            Assert.Equal(7, grupo.IntIdUbicacion);
            Assert.Equal("Terraza", grupo.StrDescripcionUbicacion);
            // The server echoes its tipo argument, so M here proves the argument reached it.
            Assert.Equal("M", grupo.StrTipoubicacion);
            Assert.True(grupo.BitMostrarEnVisorMesas);
        }

        [Fact]
        public async Task Preference_mutation_sends_an_input_object_and_reads_it_back()
        {
            await using var server = await GraphQLServer.StartAsync();
            // The service is built on the same client and the same signed-in helper that
            // AbhService uses.
            var preferences = new UserPreferencesService(server.GraphQLClient, server.Helper());

            await preferences.SetAsync(PreferenciasUsuarioEnum.UiKeyboardMode, 2, "tablet");

            // The mutation's input object reached the server's static SavedPreference with the id,
            // key and value given.
            Assert.Equal((int)PreferenciasUsuarioEnum.UiKeyboardMode, GraphQLServer.SavedPreference.IdPreferencia);
            Assert.Equal("tablet", GraphQLServer.SavedPreference.PrefKey);
            Assert.Equal(2, GraphQLServer.SavedPreference.IntValue);

            preferences.Invalidate(PreferenciasUsuarioEnum.UiKeyboardMode, "tablet");
            // After Invalidate, a default of 0 coming back as 2 means the value was read again
            // from the server's getUserPreference.
            Assert.Equal(2, await preferences.GetAsync(PreferenciasUsuarioEnum.UiKeyboardMode, 0, "tablet"));
        }

        [Fact]
        public async Task Error_answer_becomes_the_inconsistencies_of_the_response()
        {
            await using var server = await GraphQLServer.StartAsync();

            // The server's getUbicacionesByType always throws, carrying the validation state in
            // the error's extensions.
            var response = await server.AbhService().GetUbicacionesAsync("M");

            Assert.False(response.IsValid);
            var inconsistencia = Assert.Single(response.EstadoValidar.ListaInconsistencias);
            Assert.Equal("Mesa bloqueada por otro usuario", inconsistencia.Descripcion);
            // Both the description and the errorCode are mapped from the extension into the
            // response's inconsistency.
            Assert.Equal(12, inconsistencia.ErrorCode);
        }

        [Fact]
        public async Task Subscription_message_reaches_the_watcher()
        {
            await using var server = await GraphQLServer.StartAsync();
            // FirstAsync completes the task with the first change and then ends the subscription.
            var received = server.AbhService().WatchUbicacionChanged().FirstAsync().ToTask();

            // the subscription is registered on the server some time after the socket opens
            for (var i = 0; i < 100 && !received.IsCompleted; i++)
            {
                // Publishes the same table change each round until the watcher has one. The loop
                // allows at most 100 rounds of about 100 ms.
                await server.SendAsync("OnUbicacionChanged", new EvvaRex.Modelos.Shared.Transaccional.Merlin_BR_Mesas
                {
                    IntIdMesa = 4, IntIdUbicacion = 7, StrNombreMesa = "Mesa 4", BitBloqueada = true, DatFechaUltimoCambio = new DateTime(2024, 5, 1, 12, 0, 0)
                });
                await Task.WhenAny(received, Task.Delay(100));
            }

            // Bounds the final wait so that a subscription which never delivers fails with a
            // timeout instead of hanging.
            var mesa = await received.WaitAsync(TimeSpan.FromSeconds(5));
            Assert.Equal(4, mesa!.IntIdMesa);
            Assert.Equal("Mesa 4", mesa.StrNombreMesa);
            Assert.True(mesa.BitBloqueada);
        }
    }
}
