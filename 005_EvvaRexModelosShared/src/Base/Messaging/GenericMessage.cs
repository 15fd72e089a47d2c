using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.Base.Messaging
{
    /// <summary>
    /// Message passed through the Messenger: its type, a text (often the sender's guid), the
    /// document it concerns and a free value. Parts not given stay null.
    /// </summary>
    public class GenericMessage
    {
        public GenericMessage(MessageType messageType)
        {
            MessageType = messageType;
        }

        public GenericMessage(MessageType messageType, string message, object value)
        {
            MessageType = messageType;
            Message = message;
            Value = value;
        }

        public GenericMessage(MessageType messageType, string message, string idDocumento, object value)
        {
            MessageType = messageType;
            Message = message;
            IdDocumento = idDocumento;
            Value = value;
        }

        public MessageType MessageType { get; set; }
        public string Message { get; set; }
        public string IdDocumento { get; set; }
        public object Value { get; set; }
    }
}
