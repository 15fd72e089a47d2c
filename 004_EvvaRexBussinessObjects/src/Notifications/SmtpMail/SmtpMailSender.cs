/*
 * Builds a MIME message when constructed and sends it with SmtpFuncs.SendSMTPMail, with
 * certificate revocation checking turned on. SendAsync loads EmailSettings from the cache when
 * none were assigned and adds the SMTP user as From and SmtpSender as Sender. After sending, it
 * disposes every MemoryStream held by the message's MIME parts and returns the send result.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MimeKit;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Notifications.SmtpMail
{
    public class SmtpMailSender : BaseEmailSender
    {
        private MimeMessage _emailMessage;
        public override EmailSettings EmailSettings { get; set; }

        public SmtpMailSender(string subject, string body, string toEmail)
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
        /// Replaces the whole message, so recipients and attachments added earlier are dropped.
        /// </summary>
        public override void GetMessageRequest(string subject, string body, string toEmail)
        {
            _emailMessage = MimeMessageFuncs.CreateEmail(subject, body);
            _emailMessage.AddToRecipients(toEmail);
        }

        public override async Task<IValidable> SendAsync(DapperContext context)
        {
            // The clone is disposed at the end but never used; both the settings lookup and the
            // send go through the original context.
            using var dpCx = Cx.Clone(context);
            EmailSettings ??= await Cache.GetAsync<EmailSettings>(1, context);
            if (EmailSettings == null)
                throw new ArgumentNullException(nameof(EmailSettings), $"EmailSettings is null");

            _emailMessage.From.Add(new MailboxAddress("", EmailSettings.SmtpUser));
            // Sender is set separately from From, so the submitting address can differ from the
            // author address.
            _emailMessage.AddSender(EmailSettings.SmtpSender);

            // Envía el mensaje
            var vld = await SmtpFuncs.SendSMTPMail(_emailMessage, true, EmailSettings, context);
            // Runs after every send that returns, failed ones included. Only parts backed by a
            // MemoryStream are disposed, and the message cannot be sent again with them afterward.
            foreach (var attachment in _emailMessage.BodyParts.OfType<MimePart>())
            {
                if (attachment.Content is MimeContent mimeContent && mimeContent.Stream is MemoryStream stream)
                {
                    stream.Dispose();
                }
            }

            return vld;
        }

    }
}
