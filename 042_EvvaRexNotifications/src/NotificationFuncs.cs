/*
 * Builds and sends email through MailKit SMTP, and checks whether IMAP or POP3 mailbox credentials
 * can log in. The SendMail overloads lead to the one taking a List<EmailAttachment>. That overload
 * parses recipients, sets a text or HTML body and adds attachments, then hands the message to
 * SendSMTPMail to connect, authenticate and send. SMTP and mailbox-probe failures are caught and
 * recorded as inconsistencies on the caller's IValidable, so callers must inspect that state
 * afterwards. Other helpers read the sender from cached parameters and turn contract email strings
 * into mailbox lists through a DapperContext.
 */
using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Pop3;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Notifications
{
    public static class NotificationFuncs
    {
        /// <summary>
        /// For callers that pass no validation target: errors are recorded on a throwaway
        /// Validable and discarded.
        /// </summary>
        public static async Task SendMailToLanretixSupport(string subject, string body)
        {
            await SendMailToLanretixSupport(new Validable(), subject, body);
        }

        public static async Task SendMailToLanretixSupport(IValidable validable, string subject, string body)
        {
            // Fixed settings with IsBodyHtml false, so this support mail always goes out as plain
            // text.
            EmailSettings settings = new EmailSettings
            {
                Host = "smtp.office365.com",
                SmtpUser = "mensajes@mailer.example",
                SmtpPassword = "<SMTP_PASSWORD>",
                SmtpSender = "mensajes@mailer.example",
                Port = 587,
                EnableSSL = true,
                IsBodyHtml = false
            };

            // The trailing false selects the overload without attachments and turns certificate
            // revocation checking off.
            await SendMail(validable, settings, "soporte@mailer.example", subject, body, false);
        }
        public static async Task SendMail(IValidable validable, EmailSettings settings, string toList, string subject, string body, List<string> attachments, DapperContext context)
        {
            // The revocation-check flag is read from the cached "CheckCertificateRevocation"
            // parameter through the given context before the string paths are converted.
            await SendMail(validable, settings, toList, subject, body, attachments, await Cache.GetParm<bool>("CheckCertificateRevocation", context, false));
        }

        public static async Task SendMail(IValidable validable, EmailSettings settings, string toList, string subject, string body, List<string> attachments, bool chekCert)
        {

            // Each path becomes an EmailAttachment with only Path, Name and FileExt set. The file
            // is read later, and only if it still exists when attachments are added. The list must
            // not be null here, since it is enumerated directly.
            List<EmailAttachment> attachments1 = new List<EmailAttachment>();
            foreach (string att in attachments)
            {
                attachments1.Add(new EmailAttachment(att));
            }
            await SendMail(validable, settings, toList, subject, body, attachments1, chekCert);

        }

        /// <summary>
        /// Envia el mail, si no se ejecuta este metodo estaba recibiendo las consultas
        /// donde attachments = null
        /// </summary>
        /// <param name="settings"> los ajustes del email </param>
        /// <param name="toList"> lista de destinatarios </param>
        /// <param name="subject"> asunto</param>
        /// <param name="body"> cuerpo </param>
        /// <param name="attachments"> Adjuntos </param>
        /// <param name="checkCrtRev">Flag para chequear el certificado SSL</param>
        public static async Task SendMail(IValidable validable, EmailSettings settings, string toList, string subject, string body, List<EmailAttachment> attachments, bool checkCrtRev)
        {
            // A null list counts as no attachments, so AddAttachements can always iterate.
            attachments = attachments ?? new List<EmailAttachment>();
            MimeMessage msg = new MimeMessage();

            msg.From.Add(new MailboxAddress("", settings.SmtpSender));
            // Recipients pass through GetMailsFromString, so entries rejected by IsValidEmail are
            // dropped without notice; if none survive, the message has no To address.
            SetTo(toList, msg);
            msg.Subject = subject;

            // Exactly one of HtmlBody and TextBody is set, chosen by IsBodyHtml; the other stays
            // null.
            BodyBuilder builder = new BodyBuilder
            {
                HtmlBody = settings.IsBodyHtml ? body : null,
                TextBody = settings.IsBodyHtml ? null : body
            };

            // Attachments must be in the builder before ToMessageBody, which assembles the MIME
            // body from the builder's current contents.
            AddAttachements(validable, builder, attachments);

            msg.Body = builder.ToMessageBody();

            await SendSMTPMail(validable, settings, msg, checkCrtRev);
        }

        public static async Task SendMail(IValidable validable, EmailSettings settings, string toList, string subject, string body, bool checkCrtRev)
        {
            await SendMail(validable, settings, toList, subject, body, new List<EmailAttachment>(), checkCrtRev);
        }

        public static async Task SendSMTPMail(IValidable validable, EmailSettings settings, MimeMessage msg, bool checkCrtRev)
        {
            // The error context is built once so every catch branch can report recipients, host,
            // user, port and the SSL flag. Host must not be null, because Trim runs here, outside
            // the try.
            string serverParms = $"Error enviando correo a: {msg.To.Mailboxes.Select(s => s.Address).ToList().StringListToString(false, "'", ",")} \n desde {settings.Host.Trim()}, user: {settings.SmtpUser}, Puerto:{settings.Port}, ssl/tsl: {settings.EnableSSL}";

            using (SmtpClient client = new SmtpClient())
            {
                // Specific MailKit exceptions are caught before the general Exception so each gets
                // its own message. Every failure, including the secure-connection check, is
                // recorded on validable, and the method returns normally.
                try
                {
                    // Set before Connect because revocation checking happens during the TLS
                    // handshake.
                    client.CheckCertificateRevocation = checkCrtRev;
                    // Auto lets MailKit choose SSL or STARTTLS from the port, e.g. STARTTLS on
                    // 587; with EnableSSL an unsecured connection is refused before authenticating.
                    client.Connect(settings.Host, settings.Port, SecureSocketOptions.Auto);
                    // This throw is caught by the InvalidOperationException handler below, so no
                    // credentials are sent over an unsecured connection.
                    if (settings.EnableSSL && !client.IsSecure)
                        throw new InvalidOperationException("El servidor no estableció una conexión segura (SSL/TLS).");
                    client.Authenticate(settings.SmtpUser, settings.SmtpPassword);
                    await client.SendAsync(msg);
                    await client.DisconnectAsync(true);
                }
                catch (ServiceNotConnectedException sEx) { validable.EstadoValidar.AddInconsistencia("", $"No se pudo conectar al servicio :\n {serverParms}", sEx); }
                catch (ServiceNotAuthenticatedException sEx) { validable.EstadoValidar.AddInconsistencia("", $"Servicio no autenticado:\n {serverParms}", sEx); }
                catch (AuthenticationException aEx) { validable.EstadoValidar.AddInconsistencia("", $"Excepción al autenticar en:\n {serverParms}", aEx); }
                catch (OperationCanceledException oEx) { validable.EstadoValidar.AddInconsistencia("", $"Se canceló la operacion:\n {serverParms}", oEx); }
                catch (InvalidOperationException ioEx) { validable.EstadoValidar.AddInconsistencia("", $"Operacion no valida:\n {serverParms}", ioEx); }
                catch (SslHandshakeException hEx) { validable.EstadoValidar.AddInconsistencia("", $"Error al saludar el servidor :\n {serverParms}", hEx); }
                catch (SmtpProtocolException pEx) { validable.EstadoValidar.AddInconsistencia("", $"Error de protocolo :\n {serverParms}", pEx); }
                catch (Exception ex) { validable.EstadoValidar.AddInconsistencia("", $"Otros errores : {serverParms}", ex); }
            }
        }

        /// <summary>
        /// Returns true only if connect, login, opening the Inbox and disconnecting all succeed.
        /// Otherwise it returns false and records the error on validable. The SMTP user and
        /// password are reused as mailbox credentials.
        /// </summary>
        public static async Task<bool> CanConnectToMailBoxImap(IValidable validable, EmailSettings settings)
        {
            bool canConnect = false;
            using (ImapClient client = new ImapClient())
            {
                try
                {
                    // Port 0 lets MailKit use its default port for the protocol together with
                    // SecureSocketOptions.Auto.
                    client.Connect(settings.Host, 0, SecureSocketOptions.Auto);
                    client.Authenticate(settings.SmtpUser, settings.SmtpPassword);
                    var inbox = client.Inbox;
                    // Opening read-only and closing with false proves the Inbox is reachable
                    // without changing or expunging any message.
                    await inbox.OpenAsync(MailKit.FolderAccess.ReadOnly);
                    await inbox.CloseAsync(false);
                    await client.DisconnectAsync(true);
                    // Set last, so any exception above leaves the result false.
                    canConnect = true;
                }
                catch (AuthenticationException aut)
                {
                    // Each exception kind maps to its own error description, which is combined
                    // with the exception through ExceptionFormat.
                    validable.EstadoValidar.AddInconsistencia("", aut.ExceptionFormat(Errors.GENERAL_MailBoxCantAuthenticate.Descripcion));
                }
                catch (ProtocolException prot)
                {
                    validable.EstadoValidar.AddInconsistencia("", prot.ExceptionFormat(Errors.GENERAL_MailBoxProtocolException.Descripcion));
                }
                catch (Exception e)
                {
                    validable.EstadoValidar.AddInconsistencia("", e.ExceptionFormat(Errors.GENERAL_MailBoxException.Descripcion));
                }
            }

            return canConnect;
        }

        /// <summary>
        /// A lighter, synchronous probe: success needs only connect and authenticate. No explicit
        /// disconnect is made; the using block disposes the client.
        /// </summary>
        public static bool CanConnectToMailBoxPop3(IValidable validable, EmailSettings settings)
        {
            bool canConnect = false;

            using (Pop3Client client = new Pop3Client())
            {
                try
                {
                    client.Connect(settings.Host, 0, SecureSocketOptions.Auto);
                    client.Authenticate(settings.SmtpUser, settings.SmtpPassword);
                    canConnect = true;
                }
                catch (AuthenticationException aut)
                {
                    validable.EstadoValidar.AddInconsistencia("", aut.ExceptionFormat(Errors.GENERAL_MailBoxCantAuthenticate.Descripcion));
                }
                catch (ProtocolException prot)
                {
                    validable.EstadoValidar.AddInconsistencia("", prot.ExceptionFormat(Errors.GENERAL_MailBoxProtocolException.Descripcion));
                }
                catch (Exception e)
                {
                    validable.EstadoValidar.AddInconsistencia("", e.ExceptionFormat(Errors.GENERAL_MailBoxException.Descripcion));
                }
            }

            return canConnect;
        }

        public static async Task SendMail(SendMailFrom from, string subject, string body, DapperContext context)
        {
            var message = await GetMimeMessage(from, context);
        }

        /// <summary>
        /// Source of an attachment's content. GetOrigen checks ByteData first, so bytes win when
        /// both bytes and a path are set.
        /// </summary>
        private enum OrigenContenidoAttachement
        {
            ByteData = 0, Path = 1, None = 2
        }

        private static void AddAttachements(IValidable validable, BodyBuilder builder, List<EmailAttachment> attachments)
        {

            foreach (var att in attachments)
            {
                switch ((OrigenContenidoAttachement)(att.GetOrigen()))
                {
                    case OrigenContenidoAttachement.ByteData:
                        // The attachment is named by Name, and MimeKit derives its content type
                        // from that file name.
                        builder.Attachments.Add(att.Name, att.FileContent);
                        break;
                    case OrigenContenidoAttachement.Path:
                        // The file is read from disk at this point, so a file removed after
                        // GetOrigen's check makes this call throw.
                        builder.Attachments.Add(att.Path);
                        break;
                    default:
                        // An entry with neither bytes nor an existing file adds nothing and is
                        // reported through HandleError with the attachment-not-found error.
                        validable.EstadoValidar.HandleError(true, Errors.NOTIFICACIONES_NoSeEncontroElAdjunto);
                        break;
                }
            }
        }
        /// <summary>
        /// Only the From address is set; recipients, subject and body are left to the caller.
        /// </summary>
        public static async Task<MimeMessage> GetMimeMessage(SendMailFrom from, DapperContext context)
        {
            var message = new MimeMessage();
            await SetFrom(message, from, context);
            return message;
        }

        private static async Task SetFrom(MimeMessage message, SendMailFrom from, DapperContext context)
        {
            switch (from)
            {
                default:
                    // The switch has only a default case, so every SendMailFrom value gets the
                    // display name from "StrRazonSocial" and the address from "StrSmtp_MailFrom".
                    message.From.Add(new MailboxAddress(await Cache.GetParm<string>("StrRazonSocial", context, false), await Cache.GetParm<string>("StrSmtp_MailFrom", context, false)));
                    break;
            }
        }

        /// <summary>
        /// Despite the name, idTercero is matched against NumIdContrato. If no contract matches,
        /// or it has no email, an empty list is returned.
        /// </summary>
        public static async Task<List<MailboxAddress>> GetMailBoxAddressForPersonById(decimal idTercero, DapperContext context)
        {
            var boxes = new List<MailboxAddress>();
            // The query runs on a context from Cx.CloneOrDefault, which the using block disposes
            // once the lookup ends.
            using (DapperContext cx = Cx.CloneOrDefault(context))
            {
                Merlin_Contratos mailBoxInfo = await cx.Select<Merlin_Contratos>()
                        .Where((Merlin_Contratos g) => g.NumIdContrato == idTercero)
                        .FirstOrDefaultAsync();

                if (mailBoxInfo != null && mailBoxInfo.StrEmail != null)
                    GetMailsFromString(mailBoxInfo.StrEmail).ForEach(m => { boxes.Add(new MailboxAddress(mailBoxInfo.StrNombreUsuario, m)); });
            }
            return boxes;
        }

        public static List<string> GetMailsFromString(string mailsList)
        {
            mailsList = mailsList.Replace(",", ";");
            mailsList = mailsList.Replace(" ", "");
            List<string> list = mailsList.Split(';').ToList();
            List<string> retorno = new List<string>();
            foreach (var str in list)
            {
                if (str.IsValidEmail()) retorno.Add(str);
            }
            return retorno;
        }

        private static void SetTo(string toList, MimeMessage msg)
        {
            List<string> mails = GetMailsFromString(toList);
            // Each recipient is added with an empty display name.
            mails.ForEach(m => { msg.To.Add(new MailboxAddress("", m)); });
        }

        /// <summary>
        /// File.Exists is checked when the message is built, not when it is sent.
        /// </summary>
        private static OrigenContenidoAttachement GetOrigen(this EmailAttachment attachment)
        {
            return attachment.FileContent != null ? OrigenContenidoAttachement.ByteData :
                        attachment.Path != null && File.Exists(attachment.Path) ? OrigenContenidoAttachement.Path :
                        OrigenContenidoAttachement.None;
        }

    }
}
