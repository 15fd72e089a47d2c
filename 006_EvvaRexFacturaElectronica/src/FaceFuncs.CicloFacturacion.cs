/*
 * Imports DIAN numbering ranges into local document types and billing resolutions. It also builds
 * UBL identification parts for a third party, maps a billing document to its electronic document
 * type, reads validation results from the send queue, and runs the per-cycle send and mail jobs.
 * ActualizarRangos reports its progress into a notification, which it ends and marks for deletion
 * whether or not ranges were received. The cycle jobs are returned as unstarted tasks, and both
 * load the cycle's documents into the container's DocumentList through GetFaceDocumentsCiclo. The
 * send job loads them in ProcesarLote and then calls PushDocuments and SendDocuments on the same
 * container, but only when a lock on the cycle is obtained. The mail job takes no lock and skips
 * documents already flagged CorreoEnviado.
 */
using Ionic.Zip;
using Newtonsoft.Json;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.BussinessObjects.Security;
using EvvaRex.BussinessObjects.Settings;
using EvvaRex.Common;
using EvvaRex.FacturaElectronica.DianExtensions;
using EvvaRex.FacturaElectronica.Enums;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using QRCoder;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// Matches each DIAN range to a local document type by prefix and to a resolution by
        /// authorization code, creating whichever is missing. Each creation is confirmed by reading
        /// the record back, and the outcome is appended as a line to the notification. Returns the
        /// EstadoProceso collected during the run.
        /// </summary>
        public static async Task<EstadoProceso> ActualizarRangos(List<DianFaceService.NumberRangeResponse > rangos, NotificationInfo notification, DapperContext context)
        {
            EstadoProceso estado = new EstadoProceso();
            // A null list ends the notification with the no-ranges error and nothing else runs. An
            // empty list goes through the loop with no work and ends with the all-good line
            // instead.
            if (rangos == null)
            {
                await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeToEndedAndMarkToDelete(notification, Recursos.Lenguaje.Errores.FACE_NoSeEncontroRangosDeNumeracionAsociados, 30));
            }
            else
            {

                // All lookups and inserts go through this cloned context, which the catch rolls
                // back on any exception.
                using (DapperContext dpCx = Cx.CloneOrDefault(context))
                {
                    // Counts resolutions whose creation was attempted, whether or not the
                    // read-back later found them. It is used only in finally, to decide whether to
                    // add the all-good line.
                    int resAgregadas = 0;
                    try
                    {

                        await LocalNotificationFuncs.SavechangesWithNewDescription(notification, $"Encontré {rangos.Count} resoluciones, analizando si es necesario crearlas");
                        foreach (var rango in rangos)
                        {
                            estado.Clean();
                            var doc = await TipoDocFuncs.GetTipoDocByPrefijoAsync(rango.Prefix, dpCx);
                            if (doc == null)
                            {
                                /// Revisa que en caso de que en varias estaciones se estén importando los doumentos al mismo tiempo no importe mas de una vez el mismo
                                var existeDoc = await TipoDocFuncs.GetTipoDocByPrefijoAsync(rango.Prefix, dpCx);
                                if(existeDoc == null)
                                {
                                    // The new document type is built from the range alone and
                                    // inserted. A third lookup by prefix confirms the insert, and
                                    // the notification reports either the added prefix and name or
                                    // DOCUMENTOS_NoPudeImportarElDocumento with the prefix.
                                    doc = await GetTipoDocFromRango(rango);
                                    await TipoDocFuncs.CrearTipoDocumento(doc, dpCx); /// Crea el documento
                                    existeDoc = await TipoDocFuncs.GetTipoDocByPrefijoAsync(rango.Prefix, dpCx);
                                    if (existeDoc != null)
                                    {
                                        await LocalNotificationFuncs.SavechangesAddingLineToDescription(notification, $"Agregué el documento {existeDoc.StrPrefijoDocumento + "-" + existeDoc.StrNombreDocumento}.");
                                    }
                                    else
                                    {
                                        await LocalNotificationFuncs.SavechangesAddingLineToDescription(notification, string.Format(Modelos.Shared.Base.Errors.DOCUMENTOS_NoPudeImportarElDocumento.Descripcion, rango.Prefix));
                                    }
                                }
                                else
                                {
                                    doc = existeDoc;
                                }
                            }
                            // When doc was null and the second lookup found a document created by
                            // another station, that document is used here.
                            if (doc.IsValid)
                            {
                                // Existing resolutions are matched on StrCodigoAutorizacion equal
                                // to the range's ResolutionNumber, so a range already imported is
                                // skipped. For example, a second run with the same DIAN response
                                // adds nothing, leaves resAgregadas at 0 and ends with the
                                // all-good line.
                                var resoluciones = await TipoDocFuncs.GetResolucionesFactByDocAsync(doc.IntIdDocumento, dpCx);
                                var existeRes = resoluciones.Where(x=> x.StrCodigoAutorizacion == rango.ResolutionNumber).FirstOrDefault();
                                if (existeRes == null)
                                {
                                        var res = SetResolutionResponse(rango);
                                        // Validation with VldConstants.ValidateAll is the step
                                        // that stores the new resolution. The list is then re-read
                                        // to confirm that it exists.
                                        await TipoDocFuncs.ValidarResolucionFacturacion(doc, res, VldConstants.ValidateAll, null, dpCx); /// Crear la nueva resolución
                                        // The prefix is trimmed before joining. For example,
                                        // prefix "ABC " and code "999" give "ABC-999" for the
                                        // notification text.
                                        string resinfo = doc.StrPrefijoDocumento.Trim() + "-" + res.StrCodigoAutorizacion;

                                        resoluciones = await TipoDocFuncs.GetResolucionesFactByDocAsync(doc.IntIdDocumento, dpCx);
                                        existeRes = resoluciones.Where(x => x.StrCodigoAutorizacion == rango.ResolutionNumber).FirstOrDefault();
                                        if(existeRes != null)
                                        {
                                            await LocalNotificationFuncs.SavechangesAddingLineToDescription(notification, "Agregué la resolución " + resinfo + ".");
                                        }
                                        else
                                        {
                                            await LocalNotificationFuncs.SavechangesAddingLineToDescription(notification, string.Format(Modelos.Shared.Base.Errors.DOCUMENTOS_NoPudeImportarLaResolucion.Descripcion, resinfo));
                                        }
                                        resAgregadas++;

                                }
                            }
                        }
                        // Any inconsistencies held by estado after the loop are attached to the
                        // notification before finally ends it.
                        if (estado.TieneInconsistencias)
                        {
                            await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddInconsistences(notification, estado));
                        }
                    }
                    catch (Exception e)
                    {
                        // The error is recorded in the returned estado and the cloned context is
                        // rolled back. Finally still runs afterwards.
                        estado.AddInconsistencia("", "", e);
                        dpCx.Rollback();
                    }
                    finally
                    {
                        // When no resolution creation was attempted, including after an exception
                        // before the first one, the notification gets the all-good line.
                        if(resAgregadas == 0)
                        {
                            LocalNotificationFuncs.AddNewLineToDescription(notification, Labels.GENERAL_TodoBienPorAca);
                        }
                        // Runs on success and failure alike, ending the notification and marking
                        // it for deletion.
                        await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeToEndedAndMarkToDelete(notification, 30));
                    }
                }

            }

            return estado;
        }

        /// <summary>
        /// Builds the production attached document that references the given document and saves its
        /// XML. It then zips that XML, with or without the PDF depending on
        /// FACE_UnAdjuntoPorCorreo. Returns the zip path first, followed by the PDF path when the
        /// PDF stays outside the zip.
        /// </summary>
        [Obsolete]
        public static async Task<List<string>> GenerarAttachedDocument(string idDocumento, byte[] pdf, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                try
                {
                    EstadoProceso estado = new EstadoProceso();
                    // The send-queue record supplies the UUID stamped on the attached document,
                    // the IdEnvio used for naming and the XML file name used for the PDF.
                    EvvaRex_FACE_SendQueue docInfo = await GetDocumentInfo(dpCx, estado, idDocumento);
                    FACE_AttachedDocument doc = new FACE_AttachedDocument(idDocumento, Ambiente.Produccion, null, context) { ReferencedDocuments = new List<string> { idDocumento }, UUID = docInfo.UUID };
                    await doc.Generar();
                    FACE_NamesHelper nameHelper = new FACE_NamesHelper(doc);
                    List<FACE_DocNames> names = await nameHelper.GetNames(docInfo.IdEnvio);

                    // Only the first generated name is used, for both the temporary XML file and
                    // the zip. An empty name list makes First throw here.
                    string path = FileHelper.TemporalFile(names.First().DocName, null).LocalPath;

                    // The zip goes to the RutaFisicaCloudDrive folder under the document name with
                    // its extension changed to zip. For example, a name ending in .xml becomes the
                    // same name ending in .zip.
                    string zipPath = Path.Combine(await Cache.GetParmAsync<string>("RutaFisicaCloudDrive", dpCx), Path.ChangeExtension(names.First().DocName, "zip"));
                    // The PDF temp name comes from the queue record's XML file name, not from the
                    // generated names.
                    string pdfPath = FileHelper.TemporalFile(Path.GetFileNameWithoutExtension(docInfo.NombreArchivoXML), "pdf").LocalPath;

                    doc.UblDocument.Save(path);

                    string docTxt = File.ReadAllText(path);
                    // Saving the UBL document escapes the embedded XML as &lt; and &gt;; these are
                    // turned back into real angle brackets so the attached content stays markup,
                    // then the file is rewritten as UTF-8 without a byte order mark.
                    docTxt = docTxt.Replace("&lt;", "<").Replace("&gt;", ">");
                    File.WriteAllText(path, docTxt, new UTF8Encoding(false));

                    File.WriteAllBytes(pdfPath, pdf);

                    // The zip path is always the first item returned.
                    List<string> paths = new List<string> { zipPath };

                    using (ZipFile zip = new ZipFile())
                    {

                        zip.AddFile(path, "");
                        // When the flag is true, the PDF is packed into the zip and its temp file
                        // deleted afterwards, so only the zip path is returned. When it is false,
                        // the PDF stays on disk and its path is returned as a second item.
                        if (await Cache.GetParmAsync<bool>("FACE_UnAdjuntoPorCorreo", dpCx))
                        {
                            zip.AddFile(pdfPath, "");
                        }
                        else
                        {
                            paths.Add(pdfPath);
                        }
                        // The XML temp file is removed once the zip is saved. The zip itself stays
                        // in place for the caller.
                        zip.Save(zipPath);
                        File.Delete(path);
                        if (await Cache.GetParmAsync<bool>("FACE_UnAdjuntoPorCorreo", dpCx))
                        {
                            File.Delete(pdfPath);
                        }
                    }
                    return paths;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Runs synchronously despite the Async suffix. It parses the DIAN response stored in the
        /// queue record and takes the first ResponseCode, IssueDate and IssueTime elements.
        /// </summary>
        public static FaceInfoDocValidation GetInfoValidacionByDocumentAsync(EvvaRex_FACE_SendQueue sentInfo)
        {

            // Returned unchanged, with Enviado false, when there is no record or the response text
            // is blank.
            FaceInfoDocValidation info = new FaceInfoDocValidation { Enviado = false };

            if (sentInfo != null)
            {
                if (!string.IsNullOrWhiteSpace(sentInfo.Response))
                {
                    try
                    {
                        XmlDocument response = XMLFuncs.LeerStringToXml(sentInfo.Response);
                        XmlElement responseCode = XMLFuncs.GetElementByTagName(response.DocumentElement, "cbc:ResponseCode").FirstOrDefault();
                        XmlElement issueDate = XMLFuncs.GetElementByTagName(response.DocumentElement, "cbc:IssueDate").FirstOrDefault();
                        XmlElement issueTime = XMLFuncs.GetElementByTagName(response.DocumentElement, "cbc:IssueTime").FirstOrDefault();

                        // The result is replaced only after all three elements are read. If any
                        // element is missing, its InnerText throws, the catch records the error in
                        // the default object's EstadoValidar, and that default object is returned.
                        info = new FaceInfoDocValidation
                        {
                            DocumentId = sentInfo.StrIdDocumento,
                            ValidationDate = issueDate.InnerText,
                            ValidationTime = issueTime.InnerText,
                            ValidationResultCode = responseCode.InnerText,
                            XmlResponse = sentInfo.Response,
                            UUID = sentInfo.UUID,
                            Enviado = sentInfo.Enviado
                        };
                    }
                    catch (Exception e)
                    {
                        info.EstadoValidar.AddInconsistencia("", "", "", e);
                    }
                }
            }
            return info;
        }

        /// <summary>
        /// Looks up the queue record for the document id and delegates to the overload above, which
        /// returns the default not-sent result for a null record.
        /// </summary>
        public static async Task<FaceInfoDocValidation> GetInfoValidacionByDocumentAsync(string documentId, DapperContext context)
        {
            EvvaRex_FACE_SendQueue sendInfo = await GetDocumentInfo(context, new EstadoProceso(), documentId);
            return GetInfoValidacionByDocumentAsync(sendInfo);
        }

        /// <param name="idDoc">Id Documento de la tabla movimiento</param>
        public static async Task<FACE_TipoDocumento> GetTipoDocumentoFace(string idDoc, DapperContext context)
        {


            using (DapperContext dpCx = Cx.CloneOrDefault(context))
            {
                Merlin_MovimientoDocumentosFacturacion_Enc doc = await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>().Where(idDoc, nameof(Merlin_MovimientoDocumentosFacturacion_Enc.StrIdDocumento)).FirstOrDefaultAsync();

                // The module of the billing header decides the electronic document type.
                switch ((Modules)doc.IntIdModulo)
                {
                    case Modules.FacturaVenta:
                        // Sale invoices count as national only when NumValorTrm is exactly 1. For
                        // example, 1 gives FacturaVentaNacional, while another rate such as 4000
                        // gives FacturaVentaExportacion.
                        if (doc.NumValorTrm == 1m) return FACE_TipoDocumento.FacturaVentaNacional;
                        else return FACE_TipoDocumento.FacturaVentaExportacion;
                    case Modules.POS:
                      return FACE_TipoDocumento.FacturaVentaNacional;
                    case Modules.AtencionCliente_Lanzamientoenfacturacion:
                        return FACE_TipoDocumento.NotaCredito;
                    case Modules.NotasCreditoRolomatico:
                        return FACE_TipoDocumento.NotaCredito;
                    case Modules.POS_NotaCreditoVentaRolomatica:
                        return FACE_TipoDocumento.NotaCredito;
                    case Modules.NotaDebitoRolomatico:
                        return FACE_TipoDocumento.NotaDebito;
                    case Modules.POS_NotaDebitoRolomatica:
                        return FACE_TipoDocumento.NotaDebito;
                    // FacturaConsumo maps to Evento, and unlisted modules map to Error rather than
                    // throwing.
                    case Modules.FacturaConsumo:
                        return FACE_TipoDocumento.Evento;
                    default:
                        return FACE_TipoDocumento.Error;
                }
            }

        }

        /// <summary>
        /// Builds the party identification from the third party's trimmed NIT. The DIAN code comes
        /// from the cached identification type's tag in the TiposIdentificacionDIAN group, or is
        /// empty when there is no tag.
        /// </summary>
        public static async Task<PartyIdentificationType> GetPartyIdentificationType(IFaceDoc doc, Merlin_Contratos tercero, DapperContext context)
        {

            using (DapperContext dpCx = Cx.Clone(context))
            {
                var tipoId = await Cache.GetAsync<Merlin_Terceros_Tipos_De_Identificacion>((int)tercero.IntIdTipoIdentificacion, dpCx);

                var tag = await tipoId.GetTagByGroup(EvvaRexTagsGroups.TiposIdentificacionDIAN, dpCx);
                string codigo = tag?.Codigo ?? string.Empty;

                // Only code "31" adds a scheme name and a check digit, and the digit is computed
                // from doc rather than from tercero. Every other code, including empty, yields the
                // bare value.
                if (codigo == "31")
                {
                    return new PartyIdentificationType
                    {
                        ID = new IdentifierType
                        {
                            Value = tercero.StrNitUsuario.Trim(),
                            schemeName = "31",
                            schemeID = await FACE_CalcsHelper.GetDigitoVerificacion(doc)
                        },

                    };
                }
                else
                {
                    return new PartyIdentificationType
                    {
                        ID = new IdentifierType
                        {
                            Value = tercero.StrNitUsuario.Trim()
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Uses the same code lookup as GetPartyIdentificationType, but both branches carry the
        /// DIAN agency id and name.
        /// </summary>
        public static async Task<IdentifierType> GetCompanyIDAsync(IFaceDoc doc, Merlin_Contratos tercero, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                var tipoId = await Cache.GetAsync<Merlin_Terceros_Tipos_De_Identificacion>((int)tercero.IntIdTipoIdentificacion, dpCx);

                var tag = await tipoId.GetTagByGroup(EvvaRexTagsGroups.TiposIdentificacionDIAN, dpCx);
                string codigo = tag?.Codigo ?? string.Empty;

                if (codigo == "31")
                {
                    return new IdentifierType
                    {
                        Value = tercero.StrNitUsuario.Trim(),
                        schemeAgencyID = Agencias.Dian.SchemeId,
                        schemeAgencyName = Agencias.Dian.SchemeAgencyName,
                        schemeID = await FACE_CalcsHelper.GetDigitoVerificacion(doc),
                        schemeName = "31"
                    };
                }
                else
                {
                    // For codes other than "31", the code itself becomes schemeName and no check
                    // digit is set. schemeName is empty when no tag was found.
                    return new IdentifierType
                    {
                        schemeAgencyID = Agencias.Dian.SchemeId,
                        schemeAgencyName = Agencias.Dian.SchemeAgencyName,
                        schemeName = codigo,
                        Value = tercero.StrNitUsuario.Trim()
                    };
                }
            }
        }

        /// <summary>
        /// Wraps the trimmed registration name and the company id. GetCompanyIDAsync receives the
        /// caller's context and clones it itself.
        /// </summary>
        public static async Task<PartyLegalEntityType> GetPartyLegalEntityType(IFaceDoc doc, Merlin_Contratos tercero, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                return new PartyLegalEntityType
                {
                    RegistrationName = tercero.StrNombreUsuario.Trim(),
                    CompanyID = await GetCompanyIDAsync(doc, tercero, context)
                };
            }
        }

        public static Task EnviarDocumentosCiclo(FaceDocumentsContainer container)
        {
            // The task is built cold; the caller must call Start, and the returned task completes
            // when the work ends.
            return new Task(() => new Func<Task>(async () =>
            {

                container.EstadoValidar.ListenerGuid = container.SenderGuid;

                using (DapperContext dpCx = Cx.Clone(container.Context))
                {
                    Merlin_Ciclos ciclo = await dpCx.Select<Merlin_Ciclos>().Where(container.Ciclo, nameof(Merlin_Ciclos.NumClaveCiclo)).FirstOrDefaultAsync();
                    // The lock is requested on the cycle record with the container's own context.
                    // When it is not obtained, the task ends without sending anything and without
                    // recording why.
                    var lockAquired = await EvvaRex.BussinessObjects.Funcs.GetLock(ciclo, container.Context);
                    if (lockAquired)
                    {
                        #region Envío de documentos con la DIAN
                        #region Putter

                        await ProcesarLote(container, dpCx);

                        #endregion
                        #endregion

                    }
                }
            })().GetAwaiter().GetResult());
        }

        /// <summary>
        /// Each step is awaited before the next: the cycle's document list is loaded into the
        /// container, then the documents are pushed, then sent.
        /// </summary>
        public static async Task ProcesarLote(FaceDocumentsContainer container, DapperContext dpCx)
        {
            await GetFaceDocumentsCiclo(container, dpCx);
            await PushDocuments(container);
            await SendDocuments(container);
        }

        /// <summary>
        /// Also returned unstarted and run by blocking on the inner async work. Unlike the send job
        /// it takes no cycle lock.
        /// </summary>
        public static Task EnviarCorreosCiclo(FaceDocumentsContainer container)
        {
            return new Task(() => new Func<Task>(async () =>
            {
                container.EstadoValidar.ListenerGuid = container.SenderGuid;
                // Collects mail errors across all documents of the cycle, tagged with the sender's
                // guid.
                EstadoProceso estado = new EstadoProceso {ListenerGuid = container.SenderGuid };

                using (DapperContext dpCx = Cx.Clone(container.Context))
                {
                    Merlin_Ciclos ciclo = await dpCx.Select<Merlin_Ciclos>().Where(container.Ciclo, nameof(Merlin_Ciclos.NumClaveCiclo)).FirstOrDefaultAsync();

                    await GetFaceDocumentsCiclo(container, dpCx);

                    foreach (DocumentosGenerados item in container.DocumentList)
                    {
                        EvvaRex_FACE_SendQueue info = await GetDocumentInfo(dpCx, estado, item.IdDocumento);
                        if (info != null)
                        {
                            // Skipping records already flagged keeps a rerun of the cycle from
                            // mailing a document twice.
                            if (!info.CorreoEnviado)
                            {
                                try
                                {
                                    // A fresh Merlin_Contratos serves only as a carrier for
                                    // EstadoValidar, so problems from SendDocByMail can be checked
                                    // after the call.
                                    Merlin_Contratos validable = new Merlin_Contratos();
                                    await SendDocByMail(validable, info.StrIdDocumento, dpCx, LocalNotificationFuncs.Get(Modelos.Shared.CentroDeNotificaciones.Notification.FaceDocument, info.StrIdDocumento, dpCx));
                                    if (!validable.EstadoValidar.TieneInconsistencias)
                                    {
                                        // The flag is saved only when the mail produced no
                                        // inconsistencies, and the update writes only the
                                        // CorreoEnviado column. Otherwise the problems are merged
                                        // into estado, and the document is picked up again on the
                                        // next run.
                                        info.CorreoEnviado = true;
                                        await dpCx.UpdateAsync(info, info.GetMemberNames(g => new { g.CorreoEnviado }));
                                    }
                                    else
                                    {
                                        estado.JoinSimple(validable.EstadoValidar);
                                    }
                                }
                                catch (Exception e)
                                {
                                    // An exception for one document is recorded, and the loop
                                    // continues with the next document.
                                    estado.AddInconsistencia("", "", e);
                                }
                            }
                        }
                    }
                }
            })().GetAwaiter().GetResult());
        }

        /// <summary>
        /// Loads the cycle's billing headers as DocumentosGenerados with id, module and number,
        /// ordered by StrIdDocumento.
        /// </summary>
        static async Task GetFaceDocumentsCiclo(FaceDocumentsContainer holder, DapperContext dpCx)
        {
            // Only documents whose resolution type is the numeric string of FacturaVentaNacional
            // are selected. This list is spliced into the IN clause by StringListToString, while
            // the cycle id goes in as the @IdCicloFacturaESP parameter.
            List<string> tiposResFace = new List<string>() { ((int)FACE_TipoDocumento.FacturaVentaNacional).ToString().Trim() };
            string cmd = @"select StrIdDocumento as IdDocumento,IntIdModulo as Module,NumDocumentonumero as NumDoc  
   from Merlin_MovimientoDocumentosFacturacion_Enc 
   where IdCicloFacturaESP = @IdCicloFacturaESP 
       and IntIdResolucion in (select IntIdResolucion 
                                   from Merlin_TiposDocumentos_Resoluciones 
                                   where TipoResolucion in (" + tiposResFace.StringListToString(false, "'", ",", false) + @"))   order by StrIdDocumento ";
            // The query result replaces whatever list the container held before.
            holder.DocumentList = (await dpCx.QueryAsync<DocumentosGenerados>(cmd, new { IdCicloFacturaESP = holder.Ciclo })).ToList();

        }

    }
}
