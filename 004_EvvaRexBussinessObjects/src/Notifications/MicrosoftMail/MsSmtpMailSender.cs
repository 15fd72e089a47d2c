/*
 * Builds a MIME message when constructed and sends it through MsFuncs.SendSMTPMail. The
 * constructor creates the message with one To recipient, and the Add methods append recipients or
 * attachments to that same message. SendAsync loads EmailSettings from the cache when none were
 * assigned, adds the SMTP user as a From mailbox and returns the send's validation result. Each
 * call to SendAsync adds another From mailbox.
 */
using System;
using MimeKit;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.BussinessObjects.Notifications.MS;
namespace EvvaRex.BussinessObjects.Notifications.MicrosoftMail
{
    public class MsSmtpMailSender : BaseEmailSender
    {
        private MimeMessage _emailMessage;
        public override EmailSettings EmailSettings { get; set; }

        public MsSmtpMailSender(string subject, string body, string toEmail)
        {
            GetMessageRequest(subject, body, toEmail);
        }

        public override void AddAttachment(string path)
        {
            _emailMessage.AddAttachment(path);
        }

        public override void AddBccRecipients(string bccEmail)
        {
            _emailMessage.AddBccRecipients(bccEmail);
        }

        public override void AddCcRecipients(string ccEmail)
        {
            _emailMessage.AddCcRecipients(ccEmail);
        }

        public override void AddToRecipients(string toEmail)
        {
            _emailMessage.AddToRecipients(toEmail);
        }

        /// <summary>
        /// Replaces the whole message, so recipients and attachments added before are lost.
        /// </summary>
        public override void GetMessageRequest(string subject, string body, string toEmail)
        {
            _emailMessage = MimeMessageFuncs.CreateEmail(subject, body);
            _emailMessage.AddToRecipients(toEmail);
        }

        public override async Task<IValidable> SendAsync(DapperContext context)
        {
            // The clone is used only for the send; the settings lookup goes through the original
            // context.
            using var dpCx = Cx.Clone(context);
            // Settings are loaded (cache entry 1) only while the property is still null, so
            // settings assigned by the caller take precedence.
            EmailSettings ??= await Cache.GetAsync<EmailSettings>(1, context);
            if (EmailSettings == null)
                throw new ArgumentNullException(nameof(EmailSettings), $"EmailSettings is null");

            _emailMessage.From.Add(new MailboxAddress("", EmailSettings.SmtpUser));
            // Envía el mensaje
            var vld= await MsFuncs.SendSMTPMail(_emailMessage, EmailSettings,dpCx);
            return vld;
        }
    }
}
