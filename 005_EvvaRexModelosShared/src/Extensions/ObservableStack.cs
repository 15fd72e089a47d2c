/*
 * A stack that raises CollectionChanged with Add on push and Remove on pop, passing the item.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace EvvaRex.Modelos.Shared.Extensions
{
    public class ObservableStack<T> : Stack<T>, INotifyCollectionChanged
    {
        public event NotifyCollectionChangedEventHandler CollectionChanged;
        /// <summary>
        /// Push and Pop hide, not override, the base methods, so calls through a Stack&lt;T&gt;
        /// reference raise no event.
        /// </summary>
        public new void Push(T item)
        {
            base.Push(item);

            CollectionChanged?.Invoke(
                this,
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item));
        }

        public new T Pop()
        {
            var item = base.Pop();
            CollectionChanged?.Invoke(
                this,
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item));
            return item;
        }
    }
}
