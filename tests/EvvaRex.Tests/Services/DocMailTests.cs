/*
 * Tests EngineFuncs.GetDocMail, which builds the mail for a billing document from its header,
 * document type, customer contract, company info, PDF bytes and settings. It also tests the
 * ValidateToSend check on the result. One case has a customer with addresses and a PDF; the other
 * has a customer without mail, no document type and no PDF.
 */
using System;
using System.Linq;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using Xunit;

namespace EvvaRex.Tests.Services
{
    /// <summary>
    /// The mail that DocumentosController.SendDocToCustomer sends through EngineFuncs.SendDocByMail.
    /// </summary>
    public class DocMailTests
    {
        /// <summary>
        /// Shared by both tests; only the built mail is checked, and no send method is called.
        /// </summary>
        static readonly EmailSettings Settings = new EmailSettings { Host = "127.0.0.1", Port = 25, SmtpSender = "erp@x.co", SmtpUser = "u", SmtpPassword = "p", IsBodyHtml = true };

        [Fact]
        public void GetDocMail_GoesToTheCustomersAddresses_WithThePdfNamedByTheFinalNumber()
        {
            // StrIdDocumentoFinal has a trailing space and differs from StrIdDocumento. The file
            // name and subject must use the final number, trimmed.
            var header = new Merlin_MovimientoDocumentosFacturacion_Enc { StrIdDocumento = "K-77", StrIdDocumentoFinal = "FV 120 ", DatFechaDocumento = new DateTime(2026, 3, 1) };
            // The customer's addresses mix ";" and "," with an invalid entry, which must be
            // dropped.
            var mail = EngineFuncs.GetDocMail(header, new Merlin_TiposDocumentos { StrNombreDocumento = "Factura de venta " },
                new Merlin_Contratos { StrNombreUsuario = "Ana Ruiz", StrEmail = "ana@x.co; no-es-correo, pagos@x.co" },
                new InfoEmpresa { StrNit = "900123", StrRazonSocial = "Tienda SAS" }, new byte[] { 37, 80, 68, 70 }, Settings);

            Assert.Equal(new[] { "ana@x.co", "pagos@x.co" }, mail.Destinatarios);
            var pdf = Assert.Single(mail.Adjuntos);
            Assert.Equal("FV 120.pdf", pdf.Path);
            Assert.Equal(new byte[] { 37, 80, 68, 70 }, pdf.FileContent);
            // The subject is the company name, the NIT in parentheses, fixed text, the trimmed
            // document type name, N° and the final number, ending in a period.
            Assert.Equal("Tienda SAS (900123) Envia documento solicitado Factura de venta N° FV 120.", mail.MailSubject);
            Assert.Contains("Ana Ruiz", mail.MailBody);
            Assert.Empty(mail.ValidateToSend().ListaInconsistencias);
        }

        [Fact]
        public void GetDocMail_OfACustomerWithoutMail_IsNotSent()
        {
            // With no document type and no PDF bytes the mail must still build, simply without an
            // attachment.
            var mail = EngineFuncs.GetDocMail(new Merlin_MovimientoDocumentosFacturacion_Enc { StrIdDocumento = "K-78" }, null,
                new Merlin_Contratos { StrNombreUsuario = "Sin correo" }, new InfoEmpresa(), null, Settings);

            Assert.Empty(mail.Adjuntos);
            // The missing recipients are the only inconsistency, so a missing attachment alone
            // does not block sending.
            Assert.Equal("Faltan los destinatarios.", mail.ValidateToSend().ListaInconsistencias.Single().Descripcion);
        }
    }
}
