/*
 * Sends MimeKit messages over SMTP using MailKit and adds attachments to message bodies. The first
 * SendSMTPMail connects through ConnectClientAsync. That tries the main port with STARTTLS, and
 * when this fails or is skipped, tries the alternative port with automatic security, recording a
 * successful alternative connection in a cached parameter. It then authenticates, sends and
 * disconnects. The second overload connects once on the main port and refuses an unsecured link
 * when SSL is required. Both record exceptions as inconsistencies on a validation object rather
 * than throwing them. AddAttachements adds each attachment from its bytes or from a file path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MailKit;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Notifications.SmtpMail
{
    public static class SmtpFuncs
    {
        /// <summary>
        /// Returns a new Validable whose EstadoValidar holds any connection or send error. When the
        /// connection fails, authentication and sending are skipped, and ConnectClientAsync has
        /// already added the error.
        /// </summary>
        public static async Task<IValidable> SendSMTPMail(MimeMessage msg, bool checkCrtRev,
                                                           EmailSettings settings, DapperContext context)
        {
            // This prefix is built before connecting, outside the try. It lists the To addresses,
            // host, user, main port and SSL flag, and always names the main port even when the
            // alternative port was used. A null Host throws here and is not caught.
            string serverParms = $"Error enviando correo a: {msg.To.Mailboxes.Select(s => s.Address).ToList().StringListToString()} \n " +
                                        $"desde {settings.Host.Trim()}, user: {settings.SmtpUser}, Puerto:{settings.Port}, ssl/tsl: {settings.EnableSSL}";
            using var client = new SmtpClient();
            var validable = new Validable();
            try
            {
                client.CheckCertificateRevocation = checkCrtRev;
                if (await ConnectClientAsync(client, validable, context, settings))
                {
                    client.Authenticate(settings.SmtpUser, settings.SmtpPassword);
                    await client.SendAsync(msg);
                    // DisconnectAsync(true) sends QUIT before closing. If sending throws, this
                    // step is skipped and the using disposal of the client is left to clean up.
                    await client.DisconnectAsync(true);
                }
            }
            catch (ServiceNotConnectedException sEx)
            {
                // Each failure type gets its own message prefix. The final Exception catch must
                // stay last so that it takes only what the specific catches miss.
                validable.EstadoValidar.AddInconsistencia("", "No se pudo conectar al servicio :\n " + serverParms, sEx);
            }
            catch (ServiceNotAuthenticatedException sEx)
            {
                validable.EstadoValidar.AddInconsistencia("", "Servicio no autenticado:\n " + serverParms, sEx);
            }
            catch (AuthenticationException aEx)
            {
                validable.EstadoValidar.AddInconsistencia("", "Excepción al autenticar en:\n " + serverParms, aEx);
            }
            catch (OperationCanceledException oEx)
            {
                validable.EstadoValidar.AddInconsistencia("", "Se canceló la operacion:\n " + serverParms, oEx);
            }
            catch (InvalidOperationException ioEx)
            {
                validable.EstadoValidar.AddInconsistencia("", "Operacion no valida:\n " + serverParms, ioEx);
            }
            catch (SslHandshakeException hEx)
            {
                validable.EstadoValidar.AddInconsistencia("", "Error al saludar el servidor :\n " + serverParms, hEx);
            }
            catch (SmtpProtocolException pEx)
            {
                validable.EstadoValidar.AddInconsistencia("", "Error de protocolo :\n " + serverParms, pEx);
            }
            catch (Exception ex)
            {
                validable.EstadoValidar.AddInconsistencia("", "Otros errores : " + serverParms, ex);
            }
            return validable;
        }



        /// <summary>
        /// Returns whether the client ended up connected. When neither port worked, it adds one
        /// inconsistency naming both ports. If both attempts threw, the alternative attempt's
        /// exception replaces the main one.
        /// </summary>
        private static async Task<bool> ConnectClientAsync(SmtpClient client, Validable validable, DapperContext context, EmailSettings settings)
        {
            bool connected = TryPrimaryPort(client, settings, out Exception exFinal);

            if (!connected)
            {
                var alternative = await TestAlternativePortAsync(client, settings, context);
                connected = alternative.Connected;
                // Example: port 587 times out and AlternativePort is 0, so the alternative is
                // skipped with a null error and the timeout from 587 is the one reported.
                exFinal = alternative.Error ?? exFinal;
            }

            if (!connected)
            {
                validable.EstadoValidar.AddInconsistencia("", $"Error al conectar SMTP, puertos: {settings.Port},{settings.AlternativePort}", exFinal);
            }

            return connected;
        }

        private static bool TryPrimaryPort(SmtpClient client, EmailSettings settings, out Exception error)
        {
            error = null;
            // With UseAlternativePort set, the main port is never tried and no error is returned,
            // so ConnectClientAsync goes straight to the alternative port.
            if (settings.UseAlternativePort) { return false; }
            try
            {
                // STARTTLS is required on the main port. A server that does not offer it makes
                // Connect throw, which counts as a failed attempt.
                client.Connect(settings.Host, settings.Port, SecureSocketOptions.StartTls);
                return true;
            }
            catch (Exception ex)
            {
                error = ex;
                return false;
            }
        }

        private static async Task<(bool Connected, Exception Error)> TestAlternativePortAsync(SmtpClient client, EmailSettings settings, DapperContext context)
        {
            // An unset (zero) alternative port, or one equal to the main port, leaves nothing else
            // to try. It is reported as not connected, with no error.
            if (settings.AlternativePort == 0 || settings.AlternativePort == settings.Port) { return (false, null); }

            bool connected = false;
            try
            {
                // Auto lets MailKit pick the security mode from the port, unlike the STARTTLS
                // required on the main port.
                client.Connect(settings.Host, settings.AlternativePort, SecureSocketOptions.Auto);
                connected = true;
                // Records that the alternative port worked. connected is already true at this
                // point, so if this update throws, the catch returns (true, ex) and the caller
                // still uses the connected client.
                await Cache.UpdateParmAsync(nameof(ConstantesFlex.EmailSMTPUsarPuertoAlterno), true, context);
                return (true, null);
            }
            catch (Exception ex)
            {
                return (connected, ex);
            }
        }


        /// <summary>
        /// Unlike the other overload, this one writes errors into the caller's validable and
        /// returns nothing. It connects only on the main port with Auto security and never touches
        /// cached parameters.
        /// </summary>
        public static async Task SendSMTPMail(IValidable validable, EmailSettings settings, MimeMessage msg, bool checkCrtRev)
        {
            string serverParms = $"Error enviando correo a: {msg.To.Mailboxes.Select(s => s.Address).ToList().StringListToString()} \n " +
                                       $"desde {settings.Host.Trim()}, user: {settings.SmtpUser}, Puerto:{settings.Port}, ssl/tsl: {settings.EnableSSL}";
            using var client = new SmtpClient();
            try
            {
                client.CheckCertificateRevocation = checkCrtRev;
                client.Connect(settings.Host, settings.Port, SecureSocketOptions.Auto);
                // With EnableSSL set, a connection that ended up unencrypted is refused before
                // credentials are sent. The InvalidOperationException is caught below as an
                // invalid operation.
                if (settings.EnableSSL && !client.IsSecure)
                    throw new InvalidOperationException("El servidor no estableció una conexión segura (SSL/TLS).");
                client.Authenticate(settings.SmtpUser, settings.SmtpPassword);
                await client.SendAsync(msg);
                await client.DisconnectAsync(true);
            }
            catch (ServiceNotConnectedException sEx)
            {
                validable.EstadoValidar.AddInconsistencia("", "No se pudo conectar al servicio :\n " + serverParms, sEx);
            }
            catch (ServiceNotAuthenticatedException sEx)
            {
                validable.EstadoValidar.AddInconsistencia("", "Servicio no autenticado:\n " + serverParms, sEx);
            }
            catch (AuthenticationException aEx)
            {
                validable.EstadoValidar.AddInconsistencia("", "Excepción al autenticar en:\n " + serverParms, aEx);
            }
            catch (OperationCanceledException oEx)
            {
                validable.EstadoValidar.AddInconsistencia("", "Se canceló la operacion:\n " + serverParms, oEx);
            }
            catch (InvalidOperationException ioEx)
            {
                validable.EstadoValidar.AddInconsistencia("", "Operacion no valida:\n " + serverParms, ioEx);
            }
            catch (SslHandshakeException hEx)
            {
                validable.EstadoValidar.AddInconsistencia("", "Error al saludar el servidor :\n " + serverParms, hEx);
            }
            catch (SmtpProtocolException pEx)
            {
                validable.EstadoValidar.AddInconsistencia("", "Error de protocolo :\n " + serverParms, pEx);
            }
            catch (Exception ex)
            {
                validable.EstadoValidar.AddInconsistencia("", "Otros errores : " + serverParms, ex);
            }

        }

        /// <summary>
        /// Origen del contenido de un adjunto de correo
        /// </summary>
        private enum OrigenContenidoAttachement
        {
            ByteData,
            Path,
            None
        }

        /// <summary>
        /// Función que integra los archivos adjuntos al mail
        /// </summary>
        public static void AddAttachements(IValidable validable, BodyBuilder builder, List<EmailAttachment> attachments)
        {
            // Añadir los archivos adjuntos a la colección de Attachments
            foreach (var attachment in attachments)
            {
                // A null list throws in the foreach. An attachment with neither bytes nor an
                // existing file is not added; instead the NOTIFICACIONES_NoSeEncontroElAdjunto
                // error is passed to HandleError.
                switch (GetOrigenContenido(attachment))
                {
                    case OrigenContenidoAttachement.ByteData:
                        AddByteAddAttachement(attachment, builder);
                        break;
                    case OrigenContenidoAttachement.Path:
                        AddPathAddAttachement(attachment, builder);
                        break;
                    case OrigenContenidoAttachement.None:
                        validable.EstadoValidar.HandleError(true, Errors.NOTIFICACIONES_NoSeEncontroElAdjunto, null);
                        break;
                    default:
                        break;
                }
            }
        }


        /// <summary>
        /// Determina el origen del contenido de un adjunto
        /// </summary>
        private static OrigenContenidoAttachement GetOrigenContenido(EmailAttachment attachment)
        {
            // Bytes take priority over a path: an attachment with both is added from FileContent.
            // A path is used only if the file exists at the moment of this check.
            return attachment.FileContent != null ? OrigenContenidoAttachement.ByteData :
                    (attachment.Path != null && File.Exists(attachment.Path) ? OrigenContenidoAttachement.Path
                    : OrigenContenidoAttachement.None);
        }

        /// <summary>
        /// Añadir ruta de archivo
        /// </summary>
        private static void AddPathAddAttachement(EmailAttachment attachment, BodyBuilder builder)
        {
            // MimeKit reads the file at this path and takes the attachment name from it.
            builder.Attachments.Add(attachment.Path);
        }

        /// <summary>
        /// Añadir archivo byte array 
        /// </summary>
        private static void AddByteAddAttachement(EmailAttachment attachment, BodyBuilder builder)
        {
            // Name becomes the attachment's file name and FileContent its content.
            builder.Attachments.Add(attachment.Name, attachment.FileContent);
        }

    }
}
