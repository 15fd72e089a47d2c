using System.Security;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Recursos.Controles.Controls
{
    /// <summary>
    /// Interaction logic for LoginViewControl.xaml
    /// </summary>
    public partial class LoginViewControl : LogInControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LoginViewControl"/> class.
        /// </summary>
        public LoginViewControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the PasswordChanged event of the PasswordBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // PasswordBox.Password is not a dependency property and cannot be bound. Each change
            // is copied into Password, which refreshes the commands through OnParmsChanged.
            var senderControl = sender as PasswordBox;
            if (senderControl != null)
            {
                Password = senderControl.Password;
            }
        }
    }
}
