using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared;

namespace EvvaRex.Common.API.CustomerCareClient
{
    /// <summary>
    /// Extension methods for AdminUpdates.
    /// </summary>
    public static class AdminUpdatesExtensions
    {
            /// <summary>
            /// Get in proccess updates
            /// </summary>
            /// <remarks>
            /// This API call was created  Get in proccess updates
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='customerId'>
            /// Document identification. Pay attention: identification has only numbers and not contains "." or ","
            /// </param>
            public static string GetInProccessUpdates(this IAdminUpdates operations, string customerId)
            {
                // GetAwaiter().GetResult() blocks the calling thread until the request finishes.
                // It rethrows the original exception, such as an HttpOperationException, instead
                // of wrapping it in an AggregateException. Prefer the Async overload in code that
                // already awaits.
                return operations.GetInProccessUpdatesAsync(customerId).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get in proccess updates
            /// </summary>
            /// <remarks>
            /// This API call was created  Get in proccess updates
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='customerId'>
            /// Document identification. Pay attention: identification has only numbers and not contains "." or ","
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetInProccessUpdatesAsync(this IAdminUpdates operations, string customerId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // ConfigureAwait(false) keeps the continuation off the caller's synchronization
                // context. This lets the blocking wrapper above wait on this task without
                // deadlocking on a single-threaded UI or classic ASP.NET context. Keep it on every
                // await in this chain. Passing null for custom headers sends only the headers the
                // operations group adds itself.
                using (Microsoft.Rest.HttpOperationResponse<string> _result = await operations.GetInProccessUpdatesWithHttpMessagesAsync(customerId, null, cancellationToken).ConfigureAwait(false))
                {
                    // Body has already been read into a string before the response is disposed, so
                    // returning it from inside the using block is fine. Disposing frees the
                    // underlying request and response messages once the caller has the text.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Get pending updatesl
            /// </summary>
            /// <remarks>
            /// This API call was created  Get pending updates
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='customerId'>
            /// Document identification. Pay attention: identification has only numbers and not contains "." or ","
            /// </param>
            public static string GetPendingUpdates(this IAdminUpdates operations, string customerId)
            {
                // Blocking wrapper over GetPendingUpdatesAsync. Exceptions surface unwrapped, and
                // the calling thread waits for the whole round trip.
                return operations.GetPendingUpdatesAsync(customerId).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get pending updatesl
            /// </summary>
            /// <remarks>
            /// This API call was created  Get pending updates
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='customerId'>
            /// Document identification. Pay attention: identification has only numbers and not contains "." or ","
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetPendingUpdatesAsync(this IAdminUpdates operations, string customerId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The customer identifier is forwarded untouched. The documented rule of digits
                // only, with no "." or "," characters, is not checked here, so callers must strip
                // separators before calling. No authorization token is sent with this call.
                using (Microsoft.Rest.HttpOperationResponse<string> _result = await operations.GetPendingUpdatesWithHttpMessagesAsync(customerId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Adds the update to customer updates list
            /// </summary>
            /// <remarks>
            /// This API call was created  Adds the update to customer updates list
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='updateId'>
            /// Update unique identification
            /// </param>
            /// <param name='customerId'>
            /// Unique Customer Id
            /// </param>
            /// <param name='autorizationCode'>
            /// token generated during login
            /// </param>
            public static string AddUpdateToCustomer(this IAdminUpdates operations, string autorizationCode, double updateId, double customerId)
            {
                // Blocks until the update is assigned. The argument order of token, update id,
                // then customer id must match the async overload exactly, because both ids share
                // the same type.
                return operations.AddUpdateToCustomerAsync(autorizationCode, updateId, customerId).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Adds the update to customer updates list
            /// </summary>
            /// <remarks>
            /// This API call was created  Adds the update to customer updates list
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='updateId'>
            /// Update unique identification
            /// </param>
            /// <param name='customerId'>
            /// Unique Customer Id
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> AddUpdateToCustomerAsync(this IAdminUpdates operations, string autorizationCode, double updateId, double customerId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The two identifiers are passed as double values exactly as given, with no
                // rounding or range check here. A whole number such as 42 reaches the operations
                // group as 42.0. Nothing in this method validates the value, and the token travels
                // alongside the identifiers.
                using (Microsoft.Rest.HttpOperationResponse<string> _result = await operations.AddUpdateToCustomerWithHttpMessagesAsync(autorizationCode, updateId, customerId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Add update to customer by using Identification
            /// </summary>
            /// <remarks>
            /// This API call was created  Add update to customer by using Identification
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='updateId'>
            /// Update unique identification
            /// </param>
            /// <param name='sCustomerId'>
            /// Tax Id
            /// </param>
            /// <param name='autorizationCode'>
            /// token generated during login
            /// </param>
            public static string AddUpdateToCustomerByIdentification(this IAdminUpdates operations, string autorizationCode, double updateId, string sCustomerId)
            {
                // Blocking wrapper. The customer is identified by a string here rather than by the
                // numeric id used in AddUpdateToCustomer.
                return operations.AddUpdateToCustomerByIdentificationAsync(autorizationCode, updateId, sCustomerId).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Add update to customer by using Identification
            /// </summary>
            /// <remarks>
            /// This API call was created  Add update to customer by using Identification
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='updateId'>
            /// Update unique identification
            /// </param>
            /// <param name='sCustomerId'>
            /// Tax Id
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> AddUpdateToCustomerByIdentificationAsync(this IAdminUpdates operations, string autorizationCode, double updateId, string sCustomerId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // This overload takes the customer as a string, not a numeric id, so leading zeros
                // and other formatting in sCustomerId survive unchanged. The numeric
                // AddUpdateToCustomer takes a double instead, and the two forms are not
                // interchangeable.
                using (Microsoft.Rest.HttpOperationResponse<string> _result = await operations.AddUpdateToCustomerByIdentificationWithHttpMessagesAsync(autorizationCode, updateId, sCustomerId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Reset study by updateId and customerId
            /// </summary>
            /// <remarks>
            /// This API call was created  Reset study by updateId and customerId
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='updateId'>
            /// Update unique identification
            /// </param>
            /// <param name='sCustomerId'>
            /// Tax Id
            /// </param>
            public static string ResetUpdateByCustomer(this IAdminUpdates operations, string autorizationCode, double updateId, string sCustomerId)
            {
                // Blocking wrapper over ResetUpdateByCustomerAsync, using the same argument order
                // as the async call.
                return operations.ResetUpdateByCustomerAsync(autorizationCode, updateId, sCustomerId).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Reset study by updateId and customerId
            /// </summary>
            /// <remarks>
            /// This API call was created  Reset study by updateId and customerId
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='updateId'>
            /// Update unique identification
            /// </param>
            /// <param name='sCustomerId'>
            /// Tax Id
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> ResetUpdateByCustomerAsync(this IAdminUpdates operations, string autorizationCode, double updateId, string sCustomerId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Reset and delete share the same parameter order: token, update id, then customer
                // string. Swapping the two string arguments still compiles, so keep call sites
                // consistent with this order.
                using (Microsoft.Rest.HttpOperationResponse<string> _result = await operations.ResetUpdateByCustomerWithHttpMessagesAsync(autorizationCode, updateId, sCustomerId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Delete study by customerId and updateId
            /// </summary>
            /// <remarks>
            /// This API call was created  Delete study by customerId and updateId
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='updateId'>
            /// Update unique identification
            /// </param>
            /// <param name='sCustomerId'>
            /// Tax Id
            /// </param>
            /// <param name='autorizationCode'>
            /// token generated during login
            /// </param>
            public static string DeleteUpdateByCustomer(this IAdminUpdates operations, string autorizationCode, double updateId, string sCustomerId)
            {
                // Blocking wrapper over DeleteUpdateByCustomerAsync. Any failure is rethrown to
                // the caller unwrapped.
                return operations.DeleteUpdateByCustomerAsync(autorizationCode, updateId, sCustomerId).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Delete study by customerId and updateId
            /// </summary>
            /// <remarks>
            /// This API call was created  Delete study by customerId and updateId
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='updateId'>
            /// Update unique identification
            /// </param>
            /// <param name='sCustomerId'>
            /// Tax Id
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> DeleteUpdateByCustomerAsync(this IAdminUpdates operations, string autorizationCode, double updateId, string sCustomerId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Delete uses the same argument order as reset, so the compiler cannot catch a
                // mix-up between the two calls. Only the method name chooses which server action
                // runs, and the returned text is whatever the service sends back.
                using (Microsoft.Rest.HttpOperationResponse<string> _result = await operations.DeleteUpdateByCustomerWithHttpMessagesAsync(autorizationCode, updateId, sCustomerId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Get a list of endpoint information
            /// </summary>
            /// <remarks>
            /// This API call was created  Get a list of endpoint information
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='sCustomerId'>
            /// Tax Id
            /// </param>
            /// <param name='autorizationCode'>
            /// token generated during login
            /// </param>
            public static string GetEndPointsInfoByCustomer(this IAdminUpdates operations, string autorizationCode, string sCustomerId)
            {
                // Blocking wrapper that returns the endpoint list as raw text. Deserializing it is
                // left to the caller.
                return operations.GetEndPointsInfoByCustomerAsync(autorizationCode, sCustomerId).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get a list of endpoint information
            /// </summary>
            /// <remarks>
            /// This API call was created  Get a list of endpoint information
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='sCustomerId'>
            /// Tax Id
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetEndPointsInfoByCustomerAsync(this IAdminUpdates operations, string autorizationCode, string sCustomerId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The list comes back as an unparsed string, so an empty list and an empty body
                // must be told apart by the caller.
                using (Microsoft.Rest.HttpOperationResponse<string> _result = await operations.GetEndPointsInfoByCustomerWithHttpMessagesAsync(autorizationCode, sCustomerId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Update end point information
            /// </summary>
            /// <remarks>
            /// This API call was created  Update end point information
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='endPointInfo'>
            /// Endpoint information
            /// </param>
            /// <param name='autorizationCode'>
            /// token generated during login
            /// </param>
            public static string UpdateEndPoint(this IAdminUpdates operations, string autorizationCode, string endPointInfo)
            {
                // Blocking wrapper. endPointInfo is passed through as an already-serialized
                // string.
                return operations.UpdateEndPointAsync(autorizationCode, endPointInfo).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Update end point information
            /// </summary>
            /// <remarks>
            /// This API call was created  Update end point information
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='endPointInfo'>
            /// Endpoint information
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> UpdateEndPointAsync(this IAdminUpdates operations, string autorizationCode, string endPointInfo, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // endPointInfo is forwarded as a string and is not serialized or validated here.
                // Callers must supply it in the form the service expects.
                using (Microsoft.Rest.HttpOperationResponse<string> _result = await operations.UpdateEndPointWithHttpMessagesAsync(autorizationCode, endPointInfo, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }
            /// <summary>
            /// Get customer profiles
            /// </summary>
            /// <remarks>
            /// This API call was created  Get customer profiles
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='autorizationCode'>
            /// token generated during login
            /// </param>
            public static string GetPerfiles(this IAdminUpdates operations, string autorizationCode)
            {
                // Blocking wrapper; the token is the only input to this call.
                return operations.GetPerfilesAsync(autorizationCode).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get customer profiles
            /// </summary>
            /// <remarks>
            /// This API call was created  Get customer profiles
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetPerfilesAsync(this IAdminUpdates operations, string autorizationCode, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The response is returned as raw text, leaving any parsing to the caller.
                using (Microsoft.Rest.HttpOperationResponse<string> _result = await operations.GetPerfilesWithHttpMessagesAsync(autorizationCode, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Get customer by its identification information
            /// </summary>
            /// <remarks>
            /// This API call was created  Get customer by its identification information
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='identification'>
            /// Document identification. Pay attention: identification has only numbers and not contains "." or ","
            /// </param>
            /// <param name='autorizationCode'>
            /// token generated during login
            /// </param>
            public static string GetCustomerByIdentification(this IAdminUpdates operations, string autorizationCode, string identification)
            {
                // Blocking wrapper. The identification must already be digits only.
                return operations.GetCustomerByIdentificationAsync(autorizationCode, identification).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get customer by its identification information
            /// </summary>
            /// <remarks>
            /// This API call was created  Get customer by its identification information
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='identification'>
            /// Document identification. Pay attention: identification has only numbers and not contains "." or ","
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetCustomerByIdentificationAsync(this IAdminUpdates operations, string autorizationCode, string identification, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The identification is passed through without stripping "." or "," characters, so
                // callers must clean it first.
                using (Microsoft.Rest.HttpOperationResponse<string> _result = await operations.GetCustomerByIdentificationWithHttpMessagesAsync(autorizationCode, identification, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Save measurement data into cloud database
            /// </summary>
            /// <remarks>
            /// This API call was created  Save measurement data into cloud database
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='sCustomerId'>
            /// Tax Id
            /// </param>
            /// <param name='autorizationCode'>
            /// token generated during login
            /// </param>
            public static string ArchivosConvertidosFormato2020(this IAdminUpdates operations, string autorizationCode, string sCustomerId)
            {
                // Blocking wrapper over ArchivosConvertidosFormato2020Async.
                return operations.ArchivosConvertidosFormato2020Async(autorizationCode, sCustomerId).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Save measurement data into cloud database
            /// </summary>
            /// <remarks>
            /// This API call was created  Save measurement data into cloud database
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='sCustomerId'>
            /// Tax Id
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> ArchivosConvertidosFormato2020Async(this IAdminUpdates operations, string autorizationCode, string sCustomerId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Takes the customer as a string and returns the service's reply text unchanged.
                using (Microsoft.Rest.HttpOperationResponse<string> _result = await operations.ArchivosConvertidosFormato2020WithHttpMessagesAsync(autorizationCode, sCustomerId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Get customers list
            /// </summary>
            /// <remarks>
            /// This API call was created Get customers list
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='autorizationCode'>
            /// token generated during login
            /// </param>
            public static string GetCustomersList(this IAdminUpdates operations, string autorizationCode)
            {
                // Blocking wrapper; it returns the whole list as one string.
                return operations.GetCustomersListAsync(autorizationCode).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get customers list
            /// </summary>
            /// <remarks>
            /// This API call was created Get customers list
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetCustomersListAsync(this IAdminUpdates operations, string autorizationCode, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // No paging parameters exist here, so the whole list arrives in a single body.
                using (Microsoft.Rest.HttpOperationResponse<string> _result = await operations.GetCustomersListWithHttpMessagesAsync(autorizationCode, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

      
    }
}
