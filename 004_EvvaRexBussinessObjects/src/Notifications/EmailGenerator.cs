/*
 * Builds and sends one SMTP mail from the configured settings, subject, body, recipient list and
 * attachment list. Callers fill Destinatarios and Adjuntos through the AddRecipients and
 * GetEmailAttachment* helpers, then call Send or SendAsync. Both send methods run ValidateToSend,
 * build a MailMessage, add attachments (opening streams tracked in AttachmentStreams) and
 * recipients, send only when no inconsistency was recorded, and finally close those streams. Every
 * problem is collected in an EstadoProceso that is returned and also merged into the shared
 * EstadoValidar instead of being thrown.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;
using EvvaRex.Tools.Dapper;
using Errors = EvvaRex.Modelos.Shared.Base.Errors;

namespace EvvaRex.BussinessObjects.Notifications
{
    #region EmailGenerator
    public class EmailGenerator : BaseModel
    {
        #region Sets and Gets

        private EmailSettings _EmailSettingsLocal;
        /// <summary>
        /// Attachments to send; items with FileContent are sent from memory, the rest are read from
        /// disk at their Path.
        /// </summary>
        private AsyncObservableCollection<EmailAttachment> _Adjuntos;
        /// <summary>
        /// Recipient addresses in order; the first one that parses goes to To and the rest go to
        /// CC.
        /// </summary>
        private AsyncObservableCollection<string> _Destinatarios;
        private string _MailSubject;
        private string _MailBody;

        #endregion

        #region Methods
        /// <summary>
        /// Settings are optional here, but without them ValidateToSend reports missing
        /// configuration and nothing is sent. Both collections start empty, so
        /// Destinatarios.Count() is safe in validation.
        /// </summary>
        public EmailGenerator(EmailSettings settings = null)
        {
            if (settings != null) EmailSettingsLocal = settings;

            Adjuntos = new AsyncObservableCollection<EmailAttachment>();
            Destinatarios = new AsyncObservableCollection<string>();
        }


        #endregion

        #region Call WebService

        public EmailSettings EmailSettingsLocal
        {
            get => _EmailSettingsLocal;
            set => SetProperty(ref _EmailSettingsLocal, value);
        }

        public AsyncObservableCollection<EmailAttachment> Adjuntos
        {
            get => _Adjuntos;
            set => SetProperty(ref _Adjuntos, value);
        }

        public AsyncObservableCollection<string> Destinatarios
        {
            get => _Destinatarios;
            set => SetProperty(ref _Destinatarios, value);
        }

        public String MailSubject
        {
            get => _MailSubject;
            set => SetProperty(ref _MailSubject, value);
        }

        public String MailBody
        {
            get => _MailBody;
            set => SetProperty(ref _MailBody, value);
        }

        /// <summary>
        /// Envia el mail de manera asíncrona (utilizar async await)
        /// </summary>
        public async Task<EstadoProceso> SendAsync()
        {
            // Any exception from building the client, the sender address or the send itself is
            // caught below and recorded in estado, so callers check the returned state rather than
            // catching.
            var estado = new EstadoProceso();
            try
            {
                // Validation clears EstadoValidar first, so each send starts from a fresh shared
                // state.
                estado.Join(ValidateToSend());
                if (!estado.TieneInconsistencias)
                {

                    using (var client = new SmtpClient(EmailSettingsLocal.Host, EmailSettingsLocal.Port))
                    {
                        client.Credentials = new NetworkCredential(EmailSettingsLocal.SmtpUser, EmailSettingsLocal.SmtpPassword);
                        client.EnableSsl = EmailSettingsLocal.EnableSSL;
                        client.SendCompleted += Client_SendCompleted;

                        var message = new MailMessage { From = new MailAddress(EmailSettingsLocal.SmtpSender), Subject = MailSubject, SubjectEncoding = Encoding.UTF8, Body = MailBody, BodyEncoding = Encoding.UTF8, IsBodyHtml = EmailSettingsLocal.IsBodyHtml };

                        // Attachments and recipients are added before the single check below; a
                        // bad file or address is recorded and blocks the whole send instead of
                        // sending a partial mail.
                        estado.Join(AddAttachements(message));
                        estado.Join(AddRecipients(message));

                        try
                        {
                            if (!estado.TieneInconsistencias)
                                await client.SendMailAsync(message);
                        }
                        finally
                        {
                            // Streams are closed only after the send has completed, because the
                            // message reads them while it is being sent. They are closed whether
                            // or not sending throws.
                            CleanAttachements();
                            message.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is stored with the inconsistency so the caller can inspect the
                // underlying SMTP or I/O failure.
                estado.AddInconsistencia("", Errors.NOTIFICACIONES_ErrorEnviandoMail.Descripcion, ex);
            }

            EstadoValidar.JoinSimple(estado);
            return estado;
        }

        /// <summary>
        /// Envia el mail de manera sincrónica
        /// </summary>
        public EstadoProceso Send()
        {
            // Same steps as SendAsync, but client.Send blocks until the server accepts the
            // message; streams are closed in the finally block for the same reason.
            var estado = new EstadoProceso();
            try
            {
                estado.Join(ValidateToSend());
                if (!estado.TieneInconsistencias)
                {

                    using (var client = new SmtpClient(EmailSettingsLocal.Host, EmailSettingsLocal.Port))
                    {
                        client.Credentials = new NetworkCredential(EmailSettingsLocal.SmtpUser, EmailSettingsLocal.SmtpPassword);
                        client.EnableSsl = EmailSettingsLocal.EnableSSL;
                        client.SendCompleted += Client_SendCompleted;


                        var message = new MailMessage { From = new MailAddress(EmailSettingsLocal.SmtpSender), Subject = MailSubject, SubjectEncoding = Encoding.UTF8, Body = MailBody, BodyEncoding = Encoding.UTF8, IsBodyHtml = EmailSettingsLocal.IsBodyHtml };

                        estado.Join(AddAttachements(message));
                        estado.Join(AddRecipients(message));

                        try
                        {
                            if (!estado.TieneInconsistencias)
                                client.Send(message);
                        }
                        finally
                        {
                            CleanAttachements();
                            message.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", Errors.NOTIFICACIONES_ErrorEnviandoMail.Descripcion, ex);
            }

            EstadoValidar.JoinSimple(estado);
            return estado;
        }

        private void CleanAttachements()
        {
            // Each stream is closed in its own try so a failing close does not stop the rest from
            // being released.
            AttachmentStreams.ToList().ForEach(stream =>
           {
               try
               {
                   stream.Close();
                   GC.Collect();
               }
               catch { }
           });
        }

        /// <summary>
        /// Records cancellation, error or success in EstadoValidar and disposes the client that
        /// raised the event.
        /// </summary>
        private void Client_SendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            var _client = (SmtpClient)sender;

            if (e.Cancelled) EstadoValidar.AddInconsistencia("", Errors.NOTIFICACIONES_EnvioCancelado.Descripcion);
            else
            if (e.Error != null) EstadoValidar.AddInconsistencia("", Errors.NOTIFICACIONES_ErrorEnviandoMail.Descripcion, e.Error);
            else EstadoValidar.AddInconsistencia("", "Mail enviado", TipoInconsistencia.Informacion);

            if (_client != null) _client.Dispose();
        }

        private EstadoProceso AddRecipients(MailMessage message)
        {
            var estado = new EstadoProceso();
            var i = 0;
            foreach (var item in Destinatarios)
            {
                try
                {
                    if (i == 0) message.To.Add(new MailAddress(item));
                    else message.CC.Add(new MailAddress(item));
                    i++;
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", item, ex);
                }
            }

            return estado;
        }

        /// <summary>
        /// Streams opened for the message being built; they must stay open until the send finishes,
        /// then CleanAttachements closes them.
        /// </summary>
        public List<Stream> AttachmentStreams { get; set; }
        private EstadoProceso AddAttachements(MailMessage message)
        {
            // Reset on every build so CleanAttachements only closes this message's streams.
            AttachmentStreams = new List<Stream>();
            var estado = new EstadoProceso();
            foreach (var attach in Adjuntos)
            {
                try
                {
                    if (attach.FileContent == null)
                        AddFileAttachement(attach, message);
                    else AddByteArrayAttachement(attach, message);
                }
                catch (Exception ex)
                {
                    // The failing attachment's Path is the inconsistency key, and the remaining
                    // attachments are still processed.
                    estado.AddInconsistencia("", attach.Path, ex);
                }
            }

            return estado;
        }

        private void AddFileAttachement(EmailAttachment attach, MailMessage message)
        {
            // FileShare.ReadWrite lets the file be opened while another process still holds it for
            // writing.
            var fs = new FileStream(attach.Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            var attachment = new Attachment(fs, Path.GetFileName(attach.Path), AttachementType(attach.Path));
            ContentDisposition disposition = attachment.ContentDisposition;
            disposition.CreationDate = System.IO.File.GetCreationTime(attach.Path);
            disposition.ModificationDate = System.IO.File.GetLastWriteTime(attach.Path);
            disposition.ReadDate = System.IO.File.GetLastAccessTime(attach.Path);
            // A set Name is trimmed and joined to FileExt, e.g. Name " Factura " and FileExt
            // ".pdf" give "Factura.pdf"; otherwise the file name from Path is used.
            disposition.FileName = attach.Name == null ? Path.GetFileName(attach.Path) : attach.Name.Trim() + attach.FileExt;
            disposition.Size = new FileInfo(attach.Path).Length;
            disposition.DispositionType = DispositionTypeNames.Attachment;
            message.Attachments.Add(attachment);
            AttachmentStreams.Add(fs);
        }

        /// <summary>
        /// In-memory content has no file dates, so the send time is used and the size comes from
        /// the byte array length.
        /// </summary>
        private void AddByteArrayAttachement(EmailAttachment attach, MailMessage message)
        {
            Stream ms = new MemoryStream(attach.FileContent);
            var attachment = new Attachment(ms, Path.GetFileName(attach.Path), AttachementType(attach.Path));
            ContentDisposition disposition = attachment.ContentDisposition;
            disposition.CreationDate = DateTime.Now;
            disposition.ModificationDate = DateTime.Now;
            disposition.ReadDate = DateTime.Now;
            disposition.FileName = attach.Path.Trim() ?? "";
            disposition.Size = attach.FileContent.Length;
            disposition.DispositionType = DispositionTypeNames.Attachment;
            message.Attachments.Add(attachment);
            AttachmentStreams.Add(ms);
        }

        /// <summary>
        /// The extension is lowercased and its dot removed, so "Report.PDF" maps to
        /// "application/pdf"; unlisted or missing extensions fall back to
        /// "application/octet-stream".
        /// </summary>
        public String AttachementType(string path)
        {
            var ext = Path.GetExtension(path);
            switch (ext.ToLower().Replace(".", ""))
            {
                case "pdf":
                    return "application/pdf";
                case "zip":
                    return "application/zip";
                case "soap":
                    return "application/soap+xml";
                case "rtf":
                    return "application/rtf";
                case "txt":
                    return "text/plain";
                case "html":
                    return "text/html";
                case "xml":
                    return "text/xml";
                default:
                    return "application/octet-stream"; //Formatofábrica;
            }
        }

        /// <summary>
        /// Every check runs rather than stopping at the first, so all missing settings are reported
        /// together. Recipients, body and subject are only checked when settings exist.
        /// </summary>
        public EstadoProceso ValidateToSend()
        {
            EstadoValidar.Clean();
            var estado = new EstadoProceso();
            if (EmailSettingsLocal == null)
                estado.AddInconsistencia("", Errors.NOTIFICACIONES_SinConfiguracionLocal.Descripcion);
            else
            {
                if (String.IsNullOrEmpty(EmailSettingsLocal.Host))
                    estado.AddInconsistencia("", "(Servidor SMTP): " + Errors.NOTIFICACIONES_EmailConfiguracionPendiente.Descripcion);

                if (String.IsNullOrEmpty(EmailSettingsLocal.SmtpPassword))
                    estado.AddInconsistencia("", "(Clave servidor SMTP): " + Errors.NOTIFICACIONES_EmailConfiguracionPendiente.Descripcion);

                if (String.IsNullOrEmpty(EmailSettingsLocal.SmtpSender))
                    estado.AddInconsistencia("", "(Dirección de envío): " + Errors.NOTIFICACIONES_EmailConfiguracionPendiente.Descripcion);

                if (String.IsNullOrEmpty(EmailSettingsLocal.SmtpUser))
                    estado.AddInconsistencia("", "(Usuario servidor SMTP): " + Errors.NOTIFICACIONES_EmailConfiguracionPendiente.Descripcion);

                if (EmailSettingsLocal.Port == 0)
                    estado.AddInconsistencia("", "(Puerto SMTP ): " + Errors.NOTIFICACIONES_EmailConfiguracionPendiente.Descripcion);

                //Si el usuario es de Gmail y tiene SSL en false esta mal...
                if(!String.IsNullOrEmpty(EmailSettingsLocal.Host) && EmailSettingsLocal.Host.ToLower().Contains("gmail") && !EmailSettingsLocal.EnableSSL)
                    estado.AddInconsistencia("", "(Habilitar SSL): " + Errors.NOTIFICACIONES_GmailRequiereSSLEnabled.Descripcion);


                if (Destinatarios.Count() == 0)
                    estado.AddInconsistencia("", Errors.NOTIFICACIONES_FaltanDestinatarios.Descripcion);

                if (String.IsNullOrEmpty(MailBody))
                    estado.AddInconsistencia("", Errors.NOTIFICACIONES_FaltaBody.Descripcion);

                if (String.IsNullOrEmpty(MailSubject))
                    estado.AddInconsistencia("", Errors.NOTIFICACIONES_FaltaSubject.Descripcion);

            }
            EstadoValidar.JoinSimple(estado);
            return estado;
        }

        /// <summary>
        /// Path lookup ignores case and surrounding spaces. A new entry is only created when none
        /// matches and the file exists; otherwise the existing entry, or null for a missing file,
        /// is returned. The new Id is the current count plus one, e.g. 3 when two attachments
        /// exist.
        /// </summary>
        public EmailAttachment GetEmailAttachementFromPath(string path)
        {
            var max = Adjuntos.Count();
            max++;
            var attach = Adjuntos.Where(x => x.Path?.ToLower().Trim() == path.ToLower().Trim()).FirstOrDefault();

            if (attach == null && System.IO.File.Exists(path))
            {
                var result = new EmailAttachment() { Id = max, Path = path, Name = System.IO.Path.GetFileNameWithoutExtension(path), FileExt = System.IO.Path.GetExtension(path) };
                Adjuntos.Add(result);
                return result;
            }
            else return attach;
        }

        /// <summary>
        /// Always appends a new entry whose Path holds the given name; that name also supplies the
        /// attachment's file name and MIME type.
        /// </summary>
        public EmailAttachment GetEmailAttachmentFromByteArray(byte[] content, string name)
        {
            var max = Adjuntos.Count();
            max++;
            var attach = Adjuntos.Where(x => x.Path?.ToLower().Trim() == name.ToLower().Trim()).FirstOrDefault();
            var result = new EmailAttachment() { Id = max, Path = name, Name = System.IO.Path.GetFileNameWithoutExtension(name), FileExt = System.IO.Path.GetExtension(name), FileContent = content };
            Adjuntos.Add(result);
            return result;
        }

        public EmailAttachment GetEmailAttachmentFromString(string content, string name)
        {
            // Each call writes into its own new GUID folder under the user profile, so equal names
            // never overwrite each other; the file stays on disk and is then attached from that
            // path.
            var directory = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            directory = Path.Combine(directory, "EvvaRexMailer", Guid.NewGuid().ToString());
            System.IO.Directory.CreateDirectory(directory);
            directory = Path.Combine(directory, name);

            using (FileStream fs = System.IO.File.Create(directory))
            {
                UTF8Encoding encoding = new UTF8Encoding(true);

                // encode the input
                byte[] flatContent = encoding.GetBytes(content);
                fs.Write(flatContent, 0, flatContent.Length);
            }
            return GetEmailAttachementFromPath(directory);
        }

        public bool AddRecipients(string recipients)
        {
            recipients = recipients.Replace(",", ";");
            recipients = recipients.Replace(" ", "");
            var mails = recipients.Split(';');
            foreach (var mail in mails)
            {
                if (mail.IsValidEmail()) Destinatarios.Add(mail);
            }
            return Destinatarios.Count() > 0;
        }

        public static bool IsValidMailList(string recipients)
        {
            recipients = recipients.Replace(",", ";");
            recipients = recipients.Replace(" ", "");

            string strRegex = @"^(([a-zA-Z0-9_\-\.]+)@([a-zA-Z0-9_\-\.]+)\.([a-zA-Z]{2,5}){1,25})+([;.](([a-zA-Z0-9_\-\.]+)@([a-zA-Z0-9_\-\.]+)\.([a-zA-Z]{2,5}){1,25})+)*$";
            var match = Regex.Match(recipients, strRegex);

            if (match.Success)
                return true;
            else return false;
        }

        #endregion
    }

    #endregion
}
