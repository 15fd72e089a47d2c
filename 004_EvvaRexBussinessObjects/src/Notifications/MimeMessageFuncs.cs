using System.IO;
using System.Net;
using MimeKit;

namespace EvvaRex.BussinessObjects.Notifications
{
    /// <summary>
    /// Builds the MimeKit messages the SMTP, Microsoft SMTP and Gmail senders send: subject and body, recipients
    /// given as addresses separated by ';' or ',', sender and file attachments.
    /// </summary>
    public static class MimeMessageFuncs
    {
        /// <summary>With isHtml the plain text body is sent as HTML (see TextToHtml).</summary>
        public static MimeMessage CreateEmail(string subject, string body, bool isHtml = false)
        {
            return new MimeMessage
            {
                Subject = subject,
                Body = new TextPart(isHtml ? "html" : "plain") { Text = isHtml ? body.TextToHtml() : body }
            };
        }

        public static void AddToRecipients(this MimeMessage message, string emails) => message.To.AddRange(Parse(emails));
        public static void AddCcRecipients(this MimeMessage message, string emails) => message.Cc.AddRange(Parse(emails));
        public static void AddBccRecipients(this MimeMessage message, string emails) => message.Bcc.AddRange(Parse(emails));

        /// <summary>An empty sender leaves the Sender header out.</summary>
        public static void AddSender(this MimeMessage message, string email)
        {
            if (!string.IsNullOrWhiteSpace(email)) message.Sender = MailboxAddress.Parse(email.Trim());
        }

        /// <summary>
        /// Attaches the file read into memory (the senders dispose those streams after sending); the body
        /// becomes multipart/mixed on the first attachment.
        /// </summary>
        public static void AddAttachment(this MimeMessage message, string path)
        {
            var attachment = new MimePart(MimeTypes.GetMimeType(path))
            {
                Content = new MimeContent(new MemoryStream(File.ReadAllBytes(path))),
                ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                ContentTransferEncoding = ContentEncoding.Base64,
                FileName = Path.GetFileName(path)
            };
            if (!(message.Body is Multipart mixed && mixed.ContentType.MediaSubtype == "mixed"))
            {
                mixed = new Multipart("mixed");
                if (message.Body != null) mixed.Add(message.Body);
                message.Body = mixed;
            }
            mixed.Add(attachment);
        }

        /// <summary>Plain text as HTML: special characters encoded and line breaks as &lt;br/&gt;.</summary>
        public static string TextToHtml(this string text)
            => WebUtility.HtmlEncode(text ?? string.Empty).Replace("\r\n", "<br/>").Replace("\n", "<br/>");

        private static IEnumerable<MailboxAddress> Parse(string emails)
            => (emails ?? string.Empty).Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => x.Trim()).Where(x => x.Length > 0).Select(MailboxAddress.Parse);
    }
}
