/*
 * Starts an ASP.NET Core host with a HotChocolate schema on a free local port. It then builds, in
 * a separate service provider, the UI's generated GraphQL client aimed at that host's HTTP and
 * WebSocket addresses. StartAsync must finish before GraphQLClient or AbhService are used, because
 * the bound address and the client provider exist only afterwards. The only state shared between
 * resolvers is the static SavedPreference, written by the mutation and read by the query.
 * SendAsync publishes through the in-memory topic sender that the subscription field listens to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.AppServices;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.UI.Blazor.GraphQL;
using EvvaRex.UI.Blazor.Services;
using HotChocolate;
using HotChocolate.Types;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Radzen;

namespace EvvaRex.Tests.Blazor
{
    /// <summary>
    /// A GraphQL endpoint on 127.0.0.1 with the fields of the local host (019) that the tests ask,
    /// and the UI's generated client pointed at it as 019's Program.cs registers it.
    /// </summary>
    public sealed class GraphQLServer : IAsyncDisposable
    {
        /// <summary>
        /// Helper signs in with this token, and Query.GetGruposUbicaciones compares the
        /// Authorization header with "Bearer " plus this value.
        /// </summary>
        public const string Token = "test-token";
        /// <summary>
        /// Static, because the resolver classes carry no shared instance. It is never cleared, so a
        /// value saved by one test stays visible to later ones in the same process.
        /// </summary>
        public static EvvaRex_PreferenciasUsuario SavedPreference;

        private WebApplication _app;

        /// <summary>
        /// Holds the generated client and its HTTP handlers; DisposeAsync disposes it before the
        /// host.
        /// </summary>
        public ServiceProvider Client { get; private set; }

        public static async Task<GraphQLServer> StartAsync()
        {
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            // Port 0 lets the operating system choose a free port; the real one is read back after
            // start.
            builder.WebHost.UseUrls("http://127.0.0.1:0");
            // Required so the [Service] IHttpContextAccessor parameter of the query can read the
            // request headers.
            builder.Services.AddHttpContextAccessor();
            // AddInMemorySubscriptions provides the ITopicEventSender that SendAsync uses. The
            // explicit types decide which fields of the shared models appear in the schema.
            builder.Services.AddGraphQLServer()
                .AddInMemorySubscriptions()
                .AddQueryType<Query>()
                .AddMutationType<Mutation>()
                .AddSubscriptionType<Subscription>()
                .AddType<UbicacionType>()
                .AddType<MesaType>()
                .AddType<PreferenciaType>()
                .AddType<PreferenciaInputType>();
            var server = new GraphQLServer { _app = builder.Build() };
            // WebSockets must be enabled before MapGraphQL, or the subscription socket of the
            // client cannot connect.
            server._app.UseWebSockets();
            server._app.MapGraphQL();
            await server._app.StartAsync();
            var address = new Uri(server._app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First());

            var services = new ServiceCollection();
            // Registered so that AddHttpMessageHandler below can resolve it from this provider for
            // every client HTTP request.
            services.AddTransient<AuthorizationMessageHandler>();
            services.AddAbhGraphQLClient()
                .ConfigureHttpClient(
                    client => client.BaseAddress = new Uri(address, "/graphql"),
                    clientBuilder => clientBuilder.AddHttpMessageHandler<AuthorizationMessageHandler>())
                .ConfigureWebSocketClient(client => client.Uri = new Uri($"ws://{address.Authority}/graphql"));
            server.Client = services.BuildServiceProvider();
            return server;
        }

        public IAbhGraphQLClient GraphQLClient => Client.GetRequiredService<IAbhGraphQLClient>();

        /// <summary>
        /// Publishes message on topic for every open subscription to that topic. ITopicEventSender
        /// answers with a ValueTask, so AsTask turns it into a Task for callers.
        /// </summary>
        public Task SendAsync<T>(string topic, T message)
            => _app.Services.GetRequiredService<HotChocolate.Subscriptions.ITopicEventSender>().SendAsync(topic, message).AsTask();

        /// <summary>The helper the UI services run their operations through, signed in with <see cref="Token"/>.</summary>
        public GrapQLHelperService Helper()
        {
            // Each call builds a new auth state holding Token, so helpers never share one.
            var authState = new CustomAuthStateProvider();
            authState.SetToken(Token);
            return new GrapQLHelperService(
                new AuthTokenHydrationService(authState, null),
                new TestNavigationManager(),
                new VldHelperService(new NotificationService()));
        }

        /// <summary>
        /// Builds the UI's service client with the signed-in helper, so its queries carry the
        /// token.
        /// </summary>
        public AbhServiceClient AbhService()
            => new AbhServiceClient(GraphQLClient, new LayoutService(null, new TestNavigationManager(), null), Helper());

        public async ValueTask DisposeAsync()
        {
            // The client provider goes first, so no client connection outlives the host it talks
            // to.
            await Client.DisposeAsync();
            await _app.StopAsync();
            await _app.DisposeAsync();
        }

        private sealed class TestNavigationManager : NavigationManager
        {
            /// <summary>
            /// NavigationManager must be initialized before its Uri or BaseUri is read; both point
            /// at the local root.
            /// </summary>
            public TestNavigationManager() => Initialize("http://127.0.0.1/", "http://127.0.0.1/");

            /// <summary>
            /// Navigation only records the absolute target in Uri; no page loads.
            /// </summary>
            protected override void NavigateToCore(string uri, bool forceLoad) => Uri = ToAbsoluteUri(uri).ToString();
        }

        public class Query
        {
            /// <summary>
            /// GraphQLName fixes the field names to the ones the generated client sends.
            /// </summary>
            [GraphQLName("getGruposUbicaciones")]
            public List<Merlin_BR_Ubicaciones> GetGruposUbicaciones(string tipo, [Service] IHttpContextAccessor http)
            {
                // as 019's [Authorize] resolvers: the bearer token of the UI must come with the request
                if (http.HttpContext!.Request.Headers.Authorization != "Bearer " + Token)
                {
                    // Stops the request with an error coded AUTH_NOT_AUTHORIZED, so the test's
                    // IsValid check fails.
                    throw new GraphQLException(ErrorBuilder.New().SetMessage("The current user is not authorized.").SetCode("AUTH_NOT_AUTHORIZED").Build());
                }
                // A single location whose StrTipoubicacion echoes the argument.
                return new List<Merlin_BR_Ubicaciones>
                {
                    new Merlin_BR_Ubicaciones { IntIdUbicacion = 7, StrDescripcionUbicacion = "Terraza", StrTipoubicacion = tipo, BitMostrarEnVisorMesas = true }
                };
            }

            /// <summary>
            /// Always fails. The error's estadoValidar extension holds a listaInconsistencias
            /// array, and each item carries descripcion, errorCode and tipo.
            /// </summary>
            [GraphQLName("getUbicacionesByType")]
            public List<Merlin_BR_Mesas> GetUbicacionesByType(string tipo)
                // 019's EstadoValidarErrorFilter puts the validation state of a failed call in the error's extensions
                => throw new GraphQLException(ErrorBuilder.New()
                    .SetMessage("Validation failed")
                    .SetExtension("estadoValidar", new Dictionary<string, object>
                    {
                        ["listaInconsistencias"] = new List<object>
                        {
                            new Dictionary<string, object> { ["descripcion"] = "Mesa bloqueada por otro usuario", ["errorCode"] = 12, ["tipo"] = 0 }
                        }
                    })
                    .Build());

            /// <summary>
            /// Answers the stored preference only when its id matches, and null otherwise,
            /// including before any mutation.
            /// </summary>
            [GraphQLName("getUserPreference")]
            public EvvaRex_PreferenciasUsuario GetUserPreference(int idPreferencia, string prefKey)
                => SavedPreference?.IdPreferencia == idPreferencia ? SavedPreference : null;
        }

        public class Mutation
        {
            [GraphQLName("setUserPreference")]
            public EvvaRex_PreferenciasUsuario SetUserPreference(EvvaRex_PreferenciasUsuario input)
            {
                // PreferenciaInputType has no TipoDatoPreferencia field, so the saved object gets
                // it here before the query returns it through PreferenciaType.
                input.TipoDatoPreferencia = "int";
                SavedPreference = input;
                return input;
            }
        }

        public class Subscription
        {
            /// <summary>
            /// The topic name must equal the one that SendAsync is given; the event message is
            /// returned unchanged.
            /// </summary>
            [Subscribe]
            [Topic("OnUbicacionChanged")]
            [GraphQLName("onUbicacionChanged")]
            public Merlin_BR_Mesas OnUbicacionChanged([EventMessage] Merlin_BR_Mesas ubicacionModificada) => ubicacionModificada;
        }

        public class UbicacionType : ObjectType<Merlin_BR_Ubicaciones>
        {
            protected override void Configure(IObjectTypeDescriptor<Merlin_BR_Ubicaciones> d)
            {
                // Only the fields listed below enter the schema; other members of the model stay
                // out.
                d.BindFieldsExplicitly();
                d.Field(x => x.IntIdUbicacion);
                d.Field(x => x.StrDescripcionUbicacion);
                d.Field(x => x.StrLinkImage);
                d.Field(x => x.StrRGB_Ubi);
                d.Field(x => x.BitDomicilios);
                d.Field(x => x.BitMostrarEnVisorMesas);
                d.Field(x => x.StrTipoubicacion);
                d.Field(x => x.StrLinkImage2);
            }
        }

        public class MesaType : ObjectType<Merlin_BR_Mesas>
        {
            protected override void Configure(IObjectTypeDescriptor<Merlin_BR_Mesas> d)
            {
                // Lists every field the generated client may select on a table. One missing here
                // would make its operations fail schema validation.
                d.BindFieldsExplicitly();
                d.Field(x => x.IntIdMesa);
                d.Field(x => x.IntIdUbicacion);
                d.Field(x => x.StrNombreMesa);
                d.Field(x => x.BitAbierta);
                d.Field(x => x.BitBloqueada);
                d.Field(x => x.BitDomicilio);
                d.Field(x => x.BitFacturada);
                d.Field(x => x.NumIdTercero);
                d.Field(x => x.StrUsuarioBloquea);
                d.Field(x => x.StrEstacionBloquea);
                d.Field(x => x.StrIdBloqueo);
                d.Field(x => x.DatFechaUltimoCambio);
                d.Field(x => x.IntNumeroPersonasReales);
                d.Field(x => x.TagEstado);
                d.Field(x => x.TagTipoUbicacion);
                d.Field(x => x.EsSeleccionable);
                d.Field(x => x.ColorDelModo);
                d.Field(x => x.Locked);
                d.Field(x => x.LockedFor);
                d.Field(x => x.LockedFrom);
                d.Field(x => x.LockId);
            }
        }

        /// <summary>019's EvvaRex_PreferenciasUsuarioObjectType.</summary>
        public class PreferenciaType : ObjectType<EvvaRex_PreferenciasUsuario>
        {
            protected override void Configure(IObjectTypeDescriptor<EvvaRex_PreferenciasUsuario> d)
            {
                // TipoDatoPreferencia is exposed here but not on the input type.
                d.BindFieldsExplicitly();
                d.Field(t => t.IdPreferencia);
                d.Field(t => t.PrefKey);
                d.Field(t => t.TipoDatoPreferencia);
                d.Field(t => t.IntValue);
                d.Field(t => t.BitValue);
                d.Field(t => t.StringValue);
                d.Field(t => t.NumValue);
                d.Field(t => t.DateValue);
            }
        }

        /// <summary>019's EvvaRex_PreferenciasUsuarioInputType.</summary>
        public class PreferenciaInputType : InputObjectType<EvvaRex_PreferenciasUsuario>
        {
            protected override void Configure(IInputObjectTypeDescriptor<EvvaRex_PreferenciasUsuario> d)
            {
                // Fixes the schema name of the input type, which the client's variables must
                // declare.
                d.Name("EvvaRex_PreferenciasUsuarioInput");
                d.BindFieldsExplicitly();
                d.Field(t => t.IdPreferencia);
                d.Field(t => t.PrefKey);
                d.Field(t => t.IntValue);
                d.Field(t => t.BitValue);
                d.Field(t => t.StringValue);
                d.Field(t => t.NumValue);
                d.Field(t => t.DateValue);
            }
        }
    }
}
