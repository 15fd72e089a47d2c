/*
 * Links this process to SignalR messaging in order to request and carry out remote document
 * printing. The static constructor creates a client whose handler deserializes each incoming
 * message. For PrintDocumentById, it prints the document whose id is the message key, using the
 * default context. RequestPrintDocumentById sends that message type with the local machine name
 * plus the context's machine and user names, tagged with the Commercial source. Start has an empty
 * body; calling it only makes sure the static constructor has run and the listener is registered.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Code;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.SignalRMessaging;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Notifications
{
    public static class SignalRFuncsAdmin
    {
        static SignalRFuncsAdmin()
        {
            // The client instance is discarded; what receives messages is the handler passed to
            // it.
            _ = new SignalRClient(SignalRListener_MessageReceived);
        }

        /// <summary>
        /// Because this is async void, exceptions cannot reach the caller. Every failure is caught
        /// and written only to the debug output.
        /// </summary>
        private static async void SignalRListener_MessageReceived(object sender, SignalREventArgs e)
        {
            try
            {
                await ProcesarMensaje(e.MessageType, e.MessageInfo, e.Source);
            }
            catch (Exception ex)
            {
                Debug.WriteLine($"Error procesando mensaje en administrativo: {ex}");
            }
        }

        private static async Task ProcesarMensaje(MessageType messageType, string messageInfo, SignalRSource source)
        {
            var info = messageInfo.FromZJson<MessageInfoBase>();

            Debug.WriteLine($"Mensaje recibido en administrativo: Sender={info.MessageSender}, Target={info.MessageTarget}, Tipo={info.MessageType}");

            // Message types other than PrintDocumentById are logged above and otherwise ignored.
            switch (messageType)
            {
                case MessageType.PrintDocumentById:
                    await ImprimirDocumentoAsync(info, source);
                    break;
            }
        }

        private static async Task ImprimirDocumentoAsync(MessageInfoBase messageInfo, SignalRSource source)
        {
            // Prints with Cx.Default(), not with any context carried by the message.
            await EngineFuncs.PrintDocumentByDocId((string)messageInfo.MessageKey, Cx.Default());
        }


        public static void RequestPrintDocumentById(string documentId, DapperContext context)
        {


            SignalRClient.SendMessage(new MessageInfoBase(MessageType.PrintDocumentById, documentId,
                                                           Environment.MachineName, context.MachineName, context.UserName),
                                                            SignalRSource.Commercial);
        }


        public static void Start()
        {


        }
    }

}
