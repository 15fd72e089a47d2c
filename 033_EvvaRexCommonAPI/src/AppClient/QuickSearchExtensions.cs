namespace EvvaRex.Common.API.AppClient
{
    /// <summary>
    /// Wraps IQuickSearch so callers get the service's text reply directly, not the HTTP response.
    /// Every search comes in a blocking form and an asynchronous form, and the blocking form only
    /// forwards to the asynchronous one.
    /// </summary>
    public static class QuickSearchExtensions
    {
            /// <param name='creds'>
            /// Credentials to get secure information from the context
            /// </param>
            /// <param name='roles'>
            /// Roles necesarios para realizar la consulta
            /// </param>
            /// <param name='filter'>
            /// Filter to get only elements that match with its value
            /// </param>
            /// <param name='aditionalFieldName'>
            /// Aditional field to return
            /// </param>
        public static string SearchTercero(this IQuickSearch operations, string creds, string roles, string filter, string aditionalFieldName, bool? includePhoneDirInSearch = default(bool?))
        {
            // The blocking wait can deadlock on a thread with a synchronization context, unless
            // every awaited call below uses ConfigureAwait(false) as SearchTerceroAsync does.
            // Service exceptions come out unwrapped because GetAwaiter().GetResult() is used
            // rather than Result.
            return operations.SearchTerceroAsync(creds, roles, filter, aditionalFieldName, includePhoneDirInSearch).GetAwaiter().GetResult();
        }

        /// <param name='creds'>
        /// Credentials to get secure information from the context
        /// </param>
        /// <param name='roles'>
        /// Roles necesarios para realizar la consulta
        /// </param>
        /// <param name='filter'>
        /// Filter to get only elements that match with its value
        /// </param>
        /// <param name='aditionalFieldName'>
        /// Aditional field to return
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<string> SearchTerceroAsync(this IQuickSearch operations, string creds, string roles, string filter, string aditionalFieldName, bool? includePhoneDirInSearch = default(bool?), System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Passing null for the custom headers sends only the default headers. The
            // includePhoneDirInSearch value is forwarded unchanged, so a null stays null and the
            // service decides the default.
            using (var _result = await operations.SearchTerceroWithHttpMessagesAsync(creds, roles, filter, aditionalFieldName, includePhoneDirInSearch, null, cancellationToken).ConfigureAwait(false))
            {
                // The body is read before the using block disposes the response. Returning the
                // response object itself would hand back something already disposed.
                return _result.Body;
            }
        }

            /// <param name='creds'>
            /// Credentials to get secure information from the context
            /// </param>
            /// <param name='identification'>
            /// Identification of the searched element
            /// </param>
            /// <param name='aditionalFieldName'>
            /// Aditional field to return
            /// </param>
        public static string SearchTerceroByIdentification(this IQuickSearch operations, string creds, string identification, string aditionalFieldName)
        {
            // This blocks the calling thread until the lookup by identification finishes. No
            // cancellation token can be passed, so the call runs until the service answers or
            // fails.
            return operations.SearchTerceroByIdentificationAsync(creds, identification, aditionalFieldName).GetAwaiter().GetResult();
        }

        /// <param name='creds'>
        /// Credentials to get secure information from the context
        /// </param>
        /// <param name='identification'>
        /// Identification of the searched element
        /// </param>
        /// <param name='aditionalFieldName'>
        /// Aditional field to return
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<string> SearchTerceroByIdentificationAsync(this IQuickSearch operations, string creds, string identification, string aditionalFieldName, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // ConfigureAwait(false) lets the continuation run off the caller's context. The
            // blocking wrapper above relies on it to avoid deadlocking.
            using (var _result = await operations.SearchTerceroByIdentificationWithHttpMessagesAsync(creds, identification, aditionalFieldName, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

            /// <param name='creds'>
            /// Credentials to get secure information from the context
            /// </param>
            /// <param name='tiposLista'>
            /// Types de scheme value (predeterminated, temporally or both)
            /// </param>
            /// <param name='filter'>
            /// Filter to get only elements that match with its value
            /// </param>
            /// <param name='aditionalFieldName'>
            /// Aditional field to return
            /// </param>
        public static string SearchListaPrecios(this IQuickSearch operations, string creds, int tiposLista, string filter, string aditionalFieldName)
        {
            // The tiposLista value is sent as a plain int, and nothing here checks that it is one
            // of the values the service expects.
            return operations.SearchListaPreciosAsync(creds, tiposLista, filter, aditionalFieldName).GetAwaiter().GetResult();
        }

        /// <param name='creds'>
        /// Credentials to get secure information from the context
        /// </param>
        /// <param name='tiposLista'>
        /// Types de scheme value (predeterminated, temporally or both)
        /// </param>
        /// <param name='filter'>
        /// Filter to get only elements that match with its value
        /// </param>
        /// <param name='aditionalFieldName'>
        /// Aditional field to return
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<string> SearchListaPreciosAsync(this IQuickSearch operations, string creds, int tiposLista, string filter, string aditionalFieldName, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Nothing checks the filter or the extra field name on this side, so empty or null
            // values reach the service call unchanged.
            using (var _result = await operations.SearchListaPreciosWithHttpMessagesAsync(creds, tiposLista, filter, aditionalFieldName, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

            /// <param name='creds'>
            /// Credentials to get secure information from the context
            /// </param>
            /// <param name='tipoItem'>
            /// Type of the item to search
            /// </param>
            /// <param name='filter'>
            /// Filter to get only elements that match with its value
            /// </param>
            /// <param name='aditionalFieldName'>
            /// Aditional field to return
            /// </param>
            /// <param name='additionalWhere'>
            /// Algún filtro WHERE adicional
            /// </param>
        public static string SearchItem(this IQuickSearch operations, string creds, string tipoItem, string filter, string aditionalFieldName, string additionalWhere = null)
        {
            // The additionalWhere value defaults to null, so callers that omit it send no extra
            // condition. Any text given is forwarded as it is, with no escaping here.
            return operations.SearchItemAsync(creds, tipoItem, filter, aditionalFieldName, additionalWhere).GetAwaiter().GetResult();
        }

            /// <param name='creds'>
            /// Credentials to get secure information from the context
            /// </param>
            /// <param name='tipoItem'>
            /// Type of the item to search
            /// </param>
            /// <param name='filter'>
            /// Filter to get only elements that match with its value
            /// </param>
            /// <param name='aditionalFieldName'>
            /// Aditional field to return
            /// </param>
            /// <param name='additionalWhere'>
            /// Algún filtro WHERE adicional
            /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<string> SearchItemAsync(this IQuickSearch operations, string creds, string tipoItem, string filter, string aditionalFieldName, string additionalWhere = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The order of the arguments must match SearchItemWithHttpMessagesAsync, because
            // tipoItem, filter, aditionalFieldName and additionalWhere are all strings. Swapping
            // two of them would still compile.
            using (var _result = await operations.SearchItemWithHttpMessagesAsync(creds, tipoItem, filter, aditionalFieldName, additionalWhere, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <param name='creds'>
        /// Credentials to get secure information from the context
        /// </param>
        /// <param name='code'>
        /// Codigo del elemento a buscar
        /// </param>
        public static string SearchItemByCode(this IQuickSearch operations, string creds, string code)
        {
            // This blocks until the service replies, and any exception from the service call is
            // thrown directly to the caller.
            return operations.SearchItemByCodeAsync(creds, code).GetAwaiter().GetResult();
        }

        /// <param name='creds'>
        /// Credentials to get secure information from the context
        /// </param>
        /// <param name='code'>
        /// Codigo del elemento a buscar
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<string> SearchItemByCodeAsync(this IQuickSearch operations, string creds, string code, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Only the code is sent with the credentials. No extra field or filter can be added to
            // this lookup.
            using (var _result = await operations.SearchItemByCodeWithHttpMessagesAsync(creds, code, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

            /// <param name='creds'>
            /// Credentials to get secure information from the context
            /// </param>
            /// <param name='filter'>
            /// Filter to get only elements that match with its value
            /// </param>
            /// <param name='aditionalFieldName'>
            /// Aditional field to return
            /// </param>
        public static string SearchIdType(this IQuickSearch operations, string creds, string filter, string aditionalFieldName)
        {
            // This blocks the calling thread and does not take a cancellation token.
            return operations.SearchIdTypeAsync(creds, filter, aditionalFieldName).GetAwaiter().GetResult();
        }

        /// <param name='creds'>
        /// Credentials to get secure information from the context
        /// </param>
        /// <param name='filter'>
        /// Filter to get only elements that match with its value
        /// </param>
        /// <param name='aditionalFieldName'>
        /// Aditional field to return
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<string> SearchIdTypeAsync(this IQuickSearch operations, string creds, string filter, string aditionalFieldName, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The response is disposed when the using block ends, so only the string body leaves
            // this method.
            using (var _result = await operations.SearchIdTypeWithHttpMessagesAsync(creds, filter, aditionalFieldName, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

            /// <param name='creds'>
            /// Credentials to get secure information from the context
            /// </param>
            /// <param name='id'>
            /// Record id
            /// </param>
        public static string GetIdentificationTypeById(this IQuickSearch operations, string creds, int id)
        {
            // The id goes to the service unchecked, so zero or negative values are sent as they
            // are.
            return operations.GetIdentificationTypeByIdAsync(creds, id).GetAwaiter().GetResult();
        }

        /// <param name='creds'>
        /// Credentials to get secure information from the context
        /// </param>
        /// <param name='id'>
        /// Record id
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<string> GetIdentificationTypeByIdAsync(this IQuickSearch operations, string creds, int id, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Null custom headers means the call uses only the client's default headers.
            using (var _result = await operations.GetIdentificationTypeByIdWithHttpMessagesAsync(creds, id, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

    }
}
