/*
 * Builds the child service collection behind AbhGraphQLClient. It registers the entity and
 * operation stores, an HTTP and a WebSocket connection, the serializers, and for each of 31
 * operations a result data factory, a result builder, a patcher, an executor and the query,
 * mutation or subscription object. The connections and any extra serializers come from
 * parentServices, which must already hold an ISessionPool, an IHttpClientFactory and whatever
 * ISerializer registrations it adds. Those parent lookups happen only when the child's singletons
 * are first resolved, not while the method runs. Every executor shares one IOperationStore built
 * over the one IEntityStore, and all of them use the strategy passed in. Each operation object is
 * registered once by concrete type and then forwarded under its interface and under
 * IOperationRequestFactory, so all three resolve to one instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection.Extensions;
using EvvaRex.UI.Blazor.GraphQL;
using EvvaRex.UI.Blazor.GraphQL.State;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;
using StrawberryShake.Transport.Http;
using StrawberryShake.Transport.WebSockets;

namespace Microsoft.Extensions.DependencyInjection
{
    public static partial class AbhGraphQLClientServiceCollectionExtensions
    {
        /// <summary>
        /// parentServices is captured by the connection and serializer-resolver lambdas and queried
        /// only when those singletons are first built, so it has to stay usable for as long as the
        /// container made from this collection is in use. strategy defaults to CacheAndNetwork and
        /// reaches every executor unchanged: queries, mutations and subscriptions alike.
        /// </summary>
        private static IServiceCollection ConfigureClient(
            IServiceProvider parentServices,
            ServiceCollection services,
            ExecutionStrategy strategy = ExecutionStrategy.CacheAndNetwork)
        {
            // TryAddSingleton keeps any IEntityStore already present in services, so EntityStore
            // is only the fallback; the operation store below follows the same rule.
            services.TryAddSingleton<IEntityStore, EntityStore>();
            // The operation store is built over whichever IEntityStore this container resolves, so
            // both share one entity store instance, and every executor later receives this same
            // OperationStore.
            services.TryAddSingleton<IOperationStore>(sp => new OperationStore(sp.GetRequiredService<IEntityStore>()));

            // Subscriptions use this connection. The factory it receives asks the parent's session
            // pool for a session named AbhGraphQLClient, so that name must match the one the
            // pool was configured with.
            services.AddSingleton<IWebSocketConnection>(sp =>
            {
                // Looked up in the parent only when the WebSocket connection is first resolved,
                // not while ConfigureClient runs; a parent with no ISessionPool makes that
                // resolution throw InvalidOperationException.
                var sessionPool = parentServices.GetRequiredService<ISessionPool>();
                // The delegate keeps the pool, not a session: each invocation makes a new
                // CreateAsync call and passes the caller's cancellation token through.
                return new WebSocketConnection(async ct => await sessionPool.CreateAsync("AbhGraphQLClient", ct));
            });
            // All 28 query and mutation executors use this connection; only the three subscription
            // executors take the WebSocket one.
            services.AddSingleton<IHttpConnection>(sp =>
            {
                // Also taken from the parent, with the same timing as the session pool: it is
                // needed the first time this connection is resolved.
                var clientFactory = parentServices.GetRequiredService<IHttpClientFactory>();
                // CreateClient sits inside the delegate, so the factory is asked for a client each
                // time the connection invokes it rather than once here. The name has to match the
                // named client configured on the parent for that client's configuration to apply.
                return new HttpConnection(() => clientFactory.CreateClient("AbhGraphQLClient"));
            });

            // Each ISerializer registration here adds to the earlier ones rather than replacing
            // them, so the resolver below receives all 35 of them, in this order.
            services.AddSingleton<ISerializer, ModulesSerializer>();
            services.AddSingleton<ISerializer, TipoInconsistenciaSerializer>();
            services.AddSingleton<ISerializer, SecurityFlagsSerializer>();
            services.AddSingleton<ISerializer, PrintVersionOptionsSerializer>();
            services.AddSingleton<ISerializer, OPosFontWeigthsSerializer>();
            services.AddSingleton<ISerializer, OPosAlignmentsSerializer>();
            services.AddSingleton<ISerializer, PrintFunctionSerializer>();
            services.AddSingleton<ISerializer, StringSerializer>();
            services.AddSingleton<ISerializer, BooleanSerializer>();
            services.AddSingleton<ISerializer, ByteSerializer>();
            services.AddSingleton<ISerializer, ShortSerializer>();
            services.AddSingleton<ISerializer, IntSerializer>();
            services.AddSingleton<ISerializer, LongSerializer>();
            services.AddSingleton<ISerializer, FloatSerializer>();
            services.AddSingleton<ISerializer, DecimalSerializer>();
            services.AddSingleton<ISerializer, UrlSerializer>();
            services.AddSingleton<ISerializer, UUIDSerializer>();
            services.AddSingleton<ISerializer, IdSerializer>();
            services.AddSingleton<ISerializer, DateTimeSerializer>();
            services.AddSingleton<ISerializer, DateSerializer>();
            services.AddSingleton<ISerializer, LocalDateSerializer>();
            services.AddSingleton<ISerializer, LocalDateTimeSerializer>();
            services.AddSingleton<ISerializer, LocalTimeSerializer>();
            services.AddSingleton<ISerializer, ByteArraySerializer>();
            services.AddSingleton<ISerializer, TimeSpanSerializer>();
            // Written with its namespace because System.Text.Json is imported too, and a bare
            // JsonSerializer would be ambiguous with System.Text.Json.JsonSerializer.
            services.AddSingleton<ISerializer, StrawberryShake.Serialization.JsonSerializer>();
            // Input formatters are registered as serializers too. The instances created here share
            // the static client field that AbhGraphQLClient sets in its constructor, so no
            // client is injected into them.
            services.AddSingleton<ISerializer, DocModelInputInputValueFormatter>();
            // Formatters reach the resolver only because they are registered under ISerializer.
            // One left out of this list is absent from the sequence the resolver receives unless
            // the parent supplies it.
            services.AddSingleton<ISerializer, ItemModelInputInputValueFormatter>();
            services.AddSingleton<ISerializer, DocumentoDetalleBaseInputInputValueFormatter>();
            services.AddSingleton<ISerializer, Merlin_BR_Condiciones_x_PedidoInputInputValueFormatter>();
            services.AddSingleton<ISerializer, Merlin_BR_Condiciones_ItemInputInputValueFormatter>();
            services.AddSingleton<ISerializer, ParkingSaveCheckInPhotoInputInputValueFormatter>();
            services.AddSingleton<ISerializer, ParkingCheckInInputInputValueFormatter>();
            services.AddSingleton<ISerializer, ParkingValidateExitInputInputValueFormatter>();
            services.AddSingleton<ISerializer, EvvaRex_PreferenciasUsuarioInputInputValueFormatter>();
            // The resolver gets the parent's serializers first and the 35 registered here after
            // them; with two in the parent it receives 37, those two leading. A parent without any
            // contributes an empty sequence instead of failing, because an IEnumerable<T> request
            // resolves to empty. sp is the child provider, so only this collection's list comes
            // from it.
            services.AddSingleton<ISerializerResolver>(sp => new SerializerResolver(
                parentServices.GetRequiredService<IEnumerable<ISerializer>>()
                    .Concat(sp.GetRequiredService<IEnumerable<ISerializer>>())));

            // GetGruposUbicaciones
            services.AddSingleton<IOperationResultDataFactory<IGetGruposUbicacionesResult>, GetGruposUbicacionesResultFactory>();
            // Forwarding the non-generic IOperationResultDataFactory to the generic registration
            // makes both service types yield one GetGruposUbicacionesResultFactory instance. Each
            // later block adds another forward like this, so
            // IEnumerable<IOperationResultDataFactory> ends up with one entry per operation, 31 in
            // all, in block order.
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IGetGruposUbicacionesResult>>());
            // The request factory is the query object itself, reached through
            // IGetGruposUbicacionesQuery and then the concrete singleton at the end of the block.
            // Registering a forward before its target is fine, because the lambda runs only when
            // the service is first resolved.
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IGetGruposUbicacionesQuery>());
            // Turns a JsonDocument response into an IGetGruposUbicacionesResult; as a singleton,
            // every call of the executor's builder delegate returns this same builder.
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IGetGruposUbicacionesResult>, GetGruposUbicacionesBuilder>();
            // The connection and the operation store are resolved once, when this executor
            // singleton is first built. The builder and the patcher are handed over as delegates,
            // so they are looked up only when the executor invokes them.
            services.AddSingleton<IOperationExecutor<IGetGruposUbicacionesResult>>(sp => new OperationExecutor<JsonDocument, IGetGruposUbicacionesResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IGetGruposUbicacionesResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            // Each of the 31 blocks adds its own JsonResultPatcher descriptor. A single
            // GetRequiredService<IResultPatcher<JsonDocument>> returns the one from the last
            // block, SetUserPreference, so every executor's patcher delegate gets that instance.
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            // Registered under its concrete type so that the interface forward below and the
            // IOperationRequestFactory forward above land on one instance.
            services.AddSingleton<GetGruposUbicacionesQuery>();
            services.AddSingleton<IGetGruposUbicacionesQuery>(sp => sp.GetRequiredService<GetGruposUbicacionesQuery>());

            // GetUbicacionesByType
            services.AddSingleton<IOperationResultDataFactory<IGetUbicacionesByTypeResult>, GetUbicacionesByTypeResultFactory>();
            // After this line, resolving a single IOperationResultDataFactory returns
            // GetUbicacionesByTypeResultFactory rather than the GetGruposUbicaciones one, because
            // the most recent registration wins; only the IEnumerable form sees both.
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IGetUbicacionesByTypeResult>>());
            // A second IOperationRequestFactory entry. Resolving that type singly gives only the
            // last one registered, so the request factory for a given operation has to be picked
            // from the enumerable.
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IGetUbicacionesByTypeQuery>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IGetUbicacionesByTypeResult>, GetUbicacionesByTypeBuilder>();
            // If the builder registration above were missing, nothing would fail here; the builder
            // delegate would throw InvalidOperationException the first time the executor called
            // it.
            services.AddSingleton<IOperationExecutor<IGetUbicacionesByTypeResult>>(sp => new OperationExecutor<JsonDocument, IGetUbicacionesByTypeResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IGetUbicacionesByTypeResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            // Each patcher descriptor is its own singleton, so enumerating
            // IResultPatcher<JsonDocument> would construct 31 separate JsonResultPatcher
            // instances, even though single resolution only ever reaches the last.
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<GetUbicacionesByTypeQuery>();
            services.AddSingleton<IGetUbicacionesByTypeQuery>(sp => sp.GetRequiredService<GetUbicacionesByTypeQuery>());

            // GetDetalleUbicacion
            services.AddSingleton<IOperationResultDataFactory<IGetDetalleUbicacionResult>, GetDetalleUbicacionResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IGetDetalleUbicacionResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IGetDetalleUbicacionQuery>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IGetDetalleUbicacionResult>, GetDetalleUbicacionBuilder>();
            // strategy comes from the ConfigureClient argument and is fixed for the life of this
            // executor. With the default CacheAndNetwork, a result already held in the operation
            // store can be delivered before the network response arrives.
            services.AddSingleton<IOperationExecutor<IGetDetalleUbicacionResult>>(sp => new OperationExecutor<JsonDocument, IGetDetalleUbicacionResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IGetDetalleUbicacionResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            // This patcher is never the one a single resolution returns, because later blocks
            // register the same service type again; it is reachable only through the IEnumerable
            // form.
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<GetDetalleUbicacionQuery>();
            services.AddSingleton<IGetDetalleUbicacionQuery>(sp => sp.GetRequiredService<GetDetalleUbicacionQuery>());

            // GetOrderById
            services.AddSingleton<IOperationResultDataFactory<IGetOrderByIdResult>, GetOrderByIdResultFactory>();
            // Resolves the generic registration just above. Removing that one would make this
            // forward throw InvalidOperationException as soon as IOperationResultDataFactory
            // services are enumerated.
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IGetOrderByIdResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IGetOrderByIdQuery>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IGetOrderByIdResult>, GetOrderByIdBuilder>();
            // All executors receive the same IOperationStore singleton and, through it, the one
            // IEntityStore, so the results of this and every other operation are kept in one
            // shared store.
            services.AddSingleton<IOperationExecutor<IGetOrderByIdResult>>(sp => new OperationExecutor<JsonDocument, IGetOrderByIdResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IGetOrderByIdResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<GetOrderByIdQuery>();
            services.AddSingleton<IGetOrderByIdQuery>(sp => sp.GetRequiredService<GetOrderByIdQuery>());

            // GetCatalogoItems
            services.AddSingleton<IOperationResultDataFactory<IGetCatalogoItemsResult>, GetCatalogoItemsResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IGetCatalogoItemsResult>>());
            // IOperationRequestFactory resolves IGetCatalogoItemsQuery, which resolves
            // GetCatalogoItemsQuery, so all three service types share one query object whichever
            // of them is asked for first.
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IGetCatalogoItemsQuery>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IGetCatalogoItemsResult>, GetCatalogoItemsBuilder>();
            // The generic arguments here must match the builder registration exactly. The delegate
            // asks for IOperationResultBuilder<JsonDocument, IGetCatalogoItemsResult>, and any
            // other pairing is a different service type with no registration.
            services.AddSingleton<IOperationExecutor<IGetCatalogoItemsResult>>(sp => new OperationExecutor<JsonDocument, IGetCatalogoItemsResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IGetCatalogoItemsResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<GetCatalogoItemsQuery>();
            services.AddSingleton<IGetCatalogoItemsQuery>(sp => sp.GetRequiredService<GetCatalogoItemsQuery>());

            // AgregarPedidoUbicacion
            services.AddSingleton<IOperationResultDataFactory<IAgregarPedidoUbicacionResult>, AgregarPedidoUbicacionResultFactory>();
            // Mutations go through the same steps as the queries, and their executors also get the
            // HTTP connection and the shared strategy; only the type names differ.
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IAgregarPedidoUbicacionResult>>());
            // For a mutation the request factory is the mutation object itself, so the
            // IOperationRequestFactory entries mix queries, mutations and subscriptions in block
            // order.
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IAgregarPedidoUbicacionMutation>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IAgregarPedidoUbicacionResult>, AgregarPedidoUbicacionBuilder>();
            services.AddSingleton<IOperationExecutor<IAgregarPedidoUbicacionResult>>(sp => new OperationExecutor<JsonDocument, IAgregarPedidoUbicacionResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IAgregarPedidoUbicacionResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<AgregarPedidoUbicacionMutation>();
            services.AddSingleton<IAgregarPedidoUbicacionMutation>(sp => sp.GetRequiredService<AgregarPedidoUbicacionMutation>());

            // ConfirmarPedidoAbh
            services.AddSingleton<IOperationResultDataFactory<IConfirmarPedidoAbhResult>, ConfirmarPedidoAbhResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IConfirmarPedidoAbhResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IConfirmarPedidoAbhMutation>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IConfirmarPedidoAbhResult>, ConfirmarPedidoAbhBuilder>();
            // Each operation has its own executor singleton, keyed by its result type. This one
            // and the AgregarPedidoUbicacion executor are different objects but hold the same
            // OperationStore and HttpConnection instances.
            services.AddSingleton<IOperationExecutor<IConfirmarPedidoAbhResult>>(sp => new OperationExecutor<JsonDocument, IConfirmarPedidoAbhResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IConfirmarPedidoAbhResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            // The concrete mutation is created the first time any of its three service types is
            // requested: through IConfirmarPedidoAbhMutation, through IOperationRequestFactory or
            // directly.
            services.AddSingleton<ConfirmarPedidoAbhMutation>();
            services.AddSingleton<IConfirmarPedidoAbhMutation>(sp => sp.GetRequiredService<ConfirmarPedidoAbhMutation>());

            // ImprimirComandaAbh
            services.AddSingleton<IOperationResultDataFactory<IImprimirComandaAbhResult>, ImprimirComandaAbhResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IImprimirComandaAbhResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IImprimirComandaAbhMutation>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IImprimirComandaAbhResult>, ImprimirComandaAbhBuilder>();
            // Resolving this executor builds the HttpConnection singleton if no earlier executor
            // has. That is the point at which IHttpClientFactory is first looked up in the parent.
            services.AddSingleton<IOperationExecutor<IImprimirComandaAbhResult>>(sp => new OperationExecutor<JsonDocument, IImprimirComandaAbhResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IImprimirComandaAbhResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<ImprimirComandaAbhMutation>();
            services.AddSingleton<IImprimirComandaAbhMutation>(sp => sp.GetRequiredService<ImprimirComandaAbhMutation>());

            // GetComandaPrintAlerts
            services.AddSingleton<IOperationResultDataFactory<IGetComandaPrintAlertsResult>, GetComandaPrintAlertsResultFactory>();
            // A query and so wired to HTTP, whereas OnComandaPrintAlertChanged further down takes
            // the WebSocket connection.
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IGetComandaPrintAlertsResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IGetComandaPrintAlertsQuery>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IGetComandaPrintAlertsResult>, GetComandaPrintAlertsBuilder>();
            services.AddSingleton<IOperationExecutor<IGetComandaPrintAlertsResult>>(sp => new OperationExecutor<JsonDocument, IGetComandaPrintAlertsResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IGetComandaPrintAlertsResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<GetComandaPrintAlertsQuery>();
            services.AddSingleton<IGetComandaPrintAlertsQuery>(sp => sp.GetRequiredService<GetComandaPrintAlertsQuery>());

            // AddItemToOrder
            services.AddSingleton<IOperationResultDataFactory<IAddItemToOrderResult>, AddItemToOrderResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IAddItemToOrderResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IAddItemToOrderMutation>());
            // Registered by implementation type, so the container constructs AddItemToOrderBuilder
            // itself and must be able to satisfy its constructor from this collection.
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IAddItemToOrderResult>, AddItemToOrderBuilder>();
            // sp here is the child provider, so the executor's parts are resolved from this
            // collection only, never directly from parentServices.
            services.AddSingleton<IOperationExecutor<IAddItemToOrderResult>>(sp => new OperationExecutor<JsonDocument, IAddItemToOrderResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IAddItemToOrderResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<AddItemToOrderMutation>();
            services.AddSingleton<IAddItemToOrderMutation>(sp => sp.GetRequiredService<AddItemToOrderMutation>());

            // EditItemFromOrder
            services.AddSingleton<IOperationResultDataFactory<IEditItemFromOrderResult>, EditItemFromOrderResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IEditItemFromOrderResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IEditItemFromOrderMutation>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IEditItemFromOrderResult>, EditItemFromOrderBuilder>();
            // Executors for different operations never collide, since each is registered under its
            // own closed IOperationExecutor<T> type; only the non-generic forwards and the patcher
            // share a service type.
            services.AddSingleton<IOperationExecutor<IEditItemFromOrderResult>>(sp => new OperationExecutor<JsonDocument, IEditItemFromOrderResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IEditItemFromOrderResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<EditItemFromOrderMutation>();
            services.AddSingleton<IEditItemFromOrderMutation>(sp => sp.GetRequiredService<EditItemFromOrderMutation>());

            // RemoveItemFromOrder
            services.AddSingleton<IOperationResultDataFactory<IRemoveItemFromOrderResult>, RemoveItemFromOrderResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IRemoveItemFromOrderResult>>());
            // Because this forward goes through the interface, changing what
            // IRemoveItemFromOrderMutation resolves to in the block's final registration also
            // changes the IOperationRequestFactory entry for it.
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IRemoveItemFromOrderMutation>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IRemoveItemFromOrderResult>, RemoveItemFromOrderBuilder>();
            services.AddSingleton<IOperationExecutor<IRemoveItemFromOrderResult>>(sp => new OperationExecutor<JsonDocument, IRemoveItemFromOrderResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IRemoveItemFromOrderResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<RemoveItemFromOrderMutation>();
            services.AddSingleton<IRemoveItemFromOrderMutation>(sp => sp.GetRequiredService<RemoveItemFromOrderMutation>());

            // AnularDocumento
            services.AddSingleton<IOperationResultDataFactory<IAnularDocumentoResult>, AnularDocumentoResultFactory>();
            // Enumerating all IOperationResultDataFactory services runs this forward and so
            // constructs AnularDocumentoResultFactory, even if AnularDocumento is never executed.
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IAnularDocumentoResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IAnularDocumentoMutation>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IAnularDocumentoResult>, AnularDocumentoBuilder>();
            services.AddSingleton<IOperationExecutor<IAnularDocumentoResult>>(sp => new OperationExecutor<JsonDocument, IAnularDocumentoResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IAnularDocumentoResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<AnularDocumentoMutation>();
            services.AddSingleton<IAnularDocumentoMutation>(sp => sp.GetRequiredService<AnularDocumentoMutation>());

            // AddCondicionToDetalle
            services.AddSingleton<IOperationResultDataFactory<IAddCondicionToDetalleResult>, AddCondicionToDetalleResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IAddCondicionToDetalleResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IAddCondicionToDetalleMutation>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IAddCondicionToDetalleResult>, AddCondicionToDetalleBuilder>();
            // A builder that cannot be constructed does not surface when this executor is created;
            // it appears only when the executor first invokes the builder delegate.
            services.AddSingleton<IOperationExecutor<IAddCondicionToDetalleResult>>(sp => new OperationExecutor<JsonDocument, IAddCondicionToDetalleResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IAddCondicionToDetalleResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<AddCondicionToDetalleMutation>();
            services.AddSingleton<IAddCondicionToDetalleMutation>(sp => sp.GetRequiredService<AddCondicionToDetalleMutation>());

            // RemoveCondicionFromDetalle
            services.AddSingleton<IOperationResultDataFactory<IRemoveCondicionFromDetalleResult>, RemoveCondicionFromDetalleResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IRemoveCondicionFromDetalleResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IRemoveCondicionFromDetalleMutation>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IRemoveCondicionFromDetalleResult>, RemoveCondicionFromDetalleBuilder>();
            services.AddSingleton<IOperationExecutor<IRemoveCondicionFromDetalleResult>>(sp => new OperationExecutor<JsonDocument, IRemoveCondicionFromDetalleResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IRemoveCondicionFromDetalleResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            // Like every other patcher line, this one does not replace earlier registrations.
            // Removing only this line would leave the executors' resolved patcher unchanged, since
            // that comes from the last block.
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<RemoveCondicionFromDetalleMutation>();
            services.AddSingleton<IRemoveCondicionFromDetalleMutation>(sp => sp.GetRequiredService<RemoveCondicionFromDetalleMutation>());

            // UpdateCondicion
            services.AddSingleton<IOperationResultDataFactory<IUpdateCondicionResult>, UpdateCondicionResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IUpdateCondicionResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IUpdateCondicionMutation>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IUpdateCondicionResult>, UpdateCondicionBuilder>();
            // Nothing in this lambda depends on the operation beyond its type arguments. Adding an
            // operation therefore means copying a whole block and changing every type name in it
            // consistently; a mismatch leaves some GetRequiredService call without a registration.
            services.AddSingleton<IOperationExecutor<IUpdateCondicionResult>>(sp => new OperationExecutor<JsonDocument, IUpdateCondicionResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IUpdateCondicionResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<UpdateCondicionMutation>();
            services.AddSingleton<IUpdateCondicionMutation>(sp => sp.GetRequiredService<UpdateCondicionMutation>());

            // RemoveCondicion
            services.AddSingleton<IOperationResultDataFactory<IRemoveCondicionResult>, RemoveCondicionResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IRemoveCondicionResult>>());
            // RemoveCondicion and RemoveCondicionFromDetalle are separate operations with their
            // own factories, builders, executors and mutation objects; none of their registrations
            // is shared.
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IRemoveCondicionMutation>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IRemoveCondicionResult>, RemoveCondicionBuilder>();
            services.AddSingleton<IOperationExecutor<IRemoveCondicionResult>>(sp => new OperationExecutor<JsonDocument, IRemoveCondicionResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IRemoveCondicionResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<RemoveCondicionMutation>();
            services.AddSingleton<IRemoveCondicionMutation>(sp => sp.GetRequiredService<RemoveCondicionMutation>());

            // AddCondicion
            services.AddSingleton<IOperationResultDataFactory<IAddCondicionResult>, AddCondicionResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IAddCondicionResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IAddCondicionMutation>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IAddCondicionResult>, AddCondicionBuilder>();
            services.AddSingleton<IOperationExecutor<IAddCondicionResult>>(sp => new OperationExecutor<JsonDocument, IAddCondicionResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IAddCondicionResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            // Blocks can be reordered without breaking resolution. The order only decides which
            // registration a single resolution of a shared service type, such as
            // IOperationResultDataFactory or the patcher, returns.
            services.AddSingleton<AddCondicionMutation>();
            services.AddSingleton<IAddCondicionMutation>(sp => sp.GetRequiredService<AddCondicionMutation>());

            // OnUbicacionChanged
            services.AddSingleton<IOperationResultDataFactory<IOnUbicacionChangedResult>, OnUbicacionChangedResultFactory>();
            // The three subscription blocks differ from the others only in the connection their
            // executors receive.
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IOnUbicacionChangedResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IOnUbicacionChangedSubscription>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IOnUbicacionChangedResult>, OnUbicacionChangedBuilder>();
            // Resolving this executor creates the WebSocketConnection singleton, and that is when
            // ISessionPool is first looked up in the parent; this lambda itself makes no
            // CreateAsync call.
            services.AddSingleton<IOperationExecutor<IOnUbicacionChangedResult>>(sp => new OperationExecutor<JsonDocument, IOnUbicacionChangedResult>(
                sp.GetRequiredService<IWebSocketConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IOnUbicacionChangedResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<OnUbicacionChangedSubscription>();
            services.AddSingleton<IOnUbicacionChangedSubscription>(sp => sp.GetRequiredService<OnUbicacionChangedSubscription>());

            // OnComandaPrintAlertChanged
            services.AddSingleton<IOperationResultDataFactory<IOnComandaPrintAlertChangedResult>, OnComandaPrintAlertChangedResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IOnComandaPrintAlertChangedResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IOnComandaPrintAlertChangedSubscription>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IOnComandaPrintAlertChangedResult>, OnComandaPrintAlertChangedBuilder>();
            // The WebSocketConnection is a singleton, so this subscription's executor holds the
            // same connection object as OnUbicacionChanged.
            services.AddSingleton<IOperationExecutor<IOnComandaPrintAlertChangedResult>>(sp => new OperationExecutor<JsonDocument, IOnComandaPrintAlertChangedResult>(
                sp.GetRequiredService<IWebSocketConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IOnComandaPrintAlertChangedResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<OnComandaPrintAlertChangedSubscription>();
            services.AddSingleton<IOnComandaPrintAlertChangedSubscription>(sp => sp.GetRequiredService<OnComandaPrintAlertChangedSubscription>());

            // OnComandaPrintStatusChanged
            services.AddSingleton<IOperationResultDataFactory<IOnComandaPrintStatusChangedResult>, OnComandaPrintStatusChangedResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IOnComandaPrintStatusChangedResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IOnComandaPrintStatusChangedSubscription>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IOnComandaPrintStatusChangedResult>, OnComandaPrintStatusChangedBuilder>();
            // The last subscription. The parking blocks after it go back to the HTTP connection.
            services.AddSingleton<IOperationExecutor<IOnComandaPrintStatusChangedResult>>(sp => new OperationExecutor<JsonDocument, IOnComandaPrintStatusChangedResult>(
                sp.GetRequiredService<IWebSocketConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IOnComandaPrintStatusChangedResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<OnComandaPrintStatusChangedSubscription>();
            services.AddSingleton<IOnComandaPrintStatusChangedSubscription>(sp => sp.GetRequiredService<OnComandaPrintStatusChangedSubscription>());

            // ParkingOpenPedidoByStrIdDocumento
            services.AddSingleton<IOperationResultDataFactory<IParkingOpenPedidoByStrIdDocumentoResult>, ParkingOpenPedidoByStrIdDocumentoResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IParkingOpenPedidoByStrIdDocumentoResult>>());
            // ParkingOpenPedidoByStrIdDocumento is a query and, like every query here, runs over
            // HTTP with the shared strategy.
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IParkingOpenPedidoByStrIdDocumentoQuery>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IParkingOpenPedidoByStrIdDocumentoResult>, ParkingOpenPedidoByStrIdDocumentoBuilder>();
            services.AddSingleton<IOperationExecutor<IParkingOpenPedidoByStrIdDocumentoResult>>(sp => new OperationExecutor<JsonDocument, IParkingOpenPedidoByStrIdDocumentoResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IParkingOpenPedidoByStrIdDocumentoResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<ParkingOpenPedidoByStrIdDocumentoQuery>();
            services.AddSingleton<IParkingOpenPedidoByStrIdDocumentoQuery>(sp => sp.GetRequiredService<ParkingOpenPedidoByStrIdDocumentoQuery>());

            // ParkingOpenPedidoByPlate
            services.AddSingleton<IOperationResultDataFactory<IParkingOpenPedidoByPlateResult>, ParkingOpenPedidoByPlateResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IParkingOpenPedidoByPlateResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IParkingOpenPedidoByPlateQuery>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IParkingOpenPedidoByPlateResult>, ParkingOpenPedidoByPlateBuilder>();
            // This executor is created on the first resolution of
            // IOperationExecutor<IParkingOpenPedidoByPlateResult>, not when this collection is
            // filled.
            services.AddSingleton<IOperationExecutor<IParkingOpenPedidoByPlateResult>>(sp => new OperationExecutor<JsonDocument, IParkingOpenPedidoByPlateResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IParkingOpenPedidoByPlateResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<ParkingOpenPedidoByPlateQuery>();
            services.AddSingleton<IParkingOpenPedidoByPlateQuery>(sp => sp.GetRequiredService<ParkingOpenPedidoByPlateQuery>());

            // ParkingOpenSessions
            services.AddSingleton<IOperationResultDataFactory<IParkingOpenSessionsResult>, ParkingOpenSessionsResultFactory>();
            // ParkingOpenSessions' result factory joins the same IOperationResultDataFactory
            // enumerable as all the others, at position 24 of 31, following block order.
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IParkingOpenSessionsResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IParkingOpenSessionsQuery>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IParkingOpenSessionsResult>, ParkingOpenSessionsBuilder>();
            services.AddSingleton<IOperationExecutor<IParkingOpenSessionsResult>>(sp => new OperationExecutor<JsonDocument, IParkingOpenSessionsResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IParkingOpenSessionsResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<ParkingOpenSessionsQuery>();
            services.AddSingleton<IParkingOpenSessionsQuery>(sp => sp.GetRequiredService<ParkingOpenSessionsQuery>());

            // ParkingSaveCheckInPhoto
            services.AddSingleton<IOperationResultDataFactory<IParkingSaveCheckInPhotoResult>, ParkingSaveCheckInPhotoResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IParkingSaveCheckInPhotoResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IParkingSaveCheckInPhotoMutation>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IParkingSaveCheckInPhotoResult>, ParkingSaveCheckInPhotoBuilder>();
            services.AddSingleton<IOperationExecutor<IParkingSaveCheckInPhotoResult>>(sp => new OperationExecutor<JsonDocument, IParkingSaveCheckInPhotoResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IParkingSaveCheckInPhotoResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            // The concrete registration is what makes the interface and IOperationRequestFactory
            // forwards share one instance. Registering the interface directly with its
            // implementation type as well would give a second, separate instance.
            services.AddSingleton<ParkingSaveCheckInPhotoMutation>();
            services.AddSingleton<IParkingSaveCheckInPhotoMutation>(sp => sp.GetRequiredService<ParkingSaveCheckInPhotoMutation>());

            // ParkingCheckIn
            services.AddSingleton<IOperationResultDataFactory<IParkingCheckInResult>, ParkingCheckInResultFactory>();
            // The generic factory is the single instance behind both ParkingCheckIn factory
            // registrations; this forward adds no instance of its own.
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IParkingCheckInResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IParkingCheckInMutation>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IParkingCheckInResult>, ParkingCheckInBuilder>();
            services.AddSingleton<IOperationExecutor<IParkingCheckInResult>>(sp => new OperationExecutor<JsonDocument, IParkingCheckInResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IParkingCheckInResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<ParkingCheckInMutation>();
            services.AddSingleton<IParkingCheckInMutation>(sp => sp.GetRequiredService<ParkingCheckInMutation>());

            // ParkingValidateExit
            services.AddSingleton<IOperationResultDataFactory<IParkingValidateExitResult>, ParkingValidateExitResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IParkingValidateExitResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IParkingValidateExitMutation>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IParkingValidateExitResult>, ParkingValidateExitBuilder>();
            // All parking executors share the HttpConnection, so they obtain their HttpClient
            // under the AbhGraphQLClient name, like every other query and mutation.
            services.AddSingleton<IOperationExecutor<IParkingValidateExitResult>>(sp => new OperationExecutor<JsonDocument, IParkingValidateExitResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IParkingValidateExitResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<ParkingValidateExitMutation>();
            services.AddSingleton<IParkingValidateExitMutation>(sp => sp.GetRequiredService<ParkingValidateExitMutation>());

            // ParkingCollectPayment
            services.AddSingleton<IOperationResultDataFactory<IParkingCollectPaymentResult>, ParkingCollectPaymentResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IParkingCollectPaymentResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IParkingCollectPaymentMutation>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IParkingCollectPaymentResult>, ParkingCollectPaymentBuilder>();
            // As with every mutation here, this executor receives the same strategy value as the
            // queries; the wiring makes no special case for mutations.
            services.AddSingleton<IOperationExecutor<IParkingCollectPaymentResult>>(sp => new OperationExecutor<JsonDocument, IParkingCollectPaymentResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IParkingCollectPaymentResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<ParkingCollectPaymentMutation>();
            services.AddSingleton<IParkingCollectPaymentMutation>(sp => sp.GetRequiredService<ParkingCollectPaymentMutation>());

            // ParkingLinkPosInvoice
            services.AddSingleton<IOperationResultDataFactory<IParkingLinkPosInvoiceResult>, ParkingLinkPosInvoiceResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IParkingLinkPosInvoiceResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IParkingLinkPosInvoiceMutation>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IParkingLinkPosInvoiceResult>, ParkingLinkPosInvoiceBuilder>();
            services.AddSingleton<IOperationExecutor<IParkingLinkPosInvoiceResult>>(sp => new OperationExecutor<JsonDocument, IParkingLinkPosInvoiceResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IParkingLinkPosInvoiceResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<ParkingLinkPosInvoiceMutation>();
            services.AddSingleton<IParkingLinkPosInvoiceMutation>(sp => sp.GetRequiredService<ParkingLinkPosInvoiceMutation>());

            // GetUserPreference
            services.AddSingleton<IOperationResultDataFactory<IGetUserPreferenceResult>, GetUserPreferenceResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<IGetUserPreferenceResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<IGetUserPreferenceQuery>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, IGetUserPreferenceResult>, GetUserPreferenceBuilder>();
            // GetUserPreference and SetUserPreference have separate executors but hold the same
            // OperationStore instance.
            services.AddSingleton<IOperationExecutor<IGetUserPreferenceResult>>(sp => new OperationExecutor<JsonDocument, IGetUserPreferenceResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, IGetUserPreferenceResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<GetUserPreferenceQuery>();
            services.AddSingleton<IGetUserPreferenceQuery>(sp => sp.GetRequiredService<GetUserPreferenceQuery>());

            // SetUserPreference
            services.AddSingleton<IOperationResultDataFactory<ISetUserPreferenceResult>, SetUserPreferenceResultFactory>();
            services.AddSingleton<IOperationResultDataFactory>(sp => sp.GetRequiredService<IOperationResultDataFactory<ISetUserPreferenceResult>>());
            services.AddSingleton<IOperationRequestFactory>(sp => sp.GetRequiredService<ISetUserPreferenceMutation>());
            services.AddSingleton<IOperationResultBuilder<JsonDocument, ISetUserPreferenceResult>, SetUserPreferenceBuilder>();
            services.AddSingleton<IOperationExecutor<ISetUserPreferenceResult>>(sp => new OperationExecutor<JsonDocument, ISetUserPreferenceResult>(
                sp.GetRequiredService<IHttpConnection>(),
                () => sp.GetRequiredService<IOperationResultBuilder<JsonDocument, ISetUserPreferenceResult>>(),
                () => sp.GetRequiredService<IResultPatcher<JsonDocument>>(),
                sp.GetRequiredService<IOperationStore>(),
                strategy));
            // This is the last JsonResultPatcher registration, so it is the patcher that every
            // executor's delegate returns.
            services.AddSingleton<IResultPatcher<JsonDocument>, JsonResultPatcher>();
            services.AddSingleton<SetUserPreferenceMutation>();
            services.AddSingleton<ISetUserPreferenceMutation>(sp => sp.GetRequiredService<SetUserPreferenceMutation>());

            // Added with AddSingleton rather than TryAdd, so it is registered even if services
            // already holds an IEntityIdSerializer. Being added later, it is the one a single
            // resolution returns.
            services.AddSingleton<IEntityIdSerializer, AbhGraphQLClientEntityIdFactory>();
            // The client is constructed by this container, so every constructor dependency it has
            // must be among the registrations above.
            services.AddSingleton<AbhGraphQLClient>();
            // The interface forward shares the one client instance with the concrete registration.
            services.AddSingleton<IAbhGraphQLClient>(sp => sp.GetRequiredService<AbhGraphQLClient>());
            // Returns the same collection, now filled. Nothing has been resolved yet, so a missing
            // parent service shows up only once a provider built from this collection resolves the
            // service that needs it.
            return services;
        }
    }
}
