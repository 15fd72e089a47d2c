/*
 * Mails the PDF of a document to its customer and reports progress and outcome through a local
 * notification. SendDocByMail marks the notification in process, reads the header without locks,
 * renders the PDF with the server-side printer settings, builds the message with GetDocMail and
 * sends it only when no inconsistency has been gathered. An exception is recorded on the same
 * EstadoProceso rather than thrown. The notification then ends either in error, holding the
 * inconsistencies and a manual close command, or as ended and marked for deletion. GetDocMail only
 * assembles the message and reads nothing from the database. Its document type, customer, company
 * and PDF may each be null.
 */
using System;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.BussinessObjects.ReportsBO;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Mails the PDF of a document to its customer (the desktop's "Enviar PDF" command, through the
        /// service's SendDocToCustomer). Progress and outcome stand in the document's EmailDocFact
        /// notification; the inconsistencies carry senderGuid as their listener.
        /// </summary>
        public static async Task SendDocByMail(string idDoc, string senderGuid, DapperContext context)
        {
            using var dpCx = Cx.CloneOrDefault(context);
            // The notification is saved as in process before any work starts, so the sender sees
            // progress even when rendering or sending later fails.
            var notification = await LocalNotificationFuncs.Get(Notification.EmailDocFact, idDoc, dpCx)
                .ChangeToInProcess(Labels.FACE_EnviandoDocumentoPorCorreo).SaveChangesAsync();
            var estado = new EstadoProceso { ListenerGuid = senderGuid };
            try
            {
                var header = await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>().WithNoLock()
                    .Where(x => x.StrIdDocumento == idDoc).FirstOrDefaultAsync();
                // A missing header is recorded as an error and the rest of the block is skipped,
                // so the notification ends in error below.
                estado.HandleError(header is null, Errors.DOCUMENTO_NoExiste);
                if (header != null)
                {
                    var printSettings = new PrintSettings
                    {
                        Paper = await Cache.GetParmAsync<string>("ServerSidePrinterPaperSize", dpCx, false),
                        Printer = await Cache.GetParmAsync<string>("ServerSidePrinter", dpCx, false),
                        UsePdfDefault = true
                    };
                    var pdf = await ReportFuncs.PrintDocumentToPDFByIdAsync(new Validable { EstadoValidar = estado }, idDoc, printSettings, dpCx);
                    // A null PDF is recorded as an error, but the mail is still built; the check
                    // before sending keeps it from going out.
                    estado.HandleError(pdf is null, Errors.GENERAL_NoSePudoGenerarPdfDocumento);

                    var settings = await Cache.GetAsync<EmailSettings>(1, dpCx, false);
                    // The body is the HTML label template.
                    if (settings != null) settings.IsBodyHtml = true;
                    var mail = GetDocMail(header, await Cache.GetAsync<Merlin_TiposDocumentos>(header.IntIdDocumento, dpCx),
                        await TerceroFuncs.GetTerceroDeUnDocumento(idDoc, dpCx), await Cache.GetAsync<InfoEmpresa>(0, dpCx, false), pdf, settings);
                    // The mail is sent only when nothing failed earlier, including a missing PDF;
                    // any send errors are joined into estado.
                    if (!estado.TieneInconsistencias)
                        estado.JoinSimple(await mail.SendAsync());
                }
            }
            catch (Exception ex)
            {
                // Exceptions do not escape, so the notification below still reaches a final state.
                estado.AddInconsistencia("", $"{nameof(EngineFuncs)}.{nameof(SendDocByMail)}()", ex);
            }

            // For example, a failed PDF leaves an error notification that the user closes by hand;
            // a successful send leaves an ended notification that is marked for deletion.
            notification = estado.TieneInconsistencias
                ? notification.ChangeToError(Errors.NOTIFICACIONES_ErrorEnviandoMail.Descripcion).AddInconsistences(estado).AddManualCloseCommand()
                : notification.ChangeToEnded($"{Labels.GENERAL_DocumentoPdfEnviado} ({idDoc})").MarkToDelete();
            await notification.SaveChangesAsync();
        }

        /// <summary>
        /// The mail of a document to its customer: to the customer's addresses (StrEmail, ';' or ','
        /// separated, invalid ones dropped), subject and body from the GENERAL_DocToMail labels, and the
        /// PDF attached under the document's final number. ValidateToSend tells what is missing.
        /// </summary>
        public static EmailGenerator GetDocMail(Merlin_MovimientoDocumentosFacturacion_Enc header, Merlin_TiposDocumentos tipoDoc,
            Merlin_Contratos tercero, InfoEmpresa empresa, byte[] pdf, EmailSettings settings)
        {
            var mail = new EmailGenerator(settings);
            // A blank or missing email adds no recipient, and the mail is still returned.
            if (!string.IsNullOrWhiteSpace(tercero?.StrEmail)) mail.AddRecipients(tercero.StrEmail);
            var nombreDoc = tipoDoc?.StrNombreDocumento?.Trim();
            // The final number is preferred. When a document has no final number, its working id
            // names both the subject and the attachment.
            var numero = (header.StrIdDocumentoFinal ?? header.StrIdDocumento)?.Trim();
            mail.MailSubject = string.Format(Labels.GENERAL_DocToMailSubject, nombreDoc, null, numero,
                empresa?.StrNit?.Trim(), empresa?.StrRazonSocial?.Trim());
            mail.MailBody = string.Format(Labels.GENERAL_DocToMailBody, tercero?.StrNombreUsuario?.Trim(), empresa?.StrRazonSocial?.Trim(),
                header.DatFechaDocumento?.ToShortDateString(), nombreDoc, numero, null, empresa?.Strtelefono?.Trim(), empresa?.StrUbicacionGeografica?.Trim());
            // Without a PDF, the mail is returned with no attachment.
            if (pdf != null) mail.GetEmailAttachmentFromByteArray(pdf, numero + ".pdf");
            return mail;
        }
    }
}
