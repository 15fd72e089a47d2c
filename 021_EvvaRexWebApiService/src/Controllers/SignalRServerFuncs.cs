using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Code;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.SignalRMessaging;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.WebApi.Service.Controllers
{
    /// <summary>
    /// Funciones relacionadas con conexiones SIGNALR desde el servidor
    /// </summary>
    public static class SignalRServerFuncs
    {
        /// <summary>
        /// States in which the existing hub connection is kept. Any other state, such as
        /// Disconnected, causes the hub to be rebuilt.
        /// </summary>
        private static ConnectionState[] _validStates;

        public static event EventHandler<SignalREventArgs> MessageReceived;

        private static HubInfo hub { get; set; }

        private static readonly SemaphoreSlim _hubLock = new SemaphoreSlim(1, 1);

        static SignalRServerFuncs()
        {
            _validStates = new[] { ConnectionState.Reconnecting, ConnectionState.Connected, ConnectionState.Connecting };
        }

        /// <summary>
        /// Solicita a los clientes la impresión de un documento
        /// </summary>
        /// <param name="documentId"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task RequestPrintDocumentById(string documentId, DapperContext context)
        {
            // The sender is this server's machine name and the target is the client machine taken
            // from the context, so only that client is meant to print the document.
            await BroadCastMessage(new MessageInfoBase(MessageType.PrintPosDocument, documentId, Environment.MachineName, context.MachineName, context.UserName), context);
        }

        /// <summary>
        /// Envía un mensaje a través del hub
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        private static async Task BroadCastMessage(MessageInfoBase info, DapperContext context)
        {
            Debug.WriteLine($"Mensaje enviado desde servidor : Sender={info.MessageSender}, Target={info.MessageTarget}, Tipo={info.MessageType}");
            // This makes sure a live hub exists before Invoke runs. If initialization failed, hub
            // is null and the Invoke below throws.
            await GetServerHub();
            await hub.NotificationsProxy.Invoke(SignalRMethods.SendMessage.ToString(), info.MessageType, info.ToZJson());
        }

        /// <summary>
        /// Obtiene el hub del servidor, creándolo o reconectándolo si es necesario
        /// </summary>
        /// <returns></returns>
        private static async Task GetServerHub()
        {
            // The hub is shared static state, so building or rebuilding it is serialized.
            await _hubLock.WaitAsync();
            try
            {
                if (hub == null)
                    await InitializeHubInfo();
                // This runs even after a fresh initialize. If initialize failed and left hub null,
                // ReconnectHub tries to initialize again.
                await ReconnectHub();
            }
            finally
            {
                _hubLock.Release();
            }
        }

        private static void WriteTolog(String text)
        {
            string filename = "SignalRServerLog.txt";
            // A new listener is added on every call and Trace.Close closes all listeners, so each
            // write re-registers the file target.
            TextWriterTraceListener myTextListener = new TextWriterTraceListener(filename);
            Trace.Listeners.Add(myTextListener);
            //Write output to the file.
            Trace.WriteLine(text);
            //Flush and close the file.
            Trace.Flush();
            Trace.Close();
        }

        /// <summary>
        /// Process messages received from server
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="messageInfo"></param>
        /// <param name="source"></param>
        private static void ProcesarMensaje(MessageType messageType, string messageInfo, SignalRSource source)
        {
            var e = new SignalREventArgs();
            e.MessageType = messageType;
            e.MessageInfo = messageInfo;
            e.Source = source;
            // The event is raised with a null sender because the class is static.
            MessageReceived?.Invoke(null, e);
        }

        /// <summary>
        /// Inicializa la información básica del hub
        /// </summary>
        internal static async Task InitializeHubInfo()
        {
            try
            {
                hub = new HubInfo();
                hub.Url = ServicesFactory.SelectServicesUrl();
                // The connection identifies itself to the hub through the query string as the
                // server user.
                hub.Connection = new HubConnection(hub.Url, "userId=signalRserver");
                hub.NotificationsProxy = hub.Connection.CreateHubProxy("Notifications");

                // Incoming print requests are only traced on the connection, and this server does
                // not act on them.
                hub.NotificationsProxy.On<string, string>("PrintPosDocument", (string messagetype, string messageinfo) =>
                {
                    hub.Connection.TraceWriter.WriteLine(string.Format("{0}:{1}", messagetype, DateTime.Now));
                });

                //Manejo los mensajes genéricos.
                hub.NotificationsProxy.On<MessageType, string>(SignalRMethods.SendMessage.ToString(), (MessageType messagetype, string messageinfo) =>
                {
                    ProcesarMensaje(messagetype, messageinfo, hub.Source);
                });

                // Any failure while building or starting the connection resets hub to null, so the
                // next call tries again from scratch.
                await hub.Connection.Start();
            }
            catch (Exception ex)
            {
                WriteTolog(ex.Message);
                WriteTolog(ex.StackTrace);
                hub = null;
            }
        }

        /// <summary>
        /// Reinicia la conexión al Hub
        /// </summary>
        /// <returns></returns>
        internal async static Task ReconnectHub()
        {
            // A null hub is rebuilt like a missing or broken connection.
            if (hub?.Connection == null || !_validStates.Contains(hub.Connection.State))
                await InitializeHubInfo();
        }

        #region Hub Info
        private class HubInfo
        {
            public HubConnection Connection { get; set; }
            public SignalRSource Source { get; set; }
            public string Url { get; set; }
            public IHubProxy NotificationsProxy { get; set; }
        }
        #endregion
    }
}
