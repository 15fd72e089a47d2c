/*
 * Relays notifications over SignalR, either to every connected client or to a single user. Users
 * are matched through the IUserIdProvider that WebApiConfig registers.
 */
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.SignalRMessaging;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using System;

namespace EvvaRex.WebApi.Service.Hubs
{
    /// <summary>
    /// Clients address this hub as "Notifications", not by its class name.
    /// </summary>
    [HubName("Notifications")]
    public class NotificationsHub : Hub
    {
        public void Send(string name, string message)
        {
            this.Clients.All.broadcastMessage(name, message);

            this.Clients.All.ReceiveMessage(message);
        }

        public void SendMessage(string userId, string message)
        {
            Clients.User(userId).ReceiveMessage(message);
        }

        public void ProcesarNotificacion(MessageType messageType, string messageInfo)
        {
            // Only MessageTarget is read from the decoded object; clients receive the original
            // compressed string unchanged.
            IMessageInfo messageInfoObj = Zipper.FromZJson<MessageInfoBase>(messageInfo);

            if(messageInfoObj.MessageTarget.IsNullOrEmptyOrWhiteSpace())
            {
                this.Clients.All.ProcesarNotificacion(messageType, messageInfo);
            }
            else
            {
                // The target is lowercased and trimmed first, so " ABC " becomes "abc" before
                // matching user ids.
                this.Clients.User(messageInfoObj.MessageTarget.ToLower().Trim()).ProcesarNotificacion(messageType, messageInfo);
            }


        }
    }
}
