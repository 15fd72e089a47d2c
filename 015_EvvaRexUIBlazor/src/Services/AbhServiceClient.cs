/*
 * Implements IAbhService for the Blazor UI by forwarding every call to a generated GraphQL client
 * instead of doing the work locally. Request methods first turn shared models into GraphQL input
 * objects through the private Build helpers. They then give the helper service's ExecuteGql two
 * delegates: one that runs the operation and one that picks the payload field out of the result.
 * The Watch methods wrap subscription streams, drop messages without a payload and convert each
 * payload to a shared model type through BridgeToType. The three injected dependencies are the
 * only state, and they are assigned once in the constructor.
 */
#nullable enable
using System.Reactive.Linq;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Contracts;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.AppServices;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared;
using EvvaRex.UI.Blazor.GraphQL;
using PrintVersionOptions = EvvaRex.Modelos.Shared.Enums.PrintVersionOptions;

namespace EvvaRex.UI.Blazor.Services;

/// <summary>
/// Funciona como el servicio de abh (offline) pero por debajo movemos data via GraphQL
/// </summary>
public class AbhServiceClient : IAbhService
{
    /// <summary>
    /// Generated client; each operation property exposes ExecuteAsync for queries and mutations or
    /// Watch for subscriptions.
    /// </summary>
    private readonly IAbhGraphQLClient _graphQlClient;

    /// <summary>
    /// Used only by GetOrderByIdAsync to show and clear the busy indicator.
    /// </summary>
    private readonly LayoutService _layoutService;
    /// <summary>
    /// Central point for running operations and bridging GraphQL payload types to shared models;
    /// every method here depends on it.
    /// </summary>
    private readonly GrapQLHelperService _helperService;

    /// <summary>
    /// Stores the dependencies as given; no other setup happens, so the instance is usable
    /// immediately.
    /// </summary>
    public AbhServiceClient(IAbhGraphQLClient graphQlClient, LayoutService layoutService, GrapQLHelperService helperService)
    {
        _graphQlClient = graphQlClient;
        _layoutService = layoutService;
        _helperService = helperService;
    }

    #region IAbhService Implementation

    /// <summary>
    /// tipo goes to the server unchanged, including null. The selector uses ?. so a result with no
    /// Data yields null to ExecuteGql instead of throwing here.
    /// </summary>
    public async Task<AppServicesResponse<List<Merlin_BR_Ubicaciones>?>> GetGruposUbicacionesAsync(string? tipo)
        => await _helperService.ExecuteGql<IGetGruposUbicacionesResult, List<Merlin_BR_Ubicaciones>?>(
            () => _graphQlClient.GetGruposUbicaciones.ExecuteAsync(tipo),
            d => d?.GetGruposUbicaciones);

    /// <summary>
    /// Same pattern as GetGruposUbicacionesAsync, but it queries the location list filtered by
    /// tipo.
    /// </summary>
    public async Task<AppServicesResponse<List<Merlin_BR_Mesas>?>> GetUbicacionesAsync(string? tipo)
        => await _helperService.ExecuteGql<IGetUbicacionesByTypeResult, List<Merlin_BR_Mesas>?>(
            () => _graphQlClient.GetUbicacionesByType.ExecuteAsync(tipo),
            d => d?.GetUbicacionesByType);

    /// <summary>
    /// Only the numeric location id is sent; the selector returns null when Data is missing.
    /// </summary>
    public async Task<AppServicesResponse<DetalleUbicacion?>> GetDetalleUbicacionAsync(int idUbicacion)
        => await _helperService.ExecuteGql<IGetDetalleUbicacionResult, DetalleUbicacion?>(
            () => _graphQlClient.GetDetalleUbicacion.ExecuteAsync(idUbicacion),
            d => d?.GetDetalleUbicacion);

    /// <summary>
    /// The only method that toggles the busy indicator around its request.
    /// </summary>
    public async Task<AppServicesResponse<DocModel>> GetOrderByIdAsync(string orderId, int idUbicacion)
    {
        // Bussy runs before the try, so the finally block pairs it with exactly one NotBussy call.
        // The indicator is cleared whether ExecuteGql returns or throws.
        _layoutService.Bussy("Esperando ....");
        try
        {
            return await _helperService.ExecuteGql<IGetOrderByIdResult, DocModel>(
                () => _graphQlClient.GetOrderById.ExecuteAsync(orderId, idUbicacion),
                d => d?.GetOrderById);
        }
        finally
        {
            // Runs even when the request faults, so the UI is never left marked busy by this call.
            _layoutService.NotBussy();
        }
    }

    /// <summary>
    /// Takes no arguments and fetches the whole item catalog in one request.
    /// </summary>
    public async Task<AppServicesResponse<EvvaRex_InMemoryCatalogAux?>> GetItemsCatalog()
        => await _helperService.ExecuteGql<IGetCatalogoItemsResult, EvvaRex_InMemoryCatalogAux?>(
            () => _graphQlClient.GetCatalogoItems.ExecuteAsync(),
            d => d?.GetCatalogoItems);

    /// <summary>
    /// Creates a new order for the given location and returns the server's DocModel, or null when
    /// the payload is absent.
    /// </summary>
    public async Task<AppServicesResponse<DocModel?>> AddOrder(int idUbicacion)
        => await _helperService.ExecuteGql<IAgregarPedidoUbicacionResult, DocModel?>(
            () => _graphQlClient.AgregarPedidoUbicacion.ExecuteAsync(idUbicacion),
            d => d?.AgregarPedidoUbicacion);

    /// <summary>
    /// The input is built outside the lambda. Any mapping failure, such as an unknown Module name,
    /// is therefore raised here before ExecuteGql is called.
    /// </summary>
    public async Task<AppServicesResponse<InfoUbicacion?>> ConfirmOrderAsync(DocModel docModel)
    {
        var input = BuildDocModelInput(docModel);

        return await _helperService.ExecuteGql<IConfirmarPedidoAbhResult, InfoUbicacion?>(
            () => _graphQlClient.ConfirmarPedidoAbh.ExecuteAsync(input),
            d => d?.ConfirmarPedidoAbh);
    }

    /// <summary>
    /// cenIds is optional and is passed through as null when omitted.
    /// </summary>
    public async Task<AppServicesResponse<EvvaRex.Modelos.Shared.Base.EstadoProceso?>> ImprimirComandaAbhAsync(
        string idDocumento,
        PrintVersionOptions printVersion,
        int[]? cenIds = null)
    {
        // Mapear PrintVersionOptions (C#) a PrintVersionOptions (GraphQL)
        var gqlVersion = MapPrintVersionForGraphQL(printVersion);

        // Any printVersion other than LastVersion, including values outside the enum, is mapped to
        // Everything by the default arm.
        return await _helperService.ExecuteGql<IImprimirComandaAbhResult, EvvaRex.Modelos.Shared.Base.EstadoProceso?>(
            () => _graphQlClient.ImprimirComandaAbh.ExecuteAsync(idDocumento, gqlVersion, cenIds),
            d => d?.ImprimirComandaAbh);
    }

    /// <summary>
    /// Fetches the current print alerts once. Ongoing updates come from
    /// WatchComandaPrintAlertChanged.
    /// </summary>
    public async Task<AppServicesResponse<List<EvvaRex.Modelos.Shared.Printing.ComandaPrintAlert>?>> GetComandaPrintAlertsAsync()
        => await _helperService.ExecuteGql<IGetComandaPrintAlertsResult, List<EvvaRex.Modelos.Shared.Printing.ComandaPrintAlert>?>(
            () => _graphQlClient.GetComandaPrintAlerts.ExecuteAsync(),
            d => d?.GetComandaPrintAlerts);

    /// <summary>
    /// Mapea el enum del C# a los GraphQL enums.
    /// </summary>
    private static GraphQL.PrintVersionOptions MapPrintVersionForGraphQL(PrintVersionOptions printVersion)
        => printVersion switch
        {
            PrintVersionOptions.LastVersion => GraphQL.PrintVersionOptions.LastVersion,
            PrintVersionOptions.Everything => GraphQL.PrintVersionOptions.Everything,
            _ => GraphQL.PrintVersionOptions.Everything
        };

    /// <summary>
    /// Uses the same DocModelInput mapping as ConfirmOrderAsync, so cancel and confirm send
    /// identical fields.
    /// </summary>
    public async Task<AppServicesResponse<DocModel?>> CancelOrderAsync(DocModel docModel)
    {
        var input = BuildDocModelInput(docModel);

        return await _helperService.ExecuteGql<IAnularDocumentoResult, DocModel?>(
            () => _graphQlClient.AnularDocumento.ExecuteAsync(input),
            d => d?.AnularDocumento);
    }

    /// <summary>
    /// Add, edit and remove all send the same ItemModelInput; only the GraphQL operation differs.
    /// </summary>
    public async Task<AppServicesResponse<DocumentoDetalleBase?>> AddItemToOrder(ItemModel itemModel)
    {
        var input = BuildItemModelInput(itemModel);

        return await _helperService.ExecuteGql<IAddItemToOrderResult, DocumentoDetalleBase?>(
            () => _graphQlClient.AddItemToOrder.ExecuteAsync(input),
            d => d?.AddItemToOrder);
    }

    public async Task<AppServicesResponse<DocumentoDetalleBase?>> EditItemFromOrder(ItemModel itemModel)
    {
        var input = BuildItemModelInput(itemModel);

        return await _helperService.ExecuteGql<IEditItemFromOrderResult, DocumentoDetalleBase?>(
            () => _graphQlClient.EditItemFromOrder.ExecuteAsync(input),
            d => d?.EditItemFromOrder);
    }

    /// <summary>
    /// Unlike the calls with reference-typed payloads, this one passes an explicit false to
    /// ExecuteGql next to the selector, because the payload is a non-nullable bool.
    /// </summary>
    public async Task<AppServicesResponse<bool>> RemoveItemFromOrder(ItemModel itemModel)
    {
        var input = BuildItemModelInput(itemModel);

        return await _helperService.ExecuteGql<IRemoveItemFromOrderResult, bool>(
            () => _graphQlClient.RemoveItemFromOrder.ExecuteAsync(input),
            d => d?.RemoveItemFromOrder, false);
    }

    /// <summary>
    /// Per-order conditions use BuildCondicionPedidoInput, which sends the document, transaction,
    /// condition and component keys. Catalog conditions use a different builder.
    /// </summary>
    public async Task<AppServicesResponse<Merlin_BR_Condiciones_x_Pedido?>> AddCondicionToDetalleAsync(Merlin_BR_Condiciones_x_Pedido condicion)
    {
        var input = BuildCondicionPedidoInput(condicion);

        return await _helperService.ExecuteGql<IAddCondicionToDetalleResult, Merlin_BR_Condiciones_x_Pedido?>(
            () => _graphQlClient.AddCondicionToDetalle.ExecuteAsync(input),
            d => d?.AddCondicionToDetalle);
    }

    /// <summary>
    /// Same input as AddCondicionToDetalleAsync, and the same explicit false for the bool payload
    /// as RemoveItemFromOrder.
    /// </summary>
    public async Task<AppServicesResponse<bool>> RemoveCondicionFromDetalleAsync(Merlin_BR_Condiciones_x_Pedido condicion)
    {
        var input = BuildCondicionPedidoInput(condicion);

        return await _helperService.ExecuteGql<IRemoveCondicionFromDetalleResult, bool>(
            () => _graphQlClient.RemoveCondicionFromDetalle.ExecuteAsync(input),
            d => d?.RemoveCondicionFromDetalle, false);
    }

    /// <summary>
    /// Catalog condition operations share BuildCondicionItemInput, so add, update and remove send
    /// the same three fields.
    /// </summary>
    public async Task<AppServicesResponse<Merlin_BR_Condiciones_Item?>> AddCondicionAsync(Merlin_BR_Condiciones_Item condicion)
    {
        var input = BuildCondicionItemInput(condicion);

        return await _helperService.ExecuteGql<IAddCondicionResult, Merlin_BR_Condiciones_Item?>(
            () => _graphQlClient.AddCondicion.ExecuteAsync(input),
            d => d?.AddCondicion);
    }

    public async Task<AppServicesResponse<Merlin_BR_Condiciones_Item?>> UpdateCondicionAsync(Merlin_BR_Condiciones_Item condicion)
    {
        var input = BuildCondicionItemInput(condicion);

        return await _helperService.ExecuteGql<IUpdateCondicionResult, Merlin_BR_Condiciones_Item?>(
            () => _graphQlClient.UpdateCondicion.ExecuteAsync(input),
            d => d?.UpdateCondicion);
    }

    public async Task<AppServicesResponse<Merlin_BR_Condiciones_Item?>> RemoveCondicionAsync(Merlin_BR_Condiciones_Item condicion)
    {
        var input = BuildCondicionItemInput(condicion);

        return await _helperService.ExecuteGql<IRemoveCondicionResult, Merlin_BR_Condiciones_Item?>(
            () => _graphQlClient.RemoveCondicion.ExecuteAsync(input),
            d => d?.RemoveCondicion);
    }

    #endregion

    #region Observable Implementations

    /// <summary>
    /// The Where clause drops messages whose payload is null. This is why the null-forgiving access
    /// in Select cannot fail on Data.
    /// </summary>
    public IObservable<Merlin_BR_Mesas?> WatchUbicacionChanged()
        => _graphQlClient.OnUbicacionChanged
            .Watch()
            .Where(r => r.Data?.OnUbicacionChanged != null)
            .Select(r => _helperService.BridgeToType<Merlin_BR_Mesas>(r.Data!.OnUbicacionChanged));

    /// <summary>
    /// Same filter-then-bridge pattern as WatchUbicacionChanged, but the element type is
    /// non-nullable.
    /// </summary>
    public IObservable<EvvaRex.Modelos.Shared.Printing.ComandaPrintAlert> WatchComandaPrintAlertChanged()
        => _graphQlClient.OnComandaPrintAlertChanged
            .Watch()
            .Where(r => r.Data?.OnComandaPrintAlertChanged != null)
            .Select(r => _helperService.BridgeToType<EvvaRex.Modelos.Shared.Printing.ComandaPrintAlert>(r.Data!.OnComandaPrintAlertChanged));

    /// <summary>
    /// Pushes print status updates using the same null filter and BridgeToType conversion.
    /// </summary>
    public IObservable<EvvaRex.Modelos.Shared.Printing.ComandaPrintStatus> WatchComandaPrintStatusChanged()
        => _graphQlClient.OnComandaPrintStatusChanged
            .Watch()
            .Where(r => r.Data?.OnComandaPrintStatusChanged != null)
            .Select(r => _helperService.BridgeToType<EvvaRex.Modelos.Shared.Printing.ComandaPrintStatus>(r.Data!.OnComandaPrintStatusChanged));

    #endregion

    #region Helpers

    /// <summary>
    /// Module is matched by name: the shared enum value's ToString() is parsed into
    /// GraphQL.Modules, ignoring case. A name that differs only in letter case still matches. A
    /// name with no GraphQL counterpart makes Enum.Parse throw an ArgumentException.
    /// </summary>
    private static DocModelInput BuildDocModelInput(DocModel docModel)
        => new()
        {
            IdUbicacion = docModel.IdUbicacion,
            IdDoc = docModel.IdDoc,
            PersonId = docModel.PersonId,
            Module = Enum.Parse<GraphQL.Modules>(docModel.Module.ToString(), ignoreCase: true),
            CustomizationId = docModel.CustomizationId,
            IdDocumentoBaseNota = docModel.IdDocumentoBaseNota,
            PrintVersionOption = docModel.PrintVersionOption
        };

    /// <summary>
    /// DetalleBase goes through BuildDetalleBaseInput, so a null detail becomes a null field in the
    /// input rather than an exception.
    /// </summary>
    private static ItemModelInput BuildItemModelInput(ItemModel itemModel)
        => new()
        {
            DetalleBase = BuildDetalleBaseInput(itemModel.DetalleBase),
            NombreCampoQueCambia = itemModel.NombreCampoQueCambia,
            EsAlojamiento = itemModel.EsAlojamiento
        };

    /// <summary>
    /// Returns null for null input. Otherwise it copies the nine listed fields into the input
    /// object, and no others are sent.
    /// </summary>
    private static DocumentoDetalleBaseInput? BuildDetalleBaseInput(DocumentoDetalleBase? detalle)
    {
        if (detalle == null)
            return null;

        return new DocumentoDetalleBaseInput
        {
            NumIdTransaccion = detalle.NumIdTransaccion,
            StrIdDocumento = detalle.StrIdDocumento,
            NumIdConcepto = detalle.NumIdConcepto,
            NumIdtransaccionParent = detalle.NumIdtransaccionParent,
            StrDescripcionConcepto = detalle.StrDescripcionConcepto,
            StrObservacionConcepto = detalle.StrObservacionConcepto,
            NumCantidad = detalle.NumCantidad,
            NumCantidadDigitada = detalle.NumCantidadDigitada,
            FieldsToUpdate = detalle.FieldsToUpdate
        };
    }

    /// <summary>
    /// Copies the four keys that identify a condition attached to an order detail.
    /// </summary>
    private static Merlin_BR_Condiciones_x_PedidoInput BuildCondicionPedidoInput(
        Merlin_BR_Condiciones_x_Pedido condicion)
        => new()
        {
            StrIdDocumento = condicion.StrIdDocumento,
            NumIdTransaccion = condicion.NumIdTransaccion,
            IntIdCondicion = condicion.IntIdCondicion,
            NumIdConceptoComponente = condicion.NumIdConceptoComponente
        };

    /// <summary>
    /// Copies the group id, text and id of a catalog condition; these three fields are all the
    /// server receives.
    /// </summary>
    private static Merlin_BR_Condiciones_ItemInput BuildCondicionItemInput(
        Merlin_BR_Condiciones_Item condicion)
        => new()
        {
            IntIdGrupoCondiciones = condicion.IntIdGrupoCondiciones,
            StrCondicion = condicion.StrCondicion,
            IntIdCondicion = condicion.IntIdCondicion
        };

    #endregion
}
