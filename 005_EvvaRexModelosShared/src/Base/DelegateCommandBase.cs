/*
 * Implements an ICommand whose action and enablement are supplied as delegates, and carries
 * bindable button data: caption, image, index and state. CanExecute checks the busy flag first and
 * then the optional predicate. Bussy and NotBussy toggle that flag and raise CanExecuteChanged, so
 * bound controls ask CanExecute again. Change notifications go through one dispatcher proxy held
 * in a static field, which every instance shares.
 */
using System;
using System.Windows.Input;

namespace EvvaRex.Modelos.Shared.Base {
    /// <summary>
    /// Delegate Command
    /// </summary>
    public class DelegateCommandBase : BaseModelPrimario, ICommand, IDelegateCommandBase {
        public bool CanExecuteStatus = false;
        public string Name = "";

        #region Refactor 24-02-2022
        /// <summary>
        /// The field is static, so one proxy serves all commands. When it is null,
        /// CanExecuteChanged handlers are invoked directly on the calling thread.
        /// </summary>
        private static IDispatcherProxy _dispatcher;
        /// <summary>
        /// This assigns the shared static proxy, so creating any command through this constructor
        /// replaces the dispatcher for every existing command as well.
        /// </summary>
        public DelegateCommandBase(IDispatcherProxy dispatcher) { _dispatcher = dispatcher; }
        public static void SetDispatcher(IDispatcherProxy dispatcher)
        {
            _dispatcher = dispatcher;
        }
        #endregion

        #region Bindable properties
        private string _ImageSource;
        public string ImageSource {
            get { return _ImageSource; }
            set { SetProperty(ref _ImageSource, value); }
        }
        private string _Caption;
        public string Caption {
            get { return _Caption; }
            set { SetProperty(ref _Caption, value); }
        }
        private int _Index;
        public int Index {
            get { return _Index; }
            set { SetProperty(ref _Index, value); }
        }
        public Action<object> OtherExecuteAction;


        /// <summary>
        /// This flag is checked before the predicate in CanExecute, so while it is true the command
        /// reports disabled whatever the predicate says.
        /// </summary>
        private bool _IsBussy;
        public bool IsBussy {
            get { return _IsBussy; }
            set { SetProperty(ref _IsBussy, value); }
        }

        /// <summary>
        /// Set ejecuccion en curso
        /// </summary>
        public void Bussy()
        {
            // The flag is set before raising, so controls that re-query CanExecute now get false.
            IsBussy = true;
            RaiseCanExecuteChanged();
        }

        /// <summary>
        /// remover ejecucion en curso
        /// </summary>
        public void NotBussy() {
            // The flag is cleared before raising, so re-queried controls fall back to the
            // predicate result again.
            IsBussy = false;
            RaiseCanExecuteChanged();

        }

        private CommandState _CommandState;
        public CommandState CommandState {
            get { return _CommandState; }
            set { SetProperty(ref _CommandState, value); }
        }
        /// <summary>
        /// This predicate is optional. When it is null, the command is enabled whenever it is not
        /// busy.
        /// </summary>
        public Func<object, bool> canExecute;
        public Action<object> executeAction;
        #endregion

        #region Constructors

        /// <summary>
        /// Action executed
        /// </summary>
        public DelegateCommandBase(Action<object> executeAction)
            : this(executeAction, null) { }
        public DelegateCommandBase()
        { }
        /// <summary>
        /// cambio de boton
        /// </summary>
        public DelegateCommandBase(System.Action<object> executeAction, Func<object, bool> canExecute, Action<object> otherExecuteAction, string caption, string imageSource, int index) {
            // Only executeAction is required. canExecute, otherExecuteAction and the display
            // values may be null.
            if (executeAction == null)
                throw new ArgumentNullException("executeAction");
            this.executeAction = executeAction;
            this.canExecute = canExecute;
            this.Caption = caption;
            this.ImageSource = imageSource;
            this.Index = index;
            this.OtherExecuteAction = otherExecuteAction;
        }

        /// <summary>
        /// cambio de boton
        /// </summary>
        public DelegateCommandBase(System.Action<object> executeAction, Func<object, bool> canExecute, Action<object> otherExecuteAction, string caption, string imageSource, int index, CommandState state) 
        {
            if (executeAction == null)
                throw new ArgumentNullException("executeAction");
            this.executeAction = executeAction;
            this.canExecute = canExecute;
            this.Caption = caption;
            this.ImageSource = imageSource;
            this.Index = index;
            this.CommandState = state;
            this.OtherExecuteAction = otherExecuteAction;
        }
        /// <summary>
        /// boton
        /// </summary>
        public DelegateCommandBase(System.Action<object> executeAction, Func<object, bool> canExecute) {
            if (executeAction == null)
                throw new ArgumentNullException("executeAction");
            this.executeAction = executeAction;
            this.canExecute = canExecute;

        }
        #endregion
        #region ICommand Members

        /// <summary>
        /// For example, with IsBussy true the result is false even if the predicate would return
        /// true. With no predicate and not busy, the ?? yields the default true.
        /// </summary>
        public bool CanExecute(object parameter) {
            var ret = true;
            if (IsBussy) { return false; }
            return canExecute?.Invoke(parameter) ?? ret;
        }

        public virtual event EventHandler CanExecuteChanged;
        public virtual void RaiseCanExecuteChanged() {
            // Copying the event into a local makes the null check and the invocation use the same
            // snapshot of handlers.
            EventHandler handler = CanExecuteChanged;
            if (handler == null)
                return;

            if (_dispatcher == null )
                handler?.Invoke(this, new EventArgs());
            else
                _dispatcher.Invoke(() => { handler?.Invoke(this, new EventArgs()); });
        }
        public virtual void RaiseCanExecuteChanged(bool expr)
        {

            // This replaces the predicate permanently with a constant. Later CanExecute calls
            // return expr, or false while busy, until canExecute is reassigned.
            canExecute = (p) => { return expr; } ;
            CanExecute(new object());
            EventHandler handler = CanExecuteChanged;
            if (handler != null) {
                if (_dispatcher == null)
                    handler.Invoke(this, new EventArgs());
                else
                    _dispatcher.Invoke(() => { handler?.Invoke(this, new EventArgs()); });

            }

        }

        public virtual void Execute(object parameter) {
            // The action runs directly; neither IsBussy nor canExecute is consulted here.
            executeAction(parameter);
        }
        #endregion

    }



}
