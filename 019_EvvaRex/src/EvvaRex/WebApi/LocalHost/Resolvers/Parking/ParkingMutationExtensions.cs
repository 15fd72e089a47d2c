/*
 * Adds parking mutations to the root mutation type: saving an entry photo, checking a vehicle in,
 * validating an exit, collecting payment and linking a POS invoice. Each resolver clones the
 * injected DapperContext and delegates to EngineFuncs.Parking. A successful check-in also gets
 * printable ticket data attached. Only the photo upload turns validation problems into a
 * DomainValidationException; the other resolvers return the engine's result object as it comes.
 */
using HotChocolate;
using HotChocolate.Authorization;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Parking;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;

namespace EvvaRex.WebApi.LocalHost.Resolvers.Parking
{
    /// <summary>
    /// Mutaciones GraphQL para el flujo operativo de parqueadero.
    /// </summary>
    [ExtendObjectType(typeof(EvvaRex.EvvaRexMutations))]
    public class ParkingMutationExtensions
    {
        [GraphQLName("parkingSaveCheckInPhoto")]
        [Authorize]
        public async Task<ParkingSaveCheckInPhotoResult> ParkingSaveCheckInPhoto(
            ParkingSaveCheckInPhotoInput input,
            [Service] DapperContext context)
        {
            var validatable = new Validable();
            using var dpCx = Clone(context);
            // Validation problems accumulate in validatable instead of being thrown.
            // ThrowIfInvalid then converts them into an exception before the id can be returned.
            var id = await EngineFuncs.Parking.SaveCheckInPhotoAsync(input, validatable, dpCx);
            ThrowIfInvalid(validatable);

            return new ParkingSaveCheckInPhotoResult
            {
                StrIdArchivoFoto = id,
            };
        }

        [GraphQLName("parkingCheckIn")]
        [Authorize]
        public async Task<ParkingCheckInResult> ParkingCheckIn(
            ParkingCheckInInput input,
            [Service] DapperContext context)
        {
            using var dpCx = Clone(context);
            // The contract id is fixed at 0 for check-ins made through this endpoint. If input is
            // null, the plate and photo id both reach the engine as null.
            var parms = new ParkingCheckInParms
            {
                StrPlaca = input?.StrPlaca,
                StrIdArchivoFoto = input?.StrIdArchivoFoto,
                NumIdContrato = 0m,
            };
            var result = await EngineFuncs.Parking.CheckInAsync(parms, dpCx);
            // The ticket is built only when check-in succeeded and produced a document id, because
            // the helper dereferences StrIdDocumento with !.
            if (result.IsValid && !string.IsNullOrWhiteSpace(result.StrIdDocumento))
            {
                await AttachEntryTicketPrintPayloadAsync(result, parms, dpCx);
            }
            return result;
        }

        /// <summary>
        /// Fills the print fields of the result in three stages. If the first stage fails (header
        /// lookup, entry time or rows), the helper returns at once. The second and third stages
        /// each swallow their own errors. In every case the check-in result is still returned with
        /// its fields left null.
        /// </summary>
        private static async Task AttachEntryTicketPrintPayloadAsync(
            ParkingCheckInResult result,
            ParkingCheckInParms parms,
            DapperContext dpCx)
        {
            try
            {
                var enc = await EngineFuncs.GetDocHeaderByIdAsync(result.StrIdDocumento!, dpCx);
                var pedidoEnc = await EngineFuncs.GetDoumentHeaderPedidoAuxAsync(result.StrIdDocumento!, dpCx);
                // The entry time defaults to the current local time when there is no order header.
                // When there is one, the event start date is used unless it is null or
                // DateTime.MinValue; in those cases the delivery date is used.
                var fechaEntrada = DateTime.Now;
                if (pedidoEnc is not null)
                {
                    fechaEntrada = pedidoEnc.DatFechaInicioEvento is { } fechaInicio && fechaInicio != DateTime.MinValue
                        ? fechaInicio
                        : pedidoEnc.DatFechaEntrega;
                }
                // Uses the plate the engine returned and falls back to the plate that was
                // submitted.
                var placa = result.StrPlaca ?? parms.StrPlaca;
                var payload = await EngineFuncs.Parking.BuildEntryTicketPrintPayloadAsync(
                    result.StrIdDocumento!,
                    placa,
                    fechaEntrada,
                    enc,
                    dpCx);
                result.PrintRows = payload.Rows;
                result.PrintBarcodeScanValue = payload.BarcodeScanValue;
            }
            catch
            {
                return;
            }

            // Without rows there is nothing to render, so both the ESC/POS text and the barcode
            // are skipped.
            if (result.PrintRows is null || result.PrintRows.Count == 0)
            {
                return;
            }

            try
            {
                // Company info under key 0 is read from the cache without forcing a refresh, and
                // is used when rendering the ticket.
                var empresa = await global::EvvaRex.BussinessObjects.CacheInfo.Cache
                    .GetAsync<InfoEmpresa>(0, dpCx, forceUpdate: false);
                // The rows are rendered with no header, with a footer and a store-copy marker, and
                // with a left margin of 450 dots. The resulting bytes reach the client as Base64.
                var textBytes = global::EvvaRex.Pos.Print.EscPos.BuildEscPosBytes(
                    result.PrintRows,
                    empresa,
                    bitAddHeader: false,
                    bitDocHasFooter: true,
                    bitIncludeStoreCopyMarker: true,
                    numMarginLeftDots: 450);
                result.PrintEscPosBase64 = Convert.ToBase64String(textBytes);
            }
            catch
            {
            }

            try
            {
                // The barcode has its own try block, so it is still attempted when the text
                // rendering fails. An empty byte array leaves PrintBarcodeEscPosBase64 unset.
                var barcodeBytes = global::EvvaRex.Pos.Print.EscPos.BuildH10BarcodeEscPosBytes(
                    result.PrintBarcodeScanValue,
                    numMarginLeftDots: 48);
                if (barcodeBytes.Length > 0)
                {
                    result.PrintBarcodeEscPosBase64 = Convert.ToBase64String(barcodeBytes);
                }
            }
            catch
            {
            }
        }

        [GraphQLName("parkingValidateExit")]
        [Authorize]
        public async Task<ParkingValidateExitResult> ParkingValidateExit(
            ParkingValidateExitParms input,
            [Service] DapperContext context)
        {
            using var dpCx = Clone(context);
            var result = await EngineFuncs.Parking.ValidateExitAsync(input, dpCx);
            return result;
        }

        [GraphQLName("parkingCollectPayment")]
        [Authorize]
        public async Task<ParkingCollectPaymentResult> ParkingCollectPayment(
            string strIdDocumento,
            bool bitConfirmarCobro,
            int intIdMedioPago,
            decimal numValor,
            [Service] DapperContext context)
        {
            using var dpCx = Clone(context);
            // The scalar arguments are packed into ParkingCollectPaymentParms. The result is
            // returned unchanged, so any failure is reported through its own fields.
            var result = await EngineFuncs.Parking.CollectPaymentAsync(
                new ParkingCollectPaymentParms
                {
                    StrIdDocumento = strIdDocumento,
                    BitConfirmarCobro = bitConfirmarCobro,
                    IntIdMedioPago = intIdMedioPago,
                    NumValor = numValor,
                },
                dpCx);
            return result;
        }

        [GraphQLName("parkingLinkPosInvoice")]
        [Authorize]
        public async Task<ParkingLinkPosInvoiceResult> ParkingLinkPosInvoice(
            string strIdDocumentoPedido,
            string strIdDocumentoPos,
            [Service] DapperContext context)
        {
            using var dpCx = Clone(context);
            var result = await EngineFuncs.Parking.LinkPosInvoiceAsync(
                strIdDocumentoPedido,
                strIdDocumentoPos,
                dpCx);
            return result;
        }

        /// <summary>
        /// Throws only when EstadoValidar reports inconsistencies, and carries that state in the
        /// exception.
        /// </summary>
        private static void ThrowIfInvalid(IValidable validatable)
        {
            if (validatable.EstadoValidar.TieneInconsistencias)
            {
                throw new DomainValidationException(validatable.EstadoValidar);
            }
        }
    }
}
