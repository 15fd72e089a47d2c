/*
 * Passes an ArchivoConnector set on this control through to its view model. The Connector
 * dependency property holds the value, and its change callback copies each new value into the
 * ArchivoControlVM held in the control's DataContext. Because of that, the DataContext must be
 * assigned before the connector is bound or set.
 */
using EvvaRex.Administrativo.BO.Connectors;
using EvvaRex.Administrativo.BO.ViewModel;
using EvvaRex.Helpers;
using EvvaRex.Recursos.Lenguaje;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls
{
    public partial class ArchivoControlView : UserControl
    {
        #region DependancyProperties
        public static readonly DependencyProperty ConnectorProperty = DependencyProperty.Register(
        "Connector", typeof(ArchivoConnector), typeof(ArchivoControlView), new PropertyMetadata(OnConnectorChanged));

        public ArchivoControlView()
        {
            InitializeComponent();

        }
        public ArchivoConnector Connector
        {
            get { return (ArchivoConnector)GetValue(ConnectorProperty); }
            set { SetValue(ConnectorProperty, value); }
        }
        
        private static void OnConnectorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ArchivoControlView comp=(ArchivoControlView)d;
            // This is a hard cast, so a null DataContext, or one of another type, throws here
            // instead of skipping the update.
            ArchivoControlVM vm=(ArchivoControlVM)comp.DataContext;
            vm.Connector = (ArchivoConnector)e.NewValue;
        }
        #endregion
    }
}
