namespace EvvaRex.Modelos.Transaccional.Messaging
{
    using System.Threading.Tasks;

    using EvvaRex.Common;
    using EvvaRex.Modelos.Shared.Enums;
    using EvvaRex.Tools.Dapper;

    /// <summary>
    /// Publish and subscribe hub; recipients must Unregister to stop receiving.
    /// </summary>
    public interface IMessenger
    {
        void Register<TMessage>(object recipient, System.Action<TMessage> action);

        /// <summary>
        /// Token filters delivery to recipients registered with an equal token; ExecuteAsync
        /// defaults to false.
        /// </summary>
        void Register<TMessage>(object recipient, object token, System.Action<TMessage> action, bool ExecuteAsync = false);

        /// <summary>
        /// receiveDerivedMessagesToo also delivers subtypes of TMessage.
        /// </summary>
        void Register<TMessage>(object recipient, object token, bool receiveDerivedMessagesToo, System.Action<TMessage> action, bool ExecuteAsync);

        void Register<TMessage>(object recipient, bool receiveDerivedMessagesToo, System.Action<TMessage> action);

        void Send<TMessage>(TMessage message);

        /// <summary>
        /// Delivers only to recipients of type TTarget.
        /// </summary>
        void Send<TMessage, TTarget>(TMessage message);

        void Send<TMessage>(TMessage message, object token);

        /// <summary>
        /// Envía un mensaje.
        /// </summary>
        /// <param name="message">El mensaje instancia del objeto GenericMessagebase que especifica el modo de la actualizacion en controles: actualizar o agregar</param>
        /// <param name="msgEvtType">Este parámetro garantiza el envío de la notificación apropiada a la instancia receptora del mensaje. </param>
        /// <param name="difundir">Por defecto, en la capa Common existe un recurso que tiene las cuerdas de lenguaje MsgEventCode y MsgEventTypes que permiten especificar la naturaleza de la notificación que recibirá el destinatario.</param>
        /// <param name="context">Sessión de trabajo</param>
        void Send(GenericMessage message, MsgEventTypes msgEvtType, DifundirAOtrasSessiones difundir, DapperContext context);

        /// <summary>
        /// Envía un mensaje por medio de un hilo asíncrono.
        /// </summary>
        /// <param name="message">El mensaje instancia del objeto GenericMessagebase que especifica el modo de la actualizacion en controles: actualizar o agregar</param>
        /// <param name="msgEvtType">Este parámetro garantiza el envío de la notificación apropiada a la instancia receptora del mensaje.</param>
        /// <param name="difundir">Por defecto, en la capa Common existe un recurso que tiene las cuerdas de lenguaje MsgEventCode y MsgEventTypes que permiten especificar la naturaleza de la notificación que recibirá el destinatario.</param>
        /// <param name="context">Sessión de trabajo</param>
        Task SendAsync(GenericMessage message, MsgEventTypes msgEvtType, DifundirAOtrasSessiones difundir, DapperContext context);

        /// <summary>
        /// Envia un mensaje filtrado a los destinatarios que figuran con el mismo value en el parámetro 'token'.
        /// </summary>
        void Send(GenericMessage message, string token, DifundirAOtrasSessiones Difundir, DapperContext context);

        /// <summary>
        /// Removes every registration of the recipient, whatever its message type or token.
        /// </summary>
        void Unregister(object recipient);

        void Unregister<TMessage>(object recipient);

        void Unregister<TMessage>(object recipient, object token);

        void Unregister<TMessage>(object recipient, System.Action<TMessage> action);

        void Unregister<TMessage>(object recipient, object token, System.Action<TMessage> action);
    }
}
