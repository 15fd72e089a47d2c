/*
 * Relays a CajaConnector set on this control into its CajaControlVM, and shows or hides the
 * ColValorMonLocal column when the view model reports a change. The connector reaches the view
 * model only if DataContext already holds a CajaControlVM when the property changes; otherwise the
 * value stays on the control alone. Each time DataContext becomes a CajaControlVM, the control
 * subscribes to that view model's MostrarMonLocalChanged event, and the handler then reads
 * MostrarColumnaMonedaTrans.
 */
using EvvaRex.Administrativo.BO.Connectors;
using EvvaRex.Administrativo.BO.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls
{
    /// <summary>
    /// Interaction logic for CajaControl.xaml
    /// </summary>
    public partial class CajaControl : UserControl
    {
        public static readonly DependencyProperty ConectorCajaProperty = DependencyProperty.Register(
        "ConectorCaja", typeof(CajaConnector), typeof(CajaControl), new PropertyMetadata(null, OnCajaConnectorChanged));

        public CajaConnector ConectorCaja
        {
            get { return (CajaConnector)GetValue(ConectorCajaProperty); }
            set { SetValue(ConectorCajaProperty, value); }
        }

        private static void OnCajaConnectorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CajaControl control = d as CajaControl;
            if (control != null)
            {
                // These are soft casts, so a missing or differently typed view model leaves
                // ConectorCaja unset on the view model without raising any error.
                CajaControlVM vm = control.DataContext as CajaControlVM;
                if (vm != null)
                    vm.ConectorCaja = control.ConectorCaja;
            }
        }
        private void Vm_MostrarMonLocalChanged(object sender, MostrarColumnaMonedaTransChangedEventArgs e)
        {
            // Invoke runs the visibility change on the application's dispatcher thread, which lets
            // the event be raised from any thread; the caller blocks until the change is done.
            Application.Current.Dispatcher.Invoke(() =>
            {
                CajaControlVM vm = sender as CajaControlVM;
                ColValorMonLocal.Visibility = vm.MostrarColumnaMonedaTrans ? Visibility.Visible : Visibility.Hidden;
            });
        }
        private void ThisCajaControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            CajaControl control = sender as CajaControl;
            if (control != null)
            {
                CajaControlVM vm = control.DataContext as CajaControlVM;
                if (vm != null)
                {
                    vm.MostrarMonLocalChanged += Vm_MostrarMonLocalChanged;
                }
            }
        }

        public CajaControl()
        {
            InitializeComponent();
        }

        private void ThisCajaControl_Loaded(object sender, RoutedEventArgs e)
        {
            
        }



    }
}
