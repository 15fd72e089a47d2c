#pragma warning disable 1591

namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    using Microsoft.Rest;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Extension methods for FactE.
    /// </summary>
    public static class FactEExtensions
    {
            /// <summary>
            /// Actualiza estado de sets de pruebas habilminfa
            /// </summary>
            /// <remarks>
            /// OK|pend|ND
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// [RequiredAttribute, ParamLocation : POST ]
            /// </param>
            /// <param name='setId'>
            /// [RequiredAttribute, ParamLocation : POST ]
            /// </param>
            public static string GetSetTestStatus(this IFactE operations, string creds, string setId)
            {
                // Blocks the calling thread until the asynchronous call finishes.
                // GetAwaiter().GetResult() rethrows the original exception, such as an
                // HttpOperationException or a validation error, rather than wrapping it in an
                // AggregateException. Callers catch the same exception types as with the
                // asynchronous form. No cancellation token is passed, so this waiting form cannot
                // be cancelled.
                return operations.GetSetTestStatusAsync(creds, setId).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Actualiza estado de sets de pruebas habilminfa
            /// </summary>
            /// <remarks>
            /// OK|pend|ND
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// [RequiredAttribute, ParamLocation : POST ]
            /// </param>
            /// <param name='setId'>
            /// [RequiredAttribute, ParamLocation : POST ]
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetSetTestStatusAsync(this IFactE operations, string creds, string setId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Custom headers are passed as null, so the request carries only the headers set
                // by the client itself. The await uses ConfigureAwait(false), so the continuation
                // does not need the caller's synchronization context. This is what lets the
                // waiting form above block on it without that await deadlocking.
                using (var _result = await operations.GetSetTestStatusWithHttpMessagesAsync(creds, setId, null, cancellationToken).ConfigureAwait(false))
                {
                    // Body is read inside the using block, while the response is still alive. The
                    // using then disposes the HttpOperationResponse, which releases the underlying
                    // request and response messages. Only the returned string outlives the call.
                    // The remarks list OK, pend and ND as the documented status values.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Crea e inicia el envio de un Set de pruebas
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// [RequiredAttribute, ParamLocation : POST ]
            /// </param>
            /// <param name='idSet'>
            /// [RequiredAttribute, ParamLocation : POST ]
            /// </param>
            /// <param name='senderGuid'>
            /// [ParamLocation : POST ]
            /// </param>
            public static string SetDePruebas(this IFactE operations, string creds, string idSet, string senderGuid)
            {
                // Waiting form of SetDePruebasAsync. It blocks until the service answers and
                // cannot be cancelled. senderGuid is not marked as required, so the value is
                // forwarded to the service as given.
                return operations.SetDePruebasAsync(creds, idSet, senderGuid).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Crea e inicia el envio de un Set de pruebas
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// [RequiredAttribute, ParamLocation : POST ]
            /// </param>
            /// <param name='idSet'>
            /// [RequiredAttribute, ParamLocation : POST ]
            /// </param>
            /// <param name='senderGuid'>
            /// [ParamLocation : POST ]
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> SetDePruebasAsync(this IFactE operations, string creds, string idSet, string senderGuid, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The three arguments are forwarded in the same order as the parameters of
                // SetDePruebasWithHttpMessagesAsync. Swapping idSet and senderGuid would still
                // compile, because both are strings, but it would send the values in the wrong
                // fields.
                using (var _result = await operations.SetDePruebasWithHttpMessagesAsync(creds, idSet, senderGuid, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the service's reply as a raw string. Any parsing of the reply is
                    // left to the caller.
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// </param>
            public static string SePuedeEnviarNomina(this IFactE operations, string genericModel)
            {
                // Waiting form of SePuedeEnviarNominaAsync. genericModel is a string, and it is
                // forwarded without any checks made here.
                return operations.SePuedeEnviarNominaAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> SePuedeEnviarNominaAsync(this IFactE operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Unlike the credential-based calls, this payroll call takes a single model
                // string. Any credentials must travel inside genericModel.
                using (var _result = await operations.SePuedeEnviarNominaWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// </param>
            public static string EnviarNominaEliminacion(this IFactE operations, string genericModel)
            {
                // Waiting form of EnviarNominaEliminacionAsync. It blocks the calling thread and
                // has no cancellation.
                return operations.EnviarNominaEliminacionAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> EnviarNominaEliminacionAsync(this IFactE operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Same shape as the other payroll calls. The response is disposed once its body
                // string has been read.
                using (var _result = await operations.EnviarNominaEliminacionWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// </param>
            public static string EnviarNominaDeReemplazo(this IFactE operations, string genericModel)
            {
                // Waiting form of EnviarNominaDeReemplazoAsync. It blocks the calling thread and
                // cannot be cancelled.
                return operations.EnviarNominaDeReemplazoAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> EnviarNominaDeReemplazoAsync(this IFactE operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The model is forwarded unchanged, and no custom headers are added.
                using (var _result = await operations.EnviarNominaDeReemplazoWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// </param>
            public static string EnviarNominaPorTercero(this IFactE operations, string genericModel)
            {
                // Waiting form of EnviarNominaPorTerceroAsync. It blocks the calling thread and
                // cannot be cancelled.
                return operations.EnviarNominaPorTerceroAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> EnviarNominaPorTerceroAsync(this IFactE operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The model is forwarded unchanged. The response body is read before the response
                // is disposed.
                using (var _result = await operations.EnviarNominaPorTerceroWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// </param>
            public static string EnviarNominaSync(this IFactE operations, string genericModel)
            {
                // This blocks on EnviarNominaSyncAsync. The "Sync" in the name belongs to the
                // service operation, so the method itself is not a synchronous one. The waiting
                // form is the overload without the Async suffix.
                return operations.EnviarNominaSyncAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> EnviarNominaSyncAsync(this IFactE operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The awaited call is EnviarNominaSyncWithHttpMessagesAsync, which is still
                // asynchronous despite its name.
                using (var _result = await operations.EnviarNominaSyncWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// </param>
            public static string SetPruebasNomina(this IFactE operations, string genericModel)
            {
                // Waiting form of SetPruebasNominaAsync. It blocks the calling thread and has no
                // cancellation.
                return operations.SetPruebasNominaAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> SetPruebasNominaAsync(this IFactE operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The model is forwarded unchanged, with null custom headers.
                using (var _result = await operations.SetPruebasNominaWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='parameters'>
            /// </param>
            public static string RevisarHabilitacionNomina(this IFactE operations, string parameters)
            {
                // Waiting form of RevisarHabilitacionNominaAsync. Its single argument is named
                // parameters rather than genericModel, but it is passed through in the same way.
                return operations.RevisarHabilitacionNominaAsync(parameters).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='parameters'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> RevisarHabilitacionNominaAsync(this IFactE operations, string parameters, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The parameters string is forwarded as given, and the response body is returned.
                using (var _result = await operations.RevisarHabilitacionNominaWithHttpMessagesAsync(parameters, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// </param>
            public static string RevisarEnvioNomina(this IFactE operations, string genericModel)
            {
                // Waiting form of RevisarEnvioNominaAsync. It blocks the calling thread and cannot
                // be cancelled.
                return operations.RevisarEnvioNominaAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> RevisarEnvioNominaAsync(this IFactE operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The model is forwarded unchanged. The response body is read before the response
                // is disposed.
                using (var _result = await operations.RevisarEnvioNominaWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Envía correos electrónicos a los clientes relacionados que forman parte
            /// de la ruta de entrega.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='parms'>
            /// The parameters of the call.
            /// </param>
            public static string SendFaceDocToCustomer(this IFactE operations, string parms)
            {
                // Waiting form of SendFaceDocToCustomerAsync. Email sending can take time, and
                // this form holds the calling thread for the whole call.
                return operations.SendFaceDocToCustomerAsync(parms).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Envía correos electrónicos a los clientes relacionados que forman parte
            /// de la ruta de entrega.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='parms'>
            /// The parameters of the call.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> SendFaceDocToCustomerAsync(this IFactE operations, string parms, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // parms is forwarded as given. The service's reply is returned as a string.
                using (var _result = await operations.SendFaceDocToCustomerWithHttpMessagesAsync(parms, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Despue de obtener la infofemación mediaqnte jSON la convierte en XML
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// [RequiredAttribute, ParamLocation : POST ] parametros usuario:clave
            /// encriptados con el metodo Encrypt
            /// </param>
            /// <param name='docId'>
            /// [RequiredAttribute, ParamLocation : POST ] identificado del documento en
            /// la tabla DocSetInfo
            /// </param>
            public static string GetDocumentSentInfo(this IFactE operations, string creds, string docId)
            {
                // Waiting form of GetDocumentSentInfoAsync. creds is expected already encrypted as
                // described above, and no encryption happens here.
                return operations.GetDocumentSentInfoAsync(creds, docId).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Despue de obtener la infofemación mediaqnte jSON la convierte en XML
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// [RequiredAttribute, ParamLocation : POST ] parametros usuario:clave
            /// encriptados con el metodo Encrypt
            /// </param>
            /// <param name='docId'>
            /// [RequiredAttribute, ParamLocation : POST ] identificado del documento en
            /// la tabla DocSetInfo
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetDocumentSentInfoAsync(this IFactE operations, string creds, string docId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Both creds and docId are strings, and they must stay in this order to match the
                // parameters of GetDocumentSentInfoWithHttpMessagesAsync.
                using (var _result = await operations.GetDocumentSentInfoWithHttpMessagesAsync(creds, docId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Verifica el estafo del documento enviado mediante el UUID
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// [RequiredAttribute, ParamLocation : POST ] parametros usuario:clave
            /// encriptados con el metodo Encrypt
            /// </param>
            /// <param name='idDoc'>
            /// [RequiredAttribute, ParamLocation : POST ] Prevealer_UUID enviado en la
            /// respuestamediante el servicio SetPruebas
            /// </param>
            public static string VerificarDocumentoEnviado(this IFactE operations, string creds, string idDoc)
            {
                // Waiting form of VerificarDocumentoEnviadoAsync. idDoc is the UUID returned by
                // the test-set call.
                return operations.VerificarDocumentoEnviadoAsync(creds, idDoc).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Verifica el estafo del documento enviado mediante el UUID
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// [RequiredAttribute, ParamLocation : POST ] parametros usuario:clave
            /// encriptados con el metodo Encrypt
            /// </param>
            /// <param name='idDoc'>
            /// [RequiredAttribute, ParamLocation : POST ] Prevealer_UUID enviado en la
            /// respuestamediante el servicio SetPruebas
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> VerificarDocumentoEnviadoAsync(this IFactE operations, string creds, string idDoc, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // creds comes before idDoc, matching GetDocumentSentInfo. Both are strings, so the
                // compiler would not catch a swap.
                using (var _result = await operations.VerificarDocumentoEnviadoWithHttpMessagesAsync(creds, idDoc, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// [RequiredAttribute, ParamLocation : POST ]
            /// </param>
            /// <param name='ciclo'>
            /// [RequiredAttribute, ParamLocation : POST ]
            /// </param>
            /// <param name='senderGuid'>
            /// [ParamLocation : POST ]
            /// </param>
            public static string EnviarDocumentosCicloESPSync(this IFactE operations, string creds, double ciclo, string senderGuid)
            {
                // ciclo is a double rather than a string. A caller holding the cycle as text must
                // convert it first.
                return operations.EnviarDocumentosCicloESPSyncAsync(creds, ciclo, senderGuid).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// [RequiredAttribute, ParamLocation : POST ]
            /// </param>
            /// <param name='ciclo'>
            /// [RequiredAttribute, ParamLocation : POST ]
            /// </param>
            /// <param name='senderGuid'>
            /// [ParamLocation : POST ]
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> EnviarDocumentosCicloESPSyncAsync(this IFactE operations, string creds, double ciclo, string senderGuid, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // ciclo is forwarded as a double. Its formatting on the wire is left to
                // EnviarDocumentosCicloESPSyncWithHttpMessagesAsync.
                using (var _result = await operations.EnviarDocumentosCicloESPSyncWithHttpMessagesAsync(creds, ciclo, senderGuid, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='parms'>
            /// [RequiredAttribute, ParamLocation : POST ]
            /// </param>
            public static string EnviarCorreosCicloESPSync(this IFactE operations, string parms)
            {
                // Waiting form of EnviarCorreosCicloESPSyncAsync. Sending a cycle's emails may be
                // slow, and this form blocks the thread and cannot be cancelled.
                return operations.EnviarCorreosCicloESPSyncAsync(parms).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='parms'>
            /// [RequiredAttribute, ParamLocation : POST ]
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> EnviarCorreosCicloESPSyncAsync(this IFactE operations, string parms, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // parms is forwarded unchanged, with null custom headers.
                using (var _result = await operations.EnviarCorreosCicloESPSyncWithHttpMessagesAsync(parms, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Generación de un evento de documento facturado.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// </param>
            public static string GenerarEventoFactura(this IFactE operations, string genericModel)
            {
                // Waiting form of GenerarEventoFacturaAsync. It blocks the calling thread and has
                // no cancellation.
                return operations.GenerarEventoFacturaAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Generación de un evento de documento facturado.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GenerarEventoFacturaAsync(this IFactE operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The model is forwarded unchanged. The reply string is returned after the body is
                // read.
                using (var _result = await operations.GenerarEventoFacturaWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// aprobar o dessaprobar la factura
            /// </summary>
            /// <remarks>
            /// N|D|A
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// [RequiredAttribute, ParamLocation : POST ]
            /// </param>
            public static string RevisarEstadoCompra(this IFactE operations, string genericModel)
            {
                // Waiting form of RevisarEstadoCompraAsync. The remarks list N, D and A as the
                // documented states.
                return operations.RevisarEstadoCompraAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <summary>
            /// aprobar o dessaprobar la factura
            /// </summary>
            /// <remarks>
            /// N|D|A
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// [RequiredAttribute, ParamLocation : POST ]
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> RevisarEstadoCompraAsync(this IFactE operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The model is forwarded unchanged, and the response is disposed after its body is
                // read.
                using (var _result = await operations.RevisarEstadoCompraWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Prepara los cálculos del documento para su envío a la DIAN
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='parms'>
            /// [RequiredAttribute, ParamLocation : POST ]
            /// </param>
            public static void PrepareDocPosEnvioDian(this IFactE operations, string parms)
            {
                // This call has no return value, so any failure reaches the caller only as an
                // exception rethrown by GetResult().
                operations.PrepareDocPosEnvioDianAsync(parms).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Prepara los cálculos del documento para su envío a la DIAN
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='parms'>
            /// [RequiredAttribute, ParamLocation : POST ]
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task PrepareDocPosEnvioDianAsync(this IFactE operations, string parms, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                (await operations.PrepareDocPosEnvioDianWithHttpMessagesAsync(parms, null, cancellationToken).ConfigureAwait(false)).Dispose();
            }

            /// <summary>
            /// envía documento sincrónico
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='parms'>
            /// <remarks>
            /// "{\"header\":{ \"DocumentGUID\": \"\", \"RentalID\": \"\", \"Sender",  "GUID\":
            /// \"\", \"hasPayment\": \"Y|N\""
            /// 
            /// }}"
            /// </remarks>
            /// </param>
            public static string EnviarDocumentoSync(this IFactE operations, string parms)
            {
                // Waiting form of EnviarDocumentoSyncAsync. parms is the JSON header described
                // above, built by the caller. hasPayment is documented as Y or N.
                return operations.EnviarDocumentoSyncAsync(parms).GetAwaiter().GetResult();
            }

            /// <summary>
            /// envía documento sincrónico
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='parms'>
            /// <remarks>
            /// "{\"header\":{ \"DocumentGUID\": \"\", \"RentalID\": \"\", \"Sender",  "GUID\":
            /// \"\", \"hasPayment\": \"Y|N\""
            /// 
            /// }}"
            /// </remarks>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> EnviarDocumentoSyncAsync(this IFactE operations, string parms, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The JSON string is forwarded unchanged, with no validation of its shape here.
                using (var _result = await operations.EnviarDocumentoSyncWithHttpMessagesAsync(parms, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Returns code and message of face service agent.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// [RequiredAttribute, ParamLocation : POST ] parametros usuario:clave
            /// encriptados con el metodo Encrypt
            /// </param>
            public static string ValidateFace(this IFactE operations, string creds)
            {
                // Waiting form of ValidateFaceAsync. It can be used to check the credentials
                // before making other calls.
                return operations.ValidateFaceAsync(creds).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Returns code and message of face service agent.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// [RequiredAttribute, ParamLocation : POST ] parametros usuario:clave
            /// encriptados con el metodo Encrypt
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> ValidateFaceAsync(this IFactE operations, string creds, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Only creds is sent, and the service's code and message come back as a single
                // string.
                using (var _result = await operations.ValidateFaceWithHttpMessagesAsync(creds, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Importa los rangos de facturación desde la DIAN
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// [RequiredAttribute, ParamLocation : POST ] parametros usuario:clave
            /// encriptados con el metodo Encrypt
            /// </param>
            public static string ImportarRangosNumeracion(this IFactE operations, string creds)
            {
                // Waiting form of ImportarRangosNumeracionAsync. It blocks the calling thread
                // while the ranges are imported.
                return operations.ImportarRangosNumeracionAsync(creds).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Importa los rangos de facturación desde la DIAN
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// [RequiredAttribute, ParamLocation : POST ] parametros usuario:clave
            /// encriptados con el metodo Encrypt
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> ImportarRangosNumeracionAsync(this IFactE operations, string creds, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // creds is forwarded as given, and the reply string is returned.
                using (var _result = await operations.ImportarRangosNumeracionWithHttpMessagesAsync(creds, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Obtiene el XML del email
            /// DEPRECATED
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// [RequiredAttribute, ParamLocation : POST ] parametros usuario:clave
            /// encriptados con el metodo Encrypt
            /// </param>
            /// <param name='email'>
            /// [RequiredAttribute, ParamLocation : POST ] (Receiver Email Account)
            /// </param>
            /// <param name='emailSettings'>
            /// [ParamLocation : POST ] json with config. Ej. {"sending":  {"smtpServer":
            /// "smtp.gnail.com", "actName": "usuario", "pass" : "&lt;password&gt;", "port": "587",
            /// "ssl" : "True" }, "receiving" : { "popServer" : "popx.gmail.com", "actName":
            /// "usuario", "pass":"&lt;password&gt;", "port" : "319", "ssl": "True"} }
            /// </param>
            public static string MailTest(this IFactE operations, string creds, string email, string emailSettings = default(string))
            {
                // emailSettings defaults to null when omitted and is forwarded as null. The JSON
                // layout shown above applies only when a value is supplied.
                return operations.MailTestAsync(creds, email, emailSettings).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Obtiene el XML del email
            /// DEPRECATED
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// [RequiredAttribute, ParamLocation : POST ] parametros usuario:clave
            /// encriptados con el metodo Encrypt
            /// </param>
            /// <param name='email'>
            /// [RequiredAttribute, ParamLocation : POST ] (Receiver Email Account)
            /// </param>
            /// <param name='emailSettings'>
            /// [ParamLocation : POST ] json with config. Ej. {"sending":  {"smtpServer":
            /// "smtp.gnail.com", "actName": "usuario", "pass" : "&lt;password&gt;", "port": "587",
            /// "ssl" : "True" }, "receiving" : { "popServer" : "popx.gmail.com", "actName":
            /// "usuario", "pass":"&lt;password&gt;", "port" : "319", "ssl": "True"} }
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> MailTestAsync(this IFactE operations, string creds, string email, string emailSettings = default(string), System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // All three strings are forwarded in order, followed by null headers and the
                // token.
                using (var _result = await operations.MailTestWithHttpMessagesAsync(creds, email, emailSettings, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Fetches the XML of a document by UUID. genericModel is passed through unchanged.
            /// </summary>
            public static string GetXmlByUUID(this IFactE operations, string genericModel)
            {
                // Waiting form of GetXmlByUUIDAsync. It blocks the calling thread and cannot be
                // cancelled.
                return operations.GetXmlByUUIDAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetXmlByUUIDAsync(this IFactE operations, string genericModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The model is forwarded unchanged, with null custom headers.
                using (var _result = await operations.GetXmlByUUIDWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the XML text as a string. The response is disposed after it is read.
                    return _result.Body;
                }
            }
        }
    }
#pragma warning restore 1591
