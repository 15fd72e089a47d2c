/*
 * Hosts the supervisor-authorization window. It holds the AuthorizeRequest in a dependency
 * property and copies each password change into that request. When a SupervisionVM arrives as
 * DataContext, it gives that view model the request and this window, so the view model can
 * validate, submit and close.
 */
using System.Windows;
using System.Windows.Controls;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.BussinessObjects.Dialogs;

namespace EvvaRex.BussinessObjects.Dialogs
{
    /// <summary>
    /// Interaction logic for SupervisionDialog.xaml
    /// </summary>
    public partial class SupervisionDialog : Window
    {
        public SupervisionDialog()
        {
            InitializeComponent();

        }

        public SupervisionDialog(object request)
        {
            // The argument must be an AuthorizeRequest or the cast throws. It is assigned before
            // InitializeComponent, so the property is already set while the XAML loads.
            Request = (AuthorizeRequest)request;
            InitializeComponent();
        }

        #region DependencyProperty

        public AuthorizeRequest Request
        {
            get { return (AuthorizeRequest)GetValue(RequestProperty); }
            set { SetValue(RequestProperty, value); }
        }

        public static readonly DependencyProperty RequestProperty =
            DependencyProperty.Register("Request", typeof(AuthorizeRequest),
                typeof(SupervisionDialog), new PropertyMetadata(null, OnRequestChanged));

        private static void OnRequestChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is SupervisionDialog control)
            {
            }
        }
        #endregion
        /// <summary>
        /// PasswordBox.Password is not a dependency property, so its text is pushed into Request on
        /// every change instead of through a binding.
        /// </summary>
        private void EntrySupervPwd_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (sender is PasswordBox passBox)
                Request.SupervisorPassword = passBox.Password;
        }

        /// <summary>
        /// Without this hand-off the view model has no Ventana, so Cancelar stays disabled and a
        /// successful confirmation cannot close the window.
        /// </summary>
        private void This_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (sender is SupervisionDialog d)
            {
                if (d.DataContext is SupervisionVM vm)
                {
                    vm.Request = d.Request;
                    vm.Ventana = this;
                }
            }
        }
    }
}
