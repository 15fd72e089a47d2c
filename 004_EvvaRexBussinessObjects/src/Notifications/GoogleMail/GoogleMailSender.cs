/*
 * Adapts the Gmail helpers to the BaseEmailSender contract. One MimeMessage is built by
 * GetMessageRequest, grown by the Add methods and sent by SendAsync, while ReadEmailsAsync
 * forwards to GoogleFuncs. The message must exist before any Add or SendAsync call, which the
 * three-argument constructor ensures and the parameterless one does not.
 */
using MimeKit;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Notifications;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Notifications.GoogleMail
{
    public class GoogleMailSender : BaseEmailSender
    {
        /// <summary>
        /// Null until GetMessageRequest runs; every Add method and SendAsync dereference it.
        /// </summary>
        private MimeMessage _emailMessage;

        public override EmailSettings EmailSettings { get; set; }
        public override bool SupportsReading => true;

        public GoogleMailSender(string subject, string body, string toEmail)
        {
            GetMessageRequest(subject, body, toEmail);
        }

        public GoogleMailSender()
        {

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

        public override void GetMessageRequest(string subject, string body, string toEmail)
        {
            // Calling this again replaces the message, discarding earlier recipients and
            // attachments.
            _emailMessage = MimeMessageFuncs.CreateEmail(subject, body, true);
            _emailMessage.AddToRecipients(toEmail);
        }

        public override async Task<IValidable> SendAsync(DapperContext context)
        {

            var fromEmail = await Cache.GetParmAsync<string>("StrSmtp_MailFrom", context, false);

            // The From address is appended on each call, so sending the same instance twice leaves
            // two From entries; the same address doubles as the Gmail user ID to send as.
            _emailMessage.From.Add(new MailboxAddress(String.Empty, fromEmail));

            return await _emailMessage.SendEmailAsync(fromEmail, context);
        }
        
        public override async Task<List<object>> ReadEmailsAsync(string subjectPrefix, string customPattern, DateTime fromDate, DateTime toDate, DapperContext context)
        {
            List<FaceEmailInfo> emails;
            
            // If a custom pattern is provided, use it; otherwise use the default GoogleFuncs method
            if (!string.IsNullOrWhiteSpace(customPattern))
            {
                // "me" is the Gmail API alias for the account the credential belongs to.
                emails = await GoogleFuncs.ReadFaceEmailAsync(
                    subjectPrefix,
                    customPattern,
                    fromDate,
                    toDate,
                    "me",
                    context);
            }
            else
            {
                emails = await GoogleFuncs.ReadFaceEmailAsync(
                    subjectPrefix,
                    fromDate,
                    toDate,
                    "me",
                    context);
            }
            
            // The entries are FaceEmailInfo records, including any MessageId "ERROR" entry, cast
            // to object to fit the base signature.
            return emails.Cast<object>().ToList();
        }
    }
}
