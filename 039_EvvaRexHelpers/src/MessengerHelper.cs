using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using Messenger = EvvaRex.Modelos.Transaccional.Messaging.Messenger;

namespace EvvaRex.Helpers
{
    /// <summary>
    /// Messages within this program (not spread to other sessions), on the messenger that carries GenericMessage.
    /// </summary>
    public static class MessengerHelper
    {
        /// <summary>
        /// Sends value as a GenericMessage of eventType: to the listener registered under listenerGuid when one is
        /// given, else to those registered for eventType.
        /// </summary>
        public static void SendLocalMessage(MsgEventTypes eventType, object value, string listenerGuid = null, DapperContext context = null)
        {
            var message = new GenericMessage { MessageType = eventType, Value = value };
            if (string.IsNullOrEmpty(listenerGuid))
                Messenger.Default.Send(message, eventType, DifundirAOtrasSessiones.No, context);
            else
                Messenger.Default.Send(message, listenerGuid, DifundirAOtrasSessiones.No, context);
        }

        /// <summary>
        /// Registers recipient for the GenericMessages sent in this program under token (a listener's guid), as
        /// SendLocalMessage sends them.
        /// </summary>
        public static void RegisterByToken(object recipient, string token, System.Action<GenericMessage> action)
            => Messenger.Default.Register(recipient, token, action);

        /// <summary>RegisterByToken for the messages of type TMessage sent under token.</summary>
        public static void RegisterByToken<TMessage>(object recipient, string token, System.Action<TMessage> action)
            => Messenger.Default.Register(recipient, token, action);
    }
}
