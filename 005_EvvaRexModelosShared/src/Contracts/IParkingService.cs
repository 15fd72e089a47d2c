/*
 * Declares the POS parking operations, each returning an AppServicesResponse. They cover finding
 * an open session by document id or plate, paging open sessions, saving a check-in photo, and
 * checking in. They also cover validating an exit, collecting a payment and linking a POS invoice
 * document to the parking order document.
 */
using EvvaRex.Modelos.Shared.AppServices;
using EvvaRex.Modelos.Shared.Parking;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Contracts
{
    /// <summary>Operaciones de operación de parqueadero en el POS (wrap sobre el hub MerlinGraph).</summary>
    public interface IParkingService
    {
        /// <summary>
        /// Both lookups take an optional courtesy preview input that defaults to null, so it can be
        /// omitted.
        /// </summary>
        Task<AppServicesResponse<ParkingOpenSessionInfo>> GetOpenPedidoByStrIdDocumentoAsync(
            string strIdDocumento,
            ParkingPosCourtesyPreviewInput posCourtesyPreview = null);

        Task<AppServicesResponse<ParkingOpenSessionInfo>> GetOpenPedidoByPlateAsync(
            string plate,
            ParkingPosCourtesyPreviewInput posCourtesyPreview = null);

        /// <summary>
        /// Paging uses skip and take counts alongside a plate filter string.
        /// </summary>
        Task<AppServicesResponse<ParkingOpenSessionsPageResult>> ListOpenSessionsAsync(string plateContains, int skip, int take);

        Task<AppServicesResponse<ParkingSaveCheckInPhotoResult>> SaveCheckInPhotoAsync(ParkingSaveCheckInPhotoInput input);

        Task<AppServicesResponse<ParkingCheckInResult>> CheckInAsync(ParkingCheckInInput input);

        Task<AppServicesResponse<ParkingValidateExitResult>> ValidateExitAsync(ParkingValidateExitParms input);

        Task<AppServicesResponse<ParkingCollectPaymentResult>> CollectPaymentAsync(
            string strIdDocumento,
            bool bitConfirmarCobro,
            int intIdMedioPago,
            decimal numValor);

        Task<AppServicesResponse<ParkingLinkPosInvoiceResult>> LinkPosInvoiceAsync(string strIdDocumentoPedido, string strIdDocumentoPos);
    }
}
