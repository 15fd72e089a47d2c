/*
 * Sends email through Microsoft services either as a Graph sendMail request on behalf of a
 * signed-in user or over SMTP with an OAuth2 token. MsFuncs builds and extends a Graph
 * SendMailPostRequestBody and gets delegated tokens with MSAL, reading the app and tenant ids from
 * Cache parameters and attaching DbTokenCache to the user token cache. MsGraphMailSender wraps
 * those helpers behind BaseEmailSender: a caller constructs it with subject, body and first
 * recipient, adds recipients or files, then calls SendAsync. OAuthHelper gets an app-only token
 * for SMTP through the client credentials flow.
 */
using Google.Apis.Gmail.v1;
using MailKit.Net.Smtp;
using MailKit.Security;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using Microsoft.Graph.Models.ODataErrors;
using Microsoft.Graph.Me.SendMail;
using Microsoft.Identity.Client;
using Microsoft.Kiota.Abstractions.Authentication;
using MimeKit;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Util.Store;
using EmailSettings = EvvaRex.Modelos.Shared.EmailSettings;
namespace EvvaRex.BussinessObjects.Notifications.MS
{
    public static class MsFuncs
    {
        /// <summary>
        /// Gets a delegated Graph token for emailAddress by trying the token cache silently and,
        /// when MSAL reports that user interaction is needed, running an interactive sign-in with
        /// the address as login hint.
        /// </summary>
        public static async Task<AuthenticationResult> GetPublicClientOAuth2CredentialsAsync(
            string protocol, string emailAddress, DapperContext context, CancellationToken cancellationToken = default)
        {
            // The .default scope requests the Graph permissions already configured on the app
            // registration instead of naming them one by one.
            var scopes = new[] { "https://graph.microsoft.com/.default" };

            string appId = (await Cache.GetParmAsync<string>("EmailOautAppId", context)).FromZJson<string>();
            string tenId = (await Cache.GetParmAsync<string>("EmailOauthDirId", context)).FromZJson<string>();

            var options = new PublicClientApplicationOptions
            {
                ClientId = appId,
                TenantId = tenId,
                RedirectUri = "https://login.microsoftonline.com/common/oauth2/nativeclient"
            };

            IPublicClientApplication publicClientApplication = PublicClientApplicationBuilder
                .CreateWithApplicationOptions(options)
                .Build();

            // Each call builds a fresh client whose cache starts empty, so this registration has
            // to happen before GetAccountsAsync for whatever DbTokenCache supplies to be visible.
            var dbCache = new DbTokenCache(context);
            // Registrar en la cuenta de usuario
            dbCache.RegisterCache(publicClientApplication.UserTokenCache); 

            AuthenticationResult result = null;
            try
            {
                var accounts = await publicClientApplication.GetAccountsAsync();
                // Accounts are matched by user name ignoring case; a missing match is raised as
                // MsalUiRequiredException so the one catch block handles both an unknown account
                // and a silent token that can no longer be refreshed.
                var account = accounts.FirstOrDefault(acc => acc.Username.Equals(emailAddress, StringComparison.OrdinalIgnoreCase))
                              ?? throw new MsalUiRequiredException("No account in cache", "Account not found in token cache");

                result = await publicClientApplication.AcquireTokenSilent(scopes, account).ExecuteAsync(cancellationToken);
            }
            catch (MsalUiRequiredException)
            {
                // If silent token acquisition fails, fall back to interactive login
                result = await publicClientApplication.AcquireTokenInteractive(scopes)
                    .WithLoginHint(emailAddress)
                    .ExecuteAsync(cancellationToken);
            }
            // Other MSAL or network failures are not caught here and reach the caller.
            return result;
        }

        /// <summary>
        /// Starts a Graph sendMail body with bare carriage returns stripped from subject and body,
        /// the body converted by TextToHtml and marked as HTML, and SaveToSentItems set so the
        /// sender keeps a copy. Recipients and attachments are added afterward with the extension
        /// methods below.
        /// </summary>
        public static SendMailPostRequestBody GetMessageBody(string subject, string body)
        {
            body    = body.RemoveBareCR();
            subject = subject.RemoveBareCR();
            var bodyRequest = new SendMailPostRequestBody
            {
                Message = new Message
                {
                    Subject = subject,
                    Body    = new ItemBody { ContentType = BodyType.Html, Content = body.TextToHtml(), },
                },
                SaveToSentItems = true
            };
            return bodyRequest;
        } 

        /// <summary>
        /// Replaces content and type; only BodyType.Html passes the text through TextToHtml, any
        /// other type stores it unchanged.
        /// </summary>
        public static SendMailPostRequestBody SetBody(this SendMailPostRequestBody bodyRequest, string body, BodyType bodyType)
        {
            bodyRequest.Message.Body.Content = bodyType == BodyType.Html ? body.TextToHtml() : body;
            bodyRequest.Message.Body.ContentType = bodyType;
            return bodyRequest;
        }

        /// <summary>
        /// Creates the recipient list on first use, then appends; addresses are not checked or
        /// de-duplicated, so adding one address twice lists it twice.
        /// </summary>
        public static SendMailPostRequestBody AddToRecipient(this SendMailPostRequestBody bodyRequest, string toEmail)
        {
            if (bodyRequest.Message.ToRecipients == null)
            {
                bodyRequest.Message.ToRecipients = new List<Recipient>();
            }

            bodyRequest.Message.ToRecipients.Add(new Recipient
            {
                EmailAddress = new EmailAddress
                {
                    Address = toEmail
                }
            });
            return bodyRequest;
        }

        /// <summary>
        /// A path that does not exist is skipped without error. The whole file is read into memory
        /// and carried inside the sendMail request as a FileAttachment with a generic octet-stream
        /// type.
        /// </summary>
        public static SendMailPostRequestBody AddAttachment(this SendMailPostRequestBody bodyRequest, string filePath)
        {
            if (System.IO.File.Exists(filePath))
            {
                byte[] fileBytes = System.IO.File.ReadAllBytes(filePath);
                string fileName = Path.GetFileName(filePath);

                // Create the attachment
                var contentType = "application/octet-stream"; // Generic MIME type for most files

                FileAttachment attachment = new FileAttachment
                {
                    ContentType = contentType,
                    ContentBytes = fileBytes,
                    Name = fileName
                };

                // Initialize attachments list if null
                bodyRequest.Message.Attachments = bodyRequest.Message.Attachments ?? new List<Microsoft.Graph.Models.Attachment>();
                bodyRequest.Message.Attachments.Add(attachment);
            }
            return bodyRequest;
        }

        /// <summary>
        /// Sends the request as the account signed in for fromEmail via Graph /me/sendMail. Nothing
        /// is thrown: Graph service errors (ODataError, caught first because it is also an
        /// Exception) and any other exception, including a failed token acquisition, are recorded
        /// in the returned IValidable's EstadoValidar.
        /// </summary>
        public static async Task<IValidable> SendEmailOnBehalfAsync(this SendMailPostRequestBody requestBody, string fromEmail, DapperContext context)
        {
            IValidable vld = new Validable();

            try
            {
                var authResult = await GetPublicClientOAuth2CredentialsAsync("SMTP", fromEmail, context);

                // Me resolves to the account the access token belongs to, so the sender is whoever
                // signed in for that token.
                var authProvider = new CustomAuthenticationProvider(authResult.AccessToken);
                var graphClient = new GraphServiceClient(authProvider);
             
                // Send email using Graph API
                await graphClient.Me.SendMail.PostAsync(requestBody);
            }
            catch (ODataError err)
            {
                vld.EstadoValidar.AddInconsistencia(err);
            }
            catch (Exception ex)
            {
                vld.EstadoValidar.AddInconsistencia(ex);
            }
            return vld;
        }
        /// <summary>
        /// Sends one MimeMessage over SMTP with STARTTLS, authenticating with XOAUTH2 as
        /// settings.SmtpUser and the caller's token. It returns no IValidable, so connection, login
        /// and send failures propagate as exceptions.
        /// </summary>
        public static async Task SendEmailAsync(string accessToken, EmailSettings settings, MimeMessage message)
        {
            using (var client = new SmtpClient())
            {
                client.AuthenticationMechanisms.Remove("XOAUTH2");
                client.Connect(settings.Host, settings.Port, SecureSocketOptions.StartTls);
                var oauth2 = new SaslMechanismOAuth2(settings.SmtpUser, accessToken);
                await client.AuthenticateAsync(oauth2);
                await client.SendAsync(message);
                await client.DisconnectAsync(true);
            }
        }

        /// <summary>
        /// Gets an app-only token from OAuthHelper, then connects with STARTTLS, authenticates as
        /// emailSettings.SmtpSender and sends. The token is fetched before the try block, so its
        /// failures propagate as exceptions, while SMTP failures are recorded in the returned
        /// IValidable.
        /// </summary>
        public static async Task<IValidable> SendSMTPMail(MimeMessage mailMessage, EmailSettings emailSettings, DapperContext context)
        {
            IValidable vld = new Validable();

            string accessToken = await OAuthHelper.GetAccessTokenAsync(context); // Get OAuth token

            using (var client = new SmtpClient())
            {
                try
                {
                    await client.ConnectAsync(emailSettings.Host, emailSettings.Port, SecureSocketOptions.StartTls); // Outlook requires STARTTLS
                    client.AuthenticationMechanisms.Remove("XOAUTH2");

                    // Use MailKit to authenticate with OAuth2
                    await client.AuthenticateAsync(new SaslMechanismOAuth2(emailSettings.SmtpSender, accessToken));

                    await client.SendAsync(mailMessage);
                    Console.WriteLine("Email sent successfully!");
                }
                catch (Exception ex) 
                {
                    vld.EstadoValidar.AddInconsistencia(ex);
                }
                finally
                {
                    // Runs after success or failure, so the session ends with a QUIT either way.
                    await client.DisconnectAsync(true);
                }
            }
            return vld;

        }
    }
    /// <summary>
    /// Graph-based BaseEmailSender: the constructor builds the request and adds the first
    /// recipient, later calls add recipients or attachments, and SendAsync sends as the account
    /// named by the StrSmtp_MailFrom parameter. Only To recipients are supported.
    /// </summary>
    public class MsGraphMailSender : BaseEmailSender
    {
        /// <summary>
        /// Built in the constructor and changed by the Add methods; the methods below assume it and
        /// its Message are set.
        /// </summary>
        private SendMailPostRequestBody RequestBody { get; set; }
        public override EmailSettings EmailSettings { get; set; }

        public MsGraphMailSender(string subject, string body, string toEmail)
        {
            GetMessageRequest(subject, body, toEmail);
        }
        /// <summary>
        /// Behaves like MsFuncs.AddAttachment: a missing path is ignored and the attachment list is
        /// created on first use.
        /// </summary>
        public override void AddAttachment(string path)
        {
            if (File.Exists(path))
            {
                byte[] fileBytes = File.ReadAllBytes(path);
                string fileName  = Path.GetFileName(path);

                var contentType = "application/octet-stream";

                var attachment = new FileAttachment
                {
                    Name = fileName,
                    ContentType = contentType,
                    ContentBytes = fileBytes
                };
                if (RequestBody?.Message?.Attachments == null)
                {
                    RequestBody.Message.Attachments = new List<Microsoft.Graph.Models.Attachment>();
                }
                RequestBody.Message.Attachments.Add(attachment);
            }
        }

        /// <summary>
        /// Cc and Bcc always throw NotSupportedException, so callers written against
        /// BaseEmailSender must avoid them for this sender.
        /// </summary>
        public override void AddBccRecipients(string bccEmail)
        {
            throw new NotSupportedException();
        }

        public override void AddCcRecipients(string ccEmail)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Null, empty or whitespace-only addresses are ignored, so the constructor may receive an
        /// empty toEmail and recipients can be added later.
        /// </summary>
        public override void AddToRecipients(string toEmail)
        {
            if (!string.IsNullOrWhiteSpace(toEmail))
            {
                var recipient = new Recipient
                {
                    EmailAddress = new EmailAddress
                    {
                        Address = toEmail
                    }
                };
                if (RequestBody?.Message?.ToRecipients == null)
                {
                    RequestBody.Message.ToRecipients = new List<Recipient>();
                }
                RequestBody.Message.ToRecipients.Add(recipient);
            }
        }

        /// <summary>
        /// GetMessageBody already formats the body as HTML; SetBody then replaces the content with
        /// TextToHtml applied to the body argument as passed in.
        /// </summary>
        public override void GetMessageRequest(string subject, string body, string toEmail)
        {
            RequestBody = MsFuncs.GetMessageBody(subject, body).SetBody(body, BodyType.Html);
            AddToRecipients(toEmail);
        }

        /// <summary>
        /// The sender address is read on every send and used to pick the cached MSAL account, or as
        /// the login hint for an interactive sign-in.
        /// </summary>
        public override async Task<IValidable> SendAsync(DapperContext context)
        {
            string fromEmail  = await Cache.GetParmAsync<string>("StrSmtp_MailFrom", context);
            return await MsFuncs.SendEmailOnBehalfAsync(RequestBody, fromEmail, context);
        }
    }
    /// <summary>
    /// Gets app-only tokens for Exchange Online with the client credentials flow; the ids are read
    /// from Cache on every call into static fields shared by all callers.
    /// </summary>
    public class OAuthHelper
    {
        private static string clientId = "your-client-id";
        private static string tenantId = "your-tenant-id";
        private static string clientSecret = "your-client-secret";

        public static async Task<string> GetAccessTokenAsync(DapperContext context)
        {
            clientId = (await Cache.GetParmAsync<string>("EmailOautAppId", context)).FromZJson<string>();
            tenantId = (await Cache.GetParmAsync<string>("EmailOauthDirId", context)).FromZJson<string>();

            // A new confidential client is built per call, so no token is kept between calls in
            // this class's own state.
            IConfidentialClientApplication app = ConfidentialClientApplicationBuilder
                .Create(clientId)
                .WithClientSecret(clientSecret)
                .WithAuthority(new Uri($"https://login.microsoftonline.com/{tenantId}"))
                .Build();

            // The Office 365 .default scope yields a token for the app's configured Exchange
            // permissions, which SendSMTPMail presents in its XOAUTH2 login.
            var scopes = new[] { "https://outlook.office365.com/.default" };
            AuthenticationResult result = await app.AcquireTokenForClient(scopes).ExecuteAsync();

            return result.AccessToken;
        }
    }
}
