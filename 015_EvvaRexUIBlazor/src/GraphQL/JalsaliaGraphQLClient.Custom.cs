/*
 * Extends the partial JalsaliaGraphQLClient with a constructor that also takes data loaders. After
 * the usual setup, that constructor passes the client to a set of input formatters and serializers
 * through their static SetClient methods, so their Format code can reach the client's serializers.
 * It also adds a second way to run the GetUserPreference query from three plain strings.
 */
namespace EvvaRex.UI.Blazor.GraphQL;

using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;
using StrawberryShake.Transport.WebSockets;
using StrawberryShake.Json;
using StrawberryShake.Serialization;

public partial class JalsaliaGraphQLClient
{
    private readonly IEnumerable<DataLoaderBase> _dataLoaders;
    private readonly IEntityStore _entityStore;

    /// <summary>
    /// Chains to the six-argument constructor first, so that setup is finished before the two
    /// fields are assigned and before the client is passed out through SetClient.
    /// </summary>
    public JalsaliaGraphQLClient(
        IOperationStore operationStore,
        IEntityStore entityStore,
        ISerializerResolver serializerResolver,
        System.Net.Http.IHttpClientFactory httpClientFactory,
        IWebSocketConnectionFactory сonnectionFactory,
        IResultDataFactory resultDataFactory,
        IEnumerable<DataLoaderBase> dataLoaders)
        : this( operationStore,
                entityStore,
                serializerResolver,
                httpClientFactory,
                сonnectionFactory,
                resultDataFactory)
    {
        _dataLoaders = dataLoaders;
        _entityStore = entityStore;
        // SetClient writes into static fields, so each call affects every instance of that
        // formatter or serializer. If a second client is constructed, all of them switch to the
        // newer client.
        PrintFunctionSerializer.SetClient(this);
        ParkingSaveCheckInPhotoInputInputValueFormatter.SetClient(this);
        SecurityFlagsSerializer.SetClient(this);
        ParkingValidateExitInputInputValueFormatter.SetClient(this);
        ModulesSerializer.SetClient(this);
        TipoInconsistenciaSerializer.SetClient(this);
        EvvaRex_PreferenciasUsuarioInputInputValueFormatter.SetClient(this);
        Merlin_BR_Condiciones_x_PedidoInputInputValueFormatter.SetClient(this);
        PrintVersionOptionsSerializer.SetClient(this);
        DocModelInputInputValueFormatter.SetClient(this);
        MotivosInputInputValueFormatter.SetClient(this);
        ItemModelInputInputValueFormatter.SetClient(this);
        Merlin_BR_Condiciones_ItemInputInputValueFormatter.SetClient(this);
        OPosFontWeigthsSerializer.SetClient(this);
        OPosAlignmentsSerializer.SetClient(this);
        DocumentoDetalleBaseInputInputValueFormatter.SetClient(this);
        ParkingSessionCollectPaymentInputInputValueFormatter.SetClient(this);
        ParkingCheckInInputInputValueFormatter.SetClient(this);
        ParkingLinkPosInvoicePosInvoiceLinkModelInputInputValueFormatter.SetClient(this);
        LigaArticulosONBarcode_ParamsInputInputValueFormatter.SetClient(this);
    }

    /// <summary>
    /// Builds the query object directly from appName, context and key and runs it through
    /// ExecuteAsync with the caller's token. It is virtual, so a subclass can replace it.
    /// </summary>
    public virtual Task<IOperationResult<EvvaRex.UI.Blazor.GraphQL.IGetUserPreferenceResult>> GetUserPreference_AsyncAlt(System.String appName, System.String context, System.String key, CancellationToken cancellationToken = default) =>
        ExecuteAsync(
            new EvvaRex.UI.Blazor.GraphQL.GetUserPreferenceQuery(appName, context, key),
            cancellationToken);
}
