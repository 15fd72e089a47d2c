using System.Collections.Generic;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.ReportsBO
{
    /// <summary>
    /// The report functions' messages to the desktop: a progress text for the listener that started a
    /// process (on the messenger of 005 that carries MessageType), and a local request (such as an Excel export) with its values, on the messenger the desktop listens to.
    /// </summary>
    internal static class MessengerHelper
    {
        public static Task SendInfoServicio(string message, Modelos.Shared.Enums.MessageType eventType, string listenerGuid, DapperContext context)
        {
            Modelos.Shared.Base.Messaging.Messenger.Default.Send(new Modelos.Shared.Base.Messaging.GenericMessage(eventType, message, listenerGuid, null));
            return Task.CompletedTask;
        }

        public static void SendLocalMessage(MsgEventTypes eventType, List<object> values, DapperContext context = null)
            => Modelos.Transaccional.Messaging.Messenger.Default.Send(new GenericMessage(eventType, null, null, values), eventType, DifundirAOtrasSessiones.No, context);
    }
}
