/*
 * Tests NotificationFuncs: parsing a recipient list into valid addresses, and recording a failed
 * SMTP send as a single inconsistency on the Validable passed in.
 */
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.BussinessObjects.Notifications;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

namespace EvvaRex.Tests.Notifications
{
    public class NotificationFuncsTests
    {
        [Fact]
        public void Recipients_KeepOnlyValidAddresses()
            => Assert.Equal(new[] { "a@x.com", "b@y.co" }, NotificationFuncs.GetMailsFromString("a@x.com, bad; b@y.co"));

        [Fact]
        public async Task SendMail_WithoutServer_RecordsTheFailureWithItsRecipients()
        {
            // A port that was free a moment ago leaves nothing listening, so the SMTP connection
            // attempt fails.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var v = new Validable();
            var settings = new EmailSettings { Host = "127.0.0.1", Port = port, SmtpSender = "erp@x.com", SmtpUser = "u", SmtpPassword = "p" };

            // The invalid "nope" is filtered out before sending, so it must not appear in the
            // recorded error either.
            await NotificationFuncs.SendMail(v, settings, "cliente@x.com;nope", "Factura", "cuerpo", false);

            var error = Assert.Single(v.EstadoValidar.ListaInconsistencias);
            // The error description names the recipients in the exact form shown, including the
            // trailing newline.
            Assert.Contains("a: cliente@x.com \n", error.Descripcion);
            Assert.DoesNotContain("nope", error.Descripcion);
        }
    }
}
