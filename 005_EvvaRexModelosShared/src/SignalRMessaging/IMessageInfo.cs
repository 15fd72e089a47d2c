namespace EvvaRex.Modelos.Shared.SignalRMessaging
{
    /// <summary>
    /// Interface que define las propiedades básicas para los mensajes.
    /// </summary>
    public interface IMessageInfo
    {
        /// <summary>
        /// MessageKey, though described as the message content, is typed object. The compiler
        /// accepts any payload, so receivers must check its type before casting.
        /// </summary>
        Enums.MessageType MessageType { get; set; }
        /// <summary>
        /// Contenido del mensaje
        /// </summary>
        object MessageKey { get; set; }
        /// <summary>
        /// Identificador de quien dispara el mensaje.
        /// </summary>
        string MessageSender { get; set; }
        /// <summary>
        /// Identificador de quien recive el mensaje.
        /// </summary>
        string MessageTarget { get; set; }
        
    }
}
