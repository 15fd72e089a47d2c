/*
 * Builds a message with MimeMessageFuncs and checks its recipients and its multipart/mixed layout
 * with a real file on disk.
 */
using System.IO;
using System.Linq;
using EvvaRex.BussinessObjects.Notifications;
using MimeKit;
using Xunit;

namespace EvvaRex.Tests.BOFiles
{
    public class MimeMessageFuncsTests
    {
        [Fact]
        public void Email_WithTwoRecipientsAndAnAttachment_IsMultipartToBoth()
        {
            // A GUID name keeps parallel or leftover runs from sharing a file; the finally block
            // deletes it even when an assertion fails.
            var path = Path.Combine(Path.GetTempPath(), $"{System.Guid.NewGuid():N}.pdf");
            File.WriteAllBytes(path, new byte[] { 1, 2, 3 });
            try
            {
                var message = MimeMessageFuncs.CreateEmail("Factura", "Adjunta");
                // A semicolon splits the string into two mailboxes.
                message.AddToRecipients("a@x.co; b@y.co");
                message.AddAttachment(path);

                Assert.Equal(new[] { "a@x.co", "b@y.co" }, message.To.Mailboxes.Select(m => m.Address));
                var mixed = Assert.IsType<Multipart>(message.Body);
                Assert.Equal("mixed", mixed.ContentType.MediaSubtype);
                // The body text is the first part and the attachment the second, named after the
                // file on disk.
                Assert.Equal("Adjunta", Assert.IsType<TextPart>(mixed[0]).Text);
                Assert.Equal(Path.GetFileName(path), Assert.IsType<MimePart>(mixed[1]).FileName);
            }
            finally { File.Delete(path); }
        }
    }
}
