/*
 * Nested helper classes for FaceFuncs that carry state between the steps of several
 * electronic-invoicing workflows: mailing an approved document with its PDF, querying numbering
 * ranges for two software ids, mapping a range to a document type, signing documents in parallel,
 * creating the application-response document type, and building UBL document responses for events.
 * None of them has a constructor, so their public fields must be filled before any method runs.
 * The mail flow depends on order: the scope's notification must exist, then LoadDocumentInfoAsync
 * sets infoDoc, GeneratePdfAsync sets tercero, infoE and pdfBytes, and only then can SendMailAsync
 * and MailDocumentContent read them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.BussinessObjects.ReportsBO;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.FacturaElectronica.DianFaceService;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        private sealed partial class MailDocumentScope
        {
            /// <summary>
            /// Reuses the notification already held. If there is none, it fetches the
            /// FacturaElectronica notification for idDoc, adds a manual-close command and an edit
            /// API command carrying the document id, saves it, and keeps the saved result, so a
            /// second call changes nothing.
            /// </summary>
            internal async Task EnsureNotificationAsync()
            {
                var c = notification;
                if (c is null)
                {
                    c = await LocalNotificationFuncs.SaveChangesAsync(
                        LocalNotificationFuncs.AddApiCommand(LocalNotificationFuncs.AddManualCloseCommand(
                            LocalNotificationFuncs.Get(Modelos.Shared.CentroDeNotificaciones.Notification.FacturaElectronica,
                                idDoc, context)), NCOperations.Editar,
                            new ApiGenericModel(context.GetCredentials()).Add(ApiParm.StrIdDocumento, idDoc), null), null);
                }

                notification = c;
            }

            /// <summary>
            /// The notification is dereferenced without a null check, so EnsureNotificationAsync,
            /// or some other assignment, must have set it first. Notifications of any other process
            /// are left untouched.
            /// </summary>
            internal async Task CompleteNotificationAsync()
            {
                if (notification.ProccessId == Modelos.Shared.CentroDeNotificaciones.Notification.FacturaElectronica)
                {
                    // With inconsistencies, the notification is switched to error, lists them, and
                    // gets an edit API command for the document plus a manual close. Otherwise it
                    // is marked ended and set for deletion with the sent-by-mail label and the
                    // argument 20 as given. Added options are removed in both branches.
                    if (validable.EstadoValidar.TieneInconsistencias)
                    {
                        await LocalNotificationFuncs.SaveChangesAsync(
                            LocalNotificationFuncs.AddManualCloseCommand(
                                LocalNotificationFuncs.AddApiCommand(
                                    LocalNotificationFuncs.AddInconsistences(
                                        LocalNotificationFuncs.ChangeToError(
                                            LocalNotificationFuncs.RemoveAddedOptions(notification), null), validable),
                                    NCOperations.Editar,
                                    new ApiGenericModel(context.GetCredentials()).Add(ApiParm.StrIdDocumento,
                                        idDoc), null)), null);
                    }
                    else
                    {
                        await LocalNotificationFuncs.SaveChangesAsync(
                            LocalNotificationFuncs.AddManualCloseCommand(
                                LocalNotificationFuncs.ChangeToEndedAndMarkToDelete(
                                    LocalNotificationFuncs.RemoveAddedOptions(notification),
                                    Labels.FACE_DocumentoEnviadoPorCorreo, 20)), null);
                    }
                }
            }
        }

        /// <summary>
        /// Pairs a second DapperContext with the scope. The sender uses dpCx for the third party,
        /// cache parameters and PDF printing, and scope.context for document state, attachments,
        /// notifications and email settings.
        /// </summary>
        private sealed class MailDocumentConnection
        {
            public DapperContext dpCx;

            public MailDocumentScope scope;
        }

        private sealed partial class MailDocumentSender
        {
            public EvvaRex_FACE_SendQueue infoDoc;

            public Merlin_Contratos tercero;

            public InfoEmpresa infoE;

            public byte[] pdfBytes;

            public MailDocumentConnection connection;

            /// <summary>
            /// A null result from the state lookup is treated as a document that is not approved.
            /// The id is appended in parentheses, e.g. idDoc "FV-10" gives "&lt;description&gt;:
            /// (FV-10)". The notification is then closed through its error branch, because an
            /// inconsistency was just added, and false tells the caller to stop.
            /// </summary>
            internal async Task<bool> LoadDocumentInfoAsync()
            {
                infoDoc = await GetDocumentInfoByState(connection.scope.context, true, new EstadoProceso(), connection.scope.idDoc);
                if (infoDoc is null)
                {
                    var exc = Errors.FACE_DocumentoNoAprobado.Descripcion + ": (" + connection.scope.idDoc + ")";
                    connection.scope.validable.EstadoValidar.AddInconsistencia("", exc);
                    await connection.scope.CompleteNotificationAsync();
                    return false;
                }
                else
                {
                    return true;
                }
            }

            /// <summary>
            /// Needs infoDoc from LoadDocumentInfoAsync. It loads the document's third party and
            /// company info (key 1), then prints to PDF with the server-side paper and printer
            /// parameters and the forced format module.
            /// </summary>
            internal async Task GeneratePdfAsync()
            {
                tercero = await TerceroFuncs.GetTerceroDeUnDocumento(infoDoc.StrIdDocumento, connection.dpCx);
                infoE = await Cache.GetAsync<InfoEmpresa>(1, connection.dpCx, false);
                var forcedFormatModule = GetForcedFormatModule();
                PrintSettings settings = new PrintSettings
                {
                    Paper = await Cache.GetParmAsync<string>("ServerSidePrinterPaperSize", connection.dpCx, false),
                    Printer = await Cache.GetParmAsync<string>("ServerSidePrinter", connection.dpCx, false),
                    UsePdfDefault = true,
                    ForcedFormatModule = forcedFormatModule
                };
                pdfBytes = await ReportFuncs.PrintDocumentToPDFByIdAsync(connection.scope.validable, idDoc: connection.scope.idDoc,
                    printSettings: settings, context: connection.dpCx);
                // A null PDF becomes a validation error instead of an exception, and SendMailAsync
                // then skips sending.
                connection.scope.validable.EstadoValidar.HandleError(pdfBytes is null, Errors.GENERAL_NoSePudoGenerarPdfDocumento);
            }

            internal async Task SendMailAsync()
            {
                // Without a PDF nothing is sent and the notification description is not updated.
                if (pdfBytes is not null)
                {
                    await LocalNotificationFuncs.SaveChangesAsync(
                        LocalNotificationFuncs.AddNewLineToDescription(connection.scope.notification,
                            Labels.FACE_EnviandoDocumentoPorCorreo), null);
                    // Attachments are built from the same PDF bytes just generated.
                    var attachs = await GenerarAttachedDocument(connection.scope.idDoc, pdfBytes, connection.scope.context);
                    var tmpDoc = await GetDocInfoForMailingAsync(infoDoc.StrIdDocumento, connection.dpCx);
                    var content = new MailDocumentContent { tmpDoc = tmpDoc, sender = this };
                    var settings = await Cache.GetAsync<EmailSettings>(1, connection.scope.context, false);
                    // The body built by BuildBody is sent as HTML.
                    settings.IsBodyHtml = true;
                    // A missing exclusion parameter becomes empty, so no mailbox is excluded.
                    var listaBuzonesNoNotifican =
                        (await Cache.GetParmAsync<string>("FACE_BuzonesQueNoSeNotificanPorCorreo", connection.dpCx, false)) ?? string.Empty;

                    // Mailboxes set explicitly on the scope take precedence over the third party's
                    // email. The exclusion list is passed along with them, and the returned string
                    // is the final recipient list.
                    var buzonesFinales = SanificationCellContentForExcel(connection.scope.buzones ?? tercero.StrEmail, listaBuzonesNoNotifican);

                    // An empty result skips sending without recording any inconsistency.
                    if (!string.IsNullOrWhiteSpace(buzonesFinales))
                    {
                        await NotificationFuncs.SendMail(connection.scope.validable, settings,
                            buzonesFinales, await content.BuildSubjectAsync(), content.BuildBody(), attachs, connection.scope.context);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the mail subject and body from the mailing info and from the sender's third
        /// party, company info and queue entry, so it must be used after GeneratePdfAsync.
        /// </summary>
        private sealed class MailDocumentContent
        {
            public InfoDocForMail tmpDoc;

            public MailDocumentSender sender;

            /// <summary>
            /// The subject is five semicolon-separated fields: NIT; company name; prefix+number;
            /// document type; trade name. For example, NIT "900123", prefix "FV" and number 15 give
            /// "900123;&lt;razón social&gt;;FV15;&lt;tipo&gt;;&lt;nombre comercial&gt;".
            /// </summary>
            internal async Task<string> BuildSubjectAsync()
            {
                string nComercial = await Cache.GetParmAsync<string>("NombreComercial", sender.connection.dpCx);
                // A blank NombreComercial parameter falls back to the trimmed company name.
                nComercial = nComercial.IsNullOrEmptyOrWhiteSpace() ? sender.infoE.StrRazonSocial.Trim() : nComercial;
                var idEmp = sender.infoE.StrNit.Trim();
                // Unlike the other fields, the company name is used here untrimmed.
                var empresa = sender.infoE.StrRazonSocial;
                var prefijo = tmpDoc.StrPrefijoDocumento.Trim();
                var consecutivo = tmpDoc.NumDocumentonumero.ToString("G0").Trim();
                var currentType = await GetTipoDocumentoFace(sender.connection.scope.idDoc, sender.connection.dpCx);
                var subject = idEmp + ";" + empresa + ";" + prefijo + consecutivo + ";" +
                              FaceFuncsGen.GetTipoDocumento((int)currentType) + ";" + nComercial;
                return subject;
            }

            /// <summary>
            /// Fills the ten placeholders of FACE_MailBody in order: recipient name, company, ANSI
            /// document date, document name, number, QR code, phone, location, and the confirm and
            /// reject links built from the queue entry's UUID. DatFechaDocumento.Value throws if
            /// the date is null.
            /// </summary>
            internal string BuildBody()
            {
                return string.Format(Labels.FACE_MailBody, sender.tercero.StrNombreUsuario.Trim(), sender.infoE.StrRazonSocial.Trim(),
                    FechasHelper.ToANSI(tmpDoc.DatFechaDocumento.Value), tmpDoc.StrNombreDocumento.Trim(),
                    tmpDoc.NumDocumentonumero.ToString("G0").Trim(), tmpDoc.QrCode,
                    sender.infoE.Strtelefono.Trim(), sender.infoE.StrUbicacionGeografica,
                    string.Format(Labels.FACE_ConfirmarDocLink, sender.infoDoc.UUID),
                    string.Format(Labels.FACE_RechazarDocLink, sender.infoDoc.UUID));
            }
        }

        /// <summary>
        /// Asks the web service for numbering ranges under two software ids, the electronic
        /// invoice/support document one and the POS equivalent document one. It reports progress on
        /// the notification before each query.
        /// </summary>
        private sealed class NumberingRangeQuery
        {
            public DapperContext context;

            public NotificationInfo notification;

            public EstadoProceso estado;

            /// <summary>
            /// Ranges from both queries are concatenated. A query that yields null is skipped, so
            /// the list can be empty or hold only one source.
            /// </summary>
            internal async Task<List<NumberRangeResponse>> GetNumberingRangesAsync()
            {
                var responses = new List<NumberRangeResponse>();
                // This cloned context serves only the cache reads here; each query clones its own.
                using var dpCx = Cx.Clone(context);
                await LocalNotificationFuncs.SaveChangesAsync(notification,
                    "Consultando: Resolución(es) facturación electronica / doc soporte");
                var facturaEhP = await Cache.GetParmAsync<string>("FACE_IdDelSoftware", dpCx);
                var web1 = await GetNumberingRangeAsync(facturaEhP);
                if (web1 is not null)
                {
                    responses.AddRange(web1.ResponseList);
                }

                await LocalNotificationFuncs.SaveChangesAsync(notification,
                    "Consultando: Resolución (es) de facturación documento equivalente POS");

                var posEhP = await Cache.GetParmAsync<string>("FACE_DocEq_IdDelSoftware", dpCx);
                var web2 = await GetNumberingRangeAsync(posEhP);
                if (web2 is not null)
                {
                    responses.AddRange(web2.ResponseList);
                }

                return responses;
            }

            /// <summary>
            /// Returns null, not an exception, when the client cannot be created or any step
            /// throws. The failure is recorded in the shared estado instead.
            /// </summary>
            internal async Task<NumberRangeResponseList> GetNumberingRangeAsync(
                string software)
            {
                NumberRangeResponseList response = null;
                try
                {
                    using var dpCx = Cx.Clone(context);
                    // The client is built against its own state, so a failure of the other query
                    // already recorded in estado does not skip this one.
                    var estadoCliente = new EstadoProceso();
                    using var cl = await GetWcfClient(estadoCliente, dpCx, Ambiente.Produccion);
                    // Problems found while creating the client are merged into the shared estado.
                    estado.JoinSimple(estadoCliente);
                    if (cl is not null)
                    {
                        // The company NIT is passed as both identification arguments.
                        var nit = (await Cache.GetParmAsync<string>("StrNit", dpCx)).Trim();
                        // A null software parameter makes Trim throw, which the catch below
                        // records as an inconsistency.
                        response = await cl.GetNumberingRangeAsync(nit, nit, software.Trim());
                    }
                }
                catch (Exception ex)
                {
                    // The exception is recorded with the fixed label text as it stands.
                    estado.AddInconsistencia("", "FaceSoapHelper.GetStatusZip()", ex);
                }

                return response;
            }
        }

        private sealed class NumberingRangeMapper
        {
            public DapperContext context;

            /// <summary>
            /// Maps a range to a new document type that requires a resolution. The current
            /// consecutive is set one below the start, e.g. a range 1–5000 gives current 0, maximum
            /// 5000. A range without a TechnicalKey is named as a support document, and any other
            /// as an electronic sales invoice. The company id is read from cached company info with
            /// key 0.
            /// </summary>
            internal async Task<Merlin_TiposDocumentos> ToDocumentTypeAsync(
                NumberRangeResponse rango)
            {
                var docFace = new Merlin_TiposDocumentos
                {
                    StrPrefijoDocumento = rango.Prefix,
                    NumConsecutivoInicial = rango.FromNumber,
                    NumConsecutivoMaximo = rango.ToNumber,
                    NumConsecutivoActual = rango.FromNumber - 1,
                    StrNombreDocumento = rango.TechnicalKey is null
                        ? Labels.FACE_DocumentoSoporte
                        : Labels.FACE_FacturaDeVentaElectronica,
                    BitRequiereResolucion = true,
                    IntIdEmpresa =
                        (await Cache.GetAsync<InfoEmpresa>(0, context, false)).IntIdEmpresa
                };
                return docFace;
            }
        }

        /// <summary>
        /// Starts signing tasks and collects the paths of the signed XML files. The caller must
        /// await every task in firmados before reading xmlPaths or the queue entries' file names.
        /// </summary>
        private sealed class SigningScope
        {
            public FaceDocumentsContainer holder;

            public List<string> xmlPaths;

            public List<Task> firmados;

            internal void StartSigning(EvvaRex_FACE_SendQueue docInfo, IFaceDoc doc)
            {
                // The task runs on the thread pool and is not awaited here, so several documents
                // can be signed at once.
                Task c = Task.Run(async delegate {
                    var path = await SignDocAsync(docInfo, doc, holder.EstadoValidar, holder.Context);
                    // Concurrent tasks add to the same list, which is not thread-safe, hence the
                    // lock. Paths end up in completion order, not start order.
                    lock (xmlPaths)
                    {
                        xmlPaths.Add(path);
                    }
                    // Only the file name is stored on the queue entry; the full path stays in
                    // xmlPaths.
                    docInfo.NombreArchivoXML = Path.GetFileName(path);
                });
                firmados.Add(c);
            }
        }


        /// <summary>
        /// Carries the context used to link the new document type to its module.
        /// </summary>
        private sealed class ApplicationResponseSetup
        {
            public DapperContext context;
        }

        private sealed class ApplicationResponseSetupConnection
        {
            public DapperContext dpCx;

            public ApplicationResponseSetup setup;

            /// <summary>
            /// Creates the "APPR" document type through dpCx, then associates it with the
            /// electronic-invoice module through the setup's context.
            /// </summary>
            internal async Task CreateDocumentTypeAsync()
            {
                var docAPPR = await TipoDocFuncs.CrearTipoDocumento("APPR", Labels.FACE_NombreDocApplicationResponse,
                    dpCx);
                await TipoDocFuncs.AsociarDocumentoAModuloAsync(docAPPR, Modules.FacturaElectronica, setup.context);
            }
        }

        private sealed class EventResponseBuilder
        {
            public FACE_Doc_Evento doc;

            public DocumentResponseType response;

            /// <summary>
            /// Only event 31 gets listID and name, taken from its PeriodoAAjustar tag. Both
            /// response and its ResponseCode must already exist, and a missing tag would throw.
            /// </summary>
            internal async Task ApplyAdjustmentPeriodAsync()
            {
                if (doc.InfoEvento.IdEvento == 31)
                {
                    var tag = await doc.InfoEvento.GetTagByGroup(EvvaRexTagsGroups.PeriodoAAjustar, doc.Context);
                    response.Response.ResponseCode.listID = tag.Codigo.Trim();
                    response.Response.ResponseCode.name = tag.NombreTag.Trim();
                }
            }

            /// <summary>
            /// The referenced document's id comes from its header, its UUID carries the environment
            /// number as schemeID, and its type comes from DocReferencedType. The issuer party may
            /// be null or empty, depending on BuildIssuerPartyAsync.
            /// </summary>
            internal async Task<DocumentResponseType> BuildResponseAsync()
            {
                DocumentResponseType responseType = new DocumentResponseType
                {
                    Response = new ResponseType
                    {
                        ResponseCode = new CodeType() { Value = doc.Evento.ResponseCode },
                        Description = new List<TextType> { new TextType { Value = doc.Evento.EventDescription } }
                    }
                    ,
                    DocumentReference = new List<DocumentReferenceType>
                    {
                        new()
                        {
                            ID = new IdentifierType()
                            {
                                Value = FaceFuncsGen.GetDocumentId(doc.DocInfo.EncabezadoDoc)
                            },
                            UUID =
                                new IdentifierType()
                                {
                                    Value = doc.DocInfo.EncabezadoDoc.FaceUUID,
                                    schemeID = ((int)doc.Ambiente).ToString().Trim(),
                                    schemeName = "CUFE-SHA384"
                                },
                            DocumentTypeCode = new CodeType() { Value = doc.DocReferencedType }
                        }
                    },
                    IssuerParty = await BuildIssuerPartyAsync()
                };
                return responseType;
            }

            /// <summary>
            /// Unlike BuildResponseAsync, the reference id is the trimmed purchase reference, and
            /// the UUID has no schemeID.
            /// </summary>
            internal async Task<DocumentResponseType> BuildPurchaseResponseAsync()
            {
                DocumentResponseType responseType = new DocumentResponseType
                {
                    Response = new ResponseType
                    {
                        ResponseCode = new CodeType() { Value = doc.Evento.ResponseCode },
                        Description = new List<TextType> { new TextType { Value = doc.Evento.EventDescription } }
                    }
                    ,
                    DocumentReference = new List<DocumentReferenceType>
                    {
                        new()
                        {
                            ID = new IdentifierType()
                            {
                                Value = doc.DocInfo.EncabezadoDoc.StrDocReferenciaCompras.Trim()
                            },
                            UUID =
                                new IdentifierType()
                                {
                                    Value = doc.DocInfo.EncabezadoDoc.FaceUUID,
                                    schemeName = "CUFE-SHA384"
                                },
                            DocumentTypeCode = new CodeType() { Value = doc.DocReferencedType }
                        }
                    },
                    IssuerParty = await BuildIssuerPartyAsync()
                };
                return responseType;
            }

            /// <summary>
            /// The issuer is the third party of the logged-in user. If none is found, a
            /// LoginProblem notification is saved for the base document, with an empty estado as
            /// its inconsistency source, and null is returned.
            /// </summary>
            internal async Task<PartyType> BuildIssuerPartyAsync()
            {
                var estado = new EstadoProceso();
                Merlin_Contratos recibidoPor = await TerceroFuncs.GetTerceroByLoginName(doc.Context);
                if (recibidoPor is null)
                {
                    await LocalNotificationFuncs.SaveChangesAsync(
                        LocalNotificationFuncs.AddInconsistences(
                            LocalNotificationFuncs.Get(Modelos.Shared.CentroDeNotificaciones.Notification.LoginProblem,
                                doc.InfoEvento.StrIdDocumentoBase, doc.Context), estado), null);
                    return null;
                }

                var tipoIdentificacion = doc.DocInfo.InfoComun.TiposIdentificacion
                    .Where(x => x.IntIdTipoIdentificacion == recibidoPor.IntIdTipoIdentificacion).FirstOrDefault();
                // Tag validation problems for the identification type are merged into the
                // document's validation state rather than stopping the build.
                doc.EstadoValidar.JoinSimple(
                    await tipoIdentificacion.ValidarEtiquetas(doc.Context,
                        new List<EvvaRexTagsGroups>() { EvvaRexTagsGroups.TipoDeDocumentoEmisorDian }));
                var tag = await tipoIdentificacion.GetTagByGroup(EvvaRexTagsGroups.TipoDeDocumentoEmisorDian,
                    doc.Context);
                // Without the DIAN issuer document-type tag, an empty party is returned instead of
                // null.
                if (tag is null)
                {
                    return new PartyType();
                }

                PartyType responseType = new PartyType
                {
                    Person = new List<PersonType>
                    {
                        new()
                        {
                            ID = new IdentifierType()
                            {
                                Value = recibidoPor.StrNitUsuario.Trim(),
                                schemeID = recibidoPor.IntDigitoVerificacion.ToString().Trim(),
                                schemeName = tag.Codigo.Trim()
                            },
                            FirstName = new NameType() { Value = recibidoPor.PrimerNombre + " " + recibidoPor.SegundoNombre },
                            FamilyName = new NameType() { Value = recibidoPor.PrimerApellido + " " + recibidoPor.SegundoApellido },
                            JobTitle = new TextType() { Value = ((recibidoPor.ColaboradorCargo.IsNullOrEmptyOrWhiteSpace()) ? "General" : recibidoPor.ColaboradorCargo.Trim()) },
                            OrganizationDepartment = new TextType() { Value = "General" }
                        },
                    }
                };
                return responseType;
            }
        }

        /// <summary>
        /// Holds the event, environment and context for an event workflow; it has no behavior of
        /// its own.
        /// </summary>
        private sealed class EventScope
        {
            public EvvaRex_FACE_EventosPorDocumento infoEvento;

            public Ambiente ambiente;

            public DapperContext context;
        }

        /// <summary>
        /// Pairs a second DapperContext with an EventScope, in the same way MailDocumentConnection
        /// does for mailing.
        /// </summary>
        private sealed class EventConnection
        {
            public DapperContext dpCx;

            public EventScope scope;
        }
    }
}
