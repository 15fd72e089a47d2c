namespace EvvaRex.Common.API.AppClient
{
    /// <summary>
    /// Wraps ISecurity calls so callers get only the text reply. The blocking forms wait on the
    /// asynchronous ones.
    /// </summary>
    public static class SecurityExtensions
    {
            /// <param name='creds'>
            /// Credentials to get secure information from the context
            /// </param>
            /// <param name='supervisionRequest'>
            /// Stringified supervisionRequest
            /// </param>
        public static string GetAuthorization(this ISecurity operations, string creds, string supervisionRequest)
        {
            // The supervisionRequest must already be a string when it arrives here. This method
            // does no serialization of its own.
            return operations.GetAuthorizationAsync(creds, supervisionRequest).GetAwaiter().GetResult();
        }

        /// <param name='creds'>
        /// Credentials to get secure information from the context
        /// </param>
        /// <param name='supervisionRequest'>
        /// Stringified supervisionRequest
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<string> GetAuthorizationAsync(this ISecurity operations, string creds, string supervisionRequest, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The body is read inside the using block, before the response is disposed, so the
            // returned string stays valid afterwards.
            using (var _result = await operations.GetAuthorizationWithHttpMessagesAsync(creds, supervisionRequest, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

            /// <param name='creds'>
            /// Credentials to get secure information from the context
            /// </param>
            /// <param name='element'>
            /// Element of the application context
            /// </param>
        public static string GetSecurityContext(this ISecurity operations, string creds, int element)
        {
            // This blocks until the service replies. The deadlock risk is avoided only because the
            // asynchronous path uses ConfigureAwait(false).
            return operations.GetSecurityContextAsync(creds, element).GetAwaiter().GetResult();
        }

        /// <param name='creds'>
        /// Credentials to get secure information from the context
        /// </param>
        /// <param name='element'>
        /// Element of the application context
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<string> GetSecurityContextAsync(this ISecurity operations, string creds, int element, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The element value is passed through without any range check.
            using (var _result = await operations.GetSecurityContextWithHttpMessagesAsync(creds, element, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

    }
}
