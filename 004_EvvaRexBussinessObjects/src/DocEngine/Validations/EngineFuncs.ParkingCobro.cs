using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Parking;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// The steps of the operator's collection at the parking exit (Parking.CollectPaymentAsync):
    /// the checks made before the transaction, and the POS invoice of the stay built, saved,
    /// collected and printed with the pieces of EngineFuncs.ParkingRecaudo.
    /// </summary>
    public static partial class EngineFuncs
    {
        public static partial class Parking
        {
            /// <summary>
            /// The charge needs a payment method; an error already on the result (such as a
            /// missing default contract) stops it too.
            /// </summary>
            private static bool ValidateCollectPaymentInputs(ParkingCollectPaymentResult result, ParkingCargoResult cargo, int intIdMedioPago)
            {
                result.HandleError(intIdMedioPago <= 0, Errors.TESORERIA_MedioPagoRequerido);
                result.HandleError(cargo == null, Errors.PARQUEADERO_PedidoAbiertoNoEncontrado);
                return result.IsValid;
            }

            /// <summary>
            /// The invoice takes its document type from the station's site, so the station must
            /// have its parameters.
            /// </summary>
            private static Task<bool> ValidateCollectPaymentStationAsync(ParkingCollectPaymentResult result, Merlin_ParametrosEmpresa_Estaciones estacionParms)
            {
                result.HandleError(estacionParms == null, Errors.POS_DocumentoFacturaPosSinAsignar);
                return Task.FromResult(result.IsValid);
            }

            /// <summary>
            /// The station's site must have the type of the invoice the collection issues: the
            /// electronic POS type when the company's POS mode makes it compulsory, else the POS
            /// type (the choice ConfigureCollectPaymentInvoiceRoleAsync makes), checked before the
            /// transaction opens.
            /// </summary>
            private static async Task<bool> ValidateCollectPaymentIconoAsync(ParkingCollectPaymentResult result, Merlin_ParametrosEmpresa_Estaciones estacionParms, DapperContext dpCx)
            {
                bool electronico = (ModoPosElectronico)await Cache.GetParmAsync<int>("PosModoElectronico", dpCx) == ModoPosElectronico.Obligatorio;
                int? idTipoDoc = await DocumentTypeSelectorAsync(electronico ? Modules.VentasFacturacionPOSElectronico : Modules.VentasPos, estacionParms?.IdSede, dpCx);
                if (electronico)
                    result.HandleError(!idTipoDoc.HasValue, Errors.FACTURACION_TipoDocFacturacionPOSElectronicoSinAsignar, null, TipoInconsistencia.Errores, null, false, "");
                else
                    result.HandleError(!idTipoDoc.HasValue, Errors.DOCUMENTO_ModuloSinDocumentoAsignado, new object[] { Modules.VentasPos }, TipoInconsistencia.Errores, null, false, "");
                return result.IsValid;
            }

            /// <summary>
            /// The logged-in user's contract is the seller of the invoice.
            /// </summary>
            private static Task<bool> ValidateCollectPaymentVendedorAsync(ParkingCollectPaymentResult result, Merlin_Contratos vendedor)
            {
                result.HandleError(vendedor == null || vendedor.NumIdContrato <= 0, Errors.DOCUMENTO_RequiereVendedor);
                return Task.FromResult(result.IsValid);
            }

            /// <summary>
            /// A cash collection needs a cash box tied to this workstation.
            /// </summary>
            private static async Task<bool> ValidateCollectPaymentCajaAsync(ParkingCollectPaymentResult result, ParkingCargoResult cargo, ParkingOpenSessionInfo session, DapperContext dpCx)
            {
                result.HandleError(await GetCajaAsociadaAsync(dpCx) == null, Errors.TESORERIA_TransContadoRequiereAsignarCaja);
                return result.IsValid;
            }

            /// <summary>
            /// Creates the POS invoice of the stay for the contract, sold by the operator, with the
            /// parking-service line for the tariff periods; its total must be the amount collected,
            /// and the session references it (main or additional parking invoice).
            /// </summary>
            private static async Task<bool> InitializeCollectPaymentDocumentAsync(
                ParkingCollectPaymentResult result,
                DapperContext dpCx,
                Merlin_ParametrosEmpresa_Estaciones estacionParms,
                Merlin_Contratos vendedor,
                ParkingOpenSessionInfo session,
                decimal numIdContrato,
                DateTime fechaSalida,
                ParkingCargoResult cargo,
                int idConcepto,
                decimal valorCobro,
                Action<EngineDocument> setDoc)
            {
                result.HandleError(idConcepto <= 0, Errors.DOCUMENTOS_ItemInvalido);
                if (!result.IsValid)
                    return false;
                EngineDocDefinition docDef = GetDocDefinitionFacturaPOS();
                docDef.Config.IdTercero = numIdContrato;
                docDef.Config.Estacion = estacionParms;
                docDef.Config.ModoProcesamiento = ModoProcesamiento.Persistente;
                EngineDocument doc = await CreateDocument(docDef.Config, dpCx, vendedor.NumIdContrato);
                setDoc(doc);
                if (doc.IsValid)
                {
                    MovimientoBase detalle = await AddItem(doc, idConcepto, Math.Max(1, cargo.PeriodosTarifa));
                    await TotalizarDocumentoInteractivo(doc);
                    result.EstadoValidar.JoinSimple(detalle.EstadoValidar);
                    result.HandleError(doc.Totals.ValorTotal != valorCobro, Errors.TESORERIA_ValorDocumentoDifiereCaja);
                    if (result.IsValid)
                        await ReferenciarDocumentoEnSesionAsync(session, doc, cargo, fechaSalida, dpCx);
                }
                result.EstadoValidar.JoinSimple(doc.Header.EstadoValidar);
                return result.IsValid && doc.IsValid;
            }

            /// <summary>
            /// Dates the invoice at the exit and sets the payment method the operator chose, as the
            /// POS mode allows it (resolverMedio answers null when the method may not be used).
            /// </summary>
            private static async Task<bool> BuildCollectPaymentHeaderAsync(
                ParkingCollectPaymentResult result,
                DapperContext dpCx,
                EngineDocument doc,
                DateTime fechaSalida,
                decimal valorCobro,
                int intIdMedioPago,
                Func<Merlin_MediosPago, bool, Merlin_MediosPago> resolverMedio)
            {
                Merlin_MediosPago medio = await Cache.GetAsync<Merlin_MediosPago>(intIdMedioPago, dpCx);
                medio = resolverMedio(medio, medio?.BitEfectivo ?? false);
                result.HandleError(medio == null, Errors.TESORERIA_MedioPagoRequerido);
                if (!result.IsValid)
                    return false;
                doc.IdMedioPago = medio.IntIdmedioPago;
                doc.Header.DatFechaDocumento = fechaSalida;
                doc.Header.DatFechaVencimiento = fechaSalida;
                return doc.IsValid;
            }

            /// <summary>
            /// The invoice is confirmed as an electronic POS invoice when the company's POS mode
            /// makes it compulsory, else as a plain POS invoice, with the type of the station's site.
            /// </summary>
            private static async Task ConfigureCollectPaymentInvoiceRoleAsync(
                ParkingCollectPaymentResult result,
                EngineDocument doc,
                DapperContext dpCx,
                ParkingCargoResult cargo,
                int idConcepto)
            {
                var modo = (ModoPosElectronico)await Cache.GetParmAsync<int>("PosModoElectronico", dpCx);
                if (modo == ModoPosElectronico.Obligatorio)
                    await AsignarTipoDocPosElectronicoAsync(result, doc, doc.Config.Estacion, dpCx);
                else
                    await AsignarTipoDocPosAsync(result, doc, doc.Config.Estacion, dpCx);
            }

            /// <summary>
            /// Saves the invoice in the transaction.
            /// </summary>
            private static async Task<bool> InsertCollectPaymentDocumentAsync(
                ParkingCollectPaymentResult result,
                EngineDocument doc,
                DapperContext dpCx,
                string pinPuerto)
            {
                if (!result.IsValid)
                    return false;
                return await GuardarDocumentoRecaudoAsync(result, doc, dpCx);
            }

            /// <summary>
            /// Collects the invoice with one payment line for its whole value, confirms it, dates
            /// it on the server clock and links it to the parking session.
            /// </summary>
            private static async Task<bool> BuildCollectPaymentCajaAsync(
                ParkingCollectPaymentResult result,
                DapperContext dpCx,
                EngineDocument doc,
                Merlin_ParametrosEmpresa_Estaciones estacionParms,
                int intIdMedioPago,
                Action<ObservableCollection<Merlin_MediosPago>> setMovimientoCaja)
            {
                Merlin_MediosPago medio = await Cache.GetAsync<Merlin_MediosPago>(intIdMedioPago, dpCx);
                var caja = await GetCajaAsociadaAsync(dpCx);
                var movimientoCaja = new ObservableCollection<Merlin_MediosPago>
                {
                    new Merlin_MediosPago
                    {
                        IntIdmedioPago = intIdMedioPago,
                        StrDescripcionMedioPago = medio?.StrDescripcionMedioPago,
                        IntIdCaja = caja?.IntIdCaja ?? 0,
                        StrIdCr_Db = "D",
                        NumValor = doc.Totals.ValorTotal
                    }
                };
                setMovimientoCaja(movimientoCaja);
                if (!await RecaudarDocumentoRecaudoAsync(result, doc, movimientoCaja, dpCx))
                    return false;
                await ConfirmarDocumentoDummieAsync(doc, dpCx);
                return await ActualizarFechasDocumentoAsync(doc, dpCx);
            }

            /// <summary>
            /// After the commit: the invoice's print rows (and ESC/POS bytes) go on the result, and
            /// an electronic invoice is queued for sending.
            /// </summary>
            private static Task SendCollectPaymentPosEffectsAsync(
                ParkingCollectPaymentResult result,
                EngineDocument doc,
                ObservableCollection<Merlin_MediosPago> movimientoCaja)
                => ImprimirDocumentoRecaudoAsync(result, doc, doc.Context);
        }
    }
}
