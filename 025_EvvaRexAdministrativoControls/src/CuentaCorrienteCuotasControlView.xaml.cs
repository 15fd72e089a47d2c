/*
 * Hosts the current-account instalments view as a pluggable control. When its `Connector`
 * dependency property is assigned, the change callback hands that connector to the view model held
 * in `DataContext`.
 */
using System.Windows;
using System.Windows.Controls;
using EvvaRex.Administrativo.BO.ViewModel;
using EvvaRex.Common.Interfaces;

namespace EvvaRex.Administrativo.Controls
{
    /// <summary>
    /// Lógica de interacción para CuentaCorrienteCuotasControlView.xaml
    /// </summary>
    public partial class CuentaCorrienteCuotasControlView : UserControl, IConectable
    {
       

        public CuentaCorrienteCuotasControlView()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty ConnectorProperty =
DependencyProperty.Register("Connector", typeof(IConnector), typeof(CuentaCorrienteCuotasControlView), new PropertyMetadata(OnConnectorChanged));
        public IConnector Connector
        {
            set { SetValue(ConnectorProperty, value); }
            get { return (IConnector)GetValue(ConnectorProperty); }
        }

        private static void OnConnectorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CuentaCorrienteCuotasControlView thisControl = d as CuentaCorrienteCuotasControlView;
            // `DataContext` must already hold a `CuentaCorrienteCuotasControlVM` when `Connector`
            // is set, and the connector must be a `CuentaCorrienteCuotasConnector`. Otherwise this
            // callback throws.
            CuentaCorrienteCuotasControlVM thisVM = (CuentaCorrienteCuotasControlVM)thisControl.DataContext;
            
            thisVM.Connector = (BussinessObjects.Connectors.CuentaCorrienteCuotasConnector)thisControl.Connector;

        }

    }
}
