namespace EvvaRex.Modelos.Shared.Api2.CustomerCareClient
{
    using Microsoft.Rest;
    using System;
    using System.Linq;
    using System.Net.Http;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Extension methods for EvvaRexWebApiCustomerCare.
    /// </summary>
    public static class EvvaRexWebApiCustomerCareExtensions
    {
            /// <summary>
            /// GetInProccessUpdates operation
            /// </summary>
            /// <remarks>
            /// Action to get all pending updates to device by serial number
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Serial number in test mode. Request for produccion mode does not need send a
            /// serial number.
            /// </param>
            public static string GetInProccessUpdates(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Blocks the calling thread until the call completes. GetAwaiter().GetResult()
                // rethrows the original exception instead of wrapping it in an AggregateException,
                // so callers catch the same types as with the async form.
                return operations.GetInProccessUpdatesAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetInProccessUpdates operation
            /// </summary>
            /// <remarks>
            /// Action to get all pending updates to device by serial number
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Serial number in test mode. Request for produccion mode does not need send a
            /// serial number.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetInProccessUpdatesAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // ConfigureAwait(false) keeps the continuation off the caller's synchronization
                // context. The blocking wrapper above relies on this: it waits on this task, and
                // without it a UI or classic ASP.NET thread could deadlock.
                using (var _result = await operations.GetInProccessUpdatesWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // The body is read before the using block disposes the response, so the
                    // returned string is still valid after the underlying HTTP message is
                    // released.
                    return _result.Body;
                }
            }

            /// <summary>
            /// GetPendingUpdates operation
            /// </summary>
            /// <remarks>
            /// Action to get all pending updates to device by serial number
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='customerId'>
            /// Serial number in test mode. Request for produccion mode does not need send a
            /// serial number.
            /// </param>
            public static string GetPendingUpdates(this IEvvaRexWebApiCustomerCare operations, string customerId = default(string))
            {
                // This is the blocking form of GetPendingUpdatesAsync. It passes only customerId,
                // so the cancellation token is always the default and the call cannot be cancelled
                // from here.
                return operations.GetPendingUpdatesAsync(customerId).GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetPendingUpdates operation
            /// </summary>
            /// <remarks>
            /// Action to get all pending updates to device by serial number
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='customerId'>
            /// Serial number in test mode. Request for produccion mode does not need send a
            /// serial number.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetPendingUpdatesAsync(this IEvvaRexWebApiCustomerCare operations, string customerId = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // Null custom headers means only the client's default headers are sent. Callers
                // who need extra headers must call the WithHttpMessages method directly.
                using (var _result = await operations.GetPendingUpdatesWithHttpMessagesAsync(customerId, null, cancellationToken).ConfigureAwait(false))
                {
                    // The whole HTTP response is disposed on leaving this block. Only the
                    // deserialized body escapes, so status code and headers are not available to
                    // the caller.
                    return _result.Body;
                }
            }

            /// <summary>
            /// AddUpdateToCustomer operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string AddUpdateToCustomer(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // This is the synchronous entry point. It must not be called from a context that
                // the async path would need to resume on; the shown async path avoids that with
                // ConfigureAwait(false).
                return operations.AddUpdateToCustomerAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// AddUpdateToCustomer operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> AddUpdateToCustomerAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // A null body is allowed, since it is the default value. How an absent body is
                // sent is left to the generated operation.
                using (var _result = await operations.AddUpdateToCustomerWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // The response object owns the HTTP message. Returning the body from inside
                    // the using block is what lets the connection be released promptly.
                    return _result.Body;
                }
            }

            /// <summary>
            /// AddUpdateToCustomerByIdentification operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string AddUpdateToCustomerByIdentification(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // This wrapper adds no logic of its own. Failures surface as whatever exception
                // the async operation throws, unwrapped by GetResult().
                return operations.AddUpdateToCustomerByIdentificationAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// AddUpdateToCustomerByIdentification operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> AddUpdateToCustomerByIdentificationAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // Headers are null and the token is passed through unchanged, as in every other
                // operation in this class.
                using (var _result = await operations.AddUpdateToCustomerByIdentificationWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Only the reply string is returned. Callers that need to tell an empty reply
                    // from a failed call must rely on the exception thrown on failure.
                    return _result.Body;
                }
            }

            /// <summary>
            /// ResetUpdateByCustomer operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string ResetUpdateByCustomer(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Blocks until the reset request finishes. There is no timeout here beyond what
                // the underlying client applies.
                return operations.ResetUpdateByCustomerAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// ResetUpdateByCustomer operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> ResetUpdateByCustomerAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // Cancelling the token aborts the awaited HTTP operation. The using block still
                // disposes any response that was produced.
                using (var _result = await operations.ResetUpdateByCustomerWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // The body is returned as a raw string. Parsing it is the caller's job.
                    return _result.Body;
                }
            }

            /// <summary>
            /// DeleteUpdateByCustomer operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string DeleteUpdateByCustomer(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // This is a synchronous delete. Because the call blocks, retrying it is a caller
                // decision and nothing here repeats the request.
                return operations.DeleteUpdateByCustomerAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// DeleteUpdateByCustomer operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> DeleteUpdateByCustomerAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The delete request goes through the generated HTTP method with default headers.
                // The body string is forwarded unchanged.
                using (var _result = await operations.DeleteUpdateByCustomerWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // The reply is returned as a string even for a delete, so callers read the
                    // outcome from its content.
                    return _result.Body;
                }
            }

            /// <summary>
            /// GetEndPointsInfoByCustomer operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string GetEndPointsInfoByCustomer(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Blocking wrapper: the thread waits while the endpoint information is fetched.
                return operations.GetEndPointsInfoByCustomerAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetEndPointsInfoByCustomer operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetEndPointsInfoByCustomerAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // ConfigureAwait(false) makes this safe to block on from the synchronous wrapper
                // without deadlocking.
                using (var _result = await operations.GetEndPointsInfoByCustomerWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // The reply string is taken before the response is disposed at the end of the
                    // block.
                    return _result.Body;
                }
            }

            /// <summary>
            /// UpdateEndPoint operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string UpdateEndPoint(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Synchronous form of UpdateEndPointAsync. It uses the default token, so the
                // request cannot be cancelled.
                return operations.UpdateEndPointAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// UpdateEndPoint operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> UpdateEndPointAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The body carries the endpoint data as a string. No validation happens before the
                // request is sent.
                using (var _result = await operations.UpdateEndPointWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the service's reply text. The response wrapper is released here.
                    return _result.Body;
                }
            }

            /// <summary>
            /// GetPerfiles operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string GetPerfiles(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Blocks until GetPerfilesAsync completes and returns its string unchanged.
                return operations.GetPerfilesAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetPerfiles operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetPerfilesAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // Null custom headers means no per-call headers are added to this request.
                using (var _result = await operations.GetPerfilesWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // The body is returned before disposal releases the response.
                    return _result.Body;
                }
            }

            /// <summary>
            /// GetCustomerByIdentification operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string GetCustomerByIdentification(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // This wrapper blocks. Exceptions surface unwrapped by GetResult().
                return operations.GetCustomerByIdentificationAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetCustomerByIdentification operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetCustomerByIdentificationAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The identification value travels in the body string, which is forwarded as is.
                using (var _result = await operations.GetCustomerByIdentificationWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the reply string, which may be empty or null if the service sends
                    // nothing.
                    return _result.Body;
                }
            }

            /// <summary>
            /// ArchivosConvertidosFormato2020 operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string ArchivosConvertidosFormato2020(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Blocking call that waits on the whole async operation.
                return operations.ArchivosConvertidosFormato2020Async(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// ArchivosConvertidosFormato2020 operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> ArchivosConvertidosFormato2020Async(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The request runs with default headers, and only the body is kept from the
                // response.
                using (var _result = await operations.ArchivosConvertidosFormato2020WithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // The response is disposed when this block exits, even though the body is
                    // returned.
                    return _result.Body;
                }
            }

            /// <summary>
            /// GetCustomersList operation
            /// </summary>
            /// <remarks>
            /// Obsolete.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string GetCustomersList(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // The docs mark this operation obsolete, but it is not tagged with the Obsolete
                // attribute, so callers get no compiler warning.
                return operations.GetCustomersListAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetCustomersList operation
            /// </summary>
            /// <remarks>
            /// Obsolete.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetCustomersListAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // This forwards to the generated operation in the same way as the non-obsolete
                // calls.
                using (var _result = await operations.GetCustomersListWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Only the body string is returned. The response is disposed afterwards.
                    return _result.Body;
                }
            }

            /// <summary>
            /// GetBalizas operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string GetBalizas(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Blocking wrapper for GetBalizasAsync.
                return operations.GetBalizasAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetBalizas operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetBalizasAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The body is forwarded unchanged with default headers.
                using (var _result = await operations.GetBalizasWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the reply string. Parsing it into objects is left to the caller.
                    return _result.Body;
                }
            }

            /// <summary>
            /// GetBalizaTypes operation
            /// </summary>
            /// <remarks>
            /// Acion to obtain all available baliza types from database
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Request not needed
            /// </param>
            public static string GetBalizaTypes(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // The docs say no request is needed, so the default null body is the expected
                // call. The thread blocks until the reply arrives.
                return operations.GetBalizaTypesAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetBalizaTypes operation
            /// </summary>
            /// <remarks>
            /// Acion to obtain all available baliza types from database
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Request not needed
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetBalizaTypesAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // A null body is passed through as is. Any request content supplied is ignored by
                // contract, not by this code.
                using (var _result = await operations.GetBalizaTypesWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the list of types as the raw reply string.
                    return _result.Body;
                }
            }

            /// <summary>
            /// CreateBaliza operation
            /// </summary>
            /// <remarks>
            /// Action to create a struct baliza
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string CreateBaliza(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Synchronous creation: it blocks, and calling it twice sends two create requests.
                return operations.CreateBalizaAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// CreateBaliza operation
            /// </summary>
            /// <remarks>
            /// Action to create a struct baliza
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> CreateBalizaAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The body carries the data for the new item. It is forwarded unchanged.
                using (var _result = await operations.CreateBalizaWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // The reply string is taken before the response is disposed.
                    return _result.Body;
                }
            }

            /// <summary>
            /// GetActivationCode operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Request body should contains the serial number of the authorize device in test
            /// mode. Empty request allow the validation in production mode
            /// </param>
            public static bool? GetActivationCode(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Unlike most operations this returns bool?. A null result means the reply held no
                // boolean, which is not the same as false.
                return operations.GetActivationCodeAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetActivationCode operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Request body should contains the serial number of the authorize device in test
            /// mode. Empty request allow the validation in production mode
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<bool?> GetActivationCodeAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // This is awaited off the caller's context, so the blocking wrapper above can wait
                // on it.
                using (var _result = await operations.GetActivationCodeWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // The nullable bool from the response body is returned as is. Do not collapse
                    // null into false without checking what the caller expects.
                    return _result.Body;
                }
            }

            /// <summary>
            /// GetAppmodes operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Request body should contains the serial number of the authorize device in test
            /// mode. Empty request allow the validation in production mode
            /// </param>
            public static string GetAppmodes(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Per the docs, an empty body selects production-mode validation and a serial
                // number selects test mode. The default null body therefore means production.
                return operations.GetAppmodesAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetAppmodes operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Request body should contains the serial number of the authorize device in test
            /// mode. Empty request allow the validation in production mode
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetAppmodesAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The body's meaning depends on the mode, as described in the parameter docs.
                using (var _result = await operations.GetAppmodesWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the app modes as the reply string.
                    return _result.Body;
                }
            }

            /// <summary>
            /// UpdateLogistics operation
            /// </summary>
            /// <remarks>
            /// Obsolete.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string UpdateLogistics(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Obsolete per the docs, with no attribute to warn callers. It blocks like the
                // other wrappers.
                return operations.UpdateLogisticsAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// UpdateLogistics operation
            /// </summary>
            /// <remarks>
            /// Obsolete.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> UpdateLogisticsAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // Default headers are used and the body is forwarded as is.
                using (var _result = await operations.UpdateLogisticsWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the body before the response is disposed.
                    return _result.Body;
                }
            }

            /// <summary>
            /// GetLogistics operation
            /// </summary>
            /// <remarks>
            /// Obsolete.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string GetLogistics(this IEvvaRexWebApiCustomerCare operations)
            {
                // This operation takes no body, so only the operations object is passed.
                return operations.GetLogisticsAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetLogistics operation
            /// </summary>
            /// <remarks>
            /// Obsolete.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetLogisticsAsync(this IEvvaRexWebApiCustomerCare operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                // With no body, the first argument is the null custom headers and the second is
                // the token.
                using (var _result = await operations.GetLogisticsWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the reply string from the disposed response.
                    return _result.Body;
                }
            }

            /// <summary>
            /// GetCustomer operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string GetCustomer(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Blocking form of GetCustomerAsync. SaveCustomer's docs name this as the way to
                // read the current data before saving.
                return operations.GetCustomerAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetCustomer operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetCustomerAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The body identifies the customer and is forwarded unchanged.
                using (var _result = await operations.GetCustomerWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // The returned string is the source that SaveCustomer's docs expect callers to
                    // edit and send back.
                    return _result.Body;
                }
            }

            /// <summary>
            /// SaveCustomer operation
            /// </summary>
            /// <remarks>
            /// Action to update new information about customer
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Request body should contains the new information for customer. Use the
            /// GetCustomer operation to obtain the current customer information from server
            /// </param>
            public static string SaveCustomer(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Per the docs the body should contain the new customer information, typically
                // based on GetCustomer's reply. The call blocks until the save completes.
                return operations.SaveCustomerAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// SaveCustomer operation
            /// </summary>
            /// <remarks>
            /// Action to update new information about customer
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Request body should contains the new information for customer. Use the
            /// GetCustomer operation to obtain the current customer information from server
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> SaveCustomerAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // No check is made that the body came from GetCustomer. Any string is sent.
                using (var _result = await operations.SaveCustomerWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the reply string, released together with the response.
                    return _result.Body;
                }
            }

            /// <summary>
            /// UpdateDeviceAppMode operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Request body should contains the serial number of the authorize device in test
            /// mode. Empty request allow the validation in production mode
            /// </param>
            public static string UpdateDeviceAppMode(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // An empty body means production mode and a serial number means test mode, as in
                // GetAppmodes.
                return operations.UpdateDeviceAppModeAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// UpdateDeviceAppMode operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Request body should contains the serial number of the authorize device in test
            /// mode. Empty request allow the validation in production mode
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> UpdateDeviceAppModeAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The body is forwarded with default headers. Cancelling the token aborts the
                // request.
                using (var _result = await operations.UpdateDeviceAppModeWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the reply text of the mode update.
                    return _result.Body;
                }
            }

            /// <summary>
            /// SendErrorReport operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static bool? SendErrorReport(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Returns bool?. Null means the reply held no boolean value rather than that the
                // report failed.
                return operations.SendErrorReportAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// SendErrorReport operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<bool?> SendErrorReportAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The report content goes in the body string unchanged.
                using (var _result = await operations.SendErrorReportWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // The nullable result is passed through without conversion.
                    return _result.Body;
                }
            }

            /// <summary>
            /// BuscarTerceroPorNombre operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='filtro'>
            /// </param>
            public static string BuscarTerceroPorNombre(this IEvvaRexWebApiCustomerCare operations, string filtro = default(string))
            {
                // The filter is the only argument. A null filter is allowed because it is the
                // default.
                return operations.BuscarTerceroPorNombreAsync(filtro).GetAwaiter().GetResult();
            }

            /// <summary>
            /// BuscarTerceroPorNombre operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='filtro'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> BuscarTerceroPorNombreAsync(this IEvvaRexWebApiCustomerCare operations, string filtro = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The filter is forwarded as is, so how a null or empty filter is interpreted is
                // up to the generated operation.
                using (var _result = await operations.BuscarTerceroPorNombreWithHttpMessagesAsync(filtro, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the matches as the raw reply string.
                    return _result.Body;
                }
            }

            /// <summary>
            /// GetSpecialModules operation
            /// </summary>
            /// <remarks>
            /// Action to get a list of special modules. Empty request allow to provides list of
            /// all available databases
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Request body should specify the type of data requested. LIST: All available
            /// databases (default), DATA: Module detail for a specific selected database in
            /// serial_number field of the request body, SELECT: Request to select a database and
            /// set all data by default to manage this database. The serial_number field in the
            /// request body should contains a valid database name
            /// </param>
            public static string GetSpecialModules(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Per the docs the body selects LIST (the default), DATA or SELECT. SELECT changes
                // server-side state, so repeating it is not read-only.
                return operations.GetSpecialModulesAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetSpecialModules operation
            /// </summary>
            /// <remarks>
            /// Action to get a list of special modules. Empty request allow to provides list of
            /// all available databases
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Request body should specify the type of data requested. LIST: All available
            /// databases (default), DATA: Module detail for a specific selected database in
            /// serial_number field of the request body, SELECT: Request to select a database and
            /// set all data by default to manage this database. The serial_number field in the
            /// request body should contains a valid database name
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetSpecialModulesAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The body's type and serial_number fields are built by the caller. This method
                // does not inspect them.
                using (var _result = await operations.GetSpecialModulesWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the reply string for whichever mode was requested.
                    return _result.Body;
                }
            }

            /// <summary>
            /// GetDbConnectionInfo operation
            /// </summary>
            /// <remarks>
            /// Obtain the main information to establish the connection with firebird database
            /// from server
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Empty body request allow the get of the information stored in server. Actually
            /// the returned information stored in server only is the first database in alphabetic
            /// order
            /// </param>
            public static string GetDbConnectionInfo(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Per the docs an empty body returns the stored connection information, which
                // covers only the first database in alphabetical order.
                return operations.GetDbConnectionInfoAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetDbConnectionInfo operation
            /// </summary>
            /// <remarks>
            /// Obtain the main information to establish the connection with firebird database
            /// from server
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Empty body request allow the get of the information stored in server. Actually
            /// the returned information stored in server only is the first database in alphabetic
            /// order
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetDbConnectionInfoAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The body is forwarded unchanged with default headers.
                using (var _result = await operations.GetDbConnectionInfoWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the connection information as a string. Parsing it is left to the
                    // caller.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Register operation
            /// </summary>
            /// <remarks>
            /// Register a new costumer in server database
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string Register(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Blocking registration. Each call sends one create request.
                return operations.RegisterAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Register operation
            /// </summary>
            /// <remarks>
            /// Register a new costumer in server database
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> RegisterAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // Awaited without capturing the context, so the blocking form can wait on it.
                using (var _result = await operations.RegisterWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the registration reply string.
                    return _result.Body;
                }
            }

            /// <summary>
            /// UpdateFotoDeteccion operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string UpdateFotoDeteccion(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Synchronous wrapper that blocks until the update request finishes.
                return operations.UpdateFotoDeteccionAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// UpdateFotoDeteccion operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> UpdateFotoDeteccionAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The body is forwarded unchanged, with null headers and the caller's token.
                using (var _result = await operations.UpdateFotoDeteccionWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the reply string before the response is disposed.
                    return _result.Body;
                }
            }

            /// <summary>
            /// ReleaseLicence operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string ReleaseLicence(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Blocks while the licence release request runs.
                return operations.ReleaseLicenceAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// ReleaseLicence operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> ReleaseLicenceAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The body identifies what to release and is passed on unchanged.
                using (var _result = await operations.ReleaseLicenceWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // The reply string is the only result. Status details are lost once the
                    // response is disposed.
                    return _result.Body;
                }
            }

            /// <summary>
            /// ChangeEndPointName operation
            /// </summary>
            /// <remarks>
            /// Action to change the friendly name of a test device
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Request not needed. Return an option to change test devices name
            /// </param>
            public static string ChangeEndPointName(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // The docs say no request is needed, so calling with the default null body is
                // normal.
                return operations.ChangeEndPointNameAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// ChangeEndPointName operation
            /// </summary>
            /// <remarks>
            /// Action to change the friendly name of a test device
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Request not needed. Return an option to change test devices name
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> ChangeEndPointNameAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The body is forwarded even though the docs say it is not needed.
                using (var _result = await operations.ChangeEndPointNameWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the reply, which per the docs is an option for renaming test
                    // devices.
                    return _result.Body;
                }
            }

            /// <summary>
            /// DocGenerated operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='id'>
            /// </param>
            /// <param name='acuseInfo'>
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string DocGenerated(this IEvvaRexWebApiCustomerCare operations, double? id = default(double?), string acuseInfo = default(string), string body = default(string))
            {
                // id is a nullable double rather than an integer type. Null is the default and is
                // forwarded unchanged, so a missing id is not caught here.
                return operations.DocGeneratedAsync(id, acuseInfo, body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// DocGenerated operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='id'>
            /// </param>
            /// <param name='acuseInfo'>
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> DocGeneratedAsync(this IEvvaRexWebApiCustomerCare operations, double? id = default(double?), string acuseInfo = default(string), string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // id, acuseInfo and body are passed in that order, followed by null headers and
                // the token. Keep this order in step with the generated signature.
                using (var _result = await operations.DocGeneratedWithHttpMessagesAsync(id, acuseInfo, body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the reply string from the response.
                    return _result.Body;
                }
            }

            /// <summary>
            /// DocAcused operation
            /// </summary>
            /// <remarks>
            /// Action to generate update reports for client
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='uuid'>
            /// Updated document uuid
            /// </param>
            /// <param name='accepted'>
            /// Accept to send file to server
            /// </param>
            /// <param name='rejected'>
            /// Reject to send file to server
            /// </param>
            /// <param name='comments'>
            /// Rejected cause
            /// </param>
            /// <param name='body'>
            /// Body request not needed
            /// </param>
            public static string DocAcused(this IEvvaRexWebApiCustomerCare operations, string uuid = default(string), bool? accepted = default(bool?), bool? rejected = default(bool?), string comments = default(string), string body = default(string))
            {
                // accepted and rejected are separate nullable flags. Nothing here stops both being
                // true or both null; they are forwarded as given.
                return operations.DocAcusedAsync(uuid, accepted, rejected, comments, body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// DocAcused operation
            /// </summary>
            /// <remarks>
            /// Action to generate update reports for client
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='uuid'>
            /// Updated document uuid
            /// </param>
            /// <param name='accepted'>
            /// Accept to send file to server
            /// </param>
            /// <param name='rejected'>
            /// Reject to send file to server
            /// </param>
            /// <param name='comments'>
            /// Rejected cause
            /// </param>
            /// <param name='body'>
            /// Body request not needed
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> DocAcusedAsync(this IEvvaRexWebApiCustomerCare operations, string uuid = default(string), bool? accepted = default(bool?), bool? rejected = default(bool?), string comments = default(string), string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The argument order is uuid, accepted, rejected, comments, body. Swapping the two
                // bools would silently invert the meaning.
                using (var _result = await operations.DocAcusedWithHttpMessagesAsync(uuid, accepted, rejected, comments, body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the reply string. The docs say the body parameter itself is not
                    // needed.
                    return _result.Body;
                }
            }

            /// <summary>
            /// GetCustinfoByActivationCode operation
            /// </summary>
            /// <remarks>
            /// Obtain the information about license expiration date by version.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Request body should contains the activation code to get the license information
            /// in Json format.
            /// </param>
            public static string GetCustinfoByActivationCode(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Per the docs the body should carry the activation code. The call blocks until
                // the licence information returns.
                return operations.GetCustinfoByActivationCodeAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetCustinfoByActivationCode operation
            /// </summary>
            /// <remarks>
            /// Obtain the information about license expiration date by version.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Request body should contains the activation code to get the license information
            /// in Json format.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetCustinfoByActivationCodeAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The activation code goes in the body string unchanged.
                using (var _result = await operations.GetCustinfoByActivationCodeWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the licence information as the reply string, which the docs describe
                    // as JSON.
                    return _result.Body;
                }
            }

            /// <summary>
            /// CheckSuscriptionState operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string CheckSuscriptionState(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Blocking wrapper for the subscription state check.
                return operations.CheckSuscriptionStateAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// CheckSuscriptionState operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> CheckSuscriptionStateAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The body is forwarded with default headers.
                using (var _result = await operations.CheckSuscriptionStateWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the state as the raw reply string.
                    return _result.Body;
                }
            }

            /// <summary>
            /// GetCertificate operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string GetCertificate(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Blocks until the certificate request completes.
                return operations.GetCertificateAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetCertificate operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetCertificateAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The body is forwarded unchanged, and ConfigureAwait(false) avoids deadlock when
                // blocked on.
                using (var _result = await operations.GetCertificateWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // The certificate reply is returned as a string.
                    return _result.Body;
                }
            }

            /// <summary>
            /// SetTestLicence operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string SetTestLicence(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Synchronous wrapper for setting a test licence.
                return operations.SetTestLicenceAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// SetTestLicence operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> SetTestLicenceAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The body is passed through unchanged with null headers.
                using (var _result = await operations.SetTestLicenceWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the reply string.
                    return _result.Body;
                }
            }

            /// <summary>
            /// GetAgents operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string GetAgents(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Blocking wrapper that returns the agents reply.
                return operations.GetAgentsAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetAgents operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetAgentsAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The body is forwarded as is, and the token can cancel the request.
                using (var _result = await operations.GetAgentsWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the agents list as the raw reply string.
                    return _result.Body;
                }
            }

            /// <summary>
            /// UpdateReport operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string UpdateReport(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Blocks while the report update runs.
                return operations.UpdateReportAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// UpdateReport operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> UpdateReportAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The body carries the report update unchanged.
                using (var _result = await operations.UpdateReportWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the reply string before disposal.
                    return _result.Body;
                }
            }

            /// <summary>
            /// GetReport operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string GetReport(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Synchronous form of GetReportAsync.
                return operations.GetReportAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetReport operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetReportAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // Default headers are used and the body is forwarded.
                using (var _result = await operations.GetReportWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the report reply as a string.
                    return _result.Body;
                }
            }

            /// <summary>
            /// GetUpdatedReports operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string GetUpdatedReports(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Blocking wrapper for GetUpdatedReportsAsync.
                return operations.GetUpdatedReportsAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetUpdatedReports operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetUpdatedReportsAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The body is forwarded unchanged.
                using (var _result = await operations.GetUpdatedReportsWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the reply string.
                    return _result.Body;
                }
            }

            /// <summary>
            /// CheckForUpdate operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string CheckForUpdate(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Blocks until the update check returns.
                return operations.CheckForUpdateAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// CheckForUpdate operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> CheckForUpdateAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // ConfigureAwait(false) lets the synchronous form above wait safely.
                using (var _result = await operations.CheckForUpdateWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the reply, whose content tells whether an update exists.
                    return _result.Body;
                }
            }

            /// <summary>
            /// DeleteUpdate operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string DeleteUpdate(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Synchronous delete. It is not retried here.
                return operations.DeleteUpdateAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// DeleteUpdate operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> DeleteUpdateAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The body identifies the update to remove and is forwarded as is.
                using (var _result = await operations.DeleteUpdateWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the reply string of the delete.
                    return _result.Body;
                }
            }

            /// <summary>
            /// GetUpdate operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string GetUpdate(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Blocking wrapper for GetUpdateAsync.
                return operations.GetUpdateAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetUpdate operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetUpdateAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The body is forwarded with null headers.
                using (var _result = await operations.GetUpdateWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the reply string.
                    return _result.Body;
                }
            }

            /// <summary>
            /// PushUpdate operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string PushUpdate(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Blocks while the update push runs. Each call sends one push.
                return operations.PushUpdateAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// PushUpdate operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> PushUpdateAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The body carries the update and is forwarded unchanged.
                using (var _result = await operations.PushUpdateWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the reply string before the response is released.
                    return _result.Body;
                }
            }

            /// <summary>
            /// GetNextStage operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static string GetNextStage(this IEvvaRexWebApiCustomerCare operations, string body = default(string))
            {
                // Synchronous form of GetNextStageAsync.
                return operations.GetNextStageAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// GetNextStage operation
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetNextStageAsync(this IEvvaRexWebApiCustomerCare operations, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The body is forwarded with default headers and the caller's token.
                using (var _result = await operations.GetNextStageWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the next stage as the raw reply string.
                    return _result.Body;
                }
            }

    }
}
