using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading;

namespace EvvaRex.Modelos.Shared.Base
{
    /// <summary>
    /// ObservableCollection that may be filled from worker threads: its change events are raised on
    /// the synchronization context that created it (the UI thread for screens); without one, or
    /// when already on it, they are raised directly.
    /// </summary>
    public class AsyncObservableCollection<T> : ObservableCollection<T>
    {
        private readonly SynchronizationContext _synchronizationContext = SynchronizationContext.Current;

        public AsyncObservableCollection()
        {
        }

        public AsyncObservableCollection(IEnumerable<T> list)
            : base(list)
        {
        }

        /// <summary>
        /// Adds the items one by one, so each raises its own Add notification.
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
                Add(item);
        }

        /// <summary>
        /// Removes the item without raising any change notification.
        /// </summary>
        public bool RemoveSilent(T item) => Items.Remove(item);

        /// <summary>
        /// Raises a reset, so the views bound to the collection read all its items again.
        /// </summary>
        public void Refresh() => OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (_synchronizationContext == null || SynchronizationContext.Current == _synchronizationContext)
                base.OnCollectionChanged(e);
            else
                _synchronizationContext.Send(_ => base.OnCollectionChanged(e), null);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (_synchronizationContext == null || SynchronizationContext.Current == _synchronizationContext)
                base.OnPropertyChanged(e);
            else
                _synchronizationContext.Send(_ => base.OnPropertyChanged(e), null);
        }

        /// <summary>
        /// The validation states of the items that are validable, joined into one.
        /// </summary>
        public EstadoProceso EstadoValidar => new EstadoProceso().Join(System.Linq.Enumerable.OfType<IValidable>(this));
    }
}
