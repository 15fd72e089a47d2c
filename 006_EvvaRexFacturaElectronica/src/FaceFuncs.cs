/*
 * Wraps the DIAN electronic-invoicing WCF client for documents in the FACE send queue. Each method
 * gets a client through GetWcfClient, calls one service operation, and records failures as
 * inconsistencies on an EstadoProceso instead of throwing. Progress is also reported through
 * LocalNotificationFuncs notifications. Queue rows are read with GetDocumentInfo or
 * GetDocumentInfoByState and written back by naming only the columns to update. Cache parameters
 * hold the contingency flag, the one-time name report flag and the printer settings; the methods
 * that change a parameter clear the cache around the write.
 */
#region

using Dapper;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.ApiCustCare;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Contabilidad;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using static EvvaRex.BussinessObjects.Notifications.LocalNotificationFuncs;
using Task = System.Threading.Tasks.Task;

#endregion

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        public static async Task<DianFaceService.DianResponse> GetStatus(EvvaRex_FACE_SendQueue info, DapperContext context, Ambiente ambiente)
        {
            // Works on its own clone of the context, disposed when the method returns, so the
            // caller's context stays untouched.
            using var dpCx = Cx.Clone(context);            
            var t = new TimeCounter();
            DianFaceService.DianResponse response = null;
            // Problems creating the client are recorded on the document's own EstadoValidar rather
            // than on a separate estado.
            using (var cl = await GetWcfClient(info.EstadoValidar, context, ambiente))
            {
                try
                {
                    // The response is assigned before it is processed, so if ProcesarDianResponse
                    // throws, the caller still gets the DIAN response and the error sits in
                    // info.EstadoValidar.
                    response = await cl.GetStatusAsync(info.UUID);
                    await ProcesarDianResponse(info, info.EstadoValidar, dpCx, t, response, LocalNotificationFuncs.Get(Modelos.Shared.CentroDeNotificaciones.Notification.EnviarDocumento, info.StrIdDocumento, context));                    
                }
                catch (Exception ex)
                {
                    info.EstadoValidar.AddInconsistencia("", $"FaceFuncs.GetStatus({info.StrIdDocumento})", ex);
                }
            }
            return response;
        }
        /// <summary>
        /// Returns the array of per-document responses for a zip key, or null if the call fails.
        /// </summary>
        public static async Task<DianFaceService.DianResponse[]> GetStatusZip(string zipKey, EstadoProceso estado, DapperContext context, 
            Ambiente ambiente = Ambiente.Producción, NotificationInfo notification = null)
        {
            using var dpCx = Cx.Clone(context);            
            DianFaceService.DianResponse[] response = null;
            using (var cl = await GetWcfClient(estado, context, Ambiente.Habilitación))
            {
                try
                {
                    response = await cl.GetStatusZipAsync(zipKey);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", $"FaceFuncs.GetStatusZip({zipKey})", ex);
                    // The notification is optional. Without one, the failure shows up only in
                    // estado.
                    if (notification != null)
                    {
                        await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddInconsistences(notification, estado));
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Sends the test-set zip under setID and returns the DIAN zip key. It returns null if the
        /// document is approved, lacks XML or zip names, or the call fails.
        /// </summary>
        public static async Task<string> SendTestSetAsync(string idDoc, string setID, EstadoProceso estado, NotificationInfo notification, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            string zipKey = null;
            var docInfo = await GetDocumentInfo(dpCx, estado, idDoc);
            // The zip is only sent for documents that are not yet approved and already have both
            // generated file names.
            if (!docInfo.Aprobado && docInfo.NombreArchivoXML != null && docInfo.NombreArchivoZip != null)
            {
                using (var cl = await GetWcfClient(estado, context, Ambiente.Habilitación))
                {
                    try
                    {
                        var cloudDrive = await GetCloudDrivePath(context);
                        var zipPath = Path.Combine(cloudDrive, docInfo.NombreArchivoZip);

                        // The zip bytes are read from the cloud drive folder, so the file must
                        // already exist at the path built from NombreArchivoZip.
                        var response = await cl.SendTestSetAsyncAsync(docInfo.NombreArchivoZip, File.ReadAllBytes(zipPath), setID);
                        zipKey = response.ZipKey;
                        docInfo.TrackId = response.ZipKey;
                        // Enviado is true exactly when DIAN returned a zip key to track.
                        docInfo.Enviado = docInfo.TrackId != null;
                        docInfo.SetPruebasId = setID;
                        docInfo.StatusLog = LoggerHelper.WriteToLog(docInfo.StatusLog, docInfo.StrIdDocumento, DateTime.Now, response);
                        // Only these three columns are written to the queue row; other changed
                        // properties are not persisted here.
                        await dpCx.UpdateAsync(docInfo, docInfo.GetMemberNames(g =>
                        new { g.TrackId, g.SetPruebasId, g.Enviado }));
                    }
                    catch (Exception ex)
                    {
                        estado.AddInconsistencia("", $"FaceFuncs.SendTestSetAsync({idDoc})", ex);
                    }
                }
            }            
            return zipKey;
        }

        /// <summary>
        /// Returns the document XML as text, decoded from the bytes DIAN returns as UTF-8, or null
        /// when the call fails.
        /// </summary>
        public static async Task<string> GetXmlByUUIDAsync(IValidable vld, string uuid, Ambiente ambiente, DapperContext context)
        {
            string xml = null;
            using (var cl = await GetWcfClient(vld.EstadoValidar, context, ambiente))
            {
                try
                {
                    var response = await cl.GetXmlByDocumentKeyAsync(uuid);
                    return Encoding.UTF8.GetString(response.XmlBytesBase64);
                }
                catch (Exception ex)
                {
                    vld.EstadoValidar.AddInconsistencia("", $"FaceFuncs.GetStatus({uuid})", ex);
                }
            }
            return xml;
        }

        /// <summary>
        /// Returns a task that has not been started (new Task is created cold), so nothing is sent
        /// until the caller starts it.
        /// </summary>
        public static Task GetSendBillSyncTask(string idDocumento, string senderGuid, DapperContext context)
        {
            async void a()
            {
                var estado = new EstadoProceso();
                // The notification is marked in-process and saved before any queue work, so it
                // exists for every later branch, including the catch.
                var notificacion = await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeToInProcess(LocalNotificationFuncs.Get(Notification.EnviarDocumento, idDocumento, context),
                            $"{Labels.FACE_EnviandoDocumento}: ({idDocumento})"));
                try
                {
                    string zipKey;
                    using var dpCx = Cx.Clone(context);                    
                    var docInfo = await FaceFuncs.GetDocumentInfo(dpCx, estado, idDocumento);
                    // Same precondition as SendTestSetAsync: unapproved, with both XML and zip
                    // names.
                    if (!docInfo.Aprobado && docInfo.NombreArchivoXML != null && docInfo.NombreArchivoZip != null)
                    {
                        zipKey = await FaceFuncs.SendBillSync(docInfo, estado, context);
                        // The zip key, or null, is kept in Response so UpdateSendQueue persists it
                        // with the other columns.
                        docInfo.Response = zipKey;

                        if (zipKey is null)
                        {
                            // A null key means SendBillSync did not send. The notification turns
                            // to error, and the warning carries the description of the last
                            // inconsistency recorded, if any.
                            await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddInconsistences(LocalNotificationFuncs.AddWarning(LocalNotificationFuncs.ChangeToError(notificacion, $"{Labels.FACE_DocumentoNoEnviado}: ({idDocumento})"), $"{Labels.FACE_NoSePudoEnviarDocumento} {estado.ListaInconsistencias.LastOrDefault()?.Descripcion}"), estado));
                        }
                        // Runs whether or not a zip key came back, so the row always reflects the
                        // latest attempt.
                        await UpdateSendQueue(dpCx, docInfo);                        
                    }
                }
                catch (Exception ex)
                {                    
                    // On an unexpected error the notification is flagged as an error, marked for
                    // deletion with argument 0, and given a JSON entry naming the document.
                    await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddInconsistences(LocalNotificationFuncs.MarkToDelete(LocalNotificationFuncs.ChangeToError(notificacion, Labels.FACE_NoSePudoCompletarGuardado), 0), estado,
                        JArray.FromObject(new[] { new { Id = idDocumento, Mensaje = Labels.FACE_NoSePudoCompletarGuardado } })));                    
                    estado.AddInconsistencia("", ex.Message, ex);
                }                
                finally
                {
                    // The estado is published under senderGuid in every outcome: success, failed
                    // send or exception.
                    EquisServer.Responses[senderGuid] = estado;
                }
            }
            return new Task(a);
        }




        /// <summary>
        /// Sends the known parts' names and surnames to the customer-care service, at most once
        /// while the FACE_ReportarNombreApellidos flag stays true.
        /// </summary>
        public static async Task ReportarNombresYApellidosAsync(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                if (!await Cache.GetParmAsync<bool>("FACE_ReportarNombreApellidos", dpCx, false))
                {
                    // The flag is set and the cache cleared before any batch is sent, so any later
                    // call returns at once without reporting again.
                    await Cache.UpdateParmAsync("FACE_ReportarNombreApellidos", true, dpCx);
                    Cache.CleanCache(dpCx);

                    var nombresYApellidos = await GetKnowPartsNamesAndSurnamesAsync(dpCx);
                    // Second surnames are added to the same list and go out in the same batches.
                    nombresYApellidos.AddRange(await GetKnowPartsLastNames2Async(dpCx));

                    int batchSize = 50;
                    // Batches of 50. For example, 120 entries are sent as three calls, with i = 0,
                    // 50 and 100, carrying 50, 50 and 20 entries.
                    for (int i = 0; i < nombresYApellidos.Count; i += batchSize)
                    {
                        var batch = nombresYApellidos.Skip(i).Take(batchSize).ToList();
                     
                        // StrNit is read from the cache again for each batch.
                        await CustCareService.Utilidades.ReportarApellidosNombresAsync(
                            batch, await Cache.GetParmAsync<string>("StrNit", dpCx, false));
                    }
                }
            }
        }

        /// <summary>
        /// Writes the send result in docInfo back to its queue row, limited to the columns listed
        /// below.
        /// </summary>
        public static async Task UpdateSendQueue(DapperContext dpCx, EvvaRex_FACE_SendQueue docInfo)
        {
            var vldInfo = GetInfoValidacionByDocumentAsync(docInfo);
            // The validation date and time are joined with one space into a single text column.
            docInfo.FechaValidacion = $"{vldInfo.ValidationDate} {vldInfo.ValidationTime}";
            await dpCx.UpdateAsync(docInfo, docInfo.GetMemberNames(g => new
            {
                g.FechaProgramado,
                g.FechaEnviado,
                g.EstadoEnvio,
                g.XmlDocument,
                g.PdfDocument,
                g.Response,
                g.IdEnvio,
                g.NombreArchivoXML,
                g.NombreArchivoZip,
                g.UUID,
                g.StatusLog,
                g.Status,
                g.Aprobado,
                g.Enviado,
                g.EnContingencia,
                g.FechaValidacion
            }));
        }

        /// <summary>
        /// Loads the queue row by document id and verifies it against the Pruebas environment,
        /// creating a notification because none is passed.
        /// </summary>
        public static async Task<string> VerificarDocumento(string idDoc, EstadoProceso estado, DapperContext context)
        {
            using var dpCx = Cx.CloneOrDefault(context);
            var doc = await dpCx.Select<EvvaRex_FACE_SendQueue>().Where(idDoc, nameof(EvvaRex_FACE_SendQueue.StrIdDocumento)).FirstOrDefaultAsync();
            return await VerificarDocumento(doc, estado, context, Ambiente.Pruebas, null);
        }

        /// <summary>
        /// Asks DIAN for the status of docInfo.UUID and processes the answer. Returns the DIAN
        /// status code, or null when the file names are missing, the client could not be built, or
        /// the call failed.
        /// </summary>
        public static async Task<string> VerificarDocumento(
            EvvaRex_FACE_SendQueue docInfo, EstadoProceso estado, DapperContext context,
            Ambiente ambiente, NotificationInfo notification)
        {
            // A notification is only created and marked as in-process when the caller did not
            // supply one.
            notification ??= await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeToInProcess(
                LocalNotificationFuncs.Get(Notification.EnviarDocumento, docInfo.StrIdDocumento, context), 
                $"{Labels.FACE_RevisandoDocumento}: ({docInfo.StrIdDocumento})"));

            // Client creation problems go into a separate estado, so the status call can be
            // skipped when there are any.
            var estadoCliente = new EstadoProceso();
            string statusCode = null;
            if (docInfo.NombreArchivoXML != null && docInfo.NombreArchivoZip != null)
            {
                try
                {
                    var timer = new TimeCounter();
                    using (var cl = await GetWcfClient(estadoCliente, context, ambiente))
                    {
                        if (!estadoCliente.TieneInconsistencias)
                        {
                            var cloudDrive = await GetCloudDrivePath(context);                            
                            var zipPath = Path.Combine(cloudDrive, docInfo.NombreArchivoZip);

                            var response = await cl.GetStatusAsync(docInfo.UUID);
                            await ProcesarDianResponse(docInfo, estado, context, timer, response, notification);
                            statusCode = response.StatusCode;
                            // The processed results are also copied onto the document's own
                            // EstadoValidar.
                            docInfo.EstadoValidar.JoinSimple(estado);                            
                        }
                        else
                        {
                            // If the client could not be created, its problems are passed to the
                            // caller's estado and no status call is made.
                            estado.JoinSimple(estadoCliente);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are appended to the row's StatusLog with the current time, as
                    // well as recorded in estado.
                    docInfo.StatusLog = LoggerHelper.WriteToLog(docInfo.StatusLog, docInfo.StrIdDocumento, DateTime.Now, ex);
                    estado.AddInconsistencia("", $"{nameof(FaceFuncs)}.{nameof(VerificarDocumento)}()", ex);
                }
            }
            return statusCode;
        }        

        /// <summary>
        /// Generates and saves the PDF, then, if the queue row allows mail, finds the customer and
        /// mails the document. All problems go into validable.EstadoValidar.
        /// </summary>
        public static async Task SendDocByMail(IValidable validable, string idDoc, DapperContext context, NotificationInfo notification = null, string buzones = null)
        {            
            var timer = new TimeCounter();
            using var dpCx = Cx.CloneOrDefault(context);

            async Task GenerarPdf()
            {
                // The PDF is generated and kept in the cloud drive before the row is read, so it
                // exists even when EnviarCorreo is false.
                var estado = await GeneraPDFAsync(idDoc, true, context, true);
                if (estado != null) 
                {
                    validable.EstadoValidar.JoinSimple(estado, GrupoInconsistencias.FACE);
                }
            }

            async Task NotificateFinal()
            {
                if (notification != null && validable.EstadoValidar.TieneInconsistencias)
                {
                    await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddInconsistences(notification, validable.EstadoValidar));
                }
            }

            EvvaRex_FACE_SendQueue infoDoc = null;
            Merlin_Contratos tercero = null;

            async Task<bool> CargarDocumento()
            {
                infoDoc = await GetDocumentInfo(dpCx, validable.EstadoValidar, idDoc);
                // The EnviarCorreo column of the row decides whether any mail is sent.
                return infoDoc.EnviarCorreo;
            }

            async Task BuscarTercero()
            {
                // For credit notes the customer is looked up by the first PartyTaxScheme CompanyID
                // in the document, not by the party of the document header.
                if (validable is UblSharp.CreditNoteType nc)
                {
                    tercero = await BussinessObjects.Tercero.TerceroFuncs.GetByIdentificacionAsync(
                        nc.AccountingCustomerParty.Party.PartyTaxScheme.FirstOrDefault().CompanyID.Value, dpCx);
                }
                else
                {
                    tercero = await BussinessObjects.Tercero.TerceroFuncs.GetTerceroDeUnDocumento(infoDoc.StrIdDocumento, dpCx);
                }
            }

            async Task NotificateSuccess(IEnumerable<string> mailList, EstadoProceso estado)
            {
                // Ends the notification with a sent message, then adds the notification's existing
                // warning, the estado's inconsistencies, and a line listing the recipient
                // addresses.
                notification = LocalNotificationFuncs.AddNewLineToDescription(
                                            LocalNotificationFuncs.AddInconsistences(
                                                LocalNotificationFuncs.AddInconsistences(
                                                    LocalNotificationFuncs.ChangeToEnded(
                                                        notification, $"{Labels.FACE_CorreoEnviado}: ({idDoc}) {notification.DateString}"),
                                                new EstadoProceso { Advertencias = new List<Advertencia>() { notification.Advertencia } }), 
                                            estado), 
                    string.Join(", ", mailList));
                // This call passes null as the second argument, unlike the other SaveChangesAsync
                // calls.
                await LocalNotificationFuncs.SaveChangesAsync(notification, null);
            }

            async Task EnviarCorreos()
            {
                if (tercero != null)
                {
                    // Returns the addresses the mail went to; they are listed in the success
                    // notification.
                    var mailList = await FaceFuncs.EnviarCorreosElectronicos(validable.EstadoValidar, tercero, infoDoc, dpCx);
                    // Only the sync and sent flags are written back after mailing.
                    await dpCx.UpdateAsync(infoDoc, infoDoc.GetMemberNames(g =>
                    new { g.EstadoSincronizar, g.Sincronizado, g.Enviado }));
                    
                    await NotificateSuccess(mailList, validable.EstadoValidar);
                    // Subscribers of EnviarCorreoDocumento are told only after the mail, the row
                    // update and the notification have all finished.
                    OnEnviarCorreoDocumento(infoDoc);
                }
                else
                {
                    // Without a customer no mail is sent. Two inconsistencies are recorded, one
                    // naming this method and one naming the document.
                    validable.EstadoValidar.AddInconsistencia("", $"{nameof(FaceFuncs)}.{nameof(SendDocByMail)}()");
                    validable.EstadoValidar.AddInconsistencia("", $"{Errores.FACE_CorreoTerceroNoEncontrado}: ({infoDoc.StrIdDocumento})");
                }
            }

            // Fixed order: PDF, row, customer, mail. NotificateFinal runs last, so it sees every
            // inconsistency from the earlier steps.
            try
            {
                await GenerarPdf();
                if (await CargarDocumento())
                {
                    await BuscarTercero();
                    await EnviarCorreos();
                }
                await NotificateFinal();
            }
            catch (Exception ex)
            {
                validable.EstadoValidar.AddInconsistencia("", "", null, ex);
            }
        }

        /// <summary>
        /// Reads the queue row for documentId, adding the module id from the billing document
        /// header through a left join. It returns null when no row matches, with an inconsistency
        /// recorded. If the query throws, it returns a new empty row.
        /// </summary>
        public static async Task<EvvaRex_FACE_SendQueue> GetDocumentInfo(DapperContext context, EstadoProceso estado, string documentId)
        {
            using var dpCx = Cx.CloneOrDefault(context);
            var docInfo = new EvvaRex_FACE_SendQueue();
            try
            {
                var cmd = $@"select Q.* ,D.IntIdModulo 
   from {EvvaRex_FACE_SendQueue.TableName} as Q 
       left outer join {Merlin_MovimientoDocumentosFacturacion_Enc.TableName} as D 
       on Q.StrIdDocumento = D.StrIdDocumento 
   where Q.StrIdDocumento = @StrIdDocumento 
";
                // If several header rows match, the join returns one row per match and only the
                // first is kept.
                docInfo = (await dpCx.Cx.QueryAsync<EvvaRex_FACE_SendQueue>(
                cmd, new { StrIdDocumento = documentId })).FirstOrDefault();
                if (docInfo == null)
                {
                    estado.AddInconsistencia("", Errores.FACE_DocumentoEnviadoONoExiste);
                }
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", "", ex);
            }
            return docInfo;
        }

        /// <summary>
        /// Same query as GetDocumentInfo, restricted to rows whose Enviado flag equals enviado.
        /// </summary>
        public static async Task<EvvaRex_FACE_SendQueue> GetDocumentInfoByState(DapperContext context, bool enviado, EstadoProceso estado, string documentId)
        {
            using var dpCx = Cx.CloneOrDefault(context);
            var docInfo = new EvvaRex_FACE_SendQueue();
            try
            {
                var cmd = $@"select Q.* ,D.IntIdModulo 
   from {EvvaRex_FACE_SendQueue.TableName} as Q 
       left outer join {Merlin_MovimientoDocumentosFacturacion_Enc.TableName} as D 
       on Q.StrIdDocumento = D.StrIdDocumento 
   where Q.StrIdDocumento = @StrIdDocumento 
       and Enviado = @Enviado ";
                docInfo = (await dpCx.Cx.QueryAsync<EvvaRex_FACE_SendQueue>(
                cmd, new { StrIdDocumento = documentId, Enviado = enviado })).FirstOrDefault();
                if (docInfo == null)
                {
                    estado.AddInconsistencia("", Errores.FACE_DocumentoEnviadoONoExiste);
                    // When a listener is attached to estado, the document's send notification is
                    // also switched to error and marked for deletion.
                    if (estado.ListenerGuid != null)
                    {
                        await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.MarkToDelete(
                            LocalNotificationFuncs.ChangeToError(
                                LocalNotificationFuncs.Get(Notification.EnviarDocumento, documentId, dpCx), Errores.FACE_DocumentoEnviadoONoExiste), 0));
                    }
                }
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", "", ex);
            }
            return docInfo;
        }

        /// <summary>
        /// Sets FACE_EnContingenciaDian to true and returns the value read back from the cache.
        /// Returns false if anything throws.
        /// </summary>
        public static async Task<bool> EntrarEnContingenciaDian(
            EstadoProceso estado, DapperContext context)
        {            
            try
            {
                Cache.CleanCache(context);
                await Cache.UpdateParmAsync("FACE_EnContingenciaDian", true, context);
                // Reading the value back means the result shows what the cache reports after the
                // write, not just the value that was written.
                return await Cache.GetParmAsync<bool>("FACE_EnContingenciaDian", context, false);
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", $"{Errores.FACE_NoSePudoActivarContingenciaDian}", ex);
            }
            return false;
        }

        /// <summary>
        /// Clears FACE_EnContingenciaDian. On success the read-back value is false, which it also
        /// returns when an exception is caught.
        /// </summary>
        public static async Task<bool> SalirDeContingenciaDian(EstadoProceso estado, DapperContext context)
        {
            try
            {
                Cache.CleanCache(context);
                await Cache.UpdateParmAsync("FACE_EnContingenciaDian", false, context);
                return await Cache.GetParmAsync<bool>("FACE_EnContingenciaDian", context, false);
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", $"{Errores.FACE_NoSePudoActivarContingenciaDian}", ex);
            }
            return false;
        }

        /// <summary>
        /// Queries DIAN for numbering ranges and stores them. Returns the estado that
        /// ActualizarRangos produces.
        /// </summary>
        public static async Task<EstadoProceso> ActualizarRangosDeNumeracion(DapperContext context)
        {
            // The notification is saved as awaiting, with its title and a description line, before
            // the DIAN query starts, so the query can report progress on it.
            var notification = await LocalNotificationFuncs.SaveChangesAsync(
                LocalNotificationFuncs.AddNewLineToDescription(
                    LocalNotificationFuncs.NewTitle(
                        LocalNotificationFuncs.ChangeToAwaiting(
                            LocalNotificationFuncs.Get(Notification.FACE_ImportarResol,
                            StringExtension.RemoveSpecials($"Importar Resol FACE"), context)), $"Buscando resoluciones FACE"), "Importar Resol FACE"));
            // This estado gathers the DIAN query's problems; the result comes from ActualizarRangos.
            var estado = new EstadoProceso();
            var rangos = await new NumberingRangeQuery { context = context, notification = notification, estado = estado }.GetNumberingRangesAsync();
            return await ActualizarRangos(rangos, notification, context);
        }

        /// <summary>
        /// Raised after a document was mailed to its customer (SendDocByMail).
        /// </summary>
        public static event Action<EvvaRex_FACE_SendQueue> EnviarCorreoDocumento;

        /// <summary>
        /// The null-conditional invoke makes raising the event a no-op when nothing is subscribed.
        /// </summary>
        static void OnEnviarCorreoDocumento(EvvaRex_FACE_SendQueue infoDoc) => EnviarCorreoDocumento?.Invoke(infoDoc);

        /// <summary>
        /// Prints the document to PDF with the server-side printer settings (ServerSidePrinter,
        /// ServerSidePrinterPaperSize) and, when guardar, keeps it in the cloud drive folder as
        /// &lt;idDoc&gt;.pdf beside its XML and zip. Returns what went wrong.
        /// </summary>
        static async Task<EstadoProceso> GeneraPDFAsync(string idDoc, bool guardar, DapperContext context, bool usePdfDefault)
        {
            var validable = new Validable();
            using var dpCx = Cx.CloneOrDefault(context);
            // Both printer settings are read from the cache with false as the third argument.
            var settings = new Modelos.Shared.Printing.PrintSettings
            {
                Paper = await Cache.GetParmAsync<string>("ServerSidePrinterPaperSize", dpCx, false),
                Printer = await Cache.GetParmAsync<string>("ServerSidePrinter", dpCx, false),
                UsePdfDefault = usePdfDefault
            };
            byte[] pdf = await BussinessObjects.ReportsBO.ReportFuncs.PrintDocumentToPDFByIdAsync(validable, idDoc, settings, dpCx);
            // A null PDF is recorded as a PDF-generation error on the returned estado.
            validable.EstadoValidar.HandleError(pdf is null, Errors.GENERAL_NoSePudoGenerarPdfDocumento);
            // The file is written only when a PDF exists and guardar is set. Its name is the
            // trimmed id, so " F001 " becomes "F001.pdf".
            if (pdf != null && guardar)
                File.WriteAllBytes(Path.Combine(await GetCloudDrivePath(dpCx), idDoc.Trim() + ".pdf"), pdf);
            // Callers such as SendDocByMail merge this estado into their own under the FACE group.
            return validable.EstadoValidar;
        }
    }
}
