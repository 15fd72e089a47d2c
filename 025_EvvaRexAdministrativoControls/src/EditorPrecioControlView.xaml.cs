/*
 * WPF user control that gives its IDetalleMov dependency property to the EditorPrecioControlVM
 * held by the inner GridMain element, not by the control itself.
 */
using WpfElements = System.Windows.Controls;
using LibBO = EvvaRex.Administrativo.BO;
using LibVM = EvvaRex.Administrativo.BO.ViewModel;



using EvvaRex.Modelos.Transaccional;

using System.Windows;

namespace EvvaRex.Administrativo.Controls
{
    /// <summary>
    /// Lógica de interacción para EditorPrecioControlView.xaml
    /// </summary>
    public partial class EditorPrecioControlView : WpfElements.UserControl
    {
        public EditorPrecioControlView()
        {
            InitializeComponent();
        }
        public IDetalleMovimiento IDetalleMov
        {
            get { return (IDetalleMovimiento)GetValue(IDetalleMovProperty); }
            set { SetValue(IDetalleMovProperty, value); }
        }
        public static readonly DependencyProperty IDetalleMovProperty =
            DependencyProperty.Register("IDetalleMov", typeof(IDetalleMovimiento), typeof(EditorPrecioControlView),
            new PropertyMetadata(IDetalleMovChanged));

        /// <summary>
        /// GridMain's DataContext must already be an EditorPrecioControlVM. The direct cast throws
        /// if it is another type, and a null DataContext fails on the assignment. DetalleMov is
        /// updated on every change, including a reset to null.
        /// </summary>
        private static void IDetalleMovChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var mySender = (EditorPrecioControlView)d;
            var comViewMode = (LibVM.EditorPrecioControlVM)mySender.GridMain.DataContext;
            comViewMode.DetalleMov = mySender.IDetalleMov;
        }
    }
}
