using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvvaRex.Recursos.Controles.Controls
{
    /// <summary>
    /// Base control for logging in with user and password.
    /// </summary>
    public partial class LogInControl : UserControl
    {
        /// <summary>
        /// The estado validar property
        /// </summary>
        public static readonly DependencyProperty EstadoValidarProperty = DependencyProperty.Register("EstadoValidar", typeof(EstadoProceso), typeof(LogInControl), new PropertyMetadata(new EstadoProceso()));
        /// <summary>
        /// The can change user property
        /// </summary>
        public static readonly DependencyProperty CanChangeUserProperty = DependencyProperty.Register("CanChangeUser", typeof(bool), typeof(LogInControl), new PropertyMetadata(true));

        /// <summary>
        /// The text property
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(LogInControl), new PropertyMetadata(Recursos.Lenguaje.Labels.GENERAL_LoginText));
        /// <summary>
        /// The post login action property
        /// </summary>
        public static readonly DependencyProperty PostLoginActionProperty = DependencyProperty.Register("PostLoginAction", typeof(Func<Task>), typeof(LogInControl), new PropertyMetadata(null,OnPostLoginActionChanged));
        /// <summary>
        /// The post cancel action property
        /// </summary>
        public static readonly DependencyProperty PostCancelActionProperty = DependencyProperty.Register("PostCancelAction", typeof(Action), typeof(LogInControl), new PropertyMetadata(null));
        /// <summary>
        /// The user property
        /// </summary>
        public static readonly DependencyProperty UserProperty = DependencyProperty.Register("User", typeof(string), typeof(LogInControl), new PropertyMetadata(null, OnParmsChanged));
        /// <summary>
        /// The password property
        /// </summary>
        public static readonly DependencyProperty PasswordProperty = DependencyProperty.Register("Password", typeof(string), typeof(LogInControl), new PropertyMetadata(null, OnParmsChanged));
        /// <summary>
        /// The log in mode property
        /// </summary>
        public static readonly DependencyProperty LogInModeProperty = DependencyProperty.Register("LogInMode", typeof(LoginModes), typeof(LogInControl), new PropertyMetadata(LoginModes.ByUserPassword, OnModeChanged));

        /// <summary>
        /// Logins the view control.
        /// </summary>
        public LogInControl()
        {
            // There is no InitializeComponent here because derived controls such as
            // LoginViewControl build the visuals. The base constructor runs first, so both
            // commands already exist when the derived XAML binds to them.
            DelegateCommands();
        }

        /// <summary>
        /// Gets or sets the estado validar.
        /// </summary>
        /// <value>
        /// The estado validar.
        /// </value>
        public EstadoProceso EstadoValidar
        {
            // With no value assigned, every instance returns the same EstadoProceso object from
            // the metadata default. Clean and JoinSimple then act on that shared object.
            get { return (EstadoProceso)GetValue(EstadoValidarProperty); }
            set { SetValue(EstadoValidarProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can change user.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can change user; otherwise, <c>false</c>.
        /// </value>
        public bool CanChangeUser
        {
            get { return (bool)GetValue(CanChangeUserProperty); }
            set { SetValue(CanChangeUserProperty, value); }
        }
        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        /// <summary>
        /// Gets or sets the post login action.
        /// </summary>
        /// <value>
        /// The post login action.
        /// </value>
        public Func<Task> PostLoginAction
        {
            get
            {
                return (Func<Task>)GetValue(PostLoginActionProperty);
            }
            set
            {
                SetValue(PostLoginActionProperty, value);
            }
        }
        /// <summary>
        /// Called when [post login action changed].
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        static void OnPostLoginActionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }
        /// <summary>
        /// Gets or sets the post cancel action.
        /// </summary>
        /// <value>
        /// The post cancel action.
        /// </value>
        public Action PostCancelAction
        {
            get
            {
                return (Action)GetValue(PostCancelActionProperty);
            }
            set
            {
                SetValue(PostCancelActionProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        /// <value>
        /// The user.
        /// </value>
        public string User
        {
            get { return (string)GetValue(UserProperty); }
            set { SetValue(UserProperty, value); }
        }
        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        public string Password
        {
            get { return (string)GetValue(PasswordProperty); }
            set { SetValue(PasswordProperty, value); }
        }

        /// <summary>
        /// Gets or sets the log in mode.
        /// </summary>
        /// <value>
        /// The log in mode.
        /// </value>
        public LoginModes LogInMode
        {
            get { return (LoginModes)GetValue(LogInModeProperty); }
            set { SetValue(LogInModeProperty, value); }
        }

        /// <summary>
        /// Called when [mode changed].
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        static void OnModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var p = d as LogInControl;
            if (p != null)
            {
                // Only the new mode is read. A mode not listed leaves CanChangeUser unchanged. The
                // default ByUserPassword never raises this callback, so CanChangeUser starts from
                // its own default of true.
                switch (p.LogInMode)
                {
                    case LoginModes.ByUserPassword:
                        p.CanChangeUser = true;
                        break;
                    case LoginModes.ById:
                        p.CanChangeUser = false;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Delegates the commands.
        /// </summary>
        public void DelegateCommands()
        {
            // Both commands are created once, here. RefreshCommands and the XAML bindings rely on
            // them being non-null afterwards.
            LoginCommand = new DelegateCommand(ExecuteLogin, CanExecuteLogin, Key.Escape);
            CancelCommand = new DelegateCommand(ExecuteCancel, CanExecuteCancel, Key.Escape);
        }
        /// <summary>
        /// Refreshes the commands.
        /// </summary>
        void RefreshCommands()
        {
            // This runs on every change of User or Password, so bound buttons query CanExecute
            // again. Both predicates return true, so the call only matters once they depend on the
            // fields.
            LoginCommand.RaiseCanExecuteChanged();
            CancelCommand.RaiseCanExecuteChanged();
        }

        #region Login
        /// <summary>
        /// Gets the login command.
        /// </summary>
        /// <value>
        /// The login command.
        /// </value>
        public DelegateCommand LoginCommand { get; set; }

        /// <summary>
        /// Determines whether the login can be executed.
        /// </summary>
        /// <param name="p">The p.</param>
        /// <returns>
        ///   <c>true</c> if the login can be executed; otherwise, <c>false</c>.
        /// </returns>
        public bool CanExecuteLogin(object p)
        {
            return true;
        }

        /// <summary>
        /// Executes the login.
        /// </summary>
        /// <param name="p">The p.</param>
        public async void ExecuteLogin(object p)
        {
            // Clear first so that problems from an earlier attempt do not remain next to the
            // result of this check.
            EstadoValidar.Clean();
            // Both values default to null and are passed as plain strings. A field the user has
            // not touched arrives as null, not as an empty string.
            EstadoValidar.JoinSimple(await Credentials.CheckCredentials(User, Password));
            // The follow-up runs only when no inconsistencies were found. A missing
            // PostLoginAction is replaced by a completed task, so awaiting it is still valid.
            if (!EstadoValidar.TieneInconsistencias)
                await (PostLoginAction?.Invoke() ?? Task.CompletedTask);
        }
        #endregion

        #region Cancel
        public DelegateCommand CancelCommand { get; set; }

        /// <summary>
        /// Determines whether the cancel can be executed.
        /// </summary>
        /// <param name="p">The parameter.</param>
        /// <returns>
        ///   <c>true</c> if the cancel can be executed; otherwise, <c>false</c>.
        /// </returns>
        public bool CanExecuteCancel(object p)
        {
            return true;
        }

        /// <summary>
        /// Executes the cancel.
        /// </summary>
        /// <param name="p">The parameter.</param>
        public void ExecuteCancel(object p)
        {
            // The host's cancel action runs before the status is cleared, so it can still read the
            // problems in EstadoValidar.
            PostCancelAction?.Invoke();
            EstadoValidar.Clean();
        }

        #endregion
        /// <summary>
        /// Called when [parms changed].
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        static void OnParmsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var p = d as LogInControl;
            if (p != null)
            {
                // Fires for both User and Password, keeping command state in step with the typed
                // values.
                p.RefreshCommands();
            }
        }

    }
}
