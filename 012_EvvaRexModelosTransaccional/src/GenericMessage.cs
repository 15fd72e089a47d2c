using System;
using System.Linq;

namespace EvvaRex.Modelos.Transaccional
{
    // Class used to pass generic information back from an actual transaction.
    // The advantage of this, when compared with a dictionary is that this class will
    // also have inside info about the document id associated with the message. 
    // Values can be null on many of the properties (not all of them)
    public class GenericMessage
    {
        /// <summary>
        /// Leaves every property at its default: null strings and Value, default MessageType.
        /// </summary>
        public GenericMessage()
        {

        }
        public GenericMessage(Shared.Enums.MsgEventTypes messageType, string idDocumento)
        {
            MessageType = messageType;
            Message = string.Empty;
            IdDocumento = idDocumento;
            // Here Value carries the document id itself, and Message is empty rather than null.
            Value = idDocumento;
        }
        public GenericMessage(Shared.Enums.MsgEventTypes messageType, string message, string idDocumento, Object value)
        {
            MessageType = messageType;
            Message = message;
            IdDocumento = idDocumento;
            Value = value;
        }
        public Shared.Enums.MsgEventTypes MessageType { get; set; }
        public string Message { get; set; }
        public string IdDocumento { get; set; }
        public Object Value { get; set; }
        // Value stays null in these two forms.
        public GenericMessage(Shared.Enums.MsgEventTypes messageType)
        {
            MessageType = messageType;
        }
        public GenericMessage(Shared.Enums.MsgEventTypes messageType, string message, string idDocumento)
        {
            MessageType = messageType;
            Message = message;
            IdDocumento = idDocumento;
        }
    }
}
