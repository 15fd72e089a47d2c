namespace EvvaRex.Apps.Modelos.Base.Messaging
{
    /// <summary>
    /// Message broadcast by a view model when one of its properties changes: who sent it, the
    /// property and its old and new value.
    /// </summary>
    public class PropertyChangedMessage<T>
    {
        public PropertyChangedMessage(object sender, T oldValue, T newValue, string propertyName)
        {
            Sender = sender;
            OldValue = oldValue;
            NewValue = newValue;
            PropertyName = propertyName;
        }

        public object Sender { get; }

        public T OldValue { get; }

        public T NewValue { get; }

        public string PropertyName { get; }
    }
}
