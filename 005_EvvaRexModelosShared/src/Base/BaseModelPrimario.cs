using SQLite;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;

namespace EvvaRex.Modelos.Shared.Base
{
    /// <summary>
    /// Root of every model: property change notification. While DontHandleOnPropertyChanged is set
    /// (LockINPC_Propagation), values are still stored but PropertyChanged is not raised; callers
    /// raise the pending names themselves with OnPropertyChanged once it is cleared.
    /// </summary>
    public abstract class BaseModelPrimario : INotifyPropertyChanged, IEntity
    {
        public event PropertyChangedEventHandler PropertyChanged;

        [Ignore]
        [NotMapped]
        public bool DontHandleOnPropertyChanged { get; set; }

        [Ignore]
        [NotMapped]
        public bool HandlingMessage { get; set; }

        /// <summary>
        /// Names that the object's own PropertyChanged handlers skip.
        /// </summary>
        [Ignore]
        [NotMapped]
        public List<string> FieldsToIgnoreINPC { get; set; } = new List<string>();

        [Ignore]
        [NotMapped]
        public bool PerformingDbOperation { get; set; }

        /// <summary>
        /// Stores the value and raises PropertyChanged; an equal value changes nothing and returns
        /// false.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged without comparing it with the old one.
        /// </summary>
        protected void SetPropertyNocheckChange<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            storage = value;
            OnPropertyChanged(propertyName);
        }

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (!DontHandleOnPropertyChanged)
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void LockINPC_Propagation()
        {
            DontHandleOnPropertyChanged = true;
        }

        public void UnLockINPC_Propagation()
        {
            DontHandleOnPropertyChanged = false;
        }

        /// <summary>
        /// The older form of SetProperty: the property is named by an expression (() => Property).
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, System.Linq.Expressions.Expression<System.Func<T>> property)
        {
            return SetProperty(ref storage, value, ((System.Linq.Expressions.MemberExpression)property.Body).Member.Name);
        }
    }
}
