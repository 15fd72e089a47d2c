using Microsoft.Rest;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    /// <summary>
    /// Extension methods for Printing.
    /// </summary>
    public static class PrintingExtensions
    {
            /// <summary>
            /// Imprimir factura de ABH (prerecibo).
            /// </summary>
            /// <remarks>
            /// Envia a imprimir la factura indicada.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// Credenciales de api de Welretro.
            /// </param>
            /// <param name='invoiceId'>
            /// Identificador único de la factura (GUID)
            /// </param>
            public static string PrintAbhInvoice(this IPrinting operations, string creds, string invoiceId)
            {
                // Blocking wrapper: waits on the async call with GetAwaiter().GetResult(), so an
                // exception from the request comes out as itself, not wrapped in an
                // AggregateException. Calling this from a thread that has a synchronization
                // context, such as a UI thread, holds that thread until the response arrives.
                return operations.PrintAbhInvoiceAsync(creds, invoiceId).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Imprimir factura de ABH (prerecibo).
            /// </summary>
            /// <remarks>
            /// Envia a imprimir la factura indicada.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// Credenciales de api de Welretro.
            /// </param>
            /// <param name='invoiceId'>
            /// Identificador único de la factura (GUID)
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> PrintAbhInvoiceAsync(this IPrinting operations, string creds, string invoiceId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // ConfigureAwait(false) lets the rest of this method run without going back to the
                // caller's context, which is what keeps the blocking wrapper above from
                // deadlocking on a UI or request thread. The headers argument is null, so no
                // custom headers are added to the request.
                using (var _result = await operations.PrintAbhInvoiceWithHttpMessagesAsync(creds, invoiceId, null, cancellationToken).ConfigureAwait(false))
                {
                    // Only the body string is handed back; the status code and headers are
                    // dropped. The using block disposes the operation response, so the body has to
                    // be read before the block ends, and nothing else from _result may be kept
                    // past it.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Imprimir factura ABH por número de documento.
            /// </summary>
            /// <remarks>
            /// Envia a imprimir la factura indicada por número de documento (prefijo 1).
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// Credenciales de api de Welretro.
            /// </param>
            /// <param name='invoiceNumber'>
            /// Número de documento de la factura.
            /// </param>
            public static string PrintAbhInvoiceByDocNumber(this IPrinting operations, string creds, double invoiceNumber)
            {
                // The document number is a double, so a whole number above 2^53 cannot be held
                // exactly and may reach the server as a neighbouring value. Blocks the calling
                // thread in the same way as the other synchronous wrappers.
                return operations.PrintAbhInvoiceByDocNumberAsync(creds, invoiceNumber).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Imprimir factura ABH por número de documento.
            /// </summary>
            /// <remarks>
            /// Envia a imprimir la factura indicada por número de documento (prefijo 1).
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// Credenciales de api de Welretro.
            /// </param>
            /// <param name='invoiceNumber'>
            /// Número de documento de la factura.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> PrintAbhInvoiceByDocNumberAsync(this IPrinting operations, string creds, double invoiceNumber, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Same pattern as the invoice-by-id call: no custom headers, continuation off the
                // caller's context, and only the body is returned before the response is disposed.
                using (var _result = await operations.PrintAbhInvoiceByDocNumberWithHttpMessagesAsync(creds, invoiceNumber, null, cancellationToken).ConfigureAwait(false))
                {
                    // The string body is whatever the service sent back; this method does not
                    // parse or check it.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Preparar modelo de base de datos para documento local.
            /// </summary>
            /// <remarks>
            /// Prepara el modelo de base de datos para un documento local.
            /// 
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string GetInfoTirillaByDoc(this IPrinting operations, string genericModel)
            {
                // Takes the generic model as one string and passes it through unchanged; this
                // method adds no credentials of its own. Any credentials the service needs must
                // travel inside that string or be set up on the operations client.
                return operations.GetInfoTirillaByDocAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Preparar modelo de base de datos para documento local.
            /// </summary>
            /// <remarks>
            /// Prepara el modelo de base de datos para un documento local.
            /// 
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetInfoTirillaByDocAsync(this IPrinting operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
            {
                // No headers and no credential parameter are sent from here, unlike the calls that
                // take creds.
                using (var _result = await operations.GetInfoTirillaByDocWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    // The slip data comes back as the raw body string for the caller to interpret.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Preparar modelo de base de datos para documento local.
            /// </summary>
            /// <remarks>
            /// Prepara el modelo de base de datos para un documento local.
            /// 
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string GetInfoComandaTirillaByDoc(this IPrinting operations, string genericModel)
            {
                // Same pass-through shape as GetInfoTirillaByDoc, but it goes to the kitchen-order
                // slip endpoint. Blocks until the response arrives.
                return operations.GetInfoComandaTirillaByDocAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Preparar modelo de base de datos para documento local.
            /// </summary>
            /// <remarks>
            /// Prepara el modelo de base de datos para un documento local.
            /// 
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetInfoComandaTirillaByDocAsync(this IPrinting operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The generic model is sent as given; an empty or null string goes to the
                // lower-level call unchanged, and this method does not check it.
                using (var _result = await operations.GetInfoComandaTirillaByDocWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the body string only; status details are discarded once the response
                    // is disposed.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Imprimir comanda de ABH.
            /// </summary>
            /// <remarks>
            /// Imprime la comanda de ABH usando la impresora configurada.
            /// Recibe un ChefPrinter con la definición de impresora (DriverFileName, DriverType,
            /// PortName, SharedPath, ChefPrinter) y un JSON con la información de la comanda.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// Modelo genérico que contiene chefPrinter (objeto JSON con la definición de la
            /// impresora) y jsonData (JSON con la información de la comanda). Si se envía
            /// chefPrinter, se usa esa configuración; si no, se busca un registro de
            /// impresora de ABH/Chef en la configuración.
            /// </param>
            public static string ImprimirComandaAbh(this IPrinting operations, string genericModel)
            {
                // The genericModel string carries both the printer definition and the order data
                // as the parameter docs describe; this wrapper does not build or check either
                // part.
                return operations.ImprimirComandaAbhAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Imprimir comanda de ABH.
            /// </summary>
            /// <remarks>
            /// Imprime la comanda de ABH usando la impresora configurada.
            /// Recibe un ChefPrinter con la definición de impresora (DriverFileName, DriverType,
            /// PortName, SharedPath, ChefPrinter) y un JSON con la información de la comanda.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// Modelo genérico que contiene chefPrinter (objeto JSON con la definición de la
            /// impresora) y jsonData (JSON con la información de la comanda). Si se envía
            /// chefPrinter, se usa esa configuración; si no, se busca un registro de
            /// impresora de ABH/Chef en la configuración.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> ImprimirComandaAbhAsync(this IPrinting operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Printing happens as a side effect of this request, so cancelling the token stops
                // the wait for a reply, but the order may already have been printed.
                using (var _result = await operations.ImprimirComandaAbhWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    // The returned string is the service's reply body; any printer error has to be
                    // read out of it by the caller.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Obtener información de impresión de un documento ABH.
            /// </summary>
            /// <remarks>
            /// Busca por prefijo y número el documento ABH y retorna su registro
            /// de impresión (ABHDocumentosImpresion) serializado en JSON.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// Credenciales de api de Welretro.
            /// </param>
            /// <param name='prefijo'>
            /// Prefijo del documento (por ejemplo 'ab', 'PR').
            /// </param>
            /// <param name='numero'>
            /// Número del documento.
            /// </param>
            public static string GetAbhDocumentPrintInfo(this IPrinting operations, string creds, string prefijo, double numero)
            {
                // The prefix and number together select the document; numero is a double, so very
                // large numbers lose precision in the same way as in PrintAbhInvoiceByDocNumber.
                return operations.GetAbhDocumentPrintInfoAsync(creds, prefijo, numero).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Obtener información de impresión de un documento ABH.
            /// </summary>
            /// <remarks>
            /// Busca por prefijo y número el documento ABH y retorna su registro
            /// de impresión (ABHDocumentosImpresion) serializado en JSON.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// Credenciales de api de Welretro.
            /// </param>
            /// <param name='prefijo'>
            /// Prefijo del documento (por ejemplo 'ab', 'PR').
            /// </param>
            /// <param name='numero'>
            /// Número del documento.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetAbhDocumentPrintInfoAsync(this IPrinting operations, string creds, string prefijo, double numero, CancellationToken cancellationToken = default(CancellationToken))
            {
                // creds, prefijo and numero are forwarded in this order to the lower-level call;
                // keep that order if the signature changes.
                using (var _result = await operations.GetAbhDocumentPrintInfoWithHttpMessagesAsync(creds, prefijo, numero, null, cancellationToken).ConfigureAwait(false))
                {
                    // The print record comes back as JSON text inside the body string and is not
                    // deserialized here.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Obtener información para tirilla de corte X.
            /// </summary>
            /// <remarks>
            /// Construye la información necesaria para imprimir la tirilla de corte X en la
            /// impresora de tirillas, calculando los totales por documento partiendo del turno
            /// indicado (o del turno abierto). Utiliza LPApi para obtener las cajas del equipo
            /// indicado y despliega la cabecera de apertura de cada caja.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static string GetInfoCorteXTirilla(this IPrinting operations, string genericModel)
            {
                // Builds the X-cut slip data on the service side from the generic model. Blocks
                // until the response is received.
                return operations.GetInfoCorteXTirillaAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Obtener información para tirilla de corte X.
            /// </summary>
            /// <remarks>
            /// Construye la información necesaria para imprimir la tirilla de corte X en la
            /// impresora de tirillas, calculando los totales por documento partiendo del turno
            /// indicado (o del turno abierto). Utiliza LPApi para obtener las cajas del equipo
            /// indicado y despliega la cabecera de apertura de cada caja.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> GetInfoCorteXTirillaAsync(this IPrinting operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Same pass-through of the generic model with no headers. The call may take a
                // while because of the work done on the server.
                using (var _result = await operations.GetInfoCorteXTirillaWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    // The cut data is returned as the raw body string.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Marcar documento como impreso.
            /// </summary>
            /// <remarks>
            /// Marca un documento como impreso independientemente de su estado de impresión.
            /// Establece IMPRESO='S', FNIMPRESO con la fecha actual y ACTUALIZADO='S' y
            /// actualiza el estado local. Retorna true si la operación fue exitosa.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// Credenciales de Welretro para acceso a las APIs.
            /// </param>
            /// <param name='idDocumento'>
            /// IDDOCUMENTO del documento a marcar como impreso.
            /// </param>
            public static string MarcarDocumentoImpreso(this IPrinting operations, string creds, string idDocumento)
            {
                // Despite the remarks about returning true, the method's return type is string, so
                // callers receive the body text and must interpret it themselves.
                return operations.MarcarDocumentoImpresoAsync(creds, idDocumento).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Marcar documento como impreso.
            /// </summary>
            /// <remarks>
            /// Marca un documento como impreso independientemente de su estado de impresión.
            /// Establece IMPRESO='S', FNIMPRESO con la fecha actual y ACTUALIZADO='S' y
            /// actualiza el estado local. Retorna true si la operación fue exitosa.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// Credenciales de Welretro para acceso a las APIs.
            /// </param>
            /// <param name='idDocumento'>
            /// IDDOCUMENTO del documento a marcar como impreso.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> MarcarDocumentoImpresoAsync(this IPrinting operations, string creds, string idDocumento, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Marking a document as printed changes state on the server, so a cancelled or
                // timed-out call may still have taken effect; calling it again sets the same
                // flags.
                using (var _result = await operations.MarcarDocumentoImpresoWithHttpMessagesAsync(creds, idDocumento, null, cancellationToken).ConfigureAwait(false))
                {
                    // The body string is returned as it is.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Actualizar definiciones de reporte.
            /// </summary>
            /// <remarks>
            /// Actualiza las definiciones de reportes empresariales.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// Credenciales de api de Welretro.
            /// </param>
            /// <param name='senderGuid'>
            /// Guid de la tabla es el nombre de las impresoras.
            /// </param>
            public static string UpdateReportDefinitions(this IPrinting operations, string creds, string senderGuid)
            {
                // senderGuid is passed through unchanged alongside creds. Blocks the calling
                // thread until the update finishes.
                return operations.UpdateReportDefinitionsAsync(creds, senderGuid).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Actualizar definiciones de reporte.
            /// </summary>
            /// <remarks>
            /// Actualiza las definiciones de reportes empresariales.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='creds'>
            /// Credenciales de api de Welretro.
            /// </param>
            /// <param name='senderGuid'>
            /// Guid de la tabla es el nombre de las impresoras.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<string> UpdateReportDefinitionsAsync(this IPrinting operations, string creds, string senderGuid, CancellationToken cancellationToken = default(CancellationToken))
            {
                // No custom headers; continuation runs off the caller's context, as in the other
                // async methods.
                using (var _result = await operations.UpdateReportDefinitionsWithHttpMessagesAsync(creds, senderGuid, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns only the body string; the response is disposed when the using block
                    // ends.
                    return _result.Body;
                }
            }
    }
}
