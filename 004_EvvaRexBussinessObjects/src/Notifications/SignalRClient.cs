using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Code;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.SignalRMessaging;

namespace EvvaRex.BussinessObjects.Notifications
{
    /// <summary>
    /// Client of the "Notifications" SignalR hub of the services URL: one connection per process, made on
    /// first use, that raises MessageReceived for every SendMessage the hub broadcasts and sends messages to
    /// the other sessions.
    /// </summary>
    public class SignalRClient
    {
        private static HubConnection connection;
        private static IHubProxy proxy;

        public static event EventHandler<SignalREventArgs> MessageReceived;

        public SignalRClient(EventHandler<SignalREventArgs> messageReceived)
        {
            MessageReceived += messageReceived;
            _ = ConnectAsync();
        }

        private static async Task<IHubProxy> ConnectAsync()
        {
            if (connection == null || connection.State == ConnectionState.Disconnected)
            {
                connection = new HubConnection(ServicesFactory.SelectServicesUrl(), "userId=" + Environment.MachineName);
                proxy = connection.CreateHubProxy("Notifications");
                proxy.On<MessageType, string>(SignalRMethods.SendMessage.ToString(), (messageType, messageInfo) =>
                    MessageReceived?.Invoke(null, new SignalREventArgs
                    {
                        MessageType = messageType,
                        MessageInfo = messageInfo,
                        Source = messageInfo.FromZJson<MessageInfoBase>().Source
                    }));
                try
                {
                    await connection.Start();
                }
                catch (Exception ex)
                {
                    // No hub reachable: the next send tries again.
                    Debug.WriteLine("SignalRClient: " + ex.Message);
                }
            }
            return proxy;
        }

        /// <summary>Fire-and-forget: a failed send is only traced.</summary>
        public static async void SendMessage(MessageInfoBase info, SignalRSource source)
        {
            try
            {
                info.Source = source;
                var hub = await ConnectAsync();
                await hub.Invoke(SignalRMethods.SendMessage.ToString(), info.MessageType, info.ToZJson());
            }
            catch (Exception ex)
            {
                Debug.WriteLine("SignalRClient.SendMessage: " + ex.Message);
            }
        }
    }
}
