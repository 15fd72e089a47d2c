/*
 * Declares data-only types for the parking flow: check-in inputs and results, paged lists of open
 * sessions, per-session details with charge and payment options, payment collection, POS invoice
 * linking and check-in photo storage. None of the types has behavior beyond auto-properties. Every
 * property starts as null, zero or false except the open-sessions page list.
 * ParkingCheckoutRequest is the only type that carries a callback and a completion source a caller
 * can await.
 */
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using System;

namespace EvvaRex.Modelos.Shared.Parking
{
    public class ParkingCheckInInput
    {
        public string StrPlaca { get; set; }

        public string StrIdArchivoFoto { get; set; }
    }

    /// <summary>
    /// Has the same plate and photo id as ParkingCheckInInput plus a contract id, so a caller must
    /// supply NumIdContrato when building it from that input.
    /// </summary>
    public class ParkingCheckInParms
    {
        public string StrPlaca { get; set; }
        public decimal NumIdContrato { get; set; }
        public string StrIdArchivoFoto { get; set; }
    }

    public class ParkingCheckInResult : BaseModel
    {
        public string StrIdDocumento { get; set; }
        public string StrPlaca { get; set; }
        /// <summary>
        /// PrintRows and the Base64 print strings are not initialized, so they stay null unless a
        /// producer sets them.
        /// </summary>
        public List<PrintingRow> PrintRows { get; set; }
        public string PrintEscPosBase64 { get; set; }

        public string PrintBarcodeEscPosBase64 { get; set; }

        public string PrintBarcodeScanValue { get; set; }
    }

    public class ParkingOpenSessionListItem
    {
        public string StrPlaca { get; set; }
        /// <summary>
        /// Nullable, so a session with no recorded entry time is represented as null rather than
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? DatEntrada { get; set; }
        public string StrIdDocumentoFinal { get; set; }
    }

    public class ParkingOpenSessionsPageResult
    {
        /// <summary>
        /// Initialized to an empty list so a freshly constructed page can be enumerated without a
        /// null check. TotalCount and HasMore still default to 0 and false.
        /// </summary>
        public List<ParkingOpenSessionListItem> Items { get; set; } = new List<ParkingOpenSessionListItem>();
        public int TotalCount { get; set; }
        public bool HasMore { get; set; }
    }

    public class ParkingOpenSessionInfo
    {
        public string StrIdDocumento { get; set; }
        public string StrIdDocumentoFinal { get; set; }
        public string StrPlaca { get; set; }
        public DateTime? DatEntrada { get; set; }
        public EvvaRex_Parqueadero_Pedido Extension { get; set; }
        public Merlin_MovimientoDocumentos_Pedidos_Enc Pedido { get; set; }
        public Merlin_MovimientoDocumentosFacturacion_Enc Encabezado { get; set; }
        public ParkingCargoResult Cargo { get; set; }
        public List<ParkingMedioPagoOption> MediosPago { get; set; }
        public bool BitSalidaGratuita { get; set; }
        public bool BitSesionCerrada { get; set; }
        public bool BitRequiereCobroOperador { get; set; }
    }

    public class ParkingMedioPagoOption
    {
        public int IntIdmedioPago { get; set; }
        public string StrDescripcionMedioPago { get; set; }
        public bool BitEfectivo { get; set; }
    }

    public class ParkingCollectPaymentParms
    {
        public string StrIdDocumento { get; set; }
        public bool BitConfirmarCobro { get; set; }
        public int IntIdMedioPago { get; set; }
        public decimal NumValor { get; set; }
    }

    public class ParkingCollectPaymentResult : BaseModel
    {
        public string StrIdDocumento { get; set; }
        public ParkingCargoResult Cargo { get; set; }
        public string StrIdDocumentoFactura { get; set; }
        public bool BitSoloVistaPreviaCobro { get; set; }
        public List<PrintingRow> PrintRows { get; set; }
        public string PrintEscPosBase64 { get; set; }
        public bool BitSesionCerrada { get; set; }
    }

    public class ParkingEntryTicketPrintPayload
    {
        public List<PrintingRow> Rows { get; set; }
        public string BarcodeScanValue { get; set; }
    }

    public class ParkingPosCourtesyPreviewInput
    {
        public string StrIdDocumentoPos { get; set; }
        /// <summary>
        /// Nullable so that "no preview amount given" (null) stays distinct from a preview amount
        /// of 0.
        /// </summary>
        public decimal? NumMontoCompraPreview { get; set; }
    }

    /// <summary>
    /// Only holds values. Nothing here derives MontoCargo or the minute and period counts from one
    /// another, and all of them default to 0 or false.
    /// </summary>
    public class ParkingCargoResult
    {
        public int MinutosEstacionados { get; set; }
        public int MinutosFacturables { get; set; }
        public int PeriodosTarifa { get; set; }
        public decimal ValorUnitarioPeriodo { get; set; }
        public decimal MontoCargo { get; set; }
        public bool BitCortesiaReduceCargo { get; set; }
        public bool BitCortesiaVistaPrevia { get; set; }
        public bool BitGraciaEntradaSinFactura { get; set; }
        public bool BitGraciaSalidaSinFactura { get; set; }
        public bool BitGraciaExpiradaDespuesFacturaPos { get; set; }
        public bool BitCargoPendienteSinFactura { get; set; }
    }

    public sealed class ParkingDocumentIdContext
    {
        public int IntIdEmpresa { get; set; }
        public string StrPrefijoDocumento { get; set; }
    }

    public sealed class ParkingCheckoutRequest
    {
        public DocModel Documento { get; set; }

        /// <summary>
        /// Null unless assigned, so invoking it on a request that never set it throws
        /// NullReferenceException. It takes the selected session and yields a bool through a task.
        /// </summary>
        public Func<ParkingOpenSessionInfo, System.Threading.Tasks.Task<bool>> ApplySessionAsync { get; set; }

        /// <summary>
        /// Whoever holds the request can complete this once. Anyone awaiting Completion.Task then
        /// receives the dialog result. A second SetResult throws InvalidOperationException, while
        /// TrySetResult returns false instead.
        /// </summary>
        public System.Threading.Tasks.TaskCompletionSource<ParkingCheckoutDialogResult> Completion { get; set; }
    }

    public class ParkingLinkPosInvoiceResult : BaseModel
    {
        public string StrIdDocumentoPedido { get; set; }
        public string StrIdDocumentoPos { get; set; }
        public bool BitYaVinculado { get; set; }
    }

    public class ParkingSaveCheckInPhotoInput
    {
        /// <summary>
        /// Carries the photo content as a Base64 string. The matching result returns only the
        /// stored file id, which check-in then passes as StrIdArchivoFoto.
        /// </summary>
        public string Base64File { get; set; }
        public string StrNombre { get; set; }
        public string StrDescripcion { get; set; }
    }

    public class ParkingSaveCheckInPhotoResult
    {
        public string StrIdArchivoFoto { get; set; }
    }
}
