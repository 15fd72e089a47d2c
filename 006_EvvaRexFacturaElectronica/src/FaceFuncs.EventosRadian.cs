using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using UblSharp.CommonAggregateComponents;

namespace EvvaRex.FacturaElectronica
{
    /// <summary>
    /// The steps of the RADIAN events that FaceFuncs.EventosCompra names, over the scopes of FaceFuncs.Scopes (the
    /// ApplicationResponse) and FaceFuncs.EventContexts (sending an event).
    /// </summary>
    public static partial class FaceFuncs
    {
        /// <summary>
        /// The RADIAN enablement: the ApplicationResponse document type (APPR) is created and tied
        /// to electronic invoicing, and the enablement is marked complete.
        /// </summary>
        static async Task HabilitarRadianPendienteAsync(DapperContext dpCx, DapperContext context)
        {
            await new ApplicationResponseSetupConnection { dpCx = dpCx, setup = new ApplicationResponseSetup { context = context } }.CreateDocumentTypeAsync();
            await Cache.UpdateParmAsync("FACE_RADIAN_HabilitacionCompleta", true, dpCx);
        }

        /// <summary>
        /// Tacit acceptance is the issuer's event on its own invoice: it names the invoice by its
        /// number and CUFE in the environment of the event.
        /// </summary>
        static Task<DocumentResponseType> GetDocumentResponseAceptacionTacita(FACE_Doc_Evento doc)
            => new EventResponseBuilder { doc = doc }.BuildResponseAsync();

        /// <summary>
        /// The acquirer's events name the supplier's invoice by the purchase reference and its CUFE.
        /// </summary>
        static Task<DocumentResponseType> GetDocumentResponseEvento(FACE_Doc_Evento doc)
            => new EventResponseBuilder { doc = doc }.BuildPurchaseResponseAsync();

        /// <summary>
        /// A claim carries the period to adjust (its tag) in the response code.
        /// </summary>
        static Task CompletarDocumentResponse(FACE_Doc_Evento doc, DocumentResponseType response)
            => new EventResponseBuilder { doc = doc, response = response }.ApplyAdjustmentPeriodAsync();

        static SendEventQueueContext EnvioEvento(EvvaRex_FACE_EventosPorDocumento infoEvento, EventoFacturaElectronica eventType, EvvaRex_FACE_SendQueue queueInfo,
            EstadoProceso estadoCliente, NotificationInfo notification, Ambiente ambiente, DapperContext dpCx)
            => new SendEventQueueContext
            {
                queueInfo = queueInfo,
                estadoCliente = estadoCliente ?? new EstadoProceso(),
                notification = notification,
                eventType = eventType,
                sendContext = new SendEventContext { dpCx = dpCx, parameters = new SendEventParameters { infoEvento = infoEvento, ambiente = ambiente, context = dpCx } }
            };

        /// <summary>
        /// The notification of the event's base document, cleared for this send.
        /// </summary>
        static Task<NotificationInfo> GetNotificacionEvento(EvvaRex_FACE_EventosPorDocumento infoEvento, EventoFacturaElectronica eventType, DapperContext dpCx)
            => EnvioEvento(infoEvento, eventType, null, null, null, default, dpCx).InicializarNotificacionAsync();

        /// <summary>
        /// The send-queue row of the event document, queued first when it has none.
        /// </summary>
        static Task<EvvaRex_FACE_SendQueue> GetQueueInfoEvento(EvvaRex_FACE_EventosPorDocumento infoEvento, DapperContext dpCx)
            => EnvioEvento(infoEvento, (EventoFacturaElectronica)infoEvento.IdEvento, null, null, null, default, dpCx).ObtenerInfoColaAsync();

        /// <summary>
        /// Saves the send's state on the notification: in process while the event is being sent
        /// (terminado false), with the inconsistencies found so far.
        /// </summary>
        static async Task ActualizarEstadoEvento(EvvaRex_FACE_EventosPorDocumento infoEvento, NotificationInfo notification, EstadoProceso estadoCliente, bool terminado, DapperContext dpCx)
        {
            notification.AddInconsistences(estadoCliente);
            if (!terminado) notification.ChangeToInProcess();
            await LocalNotificationFuncs.SaveChangesAsync(notification);
        }

        /// <summary>
        /// Generates, signs and packs the event document unless DIAN already approved it (then only
        /// its status is asked), copying the packed file names to the queue row. True when the send
        /// may go on: no inconsistency, or only "already sent".
        /// </summary>
        static async Task<bool> GenerarDocumentoEvento(EvvaRex_FACE_EventosPorDocumento infoEvento, EvvaRex_FACE_SendQueue queueInfo, EventoFacturaElectronica eventType,
            EstadoProceso estadoCliente, NotificationInfo notification, Ambiente ambiente, DapperContext dpCx)
        {
            var envio = EnvioEvento(infoEvento, eventType, queueInfo, estadoCliente, notification, ambiente, dpCx);
            var generado = await envio.ProcesarEnvioAsync();
            if (generado?.NombreArchivoZip != null)
            {
                queueInfo.NombreArchivoXML = generado.NombreArchivoXML;
                queueInfo.NombreArchivoZip = generado.NombreArchivoZip;
                queueInfo.UUID = generado.UUID;
            }
            return await envio.PermiteContinuarAsync();
        }

        /// <summary>
        /// Saves DIAN's answer: the queue row, and the notification (ended or in error by the status
        /// code; for the other events the purchase's command states are derived again).
        /// </summary>
        static async Task GuardarResultadoEvento(EvvaRex_FACE_EventosPorDocumento infoEvento, EvvaRex_FACE_SendQueue queueInfo, EstadoProceso estadoCliente,
            NotificationInfo notification, string statusCode, TimeCounter timer, DapperContext dpCx)
        {
            await UpdateSendQueue(dpCx, queueInfo);
            var envio = EnvioEvento(infoEvento, (EventoFacturaElectronica)infoEvento.IdEvento, queueInfo, estadoCliente, notification, default, dpCx);
            envio.statusCode = statusCode;
            envio.timer = timer;
            await envio.ActualizarNotificacionAsync();
        }
    }
}
