namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    using Microsoft.Rest;
    using Models;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Extension methods for QuickSearch.
    /// </summary>
    public static class QuickSearchExtensions
    {
            /// <summary>
            /// This method allows receiving a model with information from a third party.
            /// </summary>
            /// <remarks>
            /// This method allows receiving a model with information from a third party.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// model Search Terceros.
            /// </param>
            public static string SearchTercero(this IQuickSearch operations, string genericModel)
            {
                // The synchronous wrapper blocks on the async call with GetAwaiter().GetResult(),
                // so exceptions surface unwrapped rather than inside an AggregateException. The
                // async method uses ConfigureAwait(false), which keeps the continuation off the
                // caller's synchronization context and lets this blocking call work from a UI or
                // request thread.
                return operations.SearchTerceroAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <summary>
            /// This method allows receiving a model with information from a third party.
            /// </summary>
            /// <remarks>
            /// This method allows receiving a model with information from a third party.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// model Search Terceros.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> SearchTerceroAsync(this IQuickSearch operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Passing null for the custom headers argument means no extra request headers are
                // sent; callers that need headers must call the WithHttpMessages method directly.
                // The using block disposes the HTTP operation response, releasing the underlying
                // request and response messages, so only the body string is returned and status
                // codes or headers are discarded.
                using (var _result = await operations.SearchTerceroWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    // Body is read before the using block disposes the response, so the returned
                    // string stays valid after disposal. If the service sends no content, the
                    // result is whatever the generated client placed in Body, possibly null.
                    return _result.Body;
                }
            }

            /// <summary>
            /// This method allows receiving a model with information from a third party by their identification.
            /// </summary>
            /// <remarks>
            /// This method allows receiving a model with information from a third party by their
            /// identification.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// credenciales de acceso
            /// </param>
            /// <param name='identification'>
            /// identification Search Terceros.
            /// </param>
            /// <param name='aditionalFieldName'>
            /// columnas de cosulta adicionales.
            /// </param>
            public static string SearchTerceroByIdentification(this IQuickSearch operations, string creds, string identification, string aditionalFieldName)
            {
                // Blocks the calling thread until the lookup by identification completes; no
                // cancellation token can be supplied here, so the request runs with the default
                // token and cannot be cancelled from this overload.
                return operations.SearchTerceroByIdentificationAsync(creds, identification, aditionalFieldName).GetAwaiter().GetResult();
            }

            /// <summary>
            /// This method allows receiving a model with information from a third party by their
            /// identification.
            /// </summary>
            /// <remarks>
            /// This method allows receiving a model with information from a third party by their
            /// identification.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// credenciales de acceso
            /// </param>
            /// <param name='identification'>
            /// identification Search Terceros.
            /// </param>
            /// <param name='aditionalFieldName'>
            /// columnas de cosulta adicionales.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> SearchTerceroByIdentificationAsync(this IQuickSearch operations, string creds, string identification, string aditionalFieldName, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The credentials, identification and additional field names are passed through
                // unchanged, with no headers and the caller's token; any validation of null or
                // empty arguments is left to the WithHttpMessages call.
                using (var _result = await operations.SearchTerceroByIdentificationWithHttpMessagesAsync(creds, identification, aditionalFieldName, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// This method allows receiving a model with information price lists.
            /// </summary>
            /// <remarks>
            /// This method allows receiving a model with information price lists.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// credenciales de acceso
            /// </param>
            /// <param name='tiposLista'>
            ///  (0-listas de venta 1- lista de compra 2-consolidados 3-lista de costo).
            /// </param>
            /// <param name='filter'>
            /// filtro de busqueda.
            /// </param>
            /// <param name='aditionalFieldName'>
            /// columnas de cosulta adicionales.
            /// </param>
            public static string SearchListaPrecios(this IQuickSearch operations, string creds, int tiposLista, string filter, string aditionalFieldName)
            {
                // Synchronous form of the price list lookup; it blocks until the response body is
                // available and cannot be cancelled.
                return operations.SearchListaPreciosAsync(creds, tiposLista, filter, aditionalFieldName).GetAwaiter().GetResult();
            }

            /// <summary>
            /// This method allows receiving a model with information price lists.
            /// </summary>
            /// <remarks>
            /// This method allows receiving a model with information price lists.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// credenciales de acceso
            /// </param>
            /// <param name='tiposLista'>
            ///  (0-listas de venta 1- lista de compra 2-consolidados 3-lista de costo).
            /// </param>
            /// <param name='filter'>
            /// filtro de busqueda.
            /// </param>
            /// <param name='aditionalFieldName'>
            /// columnas de cosulta adicionales.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> SearchListaPreciosAsync(this IQuickSearch operations, string creds, int tiposLista, string filter, string aditionalFieldName, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The list type is forwarded as a plain int without range checking, so a value
                // outside the documented 0 to 3 codes reaches the service as sent; for example 1
                // selects purchase lists according to the parameter description.
                using (var _result = await operations.SearchListaPreciosWithHttpMessagesAsync(creds, tiposLista, filter, aditionalFieldName, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// This method allows receiving a model with information from a document with their
            /// identification.
            /// </summary>
            /// <remarks>
            /// This method allows receiving a model with information from a document with their
            /// identification.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// model Search document.
            /// </param>
            public static string SearchDocument(this IQuickSearch operations, string genericModel)
            {
                // Blocks the caller on the async document lookup; use the async overload where the
                // calling thread must stay responsive.
                return operations.SearchDocumentAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <summary>
            /// This method allows receiving a model with information from a document with their
            /// identification.
            /// </summary>
            /// <remarks>
            /// This method allows receiving a model with information from a document with their
            /// identification.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// model Search document.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> SearchDocumentAsync(this IQuickSearch operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The document model is sent as a single string, so the caller is responsible for
                // its format; the response is disposed once the body has been read.
                using (var _result = await operations.SearchDocumentWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// This method allows receiving a model with information from a item by filter.
            /// </summary>
            /// <remarks>
            /// This method allows receiving a model with information from a item by filter.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// credenciales de acceso
            /// </param>
            /// <param name='tipoItem'>
            /// filter search for type item.
            /// </param>
            /// <param name='filter'>
            /// filter search for description or Supplier Reference.
            /// </param>
            /// <param name='aditionalFieldName'>
            /// se debe enviar separado por coma cada columna ejm: " condega, ISNULL(Inv008.nombre ,'') as
            /// nombre_unidad, ISNULL(inv006.nombre, '') as nombre_linea, costo_historico.promedio_und".
            /// </param>
            /// <param name='additionalWhere'>
            /// se debe enviar los filtros adiccionelas de consulta breve ejm: " Inv004.exento <> 1".
            /// </param>
            public static string SearchItem(this IQuickSearch operations, string creds, string tipoItem, string filter, string aditionalFieldName, string additionalWhere = default(string))
            {
                // The optional additionalWhere is forwarded positionally to the async overload, so
                // the default token is used and the argument order here must match the async
                // signature.
                return operations.SearchItemAsync(creds, tipoItem, filter, aditionalFieldName, additionalWhere).GetAwaiter().GetResult();
            }

            /// <summary>
            /// This method allows receiving a model with information from a item by filter.
            /// </summary>
            /// <remarks>
            /// This method allows receiving a model with information from a item by filter.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// credenciales de acceso
            /// </param>
            /// <param name='tipoItem'>
            /// filter search for type item.
            /// </param>
            /// <param name='filter'>
            /// filter search for description or Supplier Reference.
            /// </param>
            /// <param name='aditionalFieldName'>
            /// se debe enviar separado por coma cada columna ejm: " condega, ISNULL(Inv008.nombre ,'') as
            /// nombre_unidad, ISNULL(inv006.nombre, '') as nombre_linea, costo_historico.promedio_und".
            /// </param>
            /// <param name='additionalWhere'>
            /// se debe enviar los filtros adiccionelas de consulta breve ejm: " Inv004.exento <> 1".
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> SearchItemAsync(this IQuickSearch operations, string creds, string tipoItem, string filter, string aditionalFieldName, string additionalWhere = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The additional where clause defaults to null and is forwarded as is; when it is
                // null the request carries only the type, filter and field list. Its text, like
                // the field list, is passed through without change.
                using (var _result = await operations.SearchItemWithHttpMessagesAsync(creds, tipoItem, filter, aditionalFieldName, additionalWhere, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// This method allows receiving a model with information from a item by filter.
            /// </summary>
            /// <remarks>
            /// This method allows receiving a model with information from a item by filter.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// credenciales de acceso
            /// </param>
            /// <param name='code'>
            /// filter search for code item.
            /// </param>
            /// <param name='tipoItem'>
            /// filter search for type item.
            /// </param>
            public static string SearchItemByCode(this IQuickSearch operations, string creds, string code, string tipoItem = default(string))
            {
                // Blocks until the lookup by code returns; tipoItem keeps its null default when
                // omitted.
                return operations.SearchItemByCodeAsync(creds, code, tipoItem).GetAwaiter().GetResult();
            }

            /// <summary>
            /// This method allows receiving a model with information from a item by filter.
            /// </summary>
            /// <remarks>
            /// This method allows receiving a model with information from a item by filter.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// credenciales de acceso
            /// </param>
            /// <param name='code'>
            /// filter search for code item.
            /// </param>
            /// <param name='tipoItem'>
            /// filter search for type item.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> SearchItemByCodeAsync(this IQuickSearch operations, string creds, string code, string tipoItem = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The item type is optional and defaults to null, so a lookup by code alone sends
                // no type filter and passes null on to the WithHttpMessages call.
                using (var _result = await operations.SearchItemByCodeWithHttpMessagesAsync(creds, code, tipoItem, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// This method allows receiving a model with information from a item by filter.
            /// </summary>
            /// <remarks>
            /// This method allows receiving a model with information from a item by filter.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// credenciales de acceso
            /// </param>
            /// <param name='filter'>
            /// filter search for description or Supplier Reference.
            /// </param>
            /// <param name='aditionalFieldName'>
            /// se debe enviar separado por coma cada columna ejm: " condega, ISNULL(Inv008.nombre ,'') as
            /// nombre_unidad, ISNULL(inv006.nombre, '') as nombre_linea, costo_historico.promedio_und".
            /// </param>
            public static string SearchIdType(this IQuickSearch operations, string creds, string filter, string aditionalFieldName)
            {
                // Synchronous wrapper for the identification type search; it blocks and uses the
                // default cancellation token.
                return operations.SearchIdTypeAsync(creds, filter, aditionalFieldName).GetAwaiter().GetResult();
            }

            /// <summary>
            /// This method allows receiving a model with information from a item by filter.
            /// </summary>
            /// <remarks>
            /// This method allows receiving a model with information from a item by filter.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// credenciales de acceso
            /// </param>
            /// <param name='filter'>
            /// filter search for description or Supplier Reference.
            /// </param>
            /// <param name='aditionalFieldName'>
            /// se debe enviar separado por coma cada columna ejm: " condega, ISNULL(Inv008.nombre ,'') as
            /// nombre_unidad, ISNULL(inv006.nombre, '') as nombre_linea, costo_historico.promedio_und".
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> SearchIdTypeAsync(this IQuickSearch operations, string creds, string filter, string aditionalFieldName, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Forwards the filter and additional field names with no headers and the caller's
                // token; disposal of the response happens after the body string is taken.
                using (var _result = await operations.SearchIdTypeWithHttpMessagesAsync(creds, filter, aditionalFieldName, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Obtiene descripción del tipo de identificación por su ID
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// credenciales de acceso
            /// </param>
            /// <param name='id'>
            /// ID del tipo de identificación (1-5).
            /// </param>
            public static string GetIdentificationTypeById(this IQuickSearch operations, string creds, int id)
            {
                // Blocks until the description for the given id is returned; the call cannot be
                // cancelled from this overload.
                return operations.GetIdentificationTypeByIdAsync(creds, id).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Obtiene descripción del tipo de identificación por su ID
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// credenciales de acceso
            /// </param>
            /// <param name='id'>
            /// ID del tipo de identificación (1-5).
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetIdentificationTypeByIdAsync(this IQuickSearch operations, string creds, int id, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The id is sent as an int without checking the documented 1 to 5 range, so any
                // other value, such as 0, is passed to the service unchanged and its reply is
                // returned.
                using (var _result = await operations.GetIdentificationTypeByIdWithHttpMessagesAsync(creds, id, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

    }
}
