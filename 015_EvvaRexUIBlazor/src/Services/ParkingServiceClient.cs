/*
 * Runs parking operations through the generated GraphQL client, passing each call to
 * GrapQLHelperService.ExecuteGql together with a selector that picks the operation's field from
 * the result data. Input models from the shared parking namespace are converted to the client's
 * generated input types with BridgeToType. The using aliases pin the ambiguous input and result
 * names to the shared models, since both namespaces are imported. Check-in, exit validation and
 * payment collection also copy the payload's own validation state onto the response.
 */
using EvvaRex.Modelos.Shared.AppServices;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Contracts;
using EvvaRex.Modelos.Shared.Parking;
using EvvaRex.UI.Blazor.GraphQL;
using ParkingCheckInInput = EvvaRex.Modelos.Shared.Parking.ParkingCheckInInput;
using ParkingSaveCheckInPhotoInput = EvvaRex.Modelos.Shared.Parking.ParkingSaveCheckInPhotoInput;
using ParkingValidateExitResult = EvvaRex.Modelos.Shared.Parking.ParkingValidateExitResult;
using ParkingCollectPaymentResult = EvvaRex.Modelos.Shared.Parking.ParkingCollectPaymentResult;
using ParkingSaveCheckInPhotoResult = EvvaRex.Modelos.Shared.Parking.ParkingSaveCheckInPhotoResult;
using ParkingLinkPosInvoiceResult = EvvaRex.Modelos.Shared.Parking.ParkingLinkPosInvoiceResult;
using ParkingCheckInResult = EvvaRex.Modelos.Shared.Parking.ParkingCheckInResult;

namespace EvvaRex.UI.Blazor.Services;

public class ParkingServiceClient : IParkingService
{
    private readonly IAbhGraphQLClient _graphQlClient;
    private readonly GrapQLHelperService _helperService;

    public ParkingServiceClient( IAbhGraphQLClient graphQlClient, GrapQLHelperService helperService )
    {
        _graphQlClient = graphQlClient;
        _helperService = helperService;
    }

    /// <summary>
    /// A null courtesy preview sends null for both the POS document id and the preview purchase
    /// amount.
    /// </summary>
    public Task< AppServicesResponse< ParkingOpenSessionInfo > > GetOpenPedidoByStrIdDocumentoAsync( string strIdDocumento, ParkingPosCourtesyPreviewInput? posCourtesyPreview = null )
        => _helperService.ExecuteGql<IParkingOpenPedidoByStrIdDocumentoResult, ParkingOpenSessionInfo>(
            async () => await _graphQlClient.ParkingOpenPedidoByStrIdDocumento.ExecuteAsync( strIdDocumento, posCourtesyPreview?.StrIdDocumentoPos, posCourtesyPreview?.NumMontoCompraPreview ),
            d => d?.ParkingOpenPedidoByStrIdDocumento );

    public Task< AppServicesResponse< ParkingOpenSessionInfo > > GetOpenPedidoByPlateAsync( string plate, ParkingPosCourtesyPreviewInput? posCourtesyPreview = null )
        => _helperService.ExecuteGql<IParkingOpenPedidoByPlateResult, ParkingOpenSessionInfo>(
            async () => await _graphQlClient.ParkingOpenPedidoByPlate.ExecuteAsync( plate, posCourtesyPreview?.StrIdDocumentoPos, posCourtesyPreview?.NumMontoCompraPreview ),
            d => d?.ParkingOpenPedidoByPlate );

    /// <summary>
    /// Unlike the other operations, this one passes a new ParkingOpenSessionsPageResult as a third
    /// argument, and its selector suppresses nullability with '!'.
    /// </summary>
    public Task< AppServicesResponse< ParkingOpenSessionsPageResult > > ListOpenSessionsAsync( string? plateContains, int skip, int take )
        => _helperService.ExecuteGql<IParkingOpenSessionsResult, ParkingOpenSessionsPageResult>(
            async () => await _graphQlClient.ParkingOpenSessions.ExecuteAsync( plateContains, skip, take ),
            d => d?.ParkingOpenSessions!,
            new ParkingOpenSessionsPageResult() );

    public Task< AppServicesResponse< ParkingSaveCheckInPhotoResult > > SaveCheckInPhotoAsync( ParkingSaveCheckInPhotoInput input )
        => _helperService.ExecuteGql<IParkingSaveCheckInPhotoResult, ParkingSaveCheckInPhotoResult>(
            async () => await _graphQlClient.ParkingSaveCheckInPhoto.ExecuteAsync(
                _helperService.BridgeToType< EvvaRex.UI.Blazor.GraphQL.ParkingSaveCheckInPhotoInput >( input ) ),
            d => d?.ParkingSaveCheckInPhoto );

    public async Task< AppServicesResponse< ParkingCheckInResult > > CheckInAsync( ParkingCheckInInput input )
    {
        var response = await _helperService.ExecuteGql<IParkingCheckInResult, ParkingCheckInResult>(
            async () => await _graphQlClient.ParkingCheckIn.ExecuteAsync(
                _helperService.BridgeToType< EvvaRex.UI.Blazor.GraphQL.ParkingCheckInInput >( input ) ),
            d => d?.ParkingCheckIn );
        // Folds the payload's validation outcome into the response, so the caller sees the
        // payload's own validity on the response itself.
        MergeValidatablePayload( response );
        return response;
    }

    public async Task< AppServicesResponse< ParkingValidateExitResult > > ValidateExitAsync( ParkingValidateExitParms input )
    {
        var response = await _helperService.ExecuteGql<IParkingValidateExitResult, ParkingValidateExitResult>(
            async () => await _graphQlClient.ParkingValidateExit.ExecuteAsync(
                _helperService.BridgeToType< EvvaRex.UI.Blazor.GraphQL.ParkingValidateExitInput >( input ) ),
            d => d?.ParkingValidateExit );
        MergeValidatablePayload( response );
        return response;
    }

    /// <summary>
    /// bitConfirmarCobro, intIdMedioPago and numValor are forwarded unchanged as the mutation's
    /// variables.
    /// </summary>
    public async Task< AppServicesResponse< ParkingCollectPaymentResult > > CollectPaymentAsync( string strIdDocumento, bool bitConfirmarCobro, int intIdMedioPago, decimal numValor )
    {
        var response = await _helperService.ExecuteGql<IParkingCollectPaymentResult, ParkingCollectPaymentResult>(
            async () => await _graphQlClient.ParkingCollectPayment.ExecuteAsync( strIdDocumento, bitConfirmarCobro, intIdMedioPago, numValor ),
            d => d?.ParkingCollectPayment );
        MergeValidatablePayload( response );
        return response;
    }

    public Task< AppServicesResponse< ParkingLinkPosInvoiceResult > > LinkPosInvoiceAsync( string strIdDocumentoPedido, string? strIdDocumentoPos )
        => _helperService.ExecuteGql<IParkingLinkPosInvoiceResult, ParkingLinkPosInvoiceResult>(
            async () => await _graphQlClient.ParkingLinkPosInvoice.ExecuteAsync( strIdDocumentoPedido, strIdDocumentoPos ),
            d => d?.ParkingLinkPosInvoice );

    /// <summary>
    /// Does nothing when the response or its data is null, or when the data does not implement
    /// IValidable. Otherwise the payload's validation entries are joined into EstadoValidar, and
    /// IsValid is overwritten with the payload's value rather than combined, replacing whatever
    /// ExecuteGql set.
    /// </summary>
    private static void MergeValidatablePayload< T >( AppServicesResponse< T > response ) where T : class
    {
        if ( response?.Data is not IValidable v )
        {
            return;
        }

        response.EstadoValidar.JoinSimple( v );
        response.IsValid = v.IsValid;
    }
}
