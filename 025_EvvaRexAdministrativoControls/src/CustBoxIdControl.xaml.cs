/*
 * Keeps a view model in step with a bound pedido record. Setting RegistroSeleccionado copies the
 * new record into ViewModel.Registro, and creates a view model first if none is present. The
 * constructor also creates one, so a bound record normally goes into that instance.
 */
using EvvaRex.Administrativo.BO.ViewModel;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using Dravora_Movimientos_Pedidos = EvvaRex.Modelos.Shared.Transaccional.Merlin_Movimientos_Pedidos;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls
{
    /// <summary>
    /// Lógica de interacción para CustBoxIdControl.xaml
    /// </summary>
    public partial class CustBoxIdControl : UserControl
    {
        /// <summary>
        /// ViewModel
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(CustBoxIdControlVM), typeof(CustBoxIdControl));





        public CustBoxIdControlVM ViewModel
        {
            get { return (CustBoxIdControlVM)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }


        /// <summary>
        /// Changes go through OnRegistroChanged. No default value is given, so the property starts
        /// as null and the callback runs only when a different value is set.
        /// </summary>
        public static readonly DependencyProperty RegistroSeleccionadoProperty =
                    DependencyProperty.Register("RegistroSeleccionado", typeof(Dravora_Movimientos_Pedidos), typeof(CustBoxIdControl), new UIPropertyMetadata(OnRegistroChanged));

        public Dravora_Movimientos_Pedidos RegistroSeleccionado
        {
            get { return (Dravora_Movimientos_Pedidos)GetValue(RegistroSeleccionadoProperty); }
            set { SetValue(RegistroSeleccionadoProperty, value); }
        }

        private static void OnRegistroChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            var EsteEnumeradorCajas = (CustBoxIdControl)d;

            // Covers ViewModel having been set to null from outside, for example by a binding.
            // Without this check the next line would throw.
            if (EsteEnumeradorCajas.ViewModel == null)
                EsteEnumeradorCajas.ViewModel = new CustBoxIdControlVM();
            // Clearing the selection passes null straight into Registro.
            EsteEnumeradorCajas.ViewModel.Registro = (Dravora_Movimientos_Pedidos)e.NewValue;
        }


        /// <summary>
        /// Initialize
        /// </summary>
        public CustBoxIdControl()
        {
            
            InitializeComponent();
             ViewModel = new CustBoxIdControlVM();
        }
    }
}
