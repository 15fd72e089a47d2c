/*
 * Builds the toolbar commands of an engine document and a few follow-up actions around it. Each
 * factory first checks the module, processing mode, annulled or dummy state, security or
 * electronic-invoice (FACE) status, and returns null when the command should not be offered.
 * Otherwise it returns a DelegateCommandBase with a caption, an image and an Index; Index values
 * here run from 2 to 999. Commands act in one of three ways: Messenger messages addressed by
 * doc.MyGuid, tasks queued through TaskFuncs.PutTaskAsync, or remote API calls whose base64 zipped
 * JSON replies are decoded into EvvaRexSoaResult. Outcomes are reported by adding or removing
 * messages on doc.Header.EstadoValidar.
 */
#region Using

using Dapper;
using System;
using System.Linq;
using Newtonsoft.Json;
using System.Windows;
using System.Data.Common;
using EvvaRex.Common;
using System.Threading.Tasks;
using BO = EvvaRex.BussinessObjects;
using System.Collections.Generic;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.DocEngine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.BussinessObjects.Tasks;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.BussinessObjects.Cartera;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Api.AppClient;
using YamlDotNet.Helpers;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;

#endregion

namespace EvvaRex.BussinessObjects.DocEngine
{
    namespace Validations
    {
        public static partial class EngineFuncs
        {
            #region Plataforma

            /// <summary>
            /// The command does no import work itself: it sends a LaunchEngineCapture message for
            /// the CompraElectronica capture, addressed by doc.MyGuid, so whatever handles that
            /// message for this document performs the import.
            /// </summary>
            public static DelegateCommandBase ComandoImportarCompraFactElectronica(EngineDocument doc)
            {
                // Electronic purchase import is available only for module ComprasComprobanteEntrada; any other module
                // gets no button (null).
                if (doc.Header.IntIdModulo != (int)Modules.ComprasComprobanteEntrada) return null;

                // Enabled only while the document can be modified and has no detail lines yet,
                // whether Detail is null or empty, so an import is only offered on a document with
                // no lines.
                var cmd = new DelegateCommandBase(p =>
                {
                    // Ocupado is raised and lowered around a synchronous Send, so the busy flag
                    // lasts only as long as Send runs.
                    doc.Ocupado = true;
                    Modelos.Shared.Base.Messaging.Messenger.Default.Send(
                        new GenericMessage(MessageType.LaunchEngineCapture, string.Empty,
                            EngineCapturesEnum.CompraElectronica), doc.MyGuid);
                    doc.Ocupado = false;
                }, p => doc.CanBeModified && (doc.Detail == null || doc.Detail.Count() == 0));

                cmd.Caption = "Importar compra";
                cmd.ImageSource = "/EvvaRex.Recursos.Imagenes;component/Resources/Import-01-WF.png";
                // 997 puts it just before the confirmation command (998) and the annul command
                // (999).
                cmd.Index = 997;

                return cmd;
            }

            public static async Task<DelegateCommandBase> ComandoIniciarConfirmacionCompraElectronica(EngineDocument doc)
            {
                // The events are loaded before the module check, so this query runs for every
                // module. For example, one event still yields the command, while two events return
                // null.
                var eventos = await GetEventosPorDocumentoAsync(doc.Header.StrIdDocumento, doc.Context);
                // The command is offered only in module ComprasComprobanteEntrada and only while the document has at most
                // one event recorded; with two or more events no button is created.
                if (doc.Header.IntIdModulo != (int)Modules.ComprasComprobanteEntrada || eventos.Count() > 1) return null;

                // The action is the same CompraElectronica capture launch as the import command;
                // only the availability and enable rules differ.
                var cmd = new DelegateCommandBase(p =>
                {
                    doc.Ocupado = true;
                    Modelos.Shared.Base.Messaging.Messenger.Default.Send(
                        new GenericMessage(MessageType.LaunchEngineCapture, string.Empty,
                            EngineCapturesEnum.CompraElectronica), doc.MyGuid);
                    doc.Ocupado = false;
                }, p =>
                {
                    bool can = true;

                    // The dummy lookup runs synchronously, so can reflects its result.
                    can = !DocEsDummieById(doc.Header.StrIdDocumento, doc.Context);
                    return can;
                });

                cmd.Caption = "Confirma Compra";
                cmd.ImageSource = "/EvvaRex.Recursos.Imagenes;component/Resources/Document-Check.png";

                cmd.Index = 998;

                return cmd;
            }
            #endregion

            #region Comandos

            public static DelegateCommandBase ComandoImprimirDocumento(EngineDocument doc)
            {
                // Always enabled; printing is handed to PrintDocument with the whole document.
                var cmd = new DelegateCommandBase(async p => { await PrintDocument(doc); },
                    p => { return true; });

                cmd.Caption = "Imprimir";
                cmd.ImageSource = "/EvvaRex.Recursos.Imagenes;component/Resources/Printer.png";

                cmd.Index = 2;
                return cmd;
            }

            public static async Task<DelegateCommandBase> ComandoAnularDocumento(EngineDocument doc)
            {
                // Three gates, in order: a dummy document, an already annulled document, then the
                // Annul security permission. Because of short-circuiting, AuthorizeAsync is only
                // reached for non-dummy documents that are not annulled.
                if (await DocEsDummieAsync(doc) || doc.Header.BitEstadoAnulado || !await SeguFuncs.AuthorizeAsync(doc, SecurityFlags.Annul, AuthorizeMode.Simple, doc.Context)) return null;

                var cmd = new DelegateCommandBase(async p =>
                {
                    var par = new string[] {doc.Header.StrIdDocumento};

                    // Annulment is queued as the ADMINISTRATIVO_Anular task with the document id
                    // as its only parameter, and it is broadcast to other sessions.
                    await TaskFuncs.PutTaskAsync("ADMINISTRATIVO_Anular", par, doc.Context, DifundirAOtrasSessiones.Si);
                }, (p) => true);

                cmd.Caption = "Anular";
                cmd.ImageSource = "/EvvaRex.Recursos.Imagenes;component/Resources/Junk.png";

                cmd.Index = 999;
                return cmd;
            }

            public static DelegateCommandBase ComandoReprocesarCartera(EngineDocument doc)
            {
                // The command is built with placeholder delegates first so that the real
                // executeAction assigned below can reference cmd itself for Bussy and NotBussy.
                var cmd = new DelegateCommandBase(DummieExecute, DummieCanExecute);

                cmd.executeAction = async p =>
                {
                    // BeginOperation and OperationCompleted bracket the reprocessing for listeners
                    // on doc.MyGuid. ActualizaPanelCxC is sent afterwards so the receivables panel
                    // can refresh.
                    Messenger.Default.Send(new GenericMessage(MessageType.BeginOperation, null, null), doc.MyGuid);

                    cmd.Bussy();

                    doc.Ocupado = true;

                    // The third party to reprocess comes from the document configuration
                    // (Config.IdTercero), not from the header.
                    decimal tercero = doc.Config.IdTercero;

                    await CarteraFuncs.AplicarTerceroEnCarteraAsync(tercero, doc.Context);

                    var searchResults = new SearchResults()
                    {
                        Key = tercero
                    };
                    
                    doc.Ocupado = false;

                    Messenger.Default.Send(new GenericMessage(MessageType.OperationCompleted, null, null), doc.MyGuid);
                    Messenger.Default.Send(new GenericMessage(MessageType.ActualizaPanelCxC, null, null), doc.MyGuid);

                    cmd.NotBussy();
                };

                cmd.canExecute = p => true;

                cmd.Caption = "Reprocesar";
                cmd.ImageSource = "/EvvaRex.Recursos.Imagenes;component/Resources/Engineering.png";

                cmd.Index = 7;

                return cmd;
            }

            /// <summary>
            /// Placeholder can-execute that always returns true; ComandoReprocesarCartera replaces
            /// it before returning the command.
            /// </summary>
            private static bool DummieCanExecute(object arg)
            {
                return true;
            }

            /// <summary>
            /// Empty placeholder action; ComandoReprocesarCartera replaces it with its real
            /// executeAction.
            /// </summary>
            private static void DummieExecute(object obj)
            {
            }



            public static DelegateCommandBase ComandoFacturarRemisiones(EngineDocument doc)
            {
                // Documents that cannot be modified get no button. The can-execute check repeats
                // CanBeModified and also requires IsValid, because state can change after the
                // command is built.
                if (!doc.CanBeModified) return null;

                var cmd = new DelegateCommandBase(p =>
                {
                    Modelos.Shared.Base.Messaging.Messenger.Default.Send(
                        new GenericMessage(MessageType.LaunchEngineCapture, null,
                            EngineCapturesEnum.Facturacion), doc.MyGuid);
                }, p => { return (doc.CanBeModified && doc.IsValid); });

                cmd.Caption = "Remisiones";
                cmd.ImageSource = "/EvvaRex.Recursos.Imagenes;component/Resources/Bill.png";
                cmd.Index = 3;

                return cmd;
            }

            public static async Task<DelegateCommandBase> ComandoEnviarDocumentoFACEPorMail(EngineDocument doc)
            {
                // Without a document id there is nothing to look up remotely, so no command is
                // built.
                if (doc.Header.StrIdDocumento is null) return null;

                if (!(await EsDocumentoFace(doc))) return null;

                FaceInfoDocValidation enviadoObject = null;

                using (var svcClient = await ServicesFactory.GetAPIService())
                {
                    var svc = new FactE(svcClient);
                    try
                    {
                        // Asks the remote service whether this FACE document was already sent. The
                        // reply is a base64 zipped string holding an EvvaRexSoaResult, whose
                        // Result, when it is a string, is itself JSON for FaceInfoDocValidation.
                        var respuesta = await svc.GetDocumentSentInfoAsync(UserCredentials.Serialized, doc.Header.StrIdDocumento);
                        var result = JsonConvert.DeserializeObject<EvvaRexSoaResult>(respuesta.UnzipBase64String());

                        if (result.Result is string resultS)
                            enviadoObject = JsonConvert.DeserializeObject<FaceInfoDocValidation>(resultS);
                    }
                    catch (Exception ex)
                    {
                        // On failure, the exception is recorded on the header and enviadoObject
                        // stays null, so the checks below then return no command.
                        doc.Header.EstadoValidar.AddInconsistencia("", "EngineFuncsComands.ComandoEnviarDocumentoFACEPorMail()", ex);
                    }
                }

                // The command exists only when the sent-info was obtained and reports Enviado. The
                // can-execute lambda captures this same object, so it keeps the value read here
                // (true) for the command's lifetime.
                if (enviadoObject == null) return null;

                if (!enviadoObject.Enviado) return null;


                var cmd = new DelegateCommandBase(async p =>
                {
                    // Both mail status messages from any earlier attempt are cleared first, so the
                    // header reflects only this send.
                    doc.Header.EstadoValidar.RemoveError(Errors.GENERAL_DocumentoProgramadoParaEnvio);
                    doc.Header.EstadoValidar.RemoveError(Errors.GENERAL_DocumentoEnviadoPorCorreo);
                    var localResultObject = false;
                    using (var svcClient = await ServicesFactory.GetAPIService())
                    {
                        var svc = new FactE(svcClient);
                        try
                        {
                            var model = new ApiGenericModel(doc.Context.GetCredentials())
                                .Add(ApiParm.IdDocumento, doc.Header.StrIdDocumento);

                            // A scheduled-for-sending warning is shown while the remote call runs
                            // and is removed once a reply is decoded.
                            doc.Header.EstadoValidar.HandleError(true,
                                Errors.GENERAL_DocumentoProgramadoParaEnvio, null, TipoInconsistencia.Advertencia);
                            var respuesta = await svc.SendFaceDocToCustomerAsync(model.ToZJson());
                            var result = JsonConvert.DeserializeObject<EvvaRexSoaResult>(respuesta.UnzipBase64String());

                            if (result.Result is string resultS) localResultObject = JsonConvert.DeserializeObject<bool>(resultS);

                            doc.Header.EstadoValidar.RemoveError(Errors.GENERAL_DocumentoProgramadoParaEnvio);
                            // Exactly one outcome message is raised: information when the remote
                            // result has no inconsistencies, an error otherwise. The remote
                            // inconsistencies are then merged into the header.
                            doc.Header.EstadoValidar.HandleError(!result.EstadoValidar.TieneInconsistencias,
                                Errors.GENERAL_DocumentoEnviadoPorCorreo, null, TipoInconsistencia.Informacion);
                            doc.Header.EstadoValidar.HandleError(result.EstadoValidar.TieneInconsistencias,
                                Errors.NOTIFICACIONES_ErrorEnviandoMail, null, TipoInconsistencia.Error);

                            doc.Header.EstadoValidar.JoinSimple(result.EstadoValidar);
                        }
                        catch (Exception ex)
                        {
                            // If the call throws, the scheduled-for-sending warning added above
                            // stays on the header next to the recorded exception.
                            doc.Header.EstadoValidar.AddInconsistencia("", "EngineFuncs.ComandoEnviarDocumentoPorMail()",
                                ex);
                        }
                    }
                }, p => enviadoObject.Enviado);
                cmd.Caption = "Enviar eF@ct XML/PDF";
                cmd.ImageSource = "/EvvaRex.Recursos.Imagenes;component/Resources/Mail all-WF.png";
                cmd.Index = 5;

                return cmd;
            }

            public static DelegateCommandBase ComandoEnviarDocumentoPdfPorMail(EngineDocument doc)
            {
                // Sends through the Documentos service and passes doc.MyGuid along. Only the
                // scheduled-for-sending warning is set here; the reply is decoded, but no success
                // or error message is added to the header.
                var cmd = new DelegateCommandBase(async p =>
                {
                    doc.Header.EstadoValidar.RemoveError(Errors.GENERAL_DocumentoEnviadoPorCorreo);
                    doc.Header.EstadoValidar.RemoveError(Errors.GENERAL_DocumentoProgramadoParaEnvio);
                    var localResultObject = false;
                    using (var svcClient = await ServicesFactory.GetAPIService())
                    {
                        var svc = new Documentos(svcClient);
                        try
                        {
                            doc.Header.EstadoValidar.HandleError(true,
                                Errors.GENERAL_DocumentoProgramadoParaEnvio, null, TipoInconsistencia.Advertencia);
                            var respuesta = await svc.SendDocToCustomerAsync(
                                UserCredentials.Serialized, doc.Header.StrIdDocumento, doc.MyGuid);
                            var result = JsonConvert.DeserializeObject<EvvaRexSoaResult>(respuesta.UnzipBase64String());

                            if (result.Result is string resultS)
                            {
                                localResultObject = JsonConvert.DeserializeObject<bool>(resultS);
                            }
                        }
                        catch (Exception ex)
                        {
                            doc.Header.EstadoValidar.AddInconsistencia("",
                                "EngineFuncs.ComandoEnviarDocumentoPorMail()", ex);
                        }
                    }
                }, p => !DocEsDummieById(doc.Header.StrIdDocumento, doc.Context));

                cmd.Caption = "Enviar PDF";
                cmd.ImageSource = "/EvvaRex.Recursos.Imagenes;component/Resources/Mail all-WF.png";
                cmd.Index = 6;
                return cmd;
            }


            #endregion

            
            /// <summary>
            /// Offered only for FACE documents that are not dummies and have already been sent. The
            /// action loads this document's RESPONDERDIAN local notification and saves it with a
            /// manual close command added.
            /// </summary>
            public static async Task<DelegateCommandBase> ComandoAceptacionTacita(EngineDocument doc)
            {
                if ((await EsDocumentoFace(doc) && !(await DocEsDummieAsync(doc)))
                    && await DocumentoFaceEnviado(doc))
                {
                    var cmd = new DelegateCommandBase(async (p) =>
                    {

                        // Works on a cloned context that is disposed after the save, so the
                        // document's own context is not disposed.
                        using (DapperContext dpCx = Cx.Clone(doc.Context))
                        {
                            var notification = LocalNotificationFuncs.Get(Notification.RESPONDERDIAN, doc.Header.StrIdDocumento, dpCx);
                            await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddManualCloseCommand(notification));
                        }

                    }, p => true);

                    cmd.Caption = "Aceptar Tácitamente";
                    cmd.ImageSource = "/EvvaRex.Recursos.Imagenes;component/Resources/Agreement-01.png";
                    cmd.Index = 8;

                    return cmd;
                }
                else
                    return null;

            }


            /// <summary>
            /// Same FACE and non-dummy gate as ComandoAceptacionTacita, but for documents not yet
            /// sent. It is enabled only with no functional errors, at least one detail line and no
            /// line carrying inconsistencies.
            /// </summary>
            public static async Task<DelegateCommandBase> ComandoReenviarDocumentoFACE(EngineDocument doc)
            {
                if ((await EsDocumentoFace(doc) && !(await DocEsDummieAsync(doc))) 
                    && !await DocumentoFaceEnviado(doc))
                {
                    var cmd = new DelegateCommandBase(async (p) =>
                    {
                        await SendFaceDocument(doc);
                    }, (p) =>
                    {
                        return !doc.TieneErroresFuncionales() && doc.Detail.Count() > 0
                          && doc.Detail.Where(x => x.EstadoValidar.TieneInconsistencias).Count() == 0;
                    });


                    cmd.Caption = "Reenviar DIAN";
                    cmd.ImageSource = "/EvvaRex.Recursos.Imagenes;component/Resources/MailSync-WF.png";
                    cmd.Index = 7;

                    return cmd;
                }
                else
                    return null;

            }


            /// <summary>
            /// Both flags are checked independently, so a configuration can open a new document
            /// window and also close the current tab.
            /// </summary>
            public static async Task LaunchTaskDocConfigBased(EngineDocument doc)
            {
                if (doc.Config.AbrirNuevaVentanaAlConfirmar)
                    await TaskFuncs.PutTaskAsync("ADMINISTRATIVO_NewEngineDocument", new string[] { doc.Config.EngineDocumentViewTaskId }, doc.Context, DifundirAOtrasSessiones.Si);

                // The close request carries the tab's MyTabGuid, not the document's MyGuid, and
                // uses the message type itself as the token.
                if (doc.Config.CerrarVentanaAlConfirmar)
                    Messenger.Default.Send(new GenericMessage(MessageType.CloseTabByGuid, doc.MyTabGuid, null), MessageType.CloseTabByGuid);
            }

            public static async Task LaunchTaskDocConfigBased(string idDoc, DapperContext context)
            {
                // The document is loaded in Edicion mode only to read its configuration, which
                // supplies the view task id.
                EngineDocument doc = await LoadDocument(idDoc, ModoProcesamiento.Edicion, context, null, false);

                // Passes the document id after the view task id, so the opened view is for this
                // document. Unlike the other overload, no configuration flag is consulted.
                await TaskFuncs.PutTaskAsync("ADMINISTRATIVO_NewEngineDocument", new string[] { doc.Config.EngineDocumentViewTaskId, idDoc }, doc.Context, DifundirAOtrasSessiones.Si);
            }


            public static DelegateCommandBase ComandoGestionarEtiquetasDocumento(EngineDocument doc)
            {
                // Tag management is offered only in Edicion mode and only when at least one tag
                // group is configured.
                if (doc.Config.ModoProcesamiento != ModoProcesamiento.Edicion) return null;

                if (doc.Config.GruposEtiquetas == null || doc.Config.GruposEtiquetas.Count == 0) return null;

                // Enabled only while the document can be modified and has a non-blank document id.
                var cmd = new DelegateCommandBase(async (p) =>
                {
                    using (DapperContext dpCx = Cx.Clone(doc.Context))
                    {
                        try
                        {
                            // Only headers implementing IEtiquetable can be tagged; for any other
                            // header the action does nothing.
                            if (doc.Header is IEtiquetable etiquetable)
                            {
                                var etiquetaInfo = await etiquetable.GetInfoCaptura(doc.Config.GruposEtiquetas, dpCx);

                                etiquetaInfo.Descripcion = "Etiquetas ";

                                var dialog = PlatformObjects.UIPlatform.CapturarEtiquetaDialog(etiquetaInfo);
                                var result = PlatformObjects.UIPlatform?.ShowDialog(dialog);

                                // A null dialog result is treated the same as a cancel.
                                if (result ?? false)
                                {
                                    // Confirming with nothing selected leaves the existing
                                    // Config.Tags unchanged rather than clearing it.
                                    if (etiquetaInfo.HayEtiquetasSelecciondas())
                                    {
                                        var etiquetasSeleccionadas = etiquetaInfo.GetEtiquetasSeleccionadas();

                                        var listaEtiquetas = new List<EvvaRexTags>();

                                        foreach (var grupo in etiquetasSeleccionadas.DetalleGrupos)
                                        {
                                            foreach (var tag in grupo.Tags)
                                            {
                                                // Each selected tag id is cast straight to
                                                // EvvaRexTags, so ids are expected to match the
                                                // enum values.
                                                listaEtiquetas.Add((EvvaRexTags)tag.IdTag);
                                            }
                                        }

                                        // The whole tag list is replaced by the selection
                                        // flattened across all groups; the same tag selected in
                                        // two groups appears twice.
                                        doc.Config.Tags = listaEtiquetas;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            doc.Header.EstadoValidar.AddInconsistencia("", "EngineFuncs.ComandoGestionarEtiquetasDocumento()", ex);
                        }
                    }
                }, p => doc.CanBeModified && !doc.Header.StrIdDocumento.IsNullOrEmptyOrWhiteSpace());

                cmd.Caption = "Etiquetas ";
                cmd.ImageSource = "/EvvaRex.Recursos.Imagenes;component/Resources/Tag-03.png";
                cmd.Index = 8;

                return cmd;
            }

            
            /// <summary>
            /// Resolves the cash register associated with the current station, then hands it to the
            /// overload that takes the register.
            /// </summary>
            public static async Task<Merlin_Movimientos_Caja_CteX_Enc> CreateCorteXByEstacion(DapperContext context)
            {
                var caja = await GetCajaAsociadaAsync(context);

                return await CreateCorteXByEstacion(caja, context);
            }

            /// <summary>
            /// Looks up the register by id on a cloned context that is disposed when the using
            /// block ends; the X cut is created with the caller's original context.
            /// </summary>
            public static async Task<Merlin_Movimientos_Caja_CteX_Enc> CreateCorteXByEstacion(int idCaja, DapperContext context)
            {
                using (var dpCx = Cx.Clone(context))
                {
                    var caja = await GetCajaByIdAsync(idCaja, dpCx);

                    return await CreateCorteXByEstacion(caja, context); 
                }
            }

        }
    }
}
