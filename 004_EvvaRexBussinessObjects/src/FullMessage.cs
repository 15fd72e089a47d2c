using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// A message queued for a subscriber in Messenger_ColaDeMensajes (JSON in its Message column):
    /// ListenMyMessages sends Message under Token, or under EventType when there is no token.
    /// </summary>
    public class FullMessage
    {
        public string Token { get; set; }
        public GenericMessage Message { get; set; }
        public MsgEventTypes EventType { get; set; }
    }
}
