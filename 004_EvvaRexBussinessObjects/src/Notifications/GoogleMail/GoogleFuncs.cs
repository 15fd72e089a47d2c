/*
 * Reads and sends Gmail messages through the Gmail API for one account whose OAuth client secrets
 * and application name come from cached parameters. Every public entry point first calls
 * GetUserCredentialAsync and builds a GmailService from it, so reading and sending share one
 * credential and one token store. The readers list messages matching a date and subject query,
 * fetch each one in full, and keep those whose subject passes a regex. ProcessGmailMessage turns
 * each kept message into a FaceEmailInfo carrying the parsed subject fields and its ZIP
 * attachment. Sending serializes a MimeMessage into the raw base64url form the API expects.
 */
using Google.Apis.Auth.OAuth2;
using Google.Apis.Gmail.v1;
using Google.Apis.Services;
using Google.Apis.Util.Store;
using MimeKit;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Notifications;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Notifications.GoogleMail
{
    public static class GoogleFuncs
    {
        // Static field to hold scopes
        private static readonly string[] Scopes = {
            GmailService.Scope.GmailSend,
            GmailService.Scope.GmailReadonly
        };

        // Regex to validate FACE email subject line format
        // Format: NIT;RAZON_SOCIAL;FOLIO;VERSION;EMISOR
        private static readonly Regex FaceEmailPattern = new Regex(@"^\d+;[^;]+;[^;]+;\d+;[^;]+", RegexOptions.Compiled);

        /// <summary>
        /// Lists messages page by page and fetches each one in full. Any exception stops the scan
        /// and appends one error entry after the messages already collected, so callers get partial
        /// results plus a marker with MessageId "ERROR" instead of an exception.
        /// </summary>
        public static async Task<List<FaceEmailInfo>> ReadFaceEmailAsync(
            string subjectPrefix,
            DateTime fromDate,
            DateTime toDate,
            string userId,
            DapperContext context)
        {
            var results = new List<FaceEmailInfo>();

            try
            {
                var credential = await GetUserCredentialAsync(context);
                var service = new GmailService(new BaseClientService.Initializer
                {
                    HttpClientInitializer = credential,
                    ApplicationName = await Cache.GetParmAsync<string>("EmailGmailAppName", context, false)
                });

                // Build query for FACE emails by date range and optional subject prefix
                var afterDate = fromDate.ToString("yyyy/MM/dd");
                // The format drops the time of day; toDate is moved one day on so that messages
                // received during toDate itself still fall inside the range.
                var beforeDate = toDate.AddDays(1).ToString("yyyy/MM/dd");
                // With a blank subjectPrefix the query is the date range alone and the regex below
                // does all the subject filtering; otherwise Gmail narrows by subject first.
                var query = string.IsNullOrWhiteSpace(subjectPrefix) ? $"after:{afterDate} before:{beforeDate}" : $"subject:{subjectPrefix} after:{afterDate} before:{beforeDate}";

                var listRequest = service.Users.Messages.List(userId);
                listRequest.Q = query;

                // Every page of results is read by following NextPageToken until none is left.
                do
                {
                var messageListResponse = await listRequest.ExecuteAsync();

                if (messageListResponse.Messages != null && messageListResponse.Messages.Count > 0)
                {
                    foreach (var messageItem in messageListResponse.Messages)
                    {
                        // Listing returns only message IDs, so each message costs one more
                        // request; Full format is needed to get the headers and the MIME part tree
                        // with attachment IDs.
                        var messageRequest = service.Users.Messages.Get(userId, messageItem.Id);
                        messageRequest.Format = UsersResource.MessagesResource.GetRequest.FormatEnum.Full;
                        var message = await messageRequest.ExecuteAsync();

                        var subjectHeader = message.Payload.Headers
                            .FirstOrDefault(h => h.Name.Equals("Subject", StringComparison.OrdinalIgnoreCase));
                        // A missing Subject header becomes an empty string, which the pattern can
                        // never match because it needs leading digits, so such messages are
                        // skipped.
                        var subject = subjectHeader?.Value ?? "";

                        // Quick filter: only process if subject matches FACE format
                        if (FaceEmailPattern.IsMatch(subject))
                        {
                            // Example: a subject like 123;Alpha;F-1;2;Beta passes (digits, text,
                            // text, digits, text, separated by semicolons); trailing text after
                            // the fifth field still matches because the pattern has no end anchor.
                            var emailInfo = await ProcessGmailMessage(message, service, userId);
                            results.Add(emailInfo);
                        }
                    }
                }
                // Copying NextPageToken into the same request makes the next ExecuteAsync fetch
                // the following page; a null or empty token ends the loop.
                listRequest.PageToken = messageListResponse.NextPageToken;
                } while (!string.IsNullOrEmpty(listRequest.PageToken));
            }
            catch (Exception ex)
            {
                // The error entry is stamped with local time, whereas normal entries carry UTC
                // times derived from InternalDate.
                var errorInfo = new FaceEmailInfo
                {
                    Subject = "ERROR: " + ex.Message,
                    MessageId = "ERROR",
                    ReceivedDate = DateTime.Now,
                    AttachmentCount = 0
                };
                errorInfo.HandleError(true, Errors.GENERAL_ErrorCalculoEdad, new object[] { ex.Message }, exception: ex);
                results.Add(errorInfo);
            }

            return results;
        }

        /// <summary>
        /// Reads FACE emails with a custom regex pattern filter
        /// </summary>
        /// <param name="subjectPrefix">Optional Gmail query prefix</param>
        /// <param name="customPattern">Regex pattern to validate subject lines</param>
        /// <param name="fromDate">Filter emails from date</param>
        /// <param name="toDate">Filter emails to date</param>
        /// <param name="userId">Gmail user ID</param>
        /// <param name="context">Database context</param>
        /// <returns>List of matching FACE emails</returns>
        public static async Task<List<FaceEmailInfo>> ReadFaceEmailAsync(
            string subjectPrefix,
            string customPattern,
            DateTime fromDate,
            DateTime toDate,
            string userId,
            DapperContext context)
        {
            var results = new List<FaceEmailInfo>();

            try
            {
                var credential = await GetUserCredentialAsync(context);
                var service = new GmailService(new BaseClientService.Initializer
                {
                    HttpClientInitializer = credential,
                    ApplicationName = await Cache.GetParmAsync<string>("EmailGmailAppName", context, false)
                });

                var afterDate = fromDate.ToString("yyyy/MM/dd");
                var beforeDate = toDate.AddDays(1).ToString("yyyy/MM/dd");
                var query = string.IsNullOrWhiteSpace(subjectPrefix) ? $"after:{afterDate} before:{beforeDate}" : $"subject:{subjectPrefix} after:{afterDate} before:{beforeDate}";

                var listRequest = service.Users.Messages.List(userId);
                listRequest.Q = query;

                var messageListResponse = await listRequest.ExecuteAsync();

                if (messageListResponse.Messages != null && messageListResponse.Messages.Count > 0)
                {
                    // The pattern is parsed here, and only when messages were returned; an invalid
                    // pattern throws ArgumentException, which the catch below turns into an error
                    // entry, and with no messages it is never parsed at all.
                    var regex = new Regex(customPattern, RegexOptions.Compiled);

                    foreach (var messageItem in messageListResponse.Messages)
                    {
                        var messageRequest = service.Users.Messages.Get(userId, messageItem.Id);
                        messageRequest.Format = UsersResource.MessagesResource.GetRequest.FormatEnum.Full;
                        var message = await messageRequest.ExecuteAsync();

                        var subjectHeader = message.Payload.Headers
                            .FirstOrDefault(h => h.Name.Equals("Subject", StringComparison.OrdinalIgnoreCase));
                        var subject = subjectHeader?.Value ?? "";

                        // Quick filter: only process if subject matches custom pattern
                        if (regex.IsMatch(subject))
                        {
                            // Matching customPattern does not guarantee the FACE format, so
                            // ParsedPattern set by ProcessGmailMessage can be null for these
                            // messages.
                            var emailInfo = await ProcessGmailMessage(message, service, userId);
                            results.Add(emailInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var errorInfo = new FaceEmailInfo
                {
                    Subject = "ERROR: " + ex.Message,
                    MessageId = "ERROR",
                    ReceivedDate = DateTime.Now,
                    AttachmentCount = 0
                };
                errorInfo.HandleError(true, Errors.GENERAL_ErrorCalculoEdad, new object[] { ex.Message }, exception: ex);
                results.Add(errorInfo);
            }

            return results;
        }

        /// <summary>
        /// Extracts the FACE pattern components from subject line
        /// Format: NIT;RAZON_SOCIAL;FOLIO;VERSION;EMISOR
        /// </summary>
        /// <param name="subject">Email subject line</param>
        /// <returns>Dictionary with FACE components or null if format not matched</returns>
        public static Dictionary<string, string> ExtractFacePattern(string subject)
        {
            // The same FACE regex used by the reader gates parsing, so null, blank or non-matching
            // subjects give null rather than an exception.
            if (string.IsNullOrWhiteSpace(subject) || !FaceEmailPattern.IsMatch(subject))
                return null;

            // Split runs on the whole subject, so extra semicolon-separated text after the fifth
            // field only lengthens the array and is ignored; e.g. "900;Alpha;A-7;3;Beta;x" gives
            // NIT=900, Version=3, CompanyName2=Beta.
            var parts = subject.Split(';');
            if (parts.Length < 5)
                return null;

            return new Dictionary<string, string>
            {
                { "NIT", parts[0].Trim() },
                { "CompanyName1", parts[1].Trim() },
                { "DocumentNumber", parts[2].Trim() },
                { "Version", parts[3].Trim() },
                { "CompanyName2", parts[4].Trim() }
            };
        }

        /// <summary>
        /// Helper method to process individual Gmail messages
        /// </summary>
        private static async Task<FaceEmailInfo> ProcessGmailMessage(
            Google.Apis.Gmail.v1.Data.Message message,
            GmailService service,
            string userId)
        {
            // InternalDate is milliseconds since the Unix epoch; a missing value becomes 0, which
            // yields the epoch itself, and the result is kept in UTC.
            var emailInfo = new FaceEmailInfo
            {
                MessageId = message.Id,
                ReceivedDate = DateTimeOffset.FromUnixTimeMilliseconds(message.InternalDate.GetValueOrDefault()).UtcDateTime
            };

            var subjectHeader = message.Payload.Headers
                .FirstOrDefault(h => h.Name.Equals("Subject", StringComparison.OrdinalIgnoreCase));

            emailInfo.Subject = subjectHeader?.Value ?? "No Subject";
            // ParsedPattern is null whenever the subject does not fit the FACE format.
            emailInfo.ParsedPattern = ExtractFacePattern(emailInfo.Subject);

            // Extract ZIP attachments only (FACE documents)
            var zipAttachments = new List<byte[]>();
            // The list is filled in place by the recursive walk, in depth-first order.
            await ExtractZipAttachments(message.Payload, service, userId, message.Id, zipAttachments);

            emailInfo.AttachmentCount = zipAttachments.Count;

            // Validate that exactly one ZIP is present
            if (zipAttachments.Count > 0)
            {
                // Only the first ZIP found is kept, even when there are several.
                emailInfo.ZipAttachment = zipAttachments[0];
            }
            // Both checks always run: with zero ZIPs only the first condition is true, with two or
            // more only the second, and with exactly one neither is, so a given count can trip at
            // most one of them.
            emailInfo.HandleError(zipAttachments.Count == 0, Errors.DOCUMENTO_NoSePudoAgregarItem, new object[] { "No se encontró ningún archivo ZIP adjunto en el correo" });
            emailInfo.HandleError(zipAttachments.Count > 1, Errors.DOCUMENTO_NoSePudoAgregarItem, new object[] { $"Se encontraron {zipAttachments.Count} archivos ZIP adjuntos. Se esperaba solamente uno" });

            return emailInfo;
        }

        /// <summary>
        /// Walks the MIME tree recursively, visiting child parts before the part itself, and
        /// appends the decoded bytes of each ZIP attachment to the caller's list. A part qualifies
        /// only if its filename ends in .zip (any case) and its body carries an AttachmentId; body
        /// data embedded inline without an ID is not picked up. Each qualifying part costs one
        /// Attachments.Get call.
        /// </summary>
        private static async Task ExtractZipAttachments(
            Google.Apis.Gmail.v1.Data.MessagePart part,
            GmailService service,
            string userId,
            string messageId,
            List<byte[]> zipAttachments)
        {
            if (part.Parts != null)
            {
                foreach (var subPart in part.Parts)
                {
                    await ExtractZipAttachments(subPart, service, userId, messageId, zipAttachments);
                }
            }

            if (!string.IsNullOrEmpty(part.Filename) &&
                part.Filename.EndsWith(".zip", StringComparison.OrdinalIgnoreCase) &&
                part.Body?.AttachmentId != null)
            {
                var attachmentRequest = service.Users.Messages.Attachments.Get(userId, messageId, part.Body.AttachmentId);
                var attachment = await attachmentRequest.ExecuteAsync();

                if (attachment?.Data != null)
                {
                    var data = Base64UrlDecode(attachment.Data);
                    zipAttachments.Add(data);
                }
            }
        }

        /// <summary>
        /// Converts base64url to standard base64 by swapping the two alphabet characters and
        /// restoring padding. A length mod 4 of 2 needs "==" and 3 needs "=", so a 6-character
        /// input becomes 8; 0 needs nothing, and 1 is not valid base64, so FromBase64String throws.
        /// </summary>
        private static byte[] Base64UrlDecode(string input)
        {
            // Gmail API returns Base64url encoded attachments
            var output = input.Replace('-', '+').Replace('_', '/');
            switch (output.Length % 4)
            {
                case 2: output += "=="; break;
                case 3: output += "="; break;
            }
            return Convert.FromBase64String(output);
        }

        /// <summary>
        /// Credential and API failures are caught and recorded on the returned Validable instead of
        /// being thrown, so callers must inspect the result. userId is passed straight to the API
        /// as the Gmail user to send as.
        /// </summary>
        public static async Task<IValidable> SendEmailAsync(this MimeMessage message, string userId, DapperContext context)
        {
            var vld = new Validable();
            try
            {
                var credential = await GetUserCredentialAsync(context);
                var service = new GmailService(new BaseClientService.Initializer
                {
                    HttpClientInitializer = credential,
                    ApplicationName = await Cache.GetParmAsync<string>("EmailGmailAppName", context, false)
                });

                // Send the email
                await SendMessageAsync(service, userId, message);

            }
            catch (Exception ex)
            {
                vld.EstadoValidar.AddInconsistencia(ex);
            }
            return vld;
        }

        private static async Task SendMessageAsync(GmailService service, string userId, MimeMessage email)
        {
            // Convert MimeMessage to Gmail API message format
            var mimeStream = new MemoryStream();
            // The whole MIME message, headers and attachments included, is serialized to bytes,
            // then base64url-encoded into Raw as the send endpoint requires.
            email.WriteTo(mimeStream);
            var message = new Google.Apis.Gmail.v1.Data.Message
            {
                Raw = Base64UrlEncode(mimeStream.ToArray())
            };

            var request = service.Users.Messages.Send(message, userId);
            await request.ExecuteAsync();
        }

        /// <summary>
        /// Inverse of Base64UrlDecode: swaps + and / for - and _ and drops the = padding, which the
        /// decoder restores from the length.
        /// </summary>
        private static string Base64UrlEncode(byte[] inputBytes)
        {
            return Convert.ToBase64String(inputBytes)
                .Replace('+', '-')
                .Replace('/', '_')
                .Replace("=", "");
        }

        /// <summary>
        /// Builds the OAuth credential from client secrets stored compressed in the
        /// EmailGmailApiInfo parameter. Tokens live in a CacheDataStore under the fixed key "user",
        /// so every caller shares one token set.
        /// </summary>
        private static async Task<UserCredential> GetUserCredentialAsync(DapperContext context)
        {
            var credentialsDataZ = await Cache.GetParmAsync<string>("EmailGmailApiInfo", context, false);
            // A blank parameter leaves credentialsData null, and GetBytes then throws
            // ArgumentNullException outside the try, so the exception reaches the caller's catch.
            var credentialsData = credentialsDataZ.IsNullOrEmptyOrWhiteSpace() ? null : Zipper.FromZJson<string>(credentialsDataZ);

            using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(credentialsData)))
            {
                var cacheDataStore = new CacheDataStore(context);

                try
                {
                    var credential = await GoogleWebAuthorizationBroker.AuthorizeAsync(
                        GoogleClientSecrets.FromStream(stream).Secrets,
                        Scopes,
                        "user",
                        CancellationToken.None,
                        cacheDataStore);

                    // refresh to ensure token is valid
                    if (credential.Token.IsStale)
                    {
                        // Refreshing a stale access token up front keeps the first API request
                        // from carrying an expired token.
                        await credential.RefreshTokenAsync(CancellationToken.None);
                    }

                    return credential;
                }
                catch (Exception ex)
                {
                    // If cached credentials fail, try fresh authorization
                    Console.WriteLine($"Error using cached credentials: {ex.Message}");
                    // The first attempt read the stream to its end, so it is rewound before the
                    // secrets are parsed again for the retry; a second failure propagates to the
                    // caller.
                    stream.Position = 0;
                    return await GoogleWebAuthorizationBroker.AuthorizeAsync(
                        GoogleClientSecrets.FromStream(stream).Secrets,
                        Scopes,
                        "user",
                        CancellationToken.None,
                        cacheDataStore);
                }
            }
        }
    }
}
