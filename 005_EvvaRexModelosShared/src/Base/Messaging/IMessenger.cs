/*
 * Declares a publish/subscribe messenger. Recipients register typed actions, optionally narrowed
 * by a token, by whether derived message types also match, and by asynchronous execution. Senders
 * publish a message by its type, by a target type or with a token. A separate Send overload takes
 * a GenericMessage with a MessageType and a DifundirAOtrasSessiones value. The Unregister
 * overloads remove a recipient's registrations, either all of them or only those matching a
 * message type, token and action.
 */
using EvvaRex.Modelos.Shared.Enums;
using System;

namespace EvvaRex.Modelos.Shared.Base.Messaging
{
    public interface IMessenger
    {
        void Send<TMessage>(TMessage message);

        void Send<TMessage, TTarget>(TMessage message);

        void Send<TMessage>(TMessage message, object token);
        void Send(GenericMessage message, MessageType msgEvtType, DifundirAOtrasSessiones difundir);

        void Register<TMessage>(object recipient,  Action<TMessage> action);

        void Register<TMessage>(object recipient, object token, Action<TMessage> action, bool ExecuteAsync = false);

        void Register<TMessage>(
            object recipient,
            object token,
            bool receiveDerivedMessagesToo,
            Action<TMessage> action, bool ExecuteAsync);
            
        void Register<TMessage>(
            object recipient,
            bool receiveDerivedMessagesToo,
            Action<TMessage> action);

        void Unregister(object recipient);

        void Unregister<TMessage>(object recipient);

        void Unregister<TMessage>(object recipient, object token);

        void Unregister<TMessage>(object recipient, Action<TMessage> action);

        void Unregister<TMessage>(object recipient, object token, Action<TMessage> action);
    }
}
