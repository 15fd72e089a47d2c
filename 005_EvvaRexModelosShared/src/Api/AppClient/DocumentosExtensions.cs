using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using Newtonsoft.Json;
using System.Threading.Tasks;
using Microsoft.Rest.Serialization;

namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    /// <summary>
    /// Every operation comes as a pair: a blocking method that waits on its awaitable twin, and the
    /// awaitable method that calls the matching WithHttpMessagesAsync member of IDocumentos and
    /// returns only the response body as a string. Keep each pair's parameter order identical,
    /// because the blocking form forwards its arguments by position.
    /// </summary>
    public static class DocumentosExtensions
    {
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static System.String GetPedidoAsync(this IDocumentos operations, System.String creds, System.String idDocumento, System.Double idTransaccion, System.Int32 idUbicacion, System.String guid)
        {
            // GetAwaiter().GetResult() blocks the calling thread until the request completes and
            // rethrows the original exception rather than wrapping it in an AggregateException.
            // Calling this from a thread with a single-threaded synchronization context can
            // deadlock if anything below resumes on that context; the awaitable form avoids that.
            return operations.GetPedidoAsyncAsync(creds, idDocumento, idTransaccion, idUbicacion, guid).GetAwaiter().GetResult();
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<System.String> GetPedidoAsyncAsync(this IDocumentos operations, System.String creds, System.String idDocumento, System.Double idTransaccion, System.Int32 idUbicacion, System.String guid, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Null is passed for the custom headers, so no extra headers go with the request.
            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context, which is what lets the blocking wrapper wait on this task without waiting
            // on itself.
            using (var _result = await operations.GetPedidoAsyncWithHttpMessagesAsync(creds, idDocumento, idTransaccion, idUbicacion, guid, null, cancellationToken).ConfigureAwait(false))
            {
                // The response object is disposed when the using block ends, so only the body
                // string is kept; status code and response headers are not available to callers of
                // this method.
                return _result.Body;
            }
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static System.String DeleteItemDocumento(this IDocumentos operations, System.String creds, System.String idDocumento, System.Double idTransaccion)
        {
            // The blocking form passes no cancellation token, so the default token applies and the
            // call cannot be cancelled from here.
            return operations.DeleteItemDocumentoAsync(creds, idDocumento, idTransaccion).GetAwaiter().GetResult();
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<System.String> DeleteItemDocumentoAsync(this IDocumentos operations, System.String creds, System.String idDocumento, System.Double idTransaccion, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The line to remove is picked by idTransaccion within the document idDocumento. Both
            // are forwarded unchanged.
            using (var _result = await operations.DeleteItemDocumentoWithHttpMessagesAsync(creds, idDocumento, idTransaccion, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Reemplaza la estructura original de variablesInfo de un componente.
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static System.String AdminComponentesVariablesProduccion(this IDocumentos operations, System.String creds, System.String compVariableInfo)
        {
            // compVariableInfo is forwarded as a single string. The summary says it replaces the
            // component's whole variablesInfo structure, so a partial value does not merge with
            // what is stored.
            return operations.AdminComponentesVariablesProduccionAsync(creds, compVariableInfo).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Reemplaza la estructura original de variablesInfo de un componente.
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<System.String> AdminComponentesVariablesProduccionAsync(this IDocumentos operations, System.String creds, System.String compVariableInfo, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The same null-headers and ConfigureAwait(false) pattern applies here as in every
            // other awaitable method in this class.
            using (var _result = await operations.AdminComponentesVariablesProduccionWithHttpMessagesAsync(creds, compVariableInfo, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static System.String AnularDocumento(this IDocumentos operations, System.String creds, System.String idDocumento, System.String explicacion, System.Int32 idUbicacion, System.String guid)
        {
            // explicacion is the text sent with the void request. idUbicacion and guid are passed
            // through as given.
            return operations.AnularDocumentoAsync(creds, idDocumento, explicacion, idUbicacion, guid).GetAwaiter().GetResult();
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<System.String> AnularDocumentoAsync(this IDocumentos operations, System.String creds, System.String idDocumento, System.String explicacion, System.Int32 idUbicacion, System.String guid, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            using (var _result = await operations.AnularDocumentoWithHttpMessagesAsync(creds, idDocumento, explicacion, idUbicacion, guid, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static System.String ImprimirDocumento(this IDocumentos operations, System.String creds, System.String idDocumento, System.Int32 printVersionOption)
        {
            // printVersionOption is an integer forwarded as is; this class does not check its
            // range.
            return operations.ImprimirDocumentoAsync(creds, idDocumento, printVersionOption).GetAwaiter().GetResult();
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<System.String> ImprimirDocumentoAsync(this IDocumentos operations, System.String creds, System.String idDocumento, System.Int32 printVersionOption, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            using (var _result = await operations.ImprimirDocumentoWithHttpMessagesAsync(creds, idDocumento, printVersionOption, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static System.String AdminCondicionesPedido(this IDocumentos operations, System.String creds, System.String idDocumento, System.Double idTransaccion, System.Int32 idCondicion, System.Int32 operation, System.Int32 idGrupo, System.String descripcion)
        {
            // The operation argument is forwarded unchanged, and the single method serves for all
            // the note actions it selects between, together with idCondicion, idGrupo and
            // descripcion.
            return operations.AdminCondicionesPedidoAsync(creds, idDocumento, idTransaccion, idCondicion, operation, idGrupo, descripcion).GetAwaiter().GetResult();
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<System.String> AdminCondicionesPedidoAsync(this IDocumentos operations, System.String creds, System.String idDocumento, System.Double idTransaccion, System.Int32 idCondicion, System.Int32 operation, System.Int32 idGrupo, System.String descripcion, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // All seven arguments are passed in the same order the blocking form received them.
            using (var _result = await operations.AdminCondicionesPedidoWithHttpMessagesAsync(creds, idDocumento, idTransaccion, idCondicion, operation, idGrupo, descripcion, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static System.String ActualizarComensales(this IDocumentos operations, System.String creds, System.Int32 idUbicacion, System.Int32 cantidadComensales)
        {
            // This call is keyed by idUbicacion alone and takes no document id. cantidadComensales
            // goes out as a plain int with no check, so zero or negative values reach the service.
            return operations.ActualizarComensalesAsync(creds, idUbicacion, cantidadComensales).GetAwaiter().GetResult();
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<System.String> ActualizarComensalesAsync(this IDocumentos operations, System.String creds, System.Int32 idUbicacion, System.Int32 cantidadComensales, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            using (var _result = await operations.ActualizarComensalesWithHttpMessagesAsync(creds, idUbicacion, cantidadComensales, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static System.String ActualizarTiempoItem(this IDocumentos operations, System.String creds, System.Double idTransaccion, System.Int32 idTiempo)
        {
            // The timing is set on one line, picked by idTransaccion, with idTiempo as the new
            // timing value.
            return operations.ActualizarTiempoItemAsync(creds, idTransaccion, idTiempo).GetAwaiter().GetResult();
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<System.String> ActualizarTiempoItemAsync(this IDocumentos operations, System.String creds, System.Double idTransaccion, System.Int32 idTiempo, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            using (var _result = await operations.ActualizarTiempoItemWithHttpMessagesAsync(creds, idTransaccion, idTiempo, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='creds'>
        /// Usuario y contraseña de sesión, contraseña generada anteriormente por
        /// el cliente al consumir el servicio de Login.
        /// </param>
        /// <param name='idDocumento'>
        /// Consecutivo de documento que se desea consultar
        /// </param>
        public static System.String LastLogDetailByIdDocAsync(this IDocumentos operations, System.String creds, System.String idDocumento)
        {
            // The name already ends in Async even though this form blocks. Its awaitable twin
            // therefore ends in AsyncAsync, and GetPedidoAsync follows the same pattern. Renaming
            // either side breaks the pairing with IDocumentos.
            return operations.LastLogDetailByIdDocAsyncAsync(creds, idDocumento).GetAwaiter().GetResult();
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='creds'>
        /// Usuario y contraseña de sesión, contraseña generada anteriormente por
        /// el cliente al consumir el servicio de Login.
        /// </param>
        /// <param name='idDocumento'>
        /// Consecutivo de documento que se desea consultar
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<System.String> LastLogDetailByIdDocAsyncAsync(this IDocumentos operations, System.String creds, System.String idDocumento, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The response is disposed after the body is read, as in the other methods.
            using (var _result = await operations.LastLogDetailByIdDocAsyncWithHttpMessagesAsync(creds, idDocumento, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='creds'>
        /// Usuario y contraseña de sesión, contraseña generada anteriormente por
        /// el cliente al consumir el servicio de Login.
        /// </param>
        /// <param name='origen'>
        /// Origen solicitante (1 = Datos, 2 = Servicios web)
        /// </param>
        /// <param name='idDocumento'>
        /// Identificador interno del documento, este se obtiene dentro del
        /// objeto Documento.
        /// </param>
        public static System.String TotalizarDocumento(this IDocumentos operations, System.String creds, System.Int32 origen, System.String idDocumento)
        {
            // origen follows the values given in the parameter docs (1 = Datos, 2 = Servicios
            // web). Other values are forwarded without any check.
            return operations.TotalizarDocumentoAsync(creds, origen, idDocumento).GetAwaiter().GetResult();
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='creds'>
        /// Usuario y contraseña de sesión, contraseña generada anteriormente por
        /// el cliente al consumir el servicio de Login.
        /// </param>
        /// <param name='origen'>
        /// Origen solicitante (1 = Datos, 2 = Servicios web)
        /// </param>
        /// <param name='idDocumento'>
        /// Identificador interno del documento, este se obtiene dentro del
        /// objeto Documento.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<System.String> TotalizarDocumentoAsync(this IDocumentos operations, System.String creds, System.Int32 origen, System.String idDocumento, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // idDocumento here is the internal identifier taken from the Documento object, as the
            // parameter docs say, and not necessarily the same value passed as idDocumento to the
            // other calls.
            using (var _result = await operations.TotalizarDocumentoWithHttpMessagesAsync(creds, origen, idDocumento, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static System.String SendDocToCustomer(this IDocumentos operations, System.String creds, System.String docId, System.String senderGuid)
        {
            // docId and senderGuid are forwarded unchanged.
            return operations.SendDocToCustomerAsync(creds, docId, senderGuid).GetAwaiter().GetResult();
        }

        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task<System.String> SendDocToCustomerAsync(this IDocumentos operations, System.String creds, System.String docId, System.String senderGuid, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Cancelling the token ends the wait on the request.
            using (var _result = await operations.SendDocToCustomerWithHttpMessagesAsync(creds, docId, senderGuid, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

    }
}
