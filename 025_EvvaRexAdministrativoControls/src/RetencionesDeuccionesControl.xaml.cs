/*
 * Hosts the RetencionesDeuccionesControl view and implements IConectable through a bindable
 * Connector property. When Connector changes, the change callback passes the new connector to the
 * RetencionesDeduccionesControlVM in the DataContext as its ConectorRetenciones.
 */
using EvvaRex.Administrativo.BO.ViewModel;
using EvvaRex.BussinessObjects.Connectors;
using EvvaRex.Common.Interfaces;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls
{
    /// <summary>
    /// Lógica de interacción para RetencionesDeuccionesControl.xaml
    /// </summary>
    public partial class RetencionesDeuccionesControl : UserControl, IConectable
    {
        /// <summary>
        /// The metadata carries only the change callback, so Connector defaults to null.
        /// </summary>
        public static readonly DependencyProperty ConnectorProperty = DependencyProperty.Register("Connector", typeof(IConnector), typeof(RetencionesDeuccionesControl), new PropertyMetadata(OnConnectorChanged));

        public IConnector Connector
        {
            get
            {
                return ((IConnector)GetValue(ConnectorProperty));
            }
            set
            {
                SetValue(ConnectorProperty, value);
            }
        }

        /// <summary>
        /// This expects the control's DataContext to already be a RetencionesDeduccionesControlVM
        /// whenever Connector changes. The new value is converted with as, so an IConnector that is
        /// not a RetencionesConnector reaches the view model as null.
        /// </summary>
        private static void OnConnectorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RetencionesDeuccionesControl Control = d as RetencionesDeuccionesControl;
            RetencionesDeduccionesControlVM model = Control.DataContext as RetencionesDeduccionesControlVM;
            RetencionesConnector IConnector = e.NewValue as RetencionesConnector;
            model.ConectorRetenciones = IConnector;
        }

        public RetencionesDeuccionesControl()
        {
            InitializeComponent();
        }

    }
}
