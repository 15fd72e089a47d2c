/*
 * Wraps a delegate as a WPF command that also carries bindable display data (caption, image
 * source, index) and a busy flag. Bussy and NotBussy switch that flag and then raise
 * CanExecuteChanged on the application's dispatcher, so bound controls ask CanExecute again, and
 * it answers false while busy. Execute runs the main action first and then an optional second
 * action.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace EvvaRex.Modelos.Base
{
    public class DelegateCommand : ICommand, INotifyPropertyChanged
    {
        private readonly Action<object> executeAction;
        /// <summary>
        /// May be null, in which case the command is enabled whenever it is not busy; it is not
        /// readonly because RaiseCanExecuteChanged(bool) replaces it.
        /// </summary>
        private Func<object, bool> canExecute;

        private string _Caption;

        private string _ImageSource;

        private int _Index;

        private bool _IsBussy;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Uses object.Equals, so assigning an equal value returns false and raises no
        /// PropertyChanged; setting the same caption twice notifies once.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (object.Equals(storage, value))
                return false;
            storage = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        public string Caption
        {
            get { return _Caption; }
            set { SetProperty(ref _Caption, value); }
        }

        public string ImageSource
        {
            get { return _ImageSource; }
            set { SetProperty(ref _ImageSource, value); }
        }

        public int Index
        {
            get { return _Index; }
            set { SetProperty(ref _Index, value); }
        }

        public bool IsBussy
        {
            get { return _IsBussy; }
            set { SetProperty(ref _IsBussy, value); }
        }

        /// <summary>
        /// Raising after the flag changes makes bound controls call CanExecute again, which now
        /// returns false until NotBussy runs.
        /// </summary>
        public void Bussy()
        {
            IsBussy = true;
            RaiseCanExecuteChanged();
        }

        public void NotBussy()
        {
            IsBussy = false;
            RaiseCanExecuteChanged();
        }

        public InputGestureCollection InputGestures { get; set; }
        /// <summary>
        /// Public field that Execute runs after the main action when it is not null.
        /// </summary>
        public Action<object> OtherExecuteAction;
        public DelegateCommand(Action<object> executeAction)
        : this(executeAction, null, Key.Escape)
        {
        }
        /// <summary>
        /// Key.Escape serves as the "no gesture" default: when passed, InputGestures stays null, so
        /// Escape itself cannot be attached through this constructor.
        /// </summary>
        public DelegateCommand(Action<object> executeAction, Func<object, bool> canExecute, Key gesture = Key.Escape)
        {
            this.executeAction = executeAction ?? throw new ArgumentNullException(nameof(executeAction));
            this.canExecute = canExecute;
            if (gesture != Key.Escape)
            {
                InputGestures = new InputGestureCollection();
                InputGestures.Add(new KeyGesture(gesture));
            }
        }
        public DelegateCommand(Action<object> executeAction, Func<object, bool> canExecute, Action<object> otherExecuteAction, string caption, string imageSource, int index, Key gesture = Key.Escape)
        {
            this.executeAction = executeAction ?? throw new ArgumentNullException(nameof(executeAction));
            this.canExecute = canExecute;
            this.Caption = caption;
            this.ImageSource = imageSource;
            this.Index = index;
            this.OtherExecuteAction = otherExecuteAction;
            if (gesture != Key.Escape)
            {
                InputGestures = new InputGestureCollection();
                InputGestures.Add(new KeyGesture(gesture));
            }
        }
        /// <summary>
        /// The busy check comes before the predicate and overrides it: with IsBussy true and a
        /// predicate returning true, the result is false.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            bool result = true;
            if (IsBussy)
                return false;
            Func<object, bool> canExecute = this.canExecute;
            if(canExecute != null)
            {
                result = canExecute(parameter);
            }
            return result;
        }

        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged()
        {
            CanExecute(new object());
            var handler = this.CanExecuteChanged;
            // The handlers run synchronously on Application.Current's dispatcher, so this needs a
            // running WPF Application, and a caller on a background thread waits until they
            // finish.
            if (handler != null)
            {
                // call any registered event handlers
                Application.Current.Dispatcher.Invoke(new Action(() => { handler(this, new EventArgs()); }));
            }
        }

        public void RaiseCanExecuteChanged(bool expr)
        {
            // Replaces the predicate for good with a constant, and the predicate passed to the
            // constructor is lost; later parameterless calls keep this value until this overload
            // is called again.
            this.canExecute = (p)=> expr;
            CanExecute(new object());
            var handler = this.CanExecuteChanged;
            if (handler != null)
            {
                // call any registered event handlers
                Application.Current.Dispatcher.Invoke(new Action(() => { handler(this, new EventArgs()); }));
            }
        }

        /// <summary>
        /// If the main action throws, OtherExecuteAction does not run.
        /// </summary>
        public void Execute(object parameter)
        {
            executeAction(parameter);
            if(OtherExecuteAction != null)
               this.OtherExecuteAction(parameter);
        }
    }
}
