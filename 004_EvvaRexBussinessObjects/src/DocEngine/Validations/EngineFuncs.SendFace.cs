/*
 * Sends an already confirmed electronic document to the tax authority when SePuedeEnviarAsync
 * allows it, and tells the caller whether to offer printing. On a cloned context it records the
 * pending-approval notice in estado and rewrites the document's PendingToInvoiceInWebIntegration
 * notification as a logged API command that carries the same model. It then runs Push and calls
 * the web API synchronously. A failure of that call is recorded in estado instead of being thrown.
 */
using System;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;
using static EvvaRex.BussinessObjects.DataRepository.SrvFuncs;
using EvvaRex.Modelos.Shared.Api.AppClient;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Envía a la DIAN un documento ya confirmado fuera del motor (editor interactivo): el mismo envío que
        /// SendFaceDocument(EngineDocument), con el documento dado por su id, módulo, guid de la sesión y estado.
        /// </summary>
        /// <returns>AskFirst->Preguntar antes de imprimir el documento, DoNotPrint->No enviar a imprimir el documento.</returns>
        public static async Task<PrintAfterSend> SendFaceDocument(string idDoc, Modules module, string guid, EstadoProceso estado, DapperContext context)
        {
            PrintAfterSend retVal = PrintAfterSend.DoNotPrint;
            // When the document may not be sent, nothing is recorded or called and DoNotPrint is
            // returned.
            if (await SePuedeEnviarAsync(idDoc, module, context))
            {
                estado.HandleError(true, Errors.FACE_ImpresionPendienteDeAprobacionDian, tipo: TipoInconsistencia.Informacion);
                using (var dpCx = Cx.CloneOrDefault(context))
                {
                    var model = new ApiGenericModel(dpCx.GetCredentials())
                        .Add(ApiParm.idENC, idDoc)
                        .Add(ApiParm.Context, guid);
                    // The calls run innermost first: the notification is read, its added options
                    // are removed, its description is replaced, the ApiNotify command with model
                    // is attached, its profile is set to Log, and only then is it saved.
                    await LocalNotificationFuncs.SaveChangesAsync(
                        LocalNotificationFuncs.ChangeProfile(
                            LocalNotificationFuncs.AddApiCommand(
                                LocalNotificationFuncs.ChangeDescriptionTo(
                                    LocalNotificationFuncs.RemoveAddedOptions(
                                        LocalNotificationFuncs.Get(Notification.PendingToInvoiceInWebIntegration, idDoc, dpCx))
                                , "Solicitando envío de documento electrónico.")
                            , NCOperations.ApiNotify, model)
                        , NotificationProfile.Log));
                    await Push(idDoc, null, dpCx);
                    using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService())
                    {
                        try
                        {
                            // The web call receives the same model that was attached to the
                            // notification, with the credentials, idENC and session guid,
                            // serialized by ToZJson(false).
                            await new FactE(svcClient).EnviarDocumentoSyncAsync(model.ToZJson(false));
                        }
                        catch (Exception ex)
                        {
                            // Any exception from the web call becomes an inconsistency in estado,
                            // and the method still goes on to return AskFirst.
                            estado.AddInconsistencia("", "InteractiveDocumentsBO.SendFaceDocument()", ex);
                        }
                    }
                    // AskFirst is returned for every sendable document, whether or not the web
                    // call above succeeded.
                    retVal = PrintAfterSend.AskFirst;
                }
            }
            return retVal;
        }
    }
}
