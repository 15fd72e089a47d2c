/*
 * A view-model base that ties into a messenger: it sends GenericMessage objects under string
 * tokens and registers itself so matching messages reach Listened. It also signals busy and idle
 * states and holds an error flag set through the base class's SetProperty. Subclasses must
 * override Listened to act on anything they register for.
 */
using EvvaRex.Apps.Modelos.Base.Messaging;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Apps.Modelos.Base
{
    public class ViewModelBase : BaseModel, IMensajero
    {
        private IMessenger _messengerInstance;
        protected IMessenger MessengerInstance
        {
            // Falls back to the shared default messenger until an instance is assigned, so setting
            // null restores the default.
            get { return _messengerInstance ?? Messenger.Default; }
            set { _messengerInstance = value; }
        }

        public void SendMessage(MessageType msgType, string message, object value, object Token = null)
        {
            // With no explicit token, the message text becomes the token, so only recipients
            // registered under that exact string get it.
            if (Token == null)
                Token = message;

            Messenger.Default.Send(new GenericMessage(msgType, message, value), Token);
        }
        /// <summary>
        /// Broadcasts a message carrying the old and new value of a changed property.
        /// </summary>
        protected virtual void Broadcast<T>(T oldValue, T newValue, string propertyName)
        {
            var message = new PropertyChangedMessage<T>(this, oldValue, newValue, propertyName);
            MessengerInstance.Send(message);
        }

        public virtual void Register(MessengerEvents evt)
        {
            MessengerInstance.Register<GenericMessage>(this, evt.ToString(), Listened);
        }

        public virtual void Register(MessengerEvents[] evts)
        {
            foreach (var item in evts)
                MessengerInstance.Register<GenericMessage>(this, item.ToString(), Listened);
        }
        public virtual void Register(string token)
        {
            // Unlike the enum overloads, string tokens always register on the default messenger,
            // whatever MessengerInstance holds.
            Messenger.Default.Register<GenericMessage>(this, token, Listened);
        }

        public virtual void Register(string[] tokens)
        {
            foreach (string item in tokens)
                Messenger.Default.Register<GenericMessage>(this, item, Listened);

        }

        /// <summary>
        /// Empty by default, so registered messages are received but ignored until a subclass
        /// overrides this.
        /// </summary>
        public virtual void Listened(GenericMessage msg)
        {

        }

        public void Ocupar()
        {
            // The busy flag travels as the fourth argument, true here and false in Desocupar,
            // under the Ocupado token.
            MessengerInstance.Send(new GenericMessage(MessageType.Ocupado, null, null, true), MessengerEvents.Ocupado.ToString());
        }

        public void Desocupar()
        {
            MessengerInstance.Send(new GenericMessage(MessageType.Ocupado, null, null, false), MessengerEvents.Ocupado.ToString());
        }

        private bool _EnEstadoDeError;
        public bool EnEstadoDeError
        {
          get { return _EnEstadoDeError; }
          set { this.SetProperty<bool>(ref _EnEstadoDeError, value, nameof(EnEstadoDeError)); }
        }
    }
}
