/*
 * Checks that EmailGenerator reports an incomplete Gmail mail and accepts it once SSL is enabled
 * and valid recipients are added.
 */
using System.Linq;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Modelos.Shared;
using Xunit;

namespace EvvaRex.Tests.BOFiles
{
    public class EmailGeneratorTests
    {
        [Fact]
        public void ValidateToSend_FlagsGmailWithoutSsl_AndMissingRecipients_UntilTheMailIsComplete()
        {
            // Port 587 on the Gmail host with SSL left off, and no recipients yet, are exactly the
            // two faults expected below.
            var mail = new EmailGenerator(new EmailSettings { Host = "smtp.gmail.com", Port = 587, SmtpSender = "erp@x.co", SmtpUser = "u", SmtpPassword = "p" })
            { MailSubject = "Factura", MailBody = "Adjunta" };

            var errors = mail.ValidateToSend().ListaInconsistencias.Select(i => i.Descripcion).ToList();

            // Exactly two inconsistencies are expected, so the sender, user, password, subject and
            // body given must raise none.
            Assert.Equal(2, errors.Count);
            Assert.Contains("(Habilitar SSL): Gmail requiere SSL enabled.", errors);
            Assert.Contains("Faltan los destinatarios.", errors);

            mail.EmailSettingsLocal.EnableSSL = true;
            // Commas and semicolons both separate recipients. The malformed entry is dropped
            // without making AddRecipients return false.
            Assert.True(mail.AddRecipients("a@x.co, no-es-correo; b@y.co"));
            Assert.Equal(new[] { "a@x.co", "b@y.co" }, mail.Destinatarios);
            Assert.Empty(mail.ValidateToSend().ListaInconsistencias);
        }
    }
}
