namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    using Microsoft.Rest;

    /// <summary>
    /// Extension methods for Security.
    /// </summary>
    public static class SecurityExtensions
    {
        /// <summary>
        /// First test method creating context.
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// RequestDataElement,
        /// host = 1111111111,usr = 1111111111,Origen = 127.0.0.1
        /// </param>
        public static string TestServices(this ISecurity operations, string genericModel)
        {
            // Blocks the calling thread until the request finishes. GetAwaiter().GetResult()
            // rethrows the original exception rather than wrapping it in an AggregateException, so
            // callers of the sync and async forms catch the same exception types.
            return operations.TestServicesAsync(genericModel).GetAwaiter().GetResult();
        }

        /// <summary>
        /// First test method creating context.
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// RequestDataElement,
        /// host = 1111111111,usr = 1111111111,Origen = 127.0.0.1
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<string> TestServicesAsync(this ISecurity operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The response wraps an HttpOperationResponse, which is disposable; the using block
            // releases the underlying HTTP request and response once the body string has been
            // read, so the body must be copied out before the block ends.
            using (var _result = await operations.TestServicesWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
            {
                // Only the body string is returned; status code and headers are dropped, so a
                // caller that needs them must call the WithHttpMessages form directly.
                return _result.Body;
            }
        }

        /// <summary>
        /// Get authorization request
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// RequestDataElement contexto de ejecucion,antecedentes
        /// solicitados
        /// </param>
        public static string GetAuthorizeRequest(this ISecurity operations, string genericModel)
        {
            // Sync wrapper with no cancellation token; the call can only stop through the client's
            // own timeout or a failure.
            return operations.GetAuthorizeRequestAsync(genericModel).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Get authorization request
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// RequestDataElement contexto de ejecucion,antecedentes
        /// solicitados
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<string> GetAuthorizeRequestAsync(this ISecurity operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context; without it the matching blocking wrapper could deadlock on a UI or classic
            // ASP.NET thread.
            using (var _result = await operations.GetAuthorizeRequestWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// get status authorization
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// TicketRequest code=request
        /// </param>
        public static string GetTicketStatus(this ISecurity operations, string genericModel)
        {
            // Blocking form of the ticket status query; same deadlock-avoidance rule as the async
            // form below.
            return operations.GetTicketStatusAsync(genericModel).GetAwaiter().GetResult();
        }

        /// <summary>
        /// get status authorization
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// TicketRequest code=request
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<string> GetTicketStatusAsync(this ISecurity operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Passing null for custom headers sends the request with only the client's default
            // headers.
            using (var _result = await operations.GetTicketStatusWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Supervive  la generacion del token
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// RequestDataElement
        /// username, password, host, AuthorizationId, ips
        /// </param>
        public static string SuperviseAuthorizeRequest(this ISecurity operations, string genericModel)
        {
            // Blocking form; genericModel is sent as an opaque string and is not validated or
            // parsed here.
            return operations.SuperviseAuthorizeRequestAsync(genericModel).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Supervive  la generacion del token
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// RequestDataElement
        /// username, password, host, AuthorizationId, ips
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<string> SuperviseAuthorizeRequestAsync(this ISecurity operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Cancellation is forwarded to the HTTP call; a cancelled token surfaces as an
            // OperationCanceledException from the await, not as a null body.
            using (var _result = await operations.SuperviseAuthorizeRequestWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Cierra y retorna lo solicitado
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// TicketRequest code=request
        /// </param>
        public static string CloseAuthorizeRequest(this ISecurity operations, string genericModel)
        {
            // Blocking form of the close call.
            return operations.CloseAuthorizeRequestAsync(genericModel).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Cierra y retorna lo solicitado
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// TicketRequest code=request
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<string> CloseAuthorizeRequestAsync(this ISecurity operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Disposal happens even when reading the body throws, because the using block wraps
            // the whole response.
            using (var _result = await operations.CloseAuthorizeRequestWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Update the activities
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// TicketRequest code=request
        /// </param>
        public static string UpdateActivitiesLog(this ISecurity operations, string genericModel)
        {
            // Blocking form of the activity log update.
            return operations.UpdateActivitiesLogAsync(genericModel).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Update the activities
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// TicketRequest code=request
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<string> UpdateActivitiesLogAsync(this ISecurity operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Any non-success status is raised as an exception by the underlying call, so reaching
            // the body means the request succeeded.
            using (var _result = await operations.UpdateActivitiesLogWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Recupera bəsica del contexto de seguridad
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// TicketRequest code=request
        /// </param>
        public static string GetSecurityContext(this ISecurity operations, string genericModel)
        {
            // Blocking form of the security context fetch.
            return operations.GetSecurityContextAsync(genericModel).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Recupera bəsica del contexto de seguridad
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// TicketRequest code=request
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<string> GetSecurityContextAsync(this ISecurity operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Headers are null here as in every method of this class, so no per-call headers can
            // be added through these shortcuts.
            using (var _result = await operations.GetSecurityContextWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Autoriza el proceso
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// TicketRequest code=request
        /// </param>
        public static string TryAuthorize(this ISecurity operations, string genericModel)
        {
            // Blocking form of the authorize attempt; avoid calling it from a thread that must
            // stay responsive.
            return operations.TryAuthorizeAsync(genericModel).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Autoriza el proceso
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='genericModel'>
        /// TicketRequest code=request
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<string> TryAuthorizeAsync(this ISecurity operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The response is disposed after the body is read, matching every other async method
            // in this class.
            using (var _result = await operations.TryAuthorizeWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

    }
}
