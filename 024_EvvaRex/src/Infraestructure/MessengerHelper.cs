using System;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex
{
    /// <summary>
    /// The desktop's messenger calls: the menu's subscriptions on the messenger that carries GenericMessage, and
    /// the task listener's polling of this session's queue of messages from other sessions (004's Funcs:
    /// ListenMyMessages, RenewSuscription, CleanMessenger) on the default connection.
    /// </summary>
    public static class MessengerHelper
    {
        public static void RegisterByToken(object recipient, string token, Action<GenericMessage> action)
            => Modelos.Transaccional.Messaging.Messenger.Default.Register(recipient, token, action);

        public static void Register(object recipient, MsgEventTypes eventType, Action<GenericMessage> action)
            => Modelos.Transaccional.Messaging.Messenger.Default.Register(recipient, eventType, action);

        public static Task<bool> ListenMyMessages() => Funcs.ListenMyMessages(Cx.CloneOrDefault(null));

        public static Task RenewSuscription() => Funcs.RenewSuscription(Cx.CloneOrDefault(null));

        public static Task<bool> CleanMessenger() => Funcs.CleanMessenger(Cx.CloneOrDefault(null));
    }

    /// <summary>The task listener's and auxiliary tasks' form of Cx.DapperContextFromEfFactory.</summary>
    public static class ConnectionStringExtensions
    {
        public static DapperContext DapperContextFromEfFactory(this string connectionString) => Cx.DapperContextFromEfFactory(connectionString);
    }
}
